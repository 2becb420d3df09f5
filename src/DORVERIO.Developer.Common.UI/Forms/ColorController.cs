/*
 * Declares setup from a list of color rows, and a handler for the color editor's Closed event.
 */
using System.Collections.Generic;
using System.Drawing;
using DevExpress.XtraEditors.Controls;

namespace DORVERIO.Developer.Common.UI.Forms
{
	public interface IColorHandler
	{
		void Initialize(IList<Color[]> colors);
		void ColorEditClosed(object sender, ClosedEventArgs e);
	}
}
