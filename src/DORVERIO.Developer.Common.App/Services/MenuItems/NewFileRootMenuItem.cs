/*
 * Parent menu entry named NewFile, bound to Ctrl+N, that may hold per-type child items. Every
 * constructor gives it a NewFileCommandHandler, passing the explorer manager only when one is
 * supplied.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DORVERIO.Developer.Common.App.CommandHandlers;

namespace DORVERIO.Developer.Common.App.Services.MenuItems
{
    public class NewFileRootMenuItem : RootMenuBase
    {
        public NewFileRootMenuItem()
        {
            CommandHandler = new NewFileCommandHandler();
            Init();
        }

        public NewFileRootMenuItem(ICollection<MenuBase> menuItems)
            : base(menuItems)
        {
            CommandHandler = new NewFileCommandHandler();
            Init();
        }

        public NewFileRootMenuItem(ICollection<MenuBase> menuItems, IExplorerManager manager)
            : base(menuItems)
        {
            CommandHandler = new NewFileCommandHandler(manager);
            Init();
        }

        /// <summary>
        /// Called by all three constructors so the name and shortcut stay the same whichever one is
        /// used.
        /// </summary>
        void Init()
        {
            Name = "NewFile";
            Shortcut = Keys.N | Keys.Control;
        }
    }
}
