/*
 * Lays out a one-row font picker with family, size and style editors and a color editor.
 * Initialize fills these from a Font and a Color, and CurrentFont and FontColor read them back.
 * The constructor must run first, because it fills the size and style lists and the size mask that
 * the other members use.
 */
using System;
using static DORVERIO.Developer.Infrastructure.Data.Services.ResourceService;
using System.Windows.Forms;
using System.Globalization;
using System.Drawing;
using DevExpress.XtraEditors.Controls;

namespace DORVERIO.Developer.Common.UI.Controls
{
	public partial class FontEditControl : DevExpress.XtraEditors.XtraUserControl
	{
		public string Title => labelControlTitle.Text;

	    public System.Drawing.Color FontColor => colorEditFontColor.Color;

	    public System.Drawing.Font CurrentFont
		{
			get
			{
                float emSize = 0F;
                // An empty size box falls back to 10 points. Otherwise the text is parsed in the
                // current culture, the same culture UpdateFontControls writes it in, so 10.5 shown
                // as "10,5" under a comma-decimal culture parses back to 10.5.
                if (String.IsNullOrEmpty(comboBoxEditFontSize.Text))
                {
                    emSize = 10F;
                }
                else
                {
                    emSize = Convert.ToSingle(comboBoxEditFontSize.Text, CultureInfo.CurrentCulture);

                }
                // The selected style is unboxed here, so a style must be selected before this
                // getter is read.
                return new Font(fontEditFont.Text, emSize, (FontStyle)comboBoxEditFontStyle.SelectedItem);
			}
		}

	    public System.Drawing.Color[] CustomColors => colorEditFontColor.Properties.CustomColors;

	    public FontEditControl()
		{
			InitializeComponent();

            // The regular-expression mask accepts only the whole numbers 6 through 72 as typed
            // sizes. The drop-down offers twelve preset float sizes.
            comboBoxEditFontSize.Properties.Mask.EditMask = "6|7|8|9|10|11|12|13|14|15|16|17|18|19|20|21|22|23|24|25|26|27|28|29|30|31|32|33|34|35|36|37|38|39|40|41|42|43|44|45|46|47|48|49|50|51|52|53|54|55|56|57|58|59|60|61|62|63|64|65|66|67|68|69|70|71|72";

            labelControl2.Text = "Size";
            labelControl3.Text = "Style";
            labelControl4.Text = "Color";

		    const FontStyle bu = (FontStyle.Bold | FontStyle.Underline);
            const FontStyle bi = (FontStyle.Bold | FontStyle.Italic);
            const FontStyle iu = (FontStyle.Italic | FontStyle.Underline);

			// There are six style choices. Underline alone and all three flags together are not
			// offered.
			comboBoxEditFontStyle.Properties.Items.AddRange(new object[] {FontStyle.Regular, FontStyle.Bold, bi, bu, FontStyle.Italic, iu});
            comboBoxEditFontSize.Properties.Items.AddRange(new object[] { 8F, 9F, 10F, 12F, 16F, 18F, 20F, 24F, 28F, 36F, 48F, 72F });
        }

	    public void Initialize(string title, System.Drawing.Font initFont, System.Drawing.Color initColor)
        {
            labelControlTitle.Text = title;
            colorEditFontColor.Color = initColor;
            UpdateFontControls(initFont);

            ResourceHelper.SetLabels(Controls);
        }

		/// <summary>
		/// Each call adds one more subscription to the color editor's Closed event, so passing the
		/// same handler twice makes it run twice per close.
		/// </summary>
		public void SetClosedEventHandler(ClosedEventHandler closedEventHandler)
		{
			colorEditFontColor.Closed += closedEventHandler;
		}

		private void UpdateFontControls(Font font)
		{
            fontEditFont.SelectedItem = font.FontFamily.Name;
            comboBoxEditFontSize.Text = font.Size.ToString(CultureInfo.CurrentCulture);
            comboBoxEditFontStyle.SelectedItem = font.Style;
		}
	}
}
