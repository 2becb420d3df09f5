using System.Text;

namespace GlobalSettings
{
    /// <summary>
    /// Cleans labels (SPSS variable, value and definition labels) for one line of an Atena/Diamond .var or .job file.
    /// </summary>
    public static class helpers
    {
        // Characters a multi-variable label may end with when it is the common start of its items' labels ("Q5. Brands known - ").
        private static readonly char[] LabelEndChars = { ' ', '-', '\u2013', '\u2014', ':', ';', ',', '.', '_', '/', '\\', '|', '=' };

        /// <summary>
        /// Returns the label as one trimmed line: null becomes empty, line breaks, tabs and other control characters
        /// become spaces (a .var entry is one line; the value labels of a variable are joined with line breaks),
        /// runs of spaces become one, and a leading '*' or '=' (which would start a variable definition or a label-set
        /// reference in a .var file) is dropped.
        /// </summary>
        public static string prepareLabel(string label)
        {
            if (string.IsNullOrEmpty(label)) return string.Empty;

            var result = new StringBuilder(label.Length);
            bool lastWasSpace = false;
            foreach (char c in label)
            {
                bool isSpace = char.IsWhiteSpace(c) || char.IsControl(c);
                if (isSpace)
                {
                    if (!lastWasSpace) result.Append(' ');
                }
                else
                {
                    result.Append(c);
                }
                lastWasSpace = isSpace;
            }

            return result.ToString().Trim().TrimStart('*', '=', ' ');
        }

        /// <summary>
        /// Like <see cref="prepareLabel"/>, and also removes the separator characters at the end of the label
        /// (a multi-variable question's label is the common start of its items' labels, e.g. "Brands known - ").
        /// </summary>
        public static string prepareLabelTrimEndChar(string label)
        {
            return prepareLabel(label).TrimEnd(LabelEndChars);
        }
    }
}
