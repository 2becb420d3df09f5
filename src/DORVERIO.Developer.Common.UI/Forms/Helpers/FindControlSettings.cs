/*
 * A value type that bundles the find and replace options: whole-word, case, regular-expression and
 * direction flags, plus the search text and the replacement text. Because it is a struct, each
 * assignment copies all six fields, so changing a copy leaves the original untouched. A default
 * instance has every flag false and both strings null.
 */
namespace DORVERIO.Developer.Common.UI.Forms.Helpers
{
    public struct FindControlSettings
    {
        private bool _matchWord;
        public bool MatchWord { get { return _matchWord; } set { _matchWord = value; } }

        private bool _matchCase;
        public bool MatchCase { get { return _matchCase; } set { _matchCase = value; } }

        private bool _regularExpression;
        public bool RegularExpression { get { return _regularExpression; } set { _regularExpression = value; } }

        private bool _searchUp;
        public bool SearchUp { get { return _searchUp; } set { _searchUp = value; } }

        private string _text;
        public string Text { get { return _text; } set { _text = value; } }

        private string _replaceText;
        public string ReplaceText { get { return _replaceText; } set { _replaceText = value; } }

        public FindControlSettings(bool isMatchWord, bool isMatchCase, bool isRegularExpression, bool isSearchUp, string searchText, string replaceText)
        {
            this._matchWord = isMatchWord;
            this._matchCase = isMatchCase;
            this._regularExpression = isRegularExpression;
            this._searchUp = isSearchUp;
            this._text = searchText;
            this._replaceText = replaceText;
        }
    }
}
