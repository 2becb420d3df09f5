/*
 * Defines the "OpenFile" menu entry, bound to Ctrl+O, which runs OpenFileDialogCommandHandler to
 * browse for a data file.
 */
using System.Windows.Forms;
using DORVERIO.Developer.Common.App.Services.MenuItems;
using DORVERIO.Developer.Processor.App.CommandHandlers;
namespace DORVERIO.Developer.Processor.App.Services.MenuItems
{
	public class OpenFileMenuItem : MenuBase
	{
		public OpenFileMenuItem()
		{
			CommandHandler = new OpenFileDialogCommandHandler();
			Name = "OpenFile";
			Shortcut = Keys.Control | Keys.O;
		}
	}
}
