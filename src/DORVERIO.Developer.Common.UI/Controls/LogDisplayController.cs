/*
 * Lets a log display be shown or hidden, and exposes its font.
 */
using System.Drawing;

namespace DORVERIO.Developer.Common.UI.Controls
{
	public interface ILogDisplayHandler
	{
		void                ShowLogDisplay(bool show);

		Font                Font { get; }
	}
}
