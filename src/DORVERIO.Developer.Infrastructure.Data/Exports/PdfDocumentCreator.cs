/*
 * Builds a PDF by hand, without a PDF library. Add turns table pages into text operators and
 * charts into JPEG images, collected per page in PdfPage objects; Save and Show then write them
 * out through BuildPdf as PDF 1.4 objects with a cross-reference table. _y is the current
 * baseline, moving down from the top margin, and EnsurePage starts a new page when the next item
 * would fall below the bottom margin. Page size is read from the export settings each time it is
 * needed. The two strategies at the end supply the table pages and chart images that Add takes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Text;
using DORVERIO.Developer.Common;
using DORVERIO.Developer.Infrastructure.Common.Logging;
using DORVERIO.Developer.Infrastructure.Data.Disk;
using DORVERIO.Developer.Infrastructure.Data.Exports.Charts;

namespace DORVERIO.Developer.Infrastructure.Data.Exports
{
    /// <summary>
    /// Writes the exported tables (as text laid out in columns) and charts (as JPEG pictures) to a plain PDF file,
    /// one page per table page or chart, A4 portrait or landscape as the settings say.
    /// </summary>
    public class PDFDocumentCreator : DocumentExportCreator
    {
        private const string _extension = "pdf";
        /// <summary>
        /// Sizes are in PDF points (1/72 inch): a 36-point margin on every side, 7-point cell text,
        /// 11-point titles and 10-point rows.
        /// </summary>
        private const float _margin = 36f;
        private const float _fontSize = 7f;
        private const float _titleSize = 11f;
        private const float _rowHeight = 10f;

        /// <summary>
        /// Every page started, in order; pages left empty are dropped in BuildPdf.
        /// </summary>
        private readonly List<PdfPage> _pages = new List<PdfPage>();
        private PdfPage _page;
        /// <summary>
        /// Baseline of the next line on the current page, counted up from the bottom edge as PDF
        /// does.
        /// </summary>
        private float _y;

        private class PdfPage
        {
            public readonly StringBuilder Content = new StringBuilder();
            public readonly List<byte[]> Images = new List<byte[]>();
            public readonly List<Size> ImageSizes = new List<Size>();
        }

        /// <summary>
        /// 595 by 842 points is A4; landscape swaps the two values.
        /// </summary>
        private static float PageWidth { get { return ExportService.Instance.CurrentSettings.PdfPortrait ? 595f : 842f; } }

        private static float PageHeight { get { return ExportService.Instance.CurrentSettings.PdfPortrait ? 842f : 595f; } }

        public override void Initialize()
        {
            _pages.Clear();
            _page = null;
        }

        public override void NewPage()
        {
            // An empty current page is reused, so repeated NewPage calls do not produce blank
            // pages.
            if (_page != null && _page.Content.Length == 0) return;
            _page = new PdfPage();
            _pages.Add(_page);
            _y = PageHeight - _margin;
        }

        public override bool UsesPageSize
        {
            get { return true; }
        }

        /// <summary>
        /// Columns (as wide as the longest word) and rows that fit on a page.
        /// </summary>
        public override Size GetPageSize(int pageNumber, string maxWidth)
        {
            // Example, portrait: a longest word of 11 characters gives 11 × 7 × 0.55 + 4 = 46.35
            // points per column, (595 − 72) / 46.35 = 11 columns, and (842 − 72 − 22) / 10 = 74
            // rows; no column is narrower than 40 points.
            float columnWidth = Math.Max(40f, (maxWidth ?? string.Empty).Length * _fontSize * 0.55f + 4f);
            int columns = (int)((PageWidth - 2 * _margin) / columnWidth);
            int rows = (int)((PageHeight - 2 * _margin - 2 * _titleSize) / _rowHeight);
            return new Size(Math.Max(1, columns), Math.Max(1, rows));
        }

        public override bool Add(object result, IExportable exportData)
        {
            if (exportData == null) throw new ArgumentNullException("exportData");
            bool success = true;
            try
            {
                // A table result is a list of pages, each a list of rows of elements; a chart
                // result is a collection of images. Any other result adds nothing and still
                // reports success.
                var grids = result as List<List<List<IGridElement>>>;
                var images = result as ICollection<Image>;
                if (grids != null)
                {
                    for (int i = 0; i < grids.Count; i++)
                    {
                        // The first table page continues on the current page; each later one asks
                        // for a new page.
                        if (i > 0) NewPage();
                        WriteTitle(exportData.Title);
                        WriteTable(grids[i]);
                    }
                }
                else if (images != null)
                {
                    bool first = true;
                    foreach (Image image in images)
                    {
                        if (!first) NewPage();
                        first = false;
                        WriteTitle(exportData.Title);
                        DrawImage(image);
                    }
                }
            }
            catch (Exception exp)
            {
                success = false;
                // The failure is reported per item, naming it a chart or a table by the shape of
                // the result.
                WriteIndividualFailure(EExportType.PortableDocFormat, result is ICollection<Image> ? "Chart" : "Table", exportData.ShortDisplayName);
                Logger.Instance.Warn("Error adding to export");
                Logger.Instance.Warn(exp);
            }
            return success;
        }

        public override void Save(string fileName)
        {
            fileName = PrepareSaveLocation(fileName, _extension);
            try
            {
                System.IO.File.WriteAllBytes(fileName, BuildPdf());
                WriteSaveSuccess(EExportType.PortableDocFormat, fileName);
            }
            catch (Exception exp)
            {
                WriteSaveFailure(EExportType.PortableDocFormat, fileName);
                Logger.Instance.Warn("Error saving export");
                Logger.Instance.Warn(exp);
            }
        }

        public override void Show()
        {
            // Saves to a temporary file and opens that; Save reports its own failure, and opening
            // is attempted anyway.
            string fileName = DiskHelper.RandomTemporaryFile(_extension);
            Save(fileName);
            try
            {
                DORVERIO.Developer.Common.App.CommandHandlers.HelpDocument.Open(fileName);   // as the Help menu's PDFs open (xdg-open under Mono)
                WriteOpenSuccess(EExportType.PortableDocFormat, fileName);
            }
            catch (Exception exp)
            {
                WriteOpenFailure(EExportType.PortableDocFormat, fileName);
                Logger.Instance.Warn("Error showing export");
                Logger.Instance.Warn(exp);
            }
        }

        #region Page Content

        private void EnsurePage(float height)
        {
            // The next item needs height points above the bottom margin; a page is also started
            // when none exists yet.
            if (_page == null || _y - height < _margin) NewPageForced();
        }

        private void NewPageForced()
        {
            // Clearing _page gets past NewPage's reuse of an empty page; an empty page left behind
            // is dropped by BuildPdf.
            _page = null;
            NewPage();
        }

        private void WriteTitle(string title)
        {
            // A title takes two title sizes: the baseline drops one size for the text, then one
            // more as a gap.
            EnsurePage(2 * _titleSize);
            _y -= _titleSize;
            WriteText(_margin, _y, "F2", _titleSize, title, PageWidth - 2 * _margin);
            _y -= _titleSize;
        }

        private void WriteTable(List<List<IGridElement>> grid)
        {
            // The column count is the widest row counted in spans, each element at least one, e.g.
            // rows spanning 3 and 5 give 5 columns, which share the page width equally.
            int columns = 0;
            foreach (List<IGridElement> row in grid)
            {
                int span = 0;
                foreach (IGridElement element in row) span += Math.Max(1, element.Span);
                columns = Math.Max(columns, span);
            }
            if (columns == 0) return;

            float columnWidth = (PageWidth - 2 * _margin) / columns;
            foreach (List<IGridElement> row in grid)
            {
                // A row that no longer fits goes to a new page; the title is not repeated there.
                EnsurePage(_rowHeight);
                _y -= _rowHeight;
                float x = _margin;
                foreach (IGridElement element in row)
                {
                    float width = Math.Max(1, element.Span) * columnWidth;
                    if (!element.IsBlank)
                    {
                        // F2 is the bold font object; headers and totals use it.
                        bool bold = element.ElementType == ElementType.Header || element.ElementType == ElementType.TableHeader || element.IsTotal;
                        string text = string.IsNullOrEmpty(element.Suffix) ? element.Text : element.Text + " " + element.Suffix;
                        WriteText(x, _y, bold ? "F2" : "F1", _fontSize, text, width - 2);
                    }
                    // Blank cells still move x, so later cells stay in their columns.
                    x += width;
                }
            }
        }

        private void WriteText(float x, float y, string font, float size, string text, float width)
        {
            // Grid markers and HTML spaces become plain spaces before the text is measured.
            text = (text ?? string.Empty).Replace("_spacer_", " ").Replace("newline", " ").Replace("&nbsp;", " ").Trim();
            // Each character is taken as half the font size wide, e.g. a width of 100 at size 7
            // allows 28 characters; longer text is cut off.
            int maxChars = (int)(width / (size * 0.5f));
            if (text.Length > maxChars) text = text.Substring(0, Math.Max(0, maxChars));
            if (text.Length == 0) return;
            // Backslashes are escaped first, so the backslashes added for the parentheses are not
            // doubled; unescaped parentheses would break the PDF string literal.
            string escaped = text.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)");
            // BT/ET enclose one text object, Tf picks font and size, Td moves to (x, y); invariant
            // culture keeps the decimal point a dot.
            _page.Content.AppendFormat(CultureInfo.InvariantCulture, "BT /{0} {1:0.##} Tf {2:0.##} {3:0.##} Td ({4}) Tj ET\n", font, size, x, y, escaped);
        }

        private void DrawImage(Image image)
        {
            float maxWidth = PageWidth - 2 * _margin;
            // Room runs from the current baseline down to the bottom margin. Example: an 800 × 600
            // chart under a title on a fresh portrait page has 523 × 748 points, scale min(1,
            // 0.654, 1.25) = 0.654, drawn 523 × 392; images are never enlarged.
            float maxHeight = _y - _margin;
            float scale = Math.Min(1f, Math.Min(maxWidth / image.Width, maxHeight / image.Height));
            float width = image.Width * scale;
            float height = image.Height * scale;
            _y -= height;

            using (var stream = new MemoryStream())
            {
                image.Save(stream, ImageFormat.Jpeg);
                _page.Images.Add(stream.ToArray());
            }
            // The pixel size goes into the image dictionary; the drawn size comes from the matrix
            // below.
            _page.ImageSizes.Add(image.Size);
            // q/Q save and restore the graphics state; cm scales the unit square to width × height
            // with its lower-left corner at (margin, _y); ImN is the image's index on this page.
            _page.Content.AppendFormat(CultureInfo.InvariantCulture, "q {0:0.##} 0 0 {1:0.##} {2:0.##} {3:0.##} cm /Im{4} Do Q\n", width, height, _margin, _y, _page.Images.Count - 1);
        }

        #endregion

        #region PDF File

        private byte[] BuildPdf()
        {
            var pages = _pages.FindAll(p => p.Content.Length > 0);
            // Latin-1 turns each character into one byte, so the positions recorded for the
            // cross-reference table are true byte offsets.
            var latin1 = Encoding.GetEncoding(28591);
            var output = new MemoryStream();
            var offsets = new List<long>();
            Action<string> write = s => { var b = latin1.GetBytes(s); output.Write(b, 0, b.Length); };
            // Offsets are recorded in call order, so offsets[k] belongs to object k + 1 only if
            // objects are begun in the order 1, 2, 3 and so on, as below.
            Action<int, string> begin = (number, body) => { offsets.Add(output.Position); write(number + " 0 obj\n" + body); };

            write("%PDF-1.4\n");
            // 1 catalog, 2 pages, 3 and 4 fonts; then per page: page, content, images.
            var kids = new StringBuilder();
            // Each page takes a page object, then its content stream, then one object per image,
            // e.g. a first page with one image uses 5, 6 and 7 and the second page starts at 8.
            int next = 5;
            foreach (PdfPage page in pages)
            {
                // The Kids list is worked out ahead with the same numbering as the loop below, so
                // the two must stay in step.
                kids.Append(next).Append(" 0 R ");
                next += 2 + page.Images.Count;
            }
            begin(1, "<< /Type /Catalog /Pages 2 0 R >>\nendobj\n");
            begin(2, string.Format(CultureInfo.InvariantCulture, "<< /Type /Pages /Kids [{0}] /Count {1} >>\nendobj\n", kids, pages.Count));
            begin(3, "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>\nendobj\n");
            begin(4, "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica-Bold /Encoding /WinAnsiEncoding >>\nendobj\n");

            int number = 5;
            foreach (PdfPage page in pages)
            {
                var xObjects = new StringBuilder();
                for (int i = 0; i < page.Images.Count; i++) xObjects.AppendFormat("/Im{0} {1} 0 R ", i, number + 2 + i);
                begin(number, string.Format(CultureInfo.InvariantCulture,
                    "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 {0:0.##} {1:0.##}] /Contents {2} 0 R /Resources << /Font << /F1 3 0 R /F2 4 0 R >> /XObject << {3}>> >> >>\nendobj\n",
                    PageWidth, PageHeight, number + 1, xObjects));
                byte[] content = latin1.GetBytes(page.Content.ToString());
                // The length is the byte count of the content, which is written raw between stream
                // and endstream.
                begin(number + 1, "<< /Length " + content.Length + " >>\nstream\n");
                output.Write(content, 0, content.Length);
                write("\nendstream\nendobj\n");
                for (int i = 0; i < page.Images.Count; i++)
                {
                    begin(number + 2 + i, string.Format(CultureInfo.InvariantCulture,
                        "<< /Type /XObject /Subtype /Image /Width {0} /Height {1} /ColorSpace /DeviceRGB /BitsPerComponent 8 /Filter /DCTDecode /Length {2} >>\nstream\n",
                        page.ImageSizes[i].Width, page.ImageSizes[i].Height, page.Images[i].Length));
                    output.Write(page.Images[i], 0, page.Images[i].Length);
                    write("\nendstream\nendobj\n");
                }
                number += 2 + page.Images.Count;
            }

            long xref = output.Position;
            // Entry 0 is the head of the free list; each offset is written as 10 digits with
            // generation 00000.
            var table = new StringBuilder("xref\n0 " + (offsets.Count + 1) + "\n0000000000 65535 f \n");
            foreach (long offset in offsets) table.Append(offset.ToString("D10", CultureInfo.InvariantCulture)).Append(" 00000 n \n");
            // /Size counts the objects plus entry 0; startxref gives the byte position of the xref
            // keyword.
            write(table + "trailer\n<< /Size " + (offsets.Count + 1) + " /Root 1 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
            return output.ToArray();
        }

        #endregion
    }

    /// <summary>
    /// Export table strategy for PDF: the pages of a table as rows of grid elements.
    /// </summary>
    public class PdfTableStrategy : TableExportStrategy
    {
        public PdfTableStrategy(IDocumentCreator documentCreator)
            : base(new PowerPointTableCreator(), new TableExportHelper(documentCreator)) { }
    }

    /// <summary>
    /// Export chart strategy for PDF: the charts as images.
    /// </summary>
    public class PdfChartStrategy : ChartExportStrategy
    {
        public PdfChartStrategy() : base(new ImageChartCreator()) { }
    }
}
