/*
 * Lets a help display be shown or hidden, and exposes its font.
 */
using System.Drawing;

namespace DORVERIO.Developer.Common.UI.Controls
{
	public interface IHelpDisplayHandler
	{
		void                ShowHelpDisplay(bool show);

		Font                Font { get; }
	}
}
