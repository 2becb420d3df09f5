namespace DORVERIO.Developer.Common
{
    public interface INavigationService
    {
        IApplicationStateManager ApplicationStateManager { get; }
    }

    public interface IApplicationStateManager
    {
        FileType DefaultFileType { get; set; }
    }
}
