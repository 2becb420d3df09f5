/*
 * Rewrites cell text before handing it to the HTML table writer, so that Excel reads values as
 * intended. For magnitude cells that are not variables, spacer markers are removed and a single US
 * decimal point is swapped for the culture's separator. Other text that parses as a date is
 * wrapped as a formula string. For two sig types, a "-" cell with a "-" suffix becomes "--". Any
 * changed text is written through a clone.
 */
using System;
using System.Globalization;
using DORVERIO.Developer.Common;

namespace DORVERIO.Developer.Infrastructure.Data.Exports
{
    internal class ExcelTableCreator : HtmlSingleTableCreator
    {
        readonly string _cultureDecSeparator;
        readonly string _usEnDecSeparator;

        public ExcelTableCreator(CultureInfo culture)
        {
            _cultureDecSeparator = culture.NumberFormat.NumberDecimalSeparator;
            // The en-US decimal separator is ".", so this is the form compared against the target
            // culture's separator.
            _usEnDecSeparator = new CultureInfo("en-US").NumberFormat.NumberDecimalSeparator;
        }

        public override void WriteCell(IGridElement element)
        {
            if (element != null)
            {
                var displayText = element.Text;
                if (!string.IsNullOrEmpty(displayText))
                {
                    if (element.ElementType == ElementType.Magnitude && !element.IsVar)
                    {
                        displayText = displayText.Trim();
                        displayText = displayText.Replace(" _spacer_", string.Empty);

                        // Example: with a "," culture, "1.5" has exactly one "." and becomes
                        // "1,5". Text with two or more "." characters is left unchanged.
                        if (_cultureDecSeparator != _usEnDecSeparator &&
                            displayText.IndexOf(_usEnDecSeparator, StringComparison.Ordinal) >= 0 &&
                            displayText.IndexOf(_usEnDecSeparator, StringComparison.Ordinal) == displayText.LastIndexOf(_usEnDecSeparator, StringComparison.Ordinal))
                        {
                            displayText = displayText.Replace(_usEnDecSeparator, _cultureDecSeparator);
                        }
                    }
                    else
                    {
                        DateTime dateTime;
                        // Tries the invariant culture first and then the current culture, so dates
                        // in either format are caught.
                        if (DateTime.TryParse(displayText, CultureInfo.InvariantCulture, DateTimeStyles.None, out dateTime) ||
                            DateTime.TryParse(displayText, out dateTime))
                        {
                            // Produces ="text" from the original text, so Excel shows the value as
                            // written instead of converting it to a date.
                            displayText = string.Format(CultureInfo.InvariantCulture, "=\"{0}\"", element.Text);
                    }
                    }

                    // Reads CurrentSettings, which is only set between StartExporting and
                    // EndExport on this thread.
                    if ((ExportService.Instance.CurrentSettings.ExportSigType == EExportSigType.P || ExportService.Instance.CurrentSettings.ExportSigType == EExportSigType.M) && element.Text == "-" && element.Suffix == "-")
                        displayText = "--";

                    // The clone carries the rewritten text to the writer in place of the element.
                    if (displayText != element.Text)
                    {
                        element = element.Clone(displayText);
                    }
                }
            }
            base.WriteCell(element);
        }

        protected override bool ShowSuffix { get { return true; } }
    }
}
