/*
 * Keeps a process-wide list of registered document tab views through weak references, so
 * registering a view never keeps it alive. Each operation walks the list in registration order and
 * forwards its call to every live view. It gathers dead references during the walk and removes
 * them after the loop, because changing a List<T> during foreach throws.
 */
using System;
using DORVERIO.Developer.Common;
using System.Collections.Generic;

namespace DORVERIO.Developer.Infrastructure.Explorer.Services
{
    public static class OpenItemService
    {
        /// <summary>
        /// Register a document tab view.
        /// </summary>
        public static void Register(IDocumentTabView view)
        {
            // A null view is ignored; registering the same view twice adds two references, so each
            // operation reaches it twice.
            if (view != null)
            {
                _docTabViews.Add(new WeakReference(view));
            }
        }

        /// <summary>
        /// Stores all texts.
        /// </summary>
        internal static void StoreTexts()
        {
            IDocumentTabView view = null;
            List<WeakReference> removedItems = new List<WeakReference>();
            foreach (WeakReference r in _docTabViews)
            {
                // The target can still be collected after IsAlive returns true; Target then yields
                // null, which the cast and null check skip.
                if (r.IsAlive)
                {
                    view = r.Target as IDocumentTabView;
                    if (view != null)
                    {
                        view.StoreTexts();
                    }
                }
                else
                {
                    removedItems.Add(r);
                }
            }

            // Pruned here rather than inside the loop, because removing from the list while
            // enumerating it would throw.
            foreach (WeakReference r in removedItems)
            {
                _docTabViews.Remove(r);
            }
        }

        /// <summary>
        /// Store text.
        /// </summary>
        internal static void StoreText(string key, string value)
        {
            IDocumentTabView view = null;
            List<WeakReference> removedItems = new List<WeakReference>();
            foreach (WeakReference r in _docTabViews)
            {
                if (r.IsAlive)
                {
                    view = r.Target as IDocumentTabView;
                    if (view != null)
                    {
                        view.StoreText(key, value);
                    }
                }
                else
                {
                    removedItems.Add(r);
                }
            }

            foreach (WeakReference r in removedItems)
            {
                _docTabViews.Remove(r);
            }
        }

        /// <summary>
        /// Returns the first non-empty text a live view gives for the path; otherwise the last live
        /// view's answer, possibly empty or null, or string.Empty when no view is live.
        /// </summary>
        internal static string GetItemContent(string path)
        {
            string text = string.Empty;
            IDocumentTabView view = null;
            List<WeakReference> removedItems = new List<WeakReference>();
            foreach (WeakReference r in _docTabViews)
            {
                if (r.IsAlive)
                {
                    view = r.Target as IDocumentTabView;
                    if (view != null)
                    {
                        text = view.GetText(path);
                        // Breaking early also stops collecting dead references, so those after the
                        // match stay until a later call.
                        if (!String.IsNullOrEmpty(text))
                        {
                            break;
                        }
                    }
                }
                else
                {
                    removedItems.Add(r);
                }
            }

            foreach (WeakReference r in removedItems)
            {
                _docTabViews.Remove(r);
            }

            return text;
        }

        public static void ClearTexts()
        {
            IDocumentTabView view = null;
            List<WeakReference> removedItems = new List<WeakReference>();
            foreach (WeakReference r in _docTabViews)
            {
                if (r.IsAlive)
                {
                    view = r.Target as IDocumentTabView;
                    if (view != null)
                    {
                        view.ClearTexts();
                    }
                }
                else
                {
                    removedItems.Add(r);
                }
            }

            foreach (WeakReference r in removedItems)
            {
                _docTabViews.Remove(r);
            }
        }

        /// <summary>
        /// Dead entries are pruned only by the four walking methods, never by Register, so the list
        /// can grow between those calls.
        /// </summary>
        private static readonly List<WeakReference> _docTabViews = new List<WeakReference>();
    }
}
