/*
 * Menu entry for creating one file type. Its name is FileTypeManager's short description of that
 * type, so two types with the same description get the same name. The handler receives the type,
 * plus an explorer manager when the second constructor is used.
 */
using System.Windows.Forms;
using DORVERIO.Developer.Common.App.CommandHandlers;
using DORVERIO.Developer.Infrastructure.Common;

namespace DORVERIO.Developer.Common.App.Services.MenuItems
{
    public class NewFileMenuItem : MenuBase
    {
        public NewFileMenuItem(FileType fileType)
        {
            CommandHandler = new NewFileCommandHandler(fileType);
            Init(fileType);
        }

        public NewFileMenuItem(FileType fileType, IExplorerManager manager)
        {
            CommandHandler = new NewFileCommandHandler(fileType, manager);
            Init(fileType);
        }

        void Init(FileType fileType)
        {
            Name = FileTypeManager.GetFileTypeShortDescription(fileType);
        }
    }
}
