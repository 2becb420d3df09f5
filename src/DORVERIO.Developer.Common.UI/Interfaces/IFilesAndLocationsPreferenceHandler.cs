/*
 * Pairs an auto-suggest flag with an auto-complete flag for each of four file kinds: variable,
 * job, XML and CSS files.
 */
namespace DORVERIO.Developer.Common.UI.Interfaces
{
	public interface IFilesAndLocationsPreferenceHandler
	{
		bool							AutosuggestVariableFiles { get; set; }
		bool							AutosuggestJobFiles { get; set; }
		bool							AutosuggestXmlFiles { get; set; }
		bool							AutosuggestCssFiles { get; set; }

		bool							AutoCompleteVariableFiles { get; set; }
		bool							AutoCompleteJobFiles { get; set; }
		bool							AutoCompleteXmlFiles { get; set; }
		bool							AutoCompleteCssFiles { get; set; }
	}
}
