using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking;

namespace DORVERIO.Developer.Common
{
    public interface IStateManager
    {
        void StoreSettings();
    }

    /// <summary>
    /// What the explorers hold: open items, the selection, the object to copy, recent files.
    /// </summary>
    public interface IExplorerState
    {
        IList<IExplorerView> OpenItems { get; }
        IList<IExplorerView> OpenItemsForManager(IExplorerManager manager);
        IDocument IsDocumentOpen(IDocument doc);
        IExplorerManager SelectedManager { get; }
        IExplorerNode ObjectToCopy { get; }
        bool Cut { get; }
        IExplorerNode SelectedNode { get; }
        IExplorerView CurrentSelectedView { get; }
        IExplorerView CurrentOpenView { get; set; }
        IExplorer SelectedObject { get; }
        IExplorerView CloseDocument { get; }
        ICollection<IExplorerView> DirtyDocuments { get; }
        StringCollection RecentlyOpenedFiles { get; }
        string DocumentsTabLocation { get; set; }
        string LastUsedDir { get; }
        void FocusCurrentSelectedView();
        void AddToSelectedOpenDocumentChanged(EventHandler<EventArgs> method);
        void RemoveFromSelectedOpenDocumentChanged(EventHandler<EventArgs> method);
        void AddToCloseDocument(EventHandler<EventArgs> method);
        void AddToObjectSelected(EventHandler<EventArgs> method);
        void AddToCopyObjectChanged(EventHandler<EventArgs> method);
        void AddToDefaultFileLocationChanged(EventHandler<EventArgs> method);
        void AddManager(IExplorerManager rootManager);
        void RemoveManager(IExplorerManager rootManager);
        void FireDefaultFileLocationChanged();
        void SetObjectToCopy(IExplorerNode node);
        void SetObjectToCopy(IExplorerNode node, bool cut);
        void SetSelectedObject(object sender, IExplorer explorerObject, bool setView);
        void RemoveOpenItem(IExplorerView view);
        void SetCloseDocument(IExplorerView document);
        void StoreSettings();
    }

    public interface ILogState
    {
        bool HasFocus { get; }
        ILogView LogDisplay { get; }
        void RestoreSettings();
        void StoreSettings();
    }

    public interface IHelpState
    {
        IHelpView HelpDisplay { get; }
        void RestoreSettings();
        void StoreSettings();
    }

    /// <summary>
    /// The help pane.
    /// </summary>
    public interface IHelpView
    {
        DockStyle Dock { get; set; }
        DockPanel DockingPanel { get; set; }
        DockVisibility DockVisibility { get; set; }
        bool IsCheatSheetLoaded();
        void ShowHelp(string e);
        void ShowJOBCheatSheet(string e);
        void ShowVARCheatSheet(string e);
    }

    /// <summary>
    /// Runs a menu, toolbar or context item's command and tells its state.
    /// </summary>
    public interface ICommandHandler
    {
        bool Execute(params object[] args);
        bool GetIsChecked(object source);
        bool GetIsDown(object source);
        bool GetIsEnabled(object source);
        bool GetIsVisible(object source);
    }

    public interface INavigationBar
    {
        bool SetFirstSelected(IControlManager manager);
    }

    /// <summary>
    /// A control that the navigation bar shows as a group of its own.
    /// </summary>
    public interface INavBarGroupable
    {
        string GroupCaptionName { get; }
        IControlManager GroupControlManager { get; }
        void InitControl();
        bool SetCurrentSelection();
    }

    /// <summary>
    /// The tool bars. The settings' defaults name the three bars Data, Debugger and DocView, the application creates them as
    /// Standard, EditorHelper and Export, and the View menu toggles them as Standard, Editor and Outputs. 0 is no bar.
    /// </summary>
    public enum EToolBar
    {
        /// <summary>
        /// Data is 1 and the next two follow as 2 and 3, so a zero value of this type names no bar.
        /// </summary>
        Data = 1, Debugger, DocView,
        /// <summary>
        /// Each alias shares a value with Data, Debugger or DocView: Standard = Data = 1, Editor =
        /// EditorHelper = Debugger = 2, Outputs = Export = DocView = 3. A switch can have only one
        /// case per value, and ToString may return any name that has that value.
        /// </summary>
        Standard = Data, EditorHelper = Debugger, Export = DocView, Editor = EditorHelper, Outputs = Export
    }

    public enum EImageResourceType
    {
        /// <summary>
        /// Icon is 0, so it is the value of any unset field of this type.
        /// </summary>
        Icon, Image
    }

    /// <summary>
    /// Keys of the image resources.
    /// </summary>
    public enum EImageResource
    {
        /// <summary>
        /// Values run from 0 in declaration order, so inserting a name changes the value of every
        /// name after it.
        /// </summary>
        Bug, ComputerEdit, Copy, Cut, Delete, DORVERIODevelopmentStudio, ExportGroup32x32, FilesAndLocations, FScriptEditorScript16,
        GeneralSettings, Paste, PngCommunications, PouchAndCar, ProgramLogo16, Undo, Wheelbarrow
    }
}
