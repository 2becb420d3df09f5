/*
 * Declares find-popup callbacks: find next or mark all matches with search options, unmark them,
 * cancel and close.
 */
namespace DORVERIO.Developer.Common.UI.Forms
{
	public interface IFindPopupHandler
	{
		void FindNext(string text, bool matchWord, bool matchCase, bool searchUp, bool regularExpression);
		bool MarkAll(string text, bool matchWord, bool matchCase, bool regularExpression);
		void UnmarkAll();
		void Cancel();
		void OnClose();
	}
}
