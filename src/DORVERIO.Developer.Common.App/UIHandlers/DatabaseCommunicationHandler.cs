/*
 * Exposes the default server, database, authentication flag, user name and password as properties
 * that read and write static members of GlobalStateManager. The class keeps no state of its own,
 * so every instance sees and changes the same process-wide values.
 */
namespace DORVERIO.Developer.Common.App.UIHandlers
{
    using DORVERIO.Developer.Common.UI.Interfaces;
    public class DatabaseCommunicationHandler : IDatabaseCommunicationHandler
    {
        public string ServerName
        {
            get { return DORVERIO.Developer.Common.App.Services.GlobalStateManager.DefaultServer; }
            set { DORVERIO.Developer.Common.App.Services.GlobalStateManager.DefaultServer = value; }
        }

        public string DatabaseName
        {
            get { return DORVERIO.Developer.Common.App.Services.GlobalStateManager.DefaultDatabase; }
            set { DORVERIO.Developer.Common.App.Services.GlobalStateManager.DefaultDatabase = value; }
        }

        /// <summary>
        /// Setting this flag does not touch DefaultUserName or DefaultPassword; the flag and the
        /// credentials are stored independently of each other.
        /// </summary>
        public bool DefaultAuthentication
        {
            get { return DORVERIO.Developer.Common.App.Services.GlobalStateManager.DefaultAuthentication; }
            set { DORVERIO.Developer.Common.App.Services.GlobalStateManager.DefaultAuthentication = value; }
        }

        public string DefaultUserName
        {
            get { return DORVERIO.Developer.Common.App.Services.GlobalStateManager.DefaultUserName; }
            set { DORVERIO.Developer.Common.App.Services.GlobalStateManager.DefaultUserName = value; }
        }

        public string DefaultPassword
        {
            get { return DORVERIO.Developer.Common.App.Services.GlobalStateManager.DefaultPassword; }
            set { DORVERIO.Developer.Common.App.Services.GlobalStateManager.DefaultPassword = value; }
        }
    }
}
