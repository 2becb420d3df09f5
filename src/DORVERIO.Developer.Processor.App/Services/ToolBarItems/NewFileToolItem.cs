/*
 * Toolbar entry that creates a file of one type. Its name is the file type's short description,
 * and its command handler is built for that type. The optional explorer manager is passed to the
 * handler. DeveloperApplicationBase.GetNewFileToolItems makes one of these per file type and picks
 * the constructor by whether it has a manager.
 */
using DORVERIO.Developer.Common;
using DORVERIO.Developer.Common.App.Services.ToolBarItems;
using DORVERIO.Developer.Infrastructure.Common;

using DORVERIO.Developer.Common.App.CommandHandlers;

namespace DORVERIO.Developer.Processor.App.Services.ToolBarItems
{
    /// <summary>
    /// <see cref="T:NewFileToolItem"/>
    /// </summary>
    public class NewFileToolItem : ToolBarItemBase
    {

        #region Construction

        /// <summary>
        /// <see cref="M:NewFileToolItem(FileType)"/>
        /// </summary>
        /// <param name="fileType"><see cref="T:FileType"/></param>
        public NewFileToolItem(FileType fileType)
        {
            Init(fileType);
            // Without a manager, the command handler is built from the file type alone.
            CommandHandler = new NewFileCommandHandler(fileType);
        }

        /// <summary>
        /// <see cref="M:NewFileToolItem(FileType)"/>
        /// </summary>
        /// <param name="fileType"><see cref="T:FileType"/></param>
        /// <param name="manager">Optional <see cref="T:IExplorerManager"/></param>
        public NewFileToolItem(FileType fileType, IExplorerManager manager)
        {
            Init(fileType);
            // With a manager, it is passed to the command handler along with the file type.
            CommandHandler = new NewFileCommandHandler(fileType, manager);
        }


        private void Init(FileType fileType)
        {
            // Both constructors share this naming step, so items for the same file type get the
            // same name.
            Name = FileTypeManager.GetFileTypeShortDescription(fileType);
        }
        #endregion

    }
}
