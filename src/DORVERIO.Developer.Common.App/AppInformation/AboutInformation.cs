/*
 * Supplies the About dialog's data on top of the shared application details: an icon image, a
 * close-button caption, no extra buttons, nothing extra for the clipboard, and a list of assembly
 * details. The assembly list is built lazily on first read. It walks the reference graph of the
 * entry assembly, loading normally, and then of the named infrastructure assembly, loading
 * reflection-only. Both walks feed one dictionary keyed by full name, and each entry is wrapped in
 * an AssemblyInformation. The result is cached in a field, so every later read returns the same
 * list instance.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;

using DevExpress.XtraEditors;

using DORVERIO.ApplicationFramework.Common;
using DORVERIO.Developer.Common.App.Services;

namespace DORVERIO.Developer.Common.App.AppInformation
{
    /// <summary>
    /// <see cref="T:AboutInformation"/>
    /// </summary>
    public class AboutInformation : ApplicationInformation, ISupplyAboutInformation, ISupplyApplicationInformation
    {
        #region Fields

        #endregion

        #region Construction

        /// <summary>
        /// <see cref="M:AboutInformation"/>
        /// </summary>
        public AboutInformation()
            : base()
        {

        }

        #endregion

        #region Properties

        /// <summary>
        /// <see cref="P:ApplicationStateInformation.ApplicationIconImage"/>
        /// </summary>
        public Image ApplicationIconImage
        {
            get
            {
                return ResourceService.Manager.GetImage(EImageResource.PouchAndCar);
            }
        }

        /// <summary>
        /// Null until ApplicationAssemblyInformation is first read; after that it holds the cached
        /// list.
        /// </summary>
        private IList<IAssemblyInformation> _assemblyList;

        /// <summary>
        /// <see cref="P:ApplicationStateInformation.ApplicationAssemblyInformation"/>
        /// </summary>
        public IList<IAssemblyInformation> ApplicationAssemblyInformation
        {
            get
            {
                // The build runs only on the first read, so assemblies loaded later in the session
                // never show up in the cached list.
                if (_assemblyList == null)
                {
                    _assemblyList = new List<IAssemblyInformation>();
                    // Keyed by assembly full name, which includes version, culture and public key
                    // token, so two versions of one assembly get separate entries.
                    IDictionary<string, Assembly> assemblyDictionary = new Dictionary<string, Assembly>();
                    Assembly entryAssembly = Assembly.GetEntryAssembly();
                    // The first walk loads references for execution because the entry assembly's
                    // references belong to the running program.
                    FillWithReferencedAssemblies(assemblyDictionary, entryAssembly, false);
                    // The second walk starts from an assembly loaded reflection-only by simple
                    // name, and its references are then resolved reflection-only as well, so their
                    // code is never run.
                    entryAssembly = Assembly.ReflectionOnlyLoad("DORVERIO.Developer.Infrastructure.Diamond");
                    FillWithReferencedAssemblies(assemblyDictionary, entryAssembly, true);
                    // Entries come out in dictionary order, which is not guaranteed to match
                    // discovery order.
                    foreach (Assembly assembly in assemblyDictionary.Values)
                    {
                        // If creating or adding one entry throws, only that assembly is skipped
                        // and the others are still listed.
                        try
                        {
                            _assemblyList.Add(new AssemblyInformation(assembly));
                        }
                        catch (Exception)
                        {
                            // Continue guaranteeing that only one assembly failure doesn't break function.
                        }
                    }
                }
                return _assemblyList;
            }
        }

        /// <summary>
        /// <see cref="P:ApplicationStateInformation.ExtraButtons"/>
        /// </summary>
        public IEnumerable<SimpleButton> ExtraButtons
        {
            get
            {
                // A new empty array is returned on each read, so the dialog adds no buttons of its
                // own.
                return new SimpleButton[0];
            }
        }

        /// <summary>
        /// <see cref="P:ApplicationStateInformation.OKButtonCaption"/>
        /// </summary>
        public string OKButtonCaption
        {
            get
            {
                // The OK button is captioned with the close label, so the dialog's only action is
                // to dismiss it.
                return ResourceService.GetLabelText(ETextResource.LabelCloseCaption);
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// <see cref="M:AddExtraInformationToClipboard(StringBuilder)"/>
        /// </summary>
        /// <param name="textToBePutOnClipboard">The information to be put on the clipboard.</param>
        public void AddExtraInformationToClipboard(StringBuilder textToBePutOnClipboard)
        {
            // do nothing.
        }
        #endregion

        #region Events

        /// <summary>
        /// <see cref="E:DialogShown"/>
        /// </summary>
        public event EventHandler<EventArgs> DialogShown;

        /// <summary>
        /// <see cref="M:OnDialogShown(object)"/>
        /// </summary>
        /// <param name="sender"><see cref="T:object"/></param>
        public void OnDialogShown(object sender)
        {
            // Handlers receive the sender passed in, not this instance, and EventArgs.Empty; with
            // no subscribers nothing happens.
            if (DialogShown != null)
            {
                DialogShown(sender, EventArgs.Empty);
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Adds the assembly under its full name, then recurses depth-first into each referenced
        /// assembly that resolves, is not in the global assembly cache and is not already in the
        /// dictionary. That last check stops cycles, such as A referencing B and B referencing A,
        /// from recursing forever. Assemblies from the global assembly cache are left out, and so
        /// are their own references.
        /// </summary>
        private void FillWithReferencedAssemblies(IDictionary<string, Assembly> dictionary, Assembly assembly, bool reflectionOnly)
        {
            if (assembly != null)
            {
                dictionary.Add(assembly.FullName, assembly);
                AssemblyName[] assemblyNames = assembly.GetReferencedAssemblies();
                if (assemblyNames != null)
                {
                    foreach (AssemblyName assemblyName in assemblyNames)
                    {
                        if (assemblyName != null)
                        {
                            Assembly referencedAssembly = GetLoadedAssembly(assemblyName, reflectionOnly);
                            // A reference that cannot be found resolves to null and is dropped
                            // here, so a missing file loses that branch without stopping the walk.
                            if (referencedAssembly != null && !referencedAssembly.GlobalAssemblyCache && !dictionary.ContainsKey(referencedAssembly.FullName))
                            {
                                FillWithReferencedAssemblies(dictionary, referencedAssembly, reflectionOnly);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns an already loaded assembly whose full name matches exactly; otherwise it tries
        /// to load one. A FileNotFoundException gives null, while any other load exception reaches
        /// the caller.
        /// </summary>
        private static Assembly GetLoadedAssembly(AssemblyName assemblyName, bool reflectionOnly)
        {
            Assembly assembly = null;
            // The search goes through the current domain's loaded assemblies first, so an assembly
            // already in memory is reused rather than loaded again.
            Assembly[] loadedAssemblies = AppDomain.CurrentDomain.GetAssemblies();
            foreach (Assembly loadedAssembly in loadedAssemblies)
            {
                if (loadedAssembly.FullName.Equals(assemblyName.FullName))
                {
                    assembly = loadedAssembly;
                    break;
                }
            }
            if (assembly == null)
            {
                try
                {
                    // A reflection-only load uses just the simple name, so a different version may
                    // be found, whereas the normal load asks for the full reference name.
                    if (reflectionOnly)
                        assembly = Assembly.ReflectionOnlyLoad(assemblyName.Name);
                    else
                        assembly = AppDomain.CurrentDomain.Load(assemblyName);
                }
                catch (FileNotFoundException)
                {
                    // Continue - but some information may be missing.
                }
            }
            return assembly;
        }
        #endregion
    }
}
