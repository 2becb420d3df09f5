/*
 * Answers to a confirmation prompt. Unknown is zero, so it is the default value.
 */
namespace DORVERIO.Developer.Common.UI.Forms
{
	public enum EConfirmResult
	{
		Unknown,
		Yes,
		No,
		YesToAll,
		NoToAll,
		/// <summary>
		/// These aliases share the values of YesToAll and NoToAll, so either name compares equal.
		/// </summary>
		YesForAll = YesToAll,
		NoForAll = NoToAll
	}
}
