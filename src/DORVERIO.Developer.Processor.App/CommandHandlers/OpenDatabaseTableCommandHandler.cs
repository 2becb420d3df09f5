/*
 * Prompts for a database connection and table, filled in from the global default server, database,
 * authentication mode, user name and password. On OK it registers the database with the
 * application's database manager. It then adds the table under that database's name with the
 * chosen owner and row limit, and selects and opens it through two other command handlers. The
 * wait cursor shows during this work and is reset to the arrow afterwards.
 */
using System.Windows.Forms;
using DORVERIO.Developer.Common.UI.Forms;
using DORVERIO.Developer.Processor.App.Services;
using DORVERIO.Developer.Common.App.CommandHandlers;
using DORVERIO.Developer.Common.App.Services;
using DORVERIO.Developer.Common.App.UIHandlers;

namespace DORVERIO.Developer.Processor.App.CommandHandlers
{
    public class OpenDatabaseTableCommandHandler : CommandHandlerBase
    {
        protected override void DoCommand(params object[] args)
        {
            using (OpenTableDialogHandler handler = new OpenTableDialogHandler())
            using (OpenTableDialog dialog = new OpenTableDialog(handler))
            {
                dialog.ServerName = GlobalStateManager.DefaultServer;
                dialog.DatabaseName = GlobalStateManager.DefaultDatabase;
                dialog.IsIntegratedAuthentication = GlobalStateManager.DefaultAuthentication;
                dialog.UserName = GlobalStateManager.DefaultUserName;
                dialog.Password = GlobalStateManager.DefaultPassword;

                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    var appStateManager = DORVERIOProcessorApplication.App.ApplicationStateManager;

                    // A null result from AddDatabase skips the table steps. The lookup by
                    // DatabaseName below depends on the database having been added.
                    if (appStateManager.DatabaseManager.AddDatabase(dialog) != null)
                    {
                        var dbTable = appStateManager.DatabaseManager[dialog.DatabaseName].DatabaseTableManager.AddTable(
                            dialog.TableName, dialog.TableOwner, dialog.RowLimit);

                        // This will make the object active
                        var selectedObject = new SelectObjectCommandHandler();
                        // Selecting first makes the table the active object before it is opened.
                        selectedObject.Execute(dbTable);

                        // This should open the file
                        var openObject = new OpenFileCommandHandler();
                        openObject.Execute(dbTable);
                    }

                    Cursor.Current = Cursors.Arrow;
                }
            }
        }
    }
}
