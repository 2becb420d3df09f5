/*
 * Defines the script editor page of the preferences dialog. The page holds one
 * ScriptPreferenceGroup built from the given handler and supplies its name, caption and small icon
 * from resources.
 */
using System.Drawing;
using DORVERIO.ApplicationFramework.Common;
using DORVERIO.Developer.Common;
using DORVERIO.Developer.Common.UI.Forms.Preferences;
using DORVERIO.Developer.Common.UI.Interfaces;
using DORVERIO.Developer.Common.UI.Services;
using ResourceService = DORVERIO.Developer.Infrastructure.Data.Services.ResourceService;

namespace DORVERIO.Developer.Processor.UI.Forms.Preferences
{
  public class ScriptPreferencePage : PreferencesPageBase, IPreferencePage
  {


    #region Construction

    /// <summary>
    /// Each page instance creates its own group, which reads and writes the handler it is given.
    /// </summary>
    public ScriptPreferencePage(IScriptPreferenceHandler handler)
    {
      Groups = new IPreferenceGroup[] { new ScriptPreferenceGroup(handler) };
    }



    #endregion

    /// <summary>
    /// Name and Caption both return the script editor tab caption text.
    /// </summary>
    public override string Name
    {
      get
      {
        return ResourceService.GetLabelText(ETextResource.FScriptEditor_Preferences_Tab_Caption);
      }
    }

    public string Caption
    {
      get
      {
        return ResourceService.GetLabelText(ETextResource.FScriptEditor_Preferences_Tab_Caption);
      }
    }

    public Image CaptionImage
    {
      get
      {
        return ResourceService.GetImage(EImageResource.FScriptEditorScript16);
      }
    }
  }
}
