/*
 * Carries the font, show-spaces and line-number settings, plus extra arguments, into
 * RefreshDocument. Because args is params, a lone null argument, as the views pass, leaves Args
 * null rather than an empty array.
 */
using System;
using System.Drawing;

namespace DORVERIO.Developer.Common.UI.Controls
{
    public class UIChangeEventArgs : EventArgs
    {
        public Font NormalFont { get; private set; }
        public bool ShowSpaces { get; private set; }
        public bool ShowLineNumbers { get; private set; }
        public object[] Args { get; private set; }

        public UIChangeEventArgs( Font normalFont, bool showSpaces, bool showLineNumber, params Object[] args)
        {
            NormalFont = normalFont;
            ShowSpaces = showSpaces;
            ShowLineNumbers = showLineNumber;
            Args = args;
        }
    }
}
