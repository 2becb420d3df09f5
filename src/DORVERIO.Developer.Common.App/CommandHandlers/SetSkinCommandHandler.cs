using System;
using DevExpress.LookAndFeel;
using DevExpress.XtraBars;

namespace DORVERIO.Developer.Common.App.CommandHandlers
{
    /// <summary>
    ///   Sets the skin for the application.
    /// </summary>
    /// <remarks>
    ///   When calling this from the UI, pass in a single argument of the type <see cref="string" />.
    /// </remarks>
    public class SetSkinCommandHandler : CommandHandlerBase
    {
        /// <summary>
        /// The command execution method.
        /// </summary>
        /// <param name="args">Optional arguments that can be passed in for this particular command.</param>
        protected override void DoCommand(params object[] args)
        {
            // A null array throws. An empty array, or a first argument that is not a non-empty
            // string, leaves the skin unchanged.
            if (args == null) throw new ArgumentNullException("args");

          string styleName = string.Empty;
            if (args.Length != 0)
            {
                styleName = args[0] as string;
            }
            if (!string.IsNullOrEmpty(styleName))
            {
               UserLookAndFeel.Default.SetSkinStyle(styleName);
            }
        }

        /// <summary>
        /// GetIsChecked
        /// </summary>
        /// <param name="source">source</param>
        /// <returns>A bool value indicating the check state</returns>
        public override bool GetIsChecked(object source)
        {
            var barCheckItem = source as BarCheckItem;
            // source is expected to be a BarCheckItem. The item is checked only when its caption
            // exactly equals the active skin name.
            return (UserLookAndFeel.Default.ActiveSkinName == barCheckItem.Caption);
        }
    }
}
