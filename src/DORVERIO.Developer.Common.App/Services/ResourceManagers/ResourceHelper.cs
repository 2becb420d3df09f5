/*
 * Sets control captions from tag markers. Each control whose Tag reads "ETextResource.<Member>"
 * gets its Text from ResourceService.GetLabelText for that enum member. Only the collection's
 * direct children are visited, and a null collection does nothing.
 */
using System;
using System.Windows.Forms;

namespace DORVERIO.Developer.Common.App.Services.ResourceManagers
{
    public class ResourceHelper : IResourceHelper
    {
        public void SetLabels(Control.ControlCollection controls)
        {
            if (controls != null)
            {
                foreach (Control ctrl in controls)
                {
                    if (ctrl.Tag != null)
                    {
                        string[] temp = ctrl.Tag.ToString().Split('.');
                        // Tags with no dot or with more than one dot, such as "ETextResource.A.B",
                        // are skipped.
                        if (temp.Length == 2)
                        {
                            if (temp[0] == typeof(ETextResource).Name)
                            {
                                Enum member = null;
                                // An unknown member name is skipped rather than letting Enum.Parse
                                // throw, and the match is case-sensitive.
                                if (Enum.IsDefined(typeof(ETextResource), temp[1]))
                                {
                                    member = (ETextResource)Enum.Parse(typeof(ETextResource), temp[1]);
                                    ctrl.Text = ResourceService.GetLabelText(member);
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
