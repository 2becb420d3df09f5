using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using DORVERIO.Developer.Common;
using DORVERIO.Developer.Infrastructure.Common;

namespace DORVERIO.Developer.Infrastructure.Explorer
{
	/// <summary>
	/// Represents the root of the file system that is accessible by the user. 
	/// </summary>
	/// <remarks>
	/// A given <see cref="IExplorerManager"/> would serve up a root folder that 
	/// represents the directory hierarchy available to the user.
	/// </remarks>
    public sealed class RootFolder : Folder, IExplorerManager
    {
        #region Members
        private TemporaryDocumentManager _temporaryDocuments;
        private INavigationService _navigationService;
        #endregion

        #region Constructor
        /// <summary>
        /// Constructs a new root folder.
        /// </summary>
        /// <param name="localPath">The local path of the folder.</param>
        /// <param name="name">The name of the root folder.</param>
        public RootFolder(INavigationService navigationService, string localPath, string name)
            : base(name)
        {
            _navigationService = navigationService;
            // The "localPath" property must exist, because the LocalPath setter writes through the
            // indexer without a null check.
            Properties.Add("localPath", localPath);
        }
        #endregion

        /// <summary>
        /// Returns whether the folder is the root folder of a given file system hiearchy.
        /// </summary>
        public override bool IsRoot
        {
            get { return true; }
        }

        /// <summary>
        /// Returns whether the folder is visible.
        /// </summary>
        public override bool IsVisible
        {
            get { return false; }
        }

        /// <summary>
        /// Returns the display path of this folder.
        /// </summary>
        public override string DisplayPath
        {
            get { return LocalPath; }
        }

        public bool ShowTabsOverride
        {
            get { return false; }
        }

        /// <summary>
        /// Refresh the view.
        /// </summary>
        public override void Refresh()
        {
            // Refreshes folders before documents.
            LoadedFolders.Refresh();
            LoadedDocuments.Refresh();
        }

        /// <summary>
        /// Determines whether this manager can share open items with the specified manager.
        /// </summary>
        /// <param name="manager">The manager to check against.</param>
        /// <returns>True if both managers can share open items; false otherwise.</returns>
        public bool CanShareWith(IExplorerManager manager)
        {
            bool canShare = false;

            // Any root folder or database manager can share, but an OpenItemManager never can.
            if (manager is RootFolder)
            {
                canShare = true;
            }
            else if (manager is DatabaseManager)
            {
                // All databases can share.
                canShare = true;
            }

            return canShare;
        }

        /// <summary>
        /// Gets or sets the <see cref="System.String"/> containing the local root path
        /// for the root folder.
        /// </summary>
        public override string LocalPath
        {
            get
            {
                return (Properties["localPath"] != null) ? (string)Properties["localPath"].Value : null;
            }
            set
            {
                // The job is prepared before validation and committed on both branches, so an
                // invalid path still ends the job.
                WorkManager.Instance.Prepare("job.renameEnvironmentLocalPath", false);
                
                if (!Directory.Exists(value))
                {
                    // On a missing directory the old path and loaded contents stay unchanged.
                    WorkManager.Instance.RaiseError(ErrorType.Error, this, "RootFolderPathError", null, value);
                }
                else
                {
                    Properties["localPath"].Value = value;
                    // The child managers are recreated so that folders and documents load from the
                    // new path.
                    Folders = new FolderManager(this);
                    Documents = new DocumentManager(this);
                }

                WorkManager.Instance.Commit();
            }
        }

        #region IExplorerManager Members
        /// <summary>
        /// Returns the node represented by the given local path that is applicable to root level paths.
        /// </summary>
        public IExplorerNode NodeFromPath(string path)
        {
            if (path == null) throw new ArgumentNullException("path");

            IExplorerNode node = null;

            // Lookups below use the lowercased path. For LocalPath "C:\Work", "C:\Work\A\b.sql"
            // becomes "\a\b.sql" and then "a\b.sql".
            path = path.ToLowerInvariant();
            if (path.StartsWith(LocalPath, StringComparison.OrdinalIgnoreCase))
            {
                path = path.Substring(LocalPath.Length);
            }

            path = path.TrimStart('\\');
            // An empty remainder, such as the root path itself or only backslashes, resolves to
            // this folder.
            if (path.Length <= 0)
            {
                node = this;
            }
            else if (LoadedDocuments.Contains(path))
            {
                node = LoadedDocuments[path];
            }
            else
            {
                node = LoadedFolders.GetDocumentFromDisplayPath(path);
            }

            return node;
        }

        /// <summary>
        /// Returns the correct object to be selected.
        /// </summary>
        public IExplorer SelectableObject(IExplorer objectToSelect)
        {
            return objectToSelect;
        }

        /// <summary>
        /// Returns true if nodes are to be sorted alphabetically.
        /// </summary>
        public bool SortAlphabetically
        {
            get { return false; }
        }

        /// <summary>
        /// Returns true if the info panel should be shown for this explorer.
        /// </summary>
        public bool ShowExtraInfoPanel
        {
            get { return false; }
        }

        /// <summary>
        /// Returns true if the explorer shows lines.
        /// </summary>
        public bool ShowLines
        {
            get { return true; }
        }

        /// <summary>
        /// Returns extra controls to be shown below the control.
        /// </summary>
        public ICollection<Control> ExtraControls
        {
            get { return null; }
        }

        /// <summary>
        /// Creates a temporary document.
        /// </summary>
        /// <param name="canCloseFromMenu">If true, the document tab can be closed from the doc tab menu.</param>
        /// <param name="name">Name prefix.</param>
        /// <param name="suffix">Name suffix.</param>
        /// <returns>Returns the temporary document.</returns>
        public IDocument CreateTemporaryDocument(bool canCloseFromMenu, string name, string suffix)
        {
            // Created lazily on first use and then reused, so generated names stay unique across
            // calls.
            if (_temporaryDocuments == null)
            {
                _temporaryDocuments = new TemporaryDocumentManager(this);
            }

            return _temporaryDocuments.CreateTemporaryDocument(canCloseFromMenu, name, suffix);
        }

        /// <summary>
        /// Refreshes the navigation service.
        /// </summary>
        public void RefreshNavigation()
        {
            if (_navigationService != null)
            {
                _navigationService.Refresh();
            }
        }

        /// <summary>
        /// Sets focus to this explorer.
        /// </summary>
        public void SetFocus()
        {
        }

        /// <summary>
        /// Returns the context service for this explorer.
        /// </summary>
        public IContextService ContextService
        {
            get { return null; }
        }

        /// <summary>
        /// Returns the control manager type.
        /// </summary>
        public EControlManagerType ControlManagerType
        {
            get { return EControlManagerType.Single; }
        }

        /// <summary>
        /// Gets the group caption name.
        /// </summary>
        public string GroupCaption
        {
            get { return Name; }
        }
        #endregion
    }
}
