namespace DORVERIO.Developer.Common
{
    public interface INavigationService
    {
        IApplicationStateManager ApplicationStateManager { get; }
        IContextService ContextService { get; }
        void Refresh();
        void SetFocusOnOutputExplorer();
    }

    /// <summary>
    /// The application's state: explorers, log and help panes, default file type and location.
    /// </summary>
    public interface IApplicationStateManager
    {
        FileType DefaultFileType { get; set; }
        string DefaultFileLocation { get; set; }
        IExplorerManager ExplorerManager { get; }
        IExplorerState ExplorerState { get; }
        IHelpState HelpStateManager { get; }
        ILogState LogStateManager { get; }
        void RestoreSettings();
        void StoreSettings();
    }
}
