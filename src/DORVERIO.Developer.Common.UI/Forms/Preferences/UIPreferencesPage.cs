/*
 * A preferences page that groups the UI check boxes and the skin settings, both driven by the same
 * handler. Caption and Name return the same localized page caption, and CaptionImage is the
 * ProgramLogo16 image resource.
 */
using System.Drawing;
using DORVERIO.ApplicationFramework.Common;
using DORVERIO.Developer.Common.UI.Interfaces;
using DORVERIO.Developer.Common.UI.Services;
using ResourceService = DORVERIO.Developer.Infrastructure.Data.Services.ResourceService;

namespace DORVERIO.Developer.Common.UI.Forms.Preferences
{
	public class UIPreferencesPage : PreferencesPageBase, IPreferencePage
	{
		public UIPreferencesPage(IUIPreferencesPageHandler handler)
		{
			Groups = new IPreferenceGroup[] {
				new UIPreferencesGroupPage(handler),
				new SkinPreferencesGroup(handler)};
		}

		public string Caption
		{
			get
			{
				return ResourceService.GetLabelText(ETextResource.PreferencesUIPageCaption);
			}
		}

		public override string Name
		{
			get
			{
				return ResourceService.GetLabelText(ETextResource.PreferencesUIPageCaption);
			}
		}
		
		public Image CaptionImage
		{
			get
			{
				return ResourceService.GetImage( EImageResource.ProgramLogo16 );
			}
		}
	}
}
