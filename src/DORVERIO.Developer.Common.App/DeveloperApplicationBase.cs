using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DORVERIO.Developer.Common.UI;
using DORVERIO.Developer.Common.UI.Forms;
using DORVERIO.Developer.Common.App.CommandHandlers;
using DORVERIO.Developer.Common.App.Services;
using DORVERIO.Developer.Common.App.Services.ToolBarItems;

using DORVERIO.Developer.Infrastructure.Common;
using DORVERIO.Developer.Infrastructure.Data;
using DORVERIO.Developer.Infrastructure.Explorer;
using DORVERIO.Developer.Infrastructure.Data.Exports;

namespace DORVERIO.Developer.Common.App
{
    /// <summary>
    /// Base class for all development applications.
    /// </summary>
    public abstract class DeveloperApplicationBase
    {
        /// <summary>
        /// <see cref="M:DeveloperApplicationBase()"/>
        /// </summary>
        protected DeveloperApplicationBase()
        {
        }

        /// <summary>
        /// Closes the application running.
        /// </summary>
        /// <returns><c>true</c> if the application was closed; otherwise <c>false</c>.</returns>
        public abstract bool Close();

        /// <summary>
        /// Wakes the application running.
        /// </summary>
        /// <returns><c>true</c> if the application was woken; otherwise <c>false</c>.</returns>
        public abstract bool Wakeup();


        /// <summary>
        /// Enables the container so the user can interact with the applicable controls.
        /// </summary>
        /// <param name="enabled">Indicates whether the container should be enabled.</param>
        public abstract void EnableContainer(bool enabled);

        /// <summary>
        /// Backing list for FileTypeManagers. Subclasses fill it, and GetFileTypeManager searches
        /// it in insertion order.
        /// </summary>
        private List<FileTypeManager> _fileTypeManagers = new List<FileTypeManager>();

        /// <summary>
        /// Returns all <see cref="T:FileTypeManager"/>s.
        /// </summary>
        protected ICollection<FileTypeManager> FileTypeManagers
        {
            get
            {
                // Hands out the live list rather than a copy, so managers a subclass adds here are
                // the ones GetFileTypeManager finds.
                return _fileTypeManagers;
            }
        }

        /// <summary>
        /// Initializes the application.
        /// </summary>
        /// <returns><c>true</c> if the application was initialized; otherwise <c>false</c>.</returns>
        public virtual bool Initialize()
        {
            // Each call adds another handler, so calling Initialize twice would run Close twice
            // for every close request.
            FormMain.Instance.FormClosing += new FormClosingEventHandler(Instance_FormClosing);
            return true;
        }

