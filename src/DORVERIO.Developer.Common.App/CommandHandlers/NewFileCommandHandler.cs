/*
 * Creates an unsaved temporary document in an explorer root folder and opens it in the editor. The
 * target manager is the one given at construction, or, when none was given, whichever manager is
 * selected in the explorer state at the time of the call. DoCommand builds a default name and, for
 * non-DOM types, an extension. It then asks the root folder to create the document, opens it
 * through its own OpenFileCommandHandler, and exposes the result through NewFile.
 */
using DORVERIO.Developer.Infrastructure.Explorer;
using DORVERIO.Developer.Common.App.Services;

namespace DORVERIO.Developer.Common.App.CommandHandlers
{
    ///<summary>
    /// NewFileCommandHandler.
    ///</summary>
    public class NewFileCommandHandler : CommandHandlerBase
    {
        private IExplorerManager _manager;

        private FileType _newType = FileType.DOM;
        private IExplorerView _newFile;

        private OpenFileCommandHandler _openFileCommandHandler = new OpenFileCommandHandler();

        #region Constructors

        public NewFileCommandHandler()
        {
            InternalConstructor(FileType.DOM, null);
        }

        public NewFileCommandHandler(FileType newType)
        {
            InternalConstructor(newType, null);
        }

        public NewFileCommandHandler(IExplorerManager manager)
        {
            InternalConstructor(FileType.DOM, manager);
        }

        public NewFileCommandHandler(FileType newType, IExplorerManager manager)
        {
            InternalConstructor(newType, manager);
        }

        /// <summary>
        /// Shared by all four constructors. A null manager is not fixed here; the Manager property
        /// resolves it from explorer state on each use.
        /// </summary>
        private void InternalConstructor(FileType newType, IExplorerManager manager)
        {
            _newType = newType;
            _manager = manager;
        }

        #endregion

        public IExplorerView NewFile
        {
            get { return _newFile; }
        }

        private IExplorerManager Manager
        {
            get
            {
                if (_manager != null)
                {
                    return _manager;
                }
                else return StateManager.Instance.ApplicationStateManager.ExplorerState.SelectedManager;
            }
        }

        protected override void DoCommand(params object[] args)
        {
            // Cleared first so NewFile reads null whenever this run creates nothing, for example
            // with no manager or a manager of another type.
            _newFile = null;
            IDocument document = null;
            IExplorerManager manager = Manager;
            if (manager != null)
            {
                bool isUnknownType = false;
                string relativePath = ResourceService.GetLabelText(ETextResource.NewFileName);
                string extension = string.Empty;
                // Any type other than DOM is flagged as unknown and gets an extension made from
                // its enum name in lower case, so a member named Abc yields ".abc". DOM keeps an
                // empty extension.
                if (_newType != FileType.DOM)
                {
                    isUnknownType = true;
                    extension = '.' + _newType.ToString().ToLowerInvariant();
                }

                // Only these two root folder types can create the temporary document. With any
                // other manager, document stays null and nothing is opened.
                if (manager is FastRootFolder)
                {
                    document = ((FastRootFolder)manager).CreateTemporaryDocument(isUnknownType, relativePath, extension);
                }
                else if (manager is RootFolder)
                {
                    document = ((RootFolder)manager).CreateTemporaryDocument(isUnknownType, relativePath, extension);
                }

                if (document != null)
                {
                    _openFileCommandHandler.Execute(document);
                }
            }
            _newFile = document;
        }

        /// <summary>
        /// Mirrors DoCommand: the command is enabled exactly when the resolved manager is a
        /// FastRootFolder or a RootFolder.
        /// </summary>
        public override bool GetIsEnabled(object source)
        {
            bool isEnabled = false;
            IExplorerManager manager = Manager;
            if (manager != null)
            {
                if (manager is FastRootFolder)
                {
                    isEnabled = true;
                }
                else if (manager is RootFolder)
                {
                    isEnabled = true;
                }
            }
            return isEnabled;
        }
    }
}
