using DORVERIO.Developer.Common.UI.Controls;
using DORVERIO.Developer.Common.App.CommandHandlers;
using DORVERIO.Developer.Common.App.Services;
using DORVERIO.Developer.Common.App.Services.ToolBarItems;
using System.Drawing;

namespace DORVERIO.Developer.Common.App.UIHandlers
{
    /// <summary>
    /// <see cref="T:HelpDisplayHandler"/> proxies calls from UI controls to the <see cref="ShowHelpDisplayCommandHandler"/>.
    /// </summary>
    public class HelpDisplayHandler : IHelpDisplayHandler
    {
        /// <summary>
        /// <see cref="M:ShowHelpDisplay(bool)"/>
        /// </summary>
        /// <param name="show"><see cref="T:bool"/></param>
        public void ShowHelpDisplay(bool show)
        {
            // The flag is passed as the single element of an argument array.
            _showHelpDisplay.Execute(new object[] { show });
        }

        /// <summary>
        /// <see cref="M:Font"/>
        /// </summary>
        public Font Font
        {
            get
            {
                // Read on every access, so it follows the current global font selection.
                return StateManager.Instance.GlobalStateManager.SelectedFont;
            }
        }

        /// <summary>
        /// One command handler per instance, reused by every call.
        /// </summary>
        private ShowHelpDisplayCommandHandler _showHelpDisplay = new ShowHelpDisplayCommandHandler();
    }
}