        /// <summary>
        /// Runs when the main form is about to close. The application decides, through Close,
        /// whether the form may close.
        /// </summary>
        private void Instance_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!Close())
            {
                // A false result from Close keeps the main form and the message loop alive.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Runs the application.
        /// </summary>
        /// <param name="useDebugDiamond"><c>true</c> indicates Explorer should be used to run debug; otherwise the Processor</param>
        public virtual void Run(bool useDebugDiamond)
        {
            // The startup handler runs before the main form is shown, so its work is done before
            // the first paint.
            var handler = new StartupCommandHandler();
            handler.Execute();
            // Set before Show so the form already knows which runner to use when it first appears.
            FormMain.Instance.UseDebugDiamond = useDebugDiamond;
            FormMain.Instance.Show();
            Wakeup();
            FormMain.Instance.Focus();

            // The flag is cleared before the handler runs, so the connector is started at most
            // once, even if Run is entered again.
            if (FormMain.Instance.RunSPSSConnector)
            {
                FormMain.Instance.RunSPSSConnector = false;
                var connectorHandler = new DORVERIO.Developer.Common.App.CommandHandlers.RunSPSSConnectorHandler();
                connectorHandler.Execute();
            }
            // Blocks until the main form closes. Everything above runs before the message loop
            // starts.
            Application.Run(FormMain.Instance);
        }

        /// <summary>
        /// Gets a <see cref="T:FileTypeManager"/> with the supplied <see cref="EFileTypeManager"/>.
        /// </summary>
        /// <param name="identifier"><see cref="T:EFileTypeManager"/></param>
        /// <returns><see cref="T:FileTypeManager"/> or <c>null</c></returns>
        public virtual FileTypeManager GetFileTypeManager(EFileTypeManager identifier)
        {
            // The first registered manager with a matching identifier wins, so duplicates added
            // later are never returned.
            foreach (FileTypeManager ftm in _fileTypeManagers)
            {
                if (ftm.Identifier == identifier)
                {
                    return ftm;
                }
            }

            // With no match, this method never returns null. It builds a new manager every call,
            // tagged EFileTypeManager.New and holding only VALLENODataset. That instance is not
            // added to _fileTypeManagers, so two calls give two different objects.
            List<FileType> filTypes = new List<FileType>(new [] { FileType.VALLENODataset });
            return new FileTypeManager(filTypes, EFileTypeManager.New, StateManager.Instance);
        }

        /// <summary>
        /// Holds whatever the last GetDefaultFileTypeManager call returned, and is overwritten on
        /// every call.
        /// </summary>
        FileTypeManager _defaultFileType;
        /// <summary>
        /// Gets a <see cref="T:EFileTypeManager"/> identifying the default <see cref="FileTypeManager"/>.
        /// </summary>
        /// <param name="id">The identifier for the <see cref="FileTypeManager"/></param>
        /// <returns><see cref="FileTypeManager"/></returns>
        public FileTypeManager GetDefaultFileTypeManager(EFileTypeManager id)
        {
            _defaultFileType = GetFileTypeManager(id);
            return _defaultFileType;
        }

        /// <summary>
        /// Returns a collection of <see cref="T:MenuBase"/> to be used for the File New Menu items.
        /// </summary>
        /// <param name="fileTypeManager"><see cref="T:FileTypeManager"/></param>
        /// <returns>IEnumerable of <see cref="T:MenuBase"/></returns>
        public virtual ICollection<DORVERIO.Developer.Common.App.Services.MenuItems.MenuBase> GetNewFileMenuItems(FileTypeManager fileTypeManager)
        {
            // Passes null, so each item is built without an explorer manager.
            return GetNewFileMenuItems(fileTypeManager, null);
        }

        /// <summary>
        /// Returns a collection of <see cref="T:MenuBase"/> to be used for the File New Menu items.
        /// </summary>
        /// <param name="fileTypeManager"><see cref="T:FileTypeManager"/></param>
        /// <param name="explorerStateManager">Optional <see cref="T:IExplorerManager"/></param>
        /// <returns>IEnumerable of <see cref="T:MenuBase"/></returns>
        public virtual ICollection<DORVERIO.Developer.Common.App.Services.MenuItems.MenuBase> GetNewFileMenuItems(FileTypeManager fileTypeManager, IExplorerManager explorerStateManager)
        {
            // Rejected up front because FileTypes is read below. An empty FileTypes gives an empty
            // collection, not null.
            if (fileTypeManager == null) throw new ArgumentNullException("fileTypeManager");

            List<DORVERIO.Developer.Common.App.Services.MenuItems.MenuBase> items =
                new List<DORVERIO.Developer.Common.App.Services.MenuItems.MenuBase>();

            if (GetFileTypeManager(EFileTypeManager.Result) != null)
            {
                foreach (FileType fileType in fileTypeManager.FileTypes)
                {
                    // Chooses the item constructor per file type. An explorer manager, when given,
                    // goes to every item.
                    if (explorerStateManager == null)
                    {
                        items.Add(new DORVERIO.Developer.Common.App.Services.MenuItems.NewFileMenuItem(fileType));
                    }
                    else
                    {
                        items.Add(new DORVERIO.Developer.Common.App.Services.MenuItems.NewFileMenuItem(fileType, explorerStateManager));
                    }
                }
            }

            return items;
        }

        /// <summary>
        /// Returns a collection of <see cref="T:ToolBarItemBase"/> to be used for the File New ToolBar items.
        /// </summary>
        /// <param name="fileTypeManager"><see cref="T:FileTypeManager"/></param>
        /// <returns>IEnumerable of <see cref="T:ToolBarItemBase"/></returns>
        public virtual ICollection<ToolBarItemBase> GetNewFileToolItems(FileTypeManager fileTypeManager)
        {
            // Passes null, so each tool item is built without an explorer manager.
            return GetNewFileToolItems(fileTypeManager, null);
        }

        /// <summary>
        /// Returns a collection of <see cref="T:ToolBarItemBase"/> to be used for the File New ToolBar items.
        /// </summary>
        /// <param name="fileTypeManager"><see cref="T:FileTypeManager"/></param>
        /// <param name="explorerStateManager">Optional <see cref="T:IExplorerManager"/></param>
        /// <returns>IEnumerable of <see cref="T:ToolBarItemBase"/></returns>
        public virtual ICollection<ToolBarItemBase> GetNewFileToolItems(FileTypeManager fileTypeManager, IExplorerManager explorerStateManager)
        {
            // Same precondition as the menu variant. One tool item is made per file type, in
            // FileTypes order.
            if (fileTypeManager == null) throw new ArgumentNullException("fileTypeManager");

            List<ToolBarItemBase> items = new List<ToolBarItemBase>();

            if (GetFileTypeManager(EFileTypeManager.Result) != null)
            {
                foreach (FileType fileType in fileTypeManager.FileTypes)
                {
                    if (explorerStateManager == null)
                    {
                        items.Add(new DORVERIO.Developer.Processor.App.Services.ToolBarItems.NewFileToolItem(fileType));
                    }
                    else
                    {
                        items.Add(new DORVERIO.Developer.Processor.App.Services.ToolBarItems.NewFileToolItem(fileType, explorerStateManager));
                    }
                }
            }

            return items;
        }

        /// <summary>
        /// Static, so it is created once when this class is first used and shared by every
        /// application instance for the life of the process.
        /// </summary>
        private static Common.App.SubscriptionHandlers.ProgressSubscriptionHandler _progressSub = new Common.App.SubscriptionHandlers.ProgressSubscriptionHandler();
    }
}
