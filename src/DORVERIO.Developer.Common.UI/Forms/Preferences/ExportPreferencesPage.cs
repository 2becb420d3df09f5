/*
 * Defines the Exports preferences page as five preference groups that all receive the one
 * IExportPreferencePageHandler given to the constructor. Every group therefore reads and writes
 * the same handler's export settings. The page's Caption and Name both come from the Exports
 * label, and CaptionImage supplies its 32x32 image.
 */
using System.Windows.Forms;
using System.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DORVERIO.ApplicationFramework.Common;
using DORVERIO.Developer.Common.UI.Forms;
using DORVERIO.Developer.Common.UI.Interfaces;
using DORVERIO.Developer.Common.UI.Services;
using ResourceService = DORVERIO.Developer.Infrastructure.Data.Services.ResourceService;

namespace DORVERIO.Developer.Common.UI.Forms.Preferences
{
    public class ExportPreferencesPage : PreferencesPageBase, IPreferencePage
    {

        #region Constructors

        public ExportPreferencesPage(IExportPreferencePageHandler handler)
        {

            // The groups are created up front, each holding the same handler reference.
            Groups = new IPreferenceGroup[] { new ExportPreferenceGroup(handler), 
                                              new ExportChartGroup(handler),
                                              new ExportFilePathsGroup(handler),
                                              new ExportPowerPointGroup(handler),
                                              new ExportPdfGroup(handler)
                                            };
        }

        #endregion

        public string Caption
        {
            get { return ResourceService.GetLabelText(ETextResource.ID_Exports); }
        }

        /// <summary>
        /// Overrides the base Name and returns the same text as Caption.
        /// </summary>
        public override string Name
        {
            get { return ResourceService.GetLabelText(ETextResource.ID_Exports); }
        }

        public Image CaptionImage
        {
            get { return ResourceService.GetImage(EImageResource.ExportGroup32x32); }
        }

    }

    
}
