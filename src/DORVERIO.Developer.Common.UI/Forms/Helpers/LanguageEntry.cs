/*
 * Wraps a specific culture for a language list. The tag "en" is widened to "en-US", ToString shows
 * the native name without its parenthesized region, and two entries are equal when their IETF tags
 * match.
 */
using System;
using System.Globalization;

namespace DORVERIO.Developer.Common.UI.Forms.Helpers
{
	class LanguageEntry
	{
		readonly CultureInfo _culture = new CultureInfo( "en-US" );

		public LanguageEntry(string language)
		{
			if (language == "en")
			{
				language = "en-US";
			}
			_culture = CultureInfo.CreateSpecificCulture(language);
		}

		public string LanguageTag
		{
			get
			{
				return _culture.IetfLanguageTag;
			}
		}

		public override string ToString()
		{
			string nativeName = _culture.NativeName;
			
			// For example, "English (United States)" splits into "English " and the rest, and the
			// first part is trimmed to "English". Split always returns at least one element.
			string[] split = nativeName.Split( '(' );
			if (split.Length > 0 && split[0] != null)
			{
				nativeName = split[0].Trim();
			}

			return nativeName;
		}

		#region Override methods

		public override bool Equals(object obj)
		{
			bool result = false;

			LanguageEntry languageEntry = obj as LanguageEntry;
			if (languageEntry != null)
			{
				result = LanguageTag == languageEntry.LanguageTag;
			}
			else
			{
				result = base.Equals(obj);
			}

			return result;
		}

		public override int GetHashCode()
		{
			return _culture.LCID;
		}

		#endregion
	}
}
