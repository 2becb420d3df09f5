/*
 * Receives pause, resume and cancel commands from a progress dialog.
 */
namespace DORVERIO.Developer.Common.UI.Forms
{
	public interface IProgressDialogHandler
	{
		void ExecutePause();
		void ExecuteResume();
		void ExecuteCancel();
	}
}
