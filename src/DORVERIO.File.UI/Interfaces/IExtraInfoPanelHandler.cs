/*
 * Contract for code that attaches to a context info panel, which it receives through Initialize.
 */
using DORVERIO.File.UI.FileExplorers.ExtraInfoPanel;

namespace DORVERIO.File.UI.Interfaces
{
	public interface IExtraInfoPanelHandler
	{
		void Initialize(ContextInfoPanel parent);
	}
}
