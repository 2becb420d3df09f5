using DORVERIO.Developer.Common.App.SubscriptionHandlers;
using DORVERIO.File.UI.FileExplorers.ExtraInfoPanel;
using System.Linq;

using DORVERIO.File.UI.Interfaces;
using DORVERIO.Developer.Infrastructure.Common;

namespace DORVERIO.Developer.Common.App.UIHandlers
{
    /// <summary>
    /// <see cref="T:ExtraInfoPanelHandler"/> proxies calls from UI controls to the <see cref="ExtraInfoPanelSubscriptionHandler"/>.
    /// </summary>
    public class ExtraInfoPanelHandler : IExtraInfoPanelHandler
    {
        /// <summary>
        /// <see cref="M:Initialize(ContextInfoPanel)"/>
        /// </summary>
        /// <param name="parent"><see cref="T:ContextInfoPanel"/></param>
        public void Initialize(ContextInfoPanel parent)
        {
            // The created handler is not stored; each call creates another one for the given
            // panel.
            new ExtraInfoPanelSubscriptionHandler(parent);
        }
    }
}
