using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DORVERIO.Developer.Common;
using mshtml;

namespace HtmlComponent.Html
{
    /// <summary>
    /// A control that shows HTML in a browser and hands out the document's DOM to build it.
    /// </summary>
    public class HtmlControl : UserControl
    {
        private readonly WebBrowser _browser;
        /// <summary>
        /// Used whenever the browser has no DOM yet, for example before the first load. Elements
        /// built here are not in any shown page.
        /// </summary>
        private readonly IHTMLDocument2 _builder = new HTMLDocumentClass();
        private readonly Dictionary<int, bool> _commands = new Dictionary<int, bool>();

        public HtmlControl(INavigationService navigationService)
        {
            NavigationService = navigationService;
            // No drag-and-drop navigation and no browser context menu.
            _browser = new WebBrowser { Dock = DockStyle.Fill, AllowWebBrowserDrop = false, IsWebBrowserContextMenuEnabled = false };
            // DocumentCompleted can fire more than once for a page with frames, so OnAfterLoad can
            // too.
            _browser.DocumentCompleted += (sender, e) => OnAfterLoad(EventArgs.Empty);
            Controls.Add(_browser);
        }

        protected INavigationService NavigationService { get; private set; }

        /// <summary>
        /// The loaded document when the browser offers its DOM, else an own document to build elements in.
        /// </summary>
        protected IHTMLDocument2 MshtmlDocument
        {
            get
            {
                var document = _browser.Document == null ? null : _browser.Document.DomDocument as IHTMLDocument2;
                return document ?? _builder;
            }
        }

        public bool Border3D
        {
            set { BorderStyle = value ? BorderStyle.Fixed3D : BorderStyle.None; }
        }

        public bool ScrollBarsEnabled
        {
            set { _browser.ScrollBarsEnabled = value; }
        }

        public void LoadHtml(string html)
        {
            // A null string loads an empty page.
            _browser.DocumentText = html ?? string.Empty;
        }

        /// <summary>
        /// Keeps a boolean MSHTML editing command (IDM_*) for the document; a read-only view has no editing to change.
        /// </summary>
        public void ExecArgumentBool(int command, bool value)
        {
            // Only stores the value; a later call for the same command overwrites it.
            _commands[command] = value;
        }

        /// <summary>
        /// Called once the browser has loaded a document.
        /// </summary>
        protected virtual void OnAfterLoad(EventArgs args)
        {
        }

        protected override void Dispose(bool disposing)
        {
            // The browser is disposed only on the explicit dispose path, not from a finalizer.
            if (disposing) _browser.Dispose();
            base.Dispose(disposing);
        }
    }
}
