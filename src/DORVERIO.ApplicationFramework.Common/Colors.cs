using System.Drawing;

namespace DORVERIO.ApplicationFramework.Common
{
    /// <summary>
    /// Standard corporate DORVERIO colors to use across all applications.
    /// </summary>
    public static class DORVERIOColors
    {
        /// <summary>
        /// FromArgb with three arguments gives an opaque color, with alpha 255.
        /// </summary>
        public static readonly Color NfieldColor = Color.FromArgb(57, 181, 74);

        public static readonly Color NVisionColor = Color.FromArgb(0, 174, 197);
    }
}
