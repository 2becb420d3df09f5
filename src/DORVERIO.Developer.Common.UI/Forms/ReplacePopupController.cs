/*
 * Declares replace-popup callbacks: find next, replace the next match or all matches of one string
 * with another under word, case and regex options, and close.
 */
namespace DORVERIO.Developer.Common.UI.Forms
{
	public interface IReplacePopupHandler
	{
		void FindNext(string text, bool matchWord, bool matchCase, bool regularExpression);
		void ReplaceNext(string oldString, string newString, bool matchWord, bool matchCase, bool regularExpression);
		void ReplaceAll(string oldString, string newString, bool matchWord, bool matchCase, bool regularExpression);
		void OnClose();
	}
}
