//------------------------------------------------------------------------------
// Strongly-typed resource class in the style of a generated Resources.Designer.cs.
// The images of this folder are not in the first commit: each one is a blank 16x16 placeholder.
//------------------------------------------------------------------------------

namespace DORVERIO.Developer.Common.UI.Properties
{
    /// <summary>Image resources of this folder (blank placeholders).</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {
        internal Resources()
        {
        }

        private static global::System.Drawing.Bitmap Placeholder()
        {
            return new global::System.Drawing.Bitmap(16, 16);
        }

        internal static global::System.Drawing.Bitmap arrow_blue_down_16_h
        {
            get { return Placeholder(); }
        }

        internal static global::System.Drawing.Bitmap arrow_blue_up_16_h
        {
            get { return Placeholder(); }
        }
    }
}
