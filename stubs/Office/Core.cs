// Stand-in for Microsoft.Office.Core (Office interop): own code written from this program's callers; not the vendor's library.
using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;

namespace Microsoft.Office.Core
{
    /// <summary>
    /// MsoTriState keeps Office's values for its three members, but Office also defines
    /// msoTriStateMixed and msoTriStateToggle, which this stub lacks; the other enums here likewise
    /// hold only a few of Office's members.
    /// </summary>
    public enum MsoTriState { msoFalse = 0, msoTrue = -1, msoCTrue = 1 }
    public enum MsoTextOrientation { msoTextOrientationHorizontal = 1 }
    public enum MsoScaleFrom { msoScaleFromTopLeft = 0 }
    public enum MsoHorizontalAnchor { msoAnchorNone = 1, msoAnchorCenter = 2 }
    public enum MsoShapeType { msoPicture = 13, msoTable = 19, msoTextBox = 17 }
    public enum MsoZOrderCmd { msoBringToFront = 0, msoSendToBack = 1 }

    // Reads the cells of the outermost HTML table (what Excel's web query and PowerPoint's paste take in).
    internal static class HtmlTable
    {
        private static readonly Regex Tag = new Regex(@"<(/?)(table|tr|td|th)\b([^>]*)>", RegexOptions.IgnoreCase);
        private static readonly Regex Span = new Regex(@"colspan\s*=\s*[""']?(\d+)", RegexOptions.IgnoreCase);

        public static List<List<KeyValuePair<string, int>>> Read(string html)
        {
            var rows = new List<List<KeyValuePair<string, int>>>();
            List<KeyValuePair<string, int>> row = null;
            int depth = 0, start = -1, span = 1;
            foreach (Match m in Tag.Matches(html ?? ""))
            {
                bool close = m.Groups[1].Length > 0;
                string name = m.Groups[2].Value.ToLowerInvariant();
                if (name == "table") { depth += close ? -1 : 1; continue; }
                if (depth > 1) continue;
                if (name == "tr") { if (!close) rows.Add(row = new List<KeyValuePair<string, int>>()); continue; }
                if (!close)
                {
                    start = m.Index + m.Length;
                    Match s = Span.Match(m.Groups[3].Value);
                    span = s.Success ? int.Parse(s.Groups[1].Value) : 1;
                }
                else if (start >= 0)
                {
                    if (row == null) rows.Add(row = new List<KeyValuePair<string, int>>());
                    row.Add(new KeyValuePair<string, int>(Text(html.Substring(start, m.Index - start)), span));
                    start = -1;
                }
            }
            return rows;
        }

        private static string Text(string html)
        {
            string t = Regex.Replace(html, @"\s+", " ");
            t = Regex.Replace(t, @"<br[^>]*>", "\n", RegexOptions.IgnoreCase);
            t = WebUtility.HtmlDecode(Regex.Replace(t, @"<[^>]*>", "")).Replace('\u00a0', ' ');
            return Regex.Replace(t, @" *\n *", "\n").Trim();
        }

        public static string Escape(object value)
        {
            return System.Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture)
                .Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\r", "\\r").Replace("\n", "\\n");
        }
    }
}
