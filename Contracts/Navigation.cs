namespace DORVERIO.Developer.Common
{
    public interface INavigationService
    {
        IApplicationStateManager ApplicationStateManager { get; }
        IContextService ContextService { get; }
        void Refresh();
        void SetFocusOnOutputExplorer();
    }

    public interface IApplicationStateManager
    {
        FileType DefaultFileType { get; set; }
    }
}
