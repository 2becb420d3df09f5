/*
 * Keeps a list of color arrays in step with GlobalStateManager. Initialize stores the list and
 * passes each array to GetColors. When a DevExpress ColorEdit popup closes, its custom colors go
 * to UpdateCustomColors, and then Initialize runs again over the stored list.
 */
using System;
using System.Collections.Generic;
using DORVERIO.Developer.Common.App.Services;
using DORVERIO.Developer.Common.UI.Forms;
using DevExpress.XtraEditors.Controls;
using DORVERIO.Developer.Common;
using DevExpress.XtraEditors;

namespace DORVERIO.Developer.Processor.App.UIHandlers
{
    public class ColorHandler: IColorHandler
    {
        #region Data members

        IList<System.Drawing.Color[]> _colors = new List<System.Drawing.Color[]>();

        #endregion

        #region Private methods

        private static void ClosePopup(System.Drawing.Color[] colorArray) {
            GlobalStateManager.UpdateCustomColors(colorArray);
        }

        #endregion

        #region IColorHandler implementation

        public void Initialize(IList<System.Drawing.Color[]> colors) {
            // A null list is rejected up front, so _colors is never replaced with null.
            if (colors == null) throw new ArgumentNullException("colors");
            _colors = colors;
            foreach (System.Drawing.Color[] colorArray in colors)
                GlobalStateManager.GetColors(colorArray);
        }

        public void ColorEditClosed(object sender, ClosedEventArgs e) {
            ColorEdit colorEdit = sender as ColorEdit;
            if (colorEdit != null) {
                ClosePopup(colorEdit.Properties.CustomColors);
                // Re-running Initialize with the stored list passes every array to GetColors
                // again, now after the custom colors have been updated.
                Initialize(_colors);
            }
        }

        #endregion
    }
}
