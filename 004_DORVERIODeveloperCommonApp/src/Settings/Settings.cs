using System.Configuration;

namespace DORVERIO.Developer.Common.App.Properties
{
    /// <summary>
    /// Saves every setting with its value: Mono's settings provider writes the ones not read yet (still at their defaults) empty, and they come back empty at the next start.
    /// </summary>
    internal sealed partial class Settings
    {
        public Settings()
        {
            SettingsSaving += (sender, e) =>
            {
                foreach (SettingsPropertyValue value in PropertyValues)
                    value.PropertyValue = value.PropertyValue;
            };
        }
    }
}
