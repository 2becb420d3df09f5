using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using DORVERIO.Developer.Infrastructure.Common.Logging;
using DORVERIO.Developer.Infrastructure.Data.Services;


namespace DORVERIO.Developer.Infrastructure.Data.Exports
{
    using Common = DORVERIO.Developer.Common;

    /// <summary>
    /// Gathers HTML table blocks and chart bitmaps per exportable. Finish turns them into complete
    /// pages in _html, keyed by file name, and Save writes those pages and the images under
    /// IndexPath.
    /// </summary>
    public class HtmlDocumentCreator : DocumentExportCreator
    {
        private WebBrowser wb;

        //reference the grid element
        internal WebBrowser GetHtmlGrid(Common.INavigationService navigationService)
        {
            // The browser is disposed here only if setting DocumentText throws. Otherwise the
            // caller gets it, and the field also keeps a reference.
            wb = new WebBrowser();
            bool loaded = false;
            // just in case.
            try
            {
                wb.DocumentText = Html;
                loaded = true;
            }
            finally
            {
                if (!loaded) wb.Dispose();
            }

            return wb;
        }

        #region Public Properties

        private bool _showSuffix = true;

        /// <summary>
        /// Joins every rendered page in the dictionary's enumeration order. It is empty until
        /// Finish has run.
        /// </summary>
        public string Html
        {
            get
            {
                StringBuilder html = new StringBuilder();
                foreach (var item in _html)
                {
                    html.Append(item.Value);
                }
                return html.ToString();
            }
        }

        public int TableWidth
        {
            get
            {
                // Integer division: _maxColumns 0 or 1 gives 160, 2 or 3 gives 220, 5 gives 280.
                return 160 + ((_maxColumns / 2) * 60); ; // total 160 for first 2, add 60 for every 2 more
            }
        }

        // spacing for var and data Columns in style sheet
        private string VarWidth { get { return " width: 120px;"; } }
        private string DataWidth { get { return " width: 40px;"; } }


        #endregion Public Properties

        #region Private Fields
        private const string _extension = "html";

        /// <summary>
        /// Image placeholder written into chart HTML, for example "##__0__##". MarkUp replaces it
        /// with the image file name in Finish.
        /// </summary>
        private const string _imageFilePlaceholderFormat = "##__{0}__##";
        /// <summary>
        /// Index file name, for example "index0.html".
        /// </summary>
        private const string _indexFileFormat = "index{0}." + _extension;
        private const string _tablePage = "Table";
        private const string _htmlFormat = @"<!DOCTYPE HTML PUBLIC '-//W3C//DTD HTML 3.2 Final//EN'>" + "\r\n<html>{0}\r\n{1}</html>";

        private const string _chartIndexFormat = @"<div><a href='{0}'>{1}</a><br/><div>";
        /// <summary>
        /// Stands in for the table page's file name in a chart page's Back link; it is resolved in
        /// Finish.
        /// </summary>
        private const string _tablePagePlaceholder = @"##__TABLEPAGE__##";

        private string _indexFile = string.Empty;
        private string _indexPath = string.Empty;
        private readonly Dictionary<string, string> _html = new Dictionary<string, string>();
        /// <summary>
        /// Per exportable, maps a page key ("Table", "Chart1", "Chart2", ...) to that page's HTML
        /// block.
        /// </summary>
        private readonly Dictionary<Common.IExportable, Dictionary<string, string>> _htmlList = new Dictionary<Common.IExportable, Dictionary<string, string>>();
        private readonly Dictionary<Common.IExportable, Dictionary<string, Bitmap>> _imageCache = new Dictionary<Common.IExportable, Dictionary<string, Bitmap>>();
        /// <summary>
        /// Caches one file name base per exportable so all of its pages and images share the same
        /// prefix.
        /// </summary>
        private readonly Dictionary<Common.IExportable, string> _fileNames = new Dictionary<Common.IExportable, string>();
        private string _jobName = string.Empty;
        private bool _useOwnSpacing;
        private int _maxColumns;
        #endregion Private Fields

        #region Public Constructors

        public HtmlDocumentCreator()
        {
        }

        public HtmlDocumentCreator(bool showSuffix, bool useOwnSpacing)
        {
            _showSuffix = showSuffix;
            _useOwnSpacing = useOwnSpacing;
        }

        #endregion Public Constructors

        #region Public Methods

        /// <summary>
        /// Resets only the column count used by TableWidth; collected pages and images are kept.
        /// </summary>
        public override void Initialize()
        {
            _maxColumns = 0;
        }

        /// <summary>
        /// Maps each image placeholder to its file name, "&lt;base&gt;-Chart&lt;n&gt;.bmp" with n
        /// counted from 0. Finish calls this without saving and Save calls it with saving. Both
        /// passes walk the same dictionary in the same order, so the names match. Saving disposes
        /// each bitmap but leaves it in the cache.
        /// </summary>
        private Dictionary<string, string> SaveImages(Common.IExportable export, bool save)
        {
            Dictionary<string, string> map = new Dictionary<string, string>();
            if (_imageCache.ContainsKey(export))
            {
                int ii = 0;
                Dictionary<string, Bitmap> graph = _imageCache[export];
                foreach (var item in graph)
                {
                    Bitmap value = item.Value;
                    string sId = item.Key;

                    string imageFilename = UniqueFilenameFromTitle(export);
                    imageFilename = string.Format(CultureInfo.InvariantCulture, "{0}-Chart{1}.bmp", imageFilename, ii++);
                    if (save)
                    {
                        string imagePath = Path.Combine(IndexPath, imageFilename);

                        using (FileStream outFile = new FileStream(imagePath, FileMode.Create, FileAccess.Write))
                        {
                            value.Save(outFile, ImageFormat.Bmp);
                            value.Dispose();
                        }
                    }
                    map.Add(sId, imageFilename);
                }
            }
            return map;
        }

        /// <summary>
        /// StringBuilder.Replace changes the builder in place, so the caller sees the result
        /// without the reassignment. The trailing "__##" keeps "##__1__##" from matching inside
        /// "##__10__##".
        /// </summary>
        private static void MarkUp(StringBuilder html, Dictionary<string, string> map)
        {
            foreach (string key in map.Keys)
            {
                html = html.Replace(key, map[key]);
            }
        }

        /// <summary>
        /// Renders every collected block into a full page. Without a path, pages go to the HTML
        /// temp folder under the job name, with each run of invalid file name characters turned
        /// into "-" (for example "a/b" becomes "a-b").
        /// </summary>
        public override void Finish()
        {
            if (string.IsNullOrEmpty(IndexPath))
            {
                _jobName = string.Join("-", _jobName.Split(Path.GetInvalidFileNameChars())); //remove illegal characters
                IndexPath = Path.Combine(ExportService.Instance.DefaultSettings.HtmlTempFolder, _jobName);
                Data.Disk.DiskHelper.CreateDirectory(IndexPath);
            }

            string page = string.Empty;
            string pageFileName = string.Empty;
            string contents = string.Empty;
            string chartIndexLinks = string.Empty;
            StringBuilder indexHtml = new StringBuilder();
            Common.IExportable currentExportable = null;


            // Every page gets a link back to the index only when an index is generated. Reading
            // IndexFile may create the folder and choose a free index file name.
            if (ExportService.Instance.CurrentSettings.ExportGenerateIndex)
            {
                chartIndexLinks = string.Format(CultureInfo.InvariantCulture, "<div><a href='{0}'>{1}</a><div>", IndexFile,
                         ResourceService.GetLabelText(Common.ETextResource.Index));
            }
            foreach (var keyValue in _htmlList)
            {
                currentExportable = keyValue.Key; // current index in list - for all cases
                var imageMap = SaveImages(currentExportable, false);
                // The table page name is added to the map before any page is rendered, so chart
                // pages can resolve their Back link. There is no Table block when only charts were
                // added.
                if (keyValue.Value.ContainsKey(_tablePage))
                {
                    pageFileName = string.Format(CultureInfo.InvariantCulture, "{0}-{1}." + _extension, UniqueFilenameFromTitle(currentExportable), _tablePage);
                    imageMap.Add(_tablePagePlaceholder, pageFileName);
                }

                // in this loop, multiple elements like Chart1, Chart2, etc. show up for one table
                foreach (var block in keyValue.Value)
                {
                    StringBuilder html = new StringBuilder(block.Value);
                    page = block.Key;
                    // Page file name "<base>-<page>.html", for example "my-table-Table.html" or
                    // "my-table-Chart1.html".
                    pageFileName = string.Format(CultureInfo.InvariantCulture, "{0}-{1}." + _extension, UniqueFilenameFromTitle(currentExportable), page);
                    MarkUp(html, imageMap);

                    //the chart index link
                    string chartHtml = string.Format(CultureInfo.InvariantCulture, "<body>\r\n" + "{0}" + "\r\n", chartIndexLinks);
                    // Each Insert(0, ...) lands before the previous one. The final order is
                    // htmlDef, header, body opening with index link, block, closing tags.
                    html.Insert(0, chartHtml);

                    //add the closing body and html element
                    html.Append("\r\n</body></html>");

                    string[] arrhtmlDef = getFileContentsDef("htmlDef");
                    string[] arrheadDef = getFileContentsDef("headDef");

                    //pass the passed title to the buildHeader
                    contents = BuildHtmlHeader(currentExportable.Template, ResourceService.GetLabelText(Common.ETextResource.Data));

                    html.Insert(0, contents);
                    html.Insert(0, arrhtmlDef[0]);
                    // Inserts headDef after every "<head>" in the page, not just the first one.
                    html.Replace("<head>", "<head>" + arrheadDef[0]);

                    // The keys stay distinct because the base name is unique per exportable and
                    // page keys are unique within it. The TR replacement is case-sensitive and
                    // touches only uppercase "<TR>".
                    _html.Add(pageFileName, html.ToString().ToString().Replace("<TR>","<TR style='mso-outline-level:1;'>"));  // replace TR tag without mso-outline-level

                    if (ExportService.Instance.CurrentSettings.ExportGenerateIndex)
                    {
                        indexHtml.AppendLine(
                            string.Format(CultureInfo.InvariantCulture, "<tr><td><a href='{0}'>{1} - ({2})</a></td></tr>",
                            pageFileName, currentExportable.Name, page));
                    }
                }
            }

            // do the index table file, index.html
            if (ExportService.Instance.CurrentSettings.ExportGenerateIndex)
            {
                // One index row per rendered page, in the order the pages were rendered.
                contents = string.Format(CultureInfo.InvariantCulture,
                    "<body>\r\n"
                    + "<h1 align=center>" + GlobalSettings.Globals.appName + " Data Analysis Results - Index</h1>\r\n"
                    + "<div align=center>\r\n"
                    + "<table>\r\n{0}\r\n"
                    + "</table>\r\n</div>\r\n</body>",
                    indexHtml.ToString());
                // The header has no template and an empty title. The title and meta tags are
                // included because this branch runs only with index generation on.
                string temp = string.Format(CultureInfo.InvariantCulture, _htmlFormat, BuildHtmlHeader(), contents);
                _html.Add(IndexFile, temp);
            }
        }

        /// <summary>
        /// The file name is not used; all files go under IndexPath.
        /// </summary>
        public override void Save(string fileName)
        {
            Save();
        }

        //writes the file to the disk
        private void Save()
        {
            // If the folder cannot be created, nothing is written and the whole export is reported
            // as failed.
            if (Data.Disk.DiskHelper.CreateDirectory(IndexPath))
            {
                CopyCSS();
                // First save off the images
                foreach (var item in _htmlList)
                {
                    // Saves the Bitmaps to disk as .bmp files
                    SaveImages(item.Key, true);
                }

                bool fileWritten = false;
                bool failure = false;
                foreach (var item in _html)
                {
                    // item.Key == file name, item.Value == HTML text contents
                    string fileOut = DocumentExportCreator.PrepareSaveLocation(Path.Combine(IndexPath, item.Key), _extension);

                    StreamWriter writer = Data.Disk.DiskHelper.CreateWriteFile(fileOut, Encoding.UTF8); // this one has BOM
                    try
                    {
                        if (writer != null)
                        {
                            // fileWritten means at least one writer opened. Together with failure
                            // it picks between the "some failed" and "all failed" messages.
                            fileWritten = true; // flagged whenever a file is written regardless of whether or not there must have been an error
                            if (Data.Disk.DiskHelper.Write(writer, item.Value))
                            {
                                WriteSaveSuccess(Common.EExportType.HTML, fileOut);
                            }
                            else
                            {
                                WriteSaveFailure(Common.EExportType.HTML, fileOut);
                                failure = true; // flagged whenever one or more file writes returned with a failure
                            }
                        }
                        else
                        {
                            WriteSaveFailure(Common.EExportType.HTML, fileOut);
                            failure = true;
                        }
                    }
                    finally
                    {
                        Data.Disk.DiskHelper.Close(writer);
                    }
                }

                // Only writes file saved successful if not having failures
                if (failure)
                {
                    // Indicates that some export result (plot and/or dataset) did not save accurately
                    if (fileWritten)
                    {
                        Infrastructure.Common.Logging.ScreenLogger.Instance.Write("FAILURE: Some HTML files for export failed. Path: " + IndexPath);
                    }
                    // Indicates that for the entire export, no plots or datasets saved
                    else
                    {
                        // Only considered a successful write if file writes actually are performed without any failures
                        Infrastructure.Common.Logging.ScreenLogger.Instance.Write("FAILURE: All HTML files for export failed. Path: " + IndexPath);
                    }
                }
                // Fully successful save operation, no files with errors
                else
                {
                    Infrastructure.Common.Logging.ScreenLogger.Instance.Write("All HTML files written. Path: " + IndexPath);
                }
            }
            // Did not create new directory so no data saved, overall failure
            else
            {
                Infrastructure.Common.Logging.ScreenLogger.Instance.Write("FAILURE: All HTML files for export failed. Path: " + IndexPath);
            }
        }

        //opens the file
        public override void Show()
        {
            // Writes everything first, then opens the index file with the shell. An open failure
            // is logged, not thrown.
            Save();
            try
            {
                Process.Start(FullIndexFile);
                WriteOpenSuccess(Common.EExportType.HTML, FullIndexFile);
            }
            catch (Exception ex)
            {
                WriteOpenFailure(Common.EExportType.HTML, FullIndexFile);
                Logger.Instance.Warn("Error opening export");
                Logger.Instance.Warn(ex);
            }
        }

        // data that is passed in can turn into a table or a chart
        public override bool Add(object result, Common.IExportable exportData)
        {
            if (exportData == null) { throw new ArgumentNullException("exportData"); }

            // Settings 
            if (!string.IsNullOrEmpty(exportData.ExportSettings.Path))
            {
                // The last non-empty path wins, while the job name comes from the first exportable
                // only.
                IndexPath = exportData.ExportSettings.Path;
            }
            if (string.IsNullOrEmpty(_jobName))
            {
                _jobName = exportData.ParentName;
            }

            bool write = true;
            string exportType = string.Empty;
            try
            {
                // object is a list of html blocks for a table
                ICollection<string> htmlList = result as ICollection<string>;
                if (htmlList != null)
                {
                    exportType = _tablePage;
                    AddTable(htmlList, exportData);
                }
                else
                {
                    // object is a list of images passed back from Chart
                    ICollection<System.Drawing.Image> iList = result as ICollection<System.Drawing.Image>;
                    if (iList != null)
                    {
                        exportType = "Chart";
                        AddChart(iList, exportData);
                    }
                }
            }
            catch (Exception ex)
            {
                //event, exportType, dataset, info
                WriteIndividualFailure(Common.EExportType.HTML, exportType, exportData.ShortDisplayName, "");
                Logger.Instance.Warn("Error processing export");
                Logger.Instance.Warn(ex);
                write = false;
            }
            return write;
        }
        #endregion Public Methods

        #region Private Methods

        // builds this property
        private string IndexFile
        {
            get
            {
                if (string.IsNullOrEmpty(_indexFile))
                {
                    GenerateIndexFile();
                }
                return _indexFile;
            }
        }

        /// <summary>
        /// Chooses the first name from index0.html to index999.html that is not on disk. If all of
        /// them exist, or the folder is missing or cannot be created, it uses index0.html. The
        /// result is cached until _indexFile is emptied.
        /// </summary>
        private void GenerateIndexFile()
        {
            if (!string.IsNullOrEmpty(IndexPath) && Data.Disk.DiskHelper.CreateDirectory(IndexPath))
            {
                int num = 0;
                _indexFile = string.Format(CultureInfo.InvariantCulture, _indexFileFormat, num);
                while (Data.Disk.DiskHelper.Exists(Path.Combine(IndexPath, _indexFile)) && num < 999)
                {
                    _indexFile = string.Format(CultureInfo.InvariantCulture, _indexFileFormat, ++num);
                }

                if (Data.Disk.DiskHelper.Exists(Path.Combine(IndexPath, _indexFile)))
                {
                    _indexFile = string.Format(CultureInfo.InvariantCulture, _indexFileFormat, 0);
                }
            }
            else
            {
                _indexFile = string.Format(CultureInfo.InvariantCulture, _indexFileFormat, 0);
            }
        }

        // _indexPath may use the .Path export preference field
        private string IndexPath
        {
            get { return _indexPath; }
            set { _indexPath = value; }
        }

        private string FullIndexFile
        {
            get { return Path.Combine(IndexPath, IndexFile); }
        }

        private void AddTable(ICollection<string> htmlList, Common.IExportable export)
        {
            StringBuilder html = new StringBuilder();
            foreach (var item in htmlList)
            {
                html.AppendLine(item + "<br/>");
            }

            // The column count comes from the first row of the first grid, and only a grid with
            // rows counts. TableWidth keeps the widest count seen since Initialize.
            if (export.GridCollection != null && export.GridCollection[0].Count > 0)
            {
                int columnCount = export.GridCollection[0][0].Count;
                _maxColumns = (columnCount > _maxColumns) ? columnCount : _maxColumns;
            }

            SaveHtmlBlocks(export, _tablePage, html.ToString());
        }

        /// <summary>
        /// Rescales each image to the configured chart size and makes it its own page, "Chart1",
        /// "Chart2", and so on, numbered from 1 in each call. Each source image and any stream in
        /// its Tag are disposed after copying.
        /// </summary>
        private void AddChart(ICollection<System.Drawing.Image> images, Common.IExportable export)
        {
            int width = ExportService.Instance.CurrentSettings.ChartImageWidth;
            int height = ExportService.Instance.CurrentSettings.ChartImageHeight;
            if (images.Count > 0)
            {
                if (!_imageCache.ContainsKey(export))
                {
                    _imageCache.Add(export, new Dictionary<string, Bitmap>());
                }
                int index = 1;
                foreach (var image in images)
                {
                    StringBuilder html = new StringBuilder();
                    // A Back link appears only if the exportable's table was added before its
                    // charts.
                    if (_htmlList.ContainsKey(export))
                    {
                        var chartDict = _htmlList[export];
                        if (chartDict.ContainsKey(_tablePage))
                        {
                            string chartIndexLinks = string.Format(CultureInfo.InvariantCulture, _chartIndexFormat, _tablePagePlaceholder, ResourceService.GetLabelText(Common.ETextResource.Back));
                            html.Append(chartIndexLinks);
                        }
                    }
                    Bitmap bitmap = new Bitmap(width, height, image.PixelFormat);
                    try
                    {
                        if (image.HorizontalResolution > 0) // libgdiplus reads a BMP back with 0 dpi, which SetResolution refuses
                            bitmap.SetResolution(image.HorizontalResolution, image.VerticalResolution);
                        using (Graphics graphics = Graphics.FromImage(bitmap))
                        {
                            graphics.SmoothingMode = SmoothingMode.HighQuality;
                            graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                            graphics.DrawImage(image, 0, 0, bitmap.Width, bitmap.Height);
                        }

                        // The id comes from the current cache size, so the ids for one exportable
                        // run "##__0__##", "##__1__##", and so on.
                        string sId = string.Format(CultureInfo.InvariantCulture, _imageFilePlaceholderFormat, _imageCache[export].Count);
                        html.AppendLine(string.Format(CultureInfo.InvariantCulture, "<div align=center><img src='{0}' height={1} width={2} ></div><br />", sId, height, width));
                        _imageCache[export].Add(sId, bitmap);
                        // From here the cache owns the bitmap, so the finally block must not
                        // dispose it.
                        bitmap = null;
                    }
                    finally
                    {
                        if (bitmap != null) bitmap.Dispose();
                    }

                    // An image loaded from a stream needs that stream open while it is drawn, so
                    // the stream is disposed only after the copy.
                    var stream = image.Tag as Stream;
                    if (stream != null)
                    {
                        stream.Dispose();
                    }
                    image.Dispose();
                    SaveHtmlBlocks(export, string.Format(CultureInfo.InvariantCulture, "Chart{0}", index++), html.ToString());
                }
            }
        }

        /// <summary>
        /// Dictionary.Add throws if the same page key is added twice for one exportable. Add
        /// catches that and reports a failure.
        /// </summary>
        private void SaveHtmlBlocks(Common.IExportable key, string page, string html)
        {
            if (_htmlList.ContainsKey(key))
            {
                _htmlList[key].Add(page, html);
            }
            else
            {
                Dictionary<string, string> dict = new Dictionary<string, string>();
                dict.Add(page, html);
                _htmlList.Add(key, dict);
            }
        }

        //creates a valid filename
        private static string FilenameFromTitle(Common.IExportable exportable)
        {
            string title = exportable.LongDisplayName.Trim();
            title = title.Replace(" ", "-").ToLowerInvariant();

            while (title.IndexOf("--", StringComparison.Ordinal) >= 0)
            {
                title = title.Replace("--", "-");
            }
            title = Regex.Replace(title, "[^a-z0-9\\-]", "");
            // A name over 50 characters is cut to its first 49; a name of exactly 50 is kept.
            if (title.Length > 50)
            {
                title = title.Substring(0, 49);
            }
            var RemoveChars = new Char[] { '-', '.' };
            title = title.TrimStart(RemoveChars);
            title = title.TrimEnd(RemoveChars);
            return title;
        }

        // a filename base kept distinct for each exportable
        private string UniqueFilenameFromTitle(Common.IExportable exportable)
        {
            string name;
            if (!_fileNames.TryGetValue(exportable, out name))
            {
                string baseName = FilenameFromTitle(exportable);
                name = baseName;
                for (int n = 2; _fileNames.ContainsValue(name); n++)
                {
                    name = baseName + "-" + n.ToString(CultureInfo.InvariantCulture);
                }
                _fileNames.Add(exportable, name);
            }
            return name;
        }

        // no css saved off yet
        private void CopyCSS()
        {
        }

        #region Template and Color Styles for Dynamic rendering of grids


        #region Color Styling
        // css colour value of the given color, transparent when fully transparent
        private string GetColorStr(Color aColor)
        {
            // Alpha matters only at zero; any other alpha gives an opaque rgb() value.
            if (aColor.A == 0) return "transparent"; else
                return string.Format(CultureInfo.InvariantCulture, "rgb({0}, {1}, {2})", aColor.R, aColor.G, aColor.B);
        }
        #endregion

        #region Build Head, includes icon, CSS

        private string BuildHtmlHeader()
        {
            return BuildHtmlHeader(null, string.Empty);
        }

        /// <summary>
        /// Fills the color and number format tokens in the template CSS and builds the style block
        /// and head tag. Without a template, hc is never added to the output; only the fixed
        /// default classes are.
        /// </summary>
        private string BuildHtmlHeader(Common.ITemplate template, string title)
        {
            string[] arrCSSDef = getTemplateCSS();


            string hc = arrCSSDef[0];

            if (ExportService.Instance.CurrentSettings.ExportSigType == Common.EExportSigType.Standard || ExportService.Instance.CurrentSettings.ExportSigType == Common.EExportSigType.Optimized)
            {
                if (GlobalSettings.Globals.addPercentSignToValues)
                {
                    // "mso_number_format" is a prefix of the three longer tokens, so it must be
                    // replaced last. Otherwise, for example, "0%_star" would be left behind.
                    hc = hc.Replace("mso_number_format_star", "0%*").Replace("mso_number_format_plus", "0%+").Replace("mso_number_format_minus", "0%-").Replace("mso_number_format", "0%");
                }
                else
                {
                    hc = hc.Replace("mso_number_format_star", "0*").Replace("mso_number_format_plus", "0+").Replace("mso_number_format_minus", "0-").Replace("mso_number_format", "0");
                }
            }
            else
            {
                if (GlobalSettings.Globals.addPercentSignToValues)
                {
                    hc = hc.Replace("mso_number_format_star", "0%").Replace("mso_number_format_plus", "0%").Replace("mso_number_format_minus", "0%").Replace("mso_number_format", "0%");
                }
                else
                {
                    hc = hc.Replace("mso_number_format_star", "0").Replace("mso_number_format_plus", "0").Replace("mso_number_format_minus", "0").Replace("mso_number_format", "0");
                }
            }

            hc = hc.Replace("tab_head_alt_color", GetColorStr(GlobalSettings.Globals.tabHeadAltColor));
            hc = hc.Replace("tab_head_color", GetColorStr(GlobalSettings.Globals.tabHeadColor));
            hc = hc.Replace("tab_data_alt_color", GetColorStr(GlobalSettings.Globals.tabDataAltColor));
            hc = hc.Replace("tab_data_color", GetColorStr(GlobalSettings.Globals.tabDataColor));
            hc = hc.Replace("tab_total_color", GetColorStr(GlobalSettings.Globals.tabTotalColor));

            // With ETA off, the plain ETA tokens fall back to the header color and the "s"
            // variants become transparent.
            hc = hc.Replace("sig_eta1_color", ExportService.Instance.CurrentSettings.ExportSigETA ? GetColorStr(GlobalSettings.Globals.sigETAColor1) : GetColorStr(GlobalSettings.Globals.tabHeadColor));
            hc = hc.Replace("sig_eta1s_color", ExportService.Instance.CurrentSettings.ExportSigETA ? GetColorStr(GlobalSettings.Globals.sigETAColor1) : "transparent");
            hc = hc.Replace("sig_eta2_color", ExportService.Instance.CurrentSettings.ExportSigETA ? GetColorStr(GlobalSettings.Globals.sigETAColor2) : GetColorStr(GlobalSettings.Globals.tabHeadColor));
            hc = hc.Replace("sig_eta2s_color", ExportService.Instance.CurrentSettings.ExportSigETA ? GetColorStr(GlobalSettings.Globals.sigETAColor2) : "transparent");

            if (ExportService.Instance.CurrentSettings.ExportSigType == Common.EExportSigType.Normal
                || ExportService.Instance.CurrentSettings.ExportSigType == Common.EExportSigType.Optimized)
            {
                hc = hc.Replace("sig_pos_alt_color", GetColorStr(GlobalSettings.Globals.sigPosColor));
                hc = hc.Replace("sig_pos_color", GetColorStr(GlobalSettings.Globals.sigPosColor));
                hc = hc.Replace("sig_neg_alt_color", GetColorStr(GlobalSettings.Globals.sigNegColor));
                hc = hc.Replace("sig_neg_color", GetColorStr(GlobalSettings.Globals.sigNegColor));
                hc = hc.Replace("sig_neu_alt_color", GetColorStr(GlobalSettings.Globals.sigNeuColor));
                hc = hc.Replace("sig_neu_color", GetColorStr(GlobalSettings.Globals.sigNeuColor));
            }
            else
            {
                // The surrounding "rgb(" and ")" are matched too, so the rgb() value returned here
                // is not nested in another one. A token written without rgb() stays unchanged.
                hc = hc.Replace("rgb(sig_pos_alt_color)", GetColorStr(GlobalSettings.Globals.tabDataAltColor));
                hc = hc.Replace("rgb(sig_pos_color)", GetColorStr(GlobalSettings.Globals.tabDataColor));
                hc = hc.Replace("rgb(sig_neg_alt_color)", GetColorStr(GlobalSettings.Globals.tabDataAltColor));
                hc = hc.Replace("rgb(sig_neg_color)", GetColorStr(GlobalSettings.Globals.tabDataColor));
                hc = hc.Replace("rgb(sig_neu_alt_color)", GetColorStr(GlobalSettings.Globals.tabDataAltColor));
                hc = hc.Replace("rgb(sig_neu_color)", GetColorStr(GlobalSettings.Globals.tabDataColor));
            }

            // these are for use with actual filled in grid head and data space
            string buildTemplate = arrCSSDef[1];

            string body = string.Empty, table = string.Empty, headerClasses = string.Empty, htmlClasses = string.Empty;

            string chAlign = ExportClasses.GetElementClass(ExportClasses.TableRowClassName
                , "padding: 0px;");

            string chImg = ExportClasses.GetElementClass(ExportClasses.ImageClassName
                , "border: border-style:none; -ms-interpolation-mode: bicubic;");

            string cDiv = ExportClasses.GetElementClass(ExportClasses.Div
                , "text-align: centre; width: 100%;");

            if (template == null)
            {
                headerClasses = ExportClasses.GetElementClass(ExportClasses.Body
                    , "font-family: Century-Gothic; font-size: 12px; background-color2: #FFFFFF;");
                table = ExportClasses.GetElementClass(ExportClasses.TableClassName
                    , "font-family: Century-Gothic; border: black 1px outset; background-color2: #FFFFFF;");
                htmlClasses = ExportClasses.GetElementClass(ExportClasses.TableCellClassName, "font-family: Century-Gothic; font-size: 10px; padding: 5px;");
            }
            else
            {
                string backgroundColor = string.Empty;
                string borderColor = string.Empty;
                string fontStyleValue = string.Empty;
                string positionValue = string.Empty;
                string headerFormat = "border-left2: white 5px solid;";
                string headerWidth = "width: 1px";

                // table/document level
                headerClasses = ExportClasses.GetElementClass(ExportClasses.Body
                     , "background-color2: #FFF; overflow-y: auto");


                borderColor = GetRGB(template.BorderColor);
                table = ExportClasses.GetElementClass(ExportClasses.TableClassName
                    , "width: 100%; border: {0} 1px none; background-color2: #FFF;"
                    , borderColor );


                // Own spacing means 1px cell padding; otherwise padding is 5px.
                string padding = _useOwnSpacing ? "1" : "5";
                htmlClasses = ExportClasses.GetElementClass(ExportClasses.TableCellClassName
                    , "text-align: right; border2: {0} 1px none; padding: {1}px; margin: 0;", borderColor, padding);


                cDiv = ExportClasses.GetElementClass(ExportClasses.Div
                    , "white-space: no-wrap; width: 100%;");


                fontStyleValue = GetFontStyle(template.TitleFont, template.TitleFontColor);
                positionValue = GetPlacement(template.TitlePlacement);
                string divTag = "";
                if (GlobalSettings.Globals.showTablePageHeader)
                {
                    divTag = ExportClasses.GetPageHeaderClasses(
                        fontStyleValue, positionValue, "text-align: left;");
                }

                // column headings row
                fontStyleValue = GetFontStyle(template.TableHeaderFont, template.TableHeaderFontColor);
                backgroundColor = GetRGB(template.BackgroundColor);
                string inTHead = "text-align: left; border-bottom-style2: solid;";
                string formatValue = string.Format(CultureInfo.InvariantCulture,
                    "border-bottom2: 1px solid; text-align: center;");

                string backgroundValue = string.Format(CultureInfo.InvariantCulture,
                    "{0} background: {1};", formatValue, backgroundColor);

                if (!_useOwnSpacing)
                {
                    formatValue = string.Format(CultureInfo.InvariantCulture, "{0}{1}", formatValue, headerFormat);
                    backgroundValue = string.Format(CultureInfo.InvariantCulture, "{0}{1}", backgroundValue, headerFormat);
                }


                // for all table headers
                formatValue = ExportClasses.GetTableHeaderClasses(fontStyleValue, inTHead, inTHead, formatValue, backgroundValue);

                // general row formatting settings - for all row types, except certain cell adjustments for variable and data columns


                fontStyleValue = GetFontStyle(template.TableCellFont, template.TableCellFontColor);


                string inLeft = @"background2: #fff; text-align: left; ";
                string alignLeftBG = inLeft;

                #region variable name column

                // column for variable text - without color set
                string inLeftW = string.Format(CultureInfo.InvariantCulture,
                    "color: {0};{1}", backgroundColor, VarWidth);
                #endregion

                #region data value column
                // create property for subsequent columns for data value
                string dataN = string.Format(CultureInfo.InvariantCulture,
                    "color: {0};{1}", backgroundColor, DataWidth);
                #endregion

                backgroundColor = GetRGB(template.AlternateBackgroundColor);
                string alignLeftBGA = string.Format(CultureInfo.InvariantCulture,
                    "background: {0}; text-align: left;", backgroundColor);

                // for every table cell, was s8
                backgroundColor = GetRGB(template.BackgroundColor);
                string inLeftBG = string.Format(CultureInfo.InvariantCulture,
                    "background2: {0};", backgroundColor);

                backgroundColor = GetRGB(template.AlternateBackgroundColor);
                string inLeftBGA = string.Format(CultureInfo.InvariantCulture,
                                    "background2: {0};", backgroundColor);

                string altBG = inLeftBGA;  // Set as default
                string normalBG = inLeftBG;  // Set as default


                // collapsed cells (padding on combined cell sides)
                if (!_useOwnSpacing)
                {
                    altBG = string.Format(CultureInfo.InvariantCulture, "{0} {1}", inLeftBGA, headerFormat);
                    normalBG = string.Format(CultureInfo.InvariantCulture, "{0} {1}", inLeftBG, headerFormat);
                }


                string inDataLeftW = string.Format(CultureInfo.InvariantCulture,
                    "{0} text-align: left;", inLeftBG);


                if (_showSuffix)
                {
                    inLeftBG = ExportClasses.GetDataClasses(fontStyleValue, alignLeftBG, alignLeftBGA, inLeftBG, inLeftBGA, normalBG, altBG, inDataLeftW, inLeft, inLeftW, dataN, headerWidth);
                }


                // Total cell(s), was s11


                fontStyleValue = GetFontStyle(template.TableTotalsCellFont, template.TableTotalsCellFontColor);

                string inTDLeftWT = @"border-bottom-style2: solid; border-top-style: solid;";  // W - wide
                string inDataLeftWT = string.Format(CultureInfo.InvariantCulture,
                    "{0} text-align: left;", inTDLeftWT);

                string inTDLeftWA = inTDLeftWT;  // Set as default
                if (!_useOwnSpacing)
                {
                    inTDLeftWA = string.Format(CultureInfo.InvariantCulture, "{0} {1}", inTDLeftWT, headerFormat);  // collapsed cells (padding on combined cell sides)
                }

                inTDLeftWT = ExportClasses.GetTotalClasses(fontStyleValue, inDataLeftWT, inTDLeftWT, inTDLeftWA);

                fontStyleValue = GetFontStyle(template.FooterFont, template.FooterFontColor);
                positionValue = GetPlacement(template.FooterPlacement);
                string divPageFooter = ExportClasses.GetPageFooterClasses(string.Format(CultureInfo.InvariantCulture,
                    "{0} text-align: right; {1}", fontStyleValue, positionValue));

                // Must run before hc is placed into body below.
                hc = hc.Replace("#tablewidth#", TableWidth.ToString() + "px");  // set table total size so it does not scroll left or right

                body = string.Format(CultureInfo.InvariantCulture, "{0}{1}{2}{3}{4}"
                    , divTag
                    , string.Empty
                    , hc
                    , string.Empty
                    , string.Empty);
            }

            string wp4 = ExportClasses.GetClass(ExportClasses.Blank
                , "background-color2: #FFF;");

            string inSType = string.Format(CultureInfo.InvariantCulture, "{0}{1}{2}{3}{4}{5}{6}{7}",
                headerClasses, table, chAlign, htmlClasses, chImg, cDiv, body, wp4);

            string inS = string.Format(CultureInfo.InvariantCulture, "<style>\r\n" + "{0}"
                + "</style>", inSType);
            string strWp1 = "<meta http-equiv='Content-Type' Content='text/html' charset='UTF-8'>";

            string strWp0 = string.Empty;

            title = string.Format(CultureInfo.InvariantCulture, "<title>{0}</title>", title);
            string headTag = string.Empty;
            // The title and meta tag are emitted only with index generation on. Otherwise the head
            // holds only the style block and the title argument is not used.
            if (ExportService.Instance.CurrentSettings.ExportGenerateIndex)
                headTag = string.Format(CultureInfo.InvariantCulture, "<head>\r\n{0}\r\n{1}\r\n{2}\r\n{3}\r\n</head>\r\n", title, strWp1, inS, strWp0);
            else
                headTag = string.Format(CultureInfo.InvariantCulture, "<head>\r\n{0}\r\n</head>\r\n", inS);

            return headTag;
        }

        /// <summary>
        /// Formatting with the invariant culture keeps a "." decimal point, so a 10.5 point font
        /// gives "font-size: 10.5pt;". Alpha is ignored.
        /// </summary>
        private static string GetFontStyle(Font font, Color color)
        {
            string fontStyleValue = string.Format(CultureInfo.InvariantCulture,
                   "font-family: {0}; font-size: {1}pt;", font.FontFamily.Name, font.Size);

            if (font.Bold) fontStyleValue += " font-weight: bold;";
            if (font.Italic) fontStyleValue += " font-style: italic;";
            if (font.Underline) fontStyleValue += " text-decoration: underline;";
            fontStyleValue += string.Format(CultureInfo.InvariantCulture, " color: rgb({0}, {1}, {2});", color.R, color.G, color.B);
            return fontStyleValue;
        }

        private static string GetRGB(Color color)
        {
            return string.Format(CultureInfo.InvariantCulture,
                "rgb({0}, {1}, {2})", color.R, color.G, color.B);
        }

        /// <summary>
        /// Maps the position to a horizontal text-align only; the top, bottom or center part of the
        /// position is ignored.
        /// </summary>
        private static string GetPlacement(Common.Positioning position)
        {
            string positionValue = "text-align: {0};";
            switch (position)
            {
                case Common.Positioning.TopLeft:
                case Common.Positioning.BottomLeft:
                case Common.Positioning.Left:
                    positionValue = string.Format(CultureInfo.InvariantCulture, positionValue, "left");
                    break;
                case Common.Positioning.TopCenter:
                case Common.Positioning.BottomCenter:
                case Common.Positioning.Center:
                    positionValue = string.Format(CultureInfo.InvariantCulture, positionValue, "center");
                    break;
                case Common.Positioning.TopRight:
                case Common.Positioning.BottomRight:
                case Common.Positioning.Right:
                    positionValue = string.Format(CultureInfo.InvariantCulture, positionValue, "right");
                    break;
                default: // the general settings' None, Top and Bottom: no alignment (the "{0}" left in broke the page's styles)
                    positionValue = string.Empty;
                    break;
            }

            return positionValue;
        }
        #endregion

        #endregion

        #endregion Private Methods

        #region IDisposable implementation

        private bool _disposed;
        /// <summary>
        /// _disposed makes a second call skip the cleanup, while base.Dispose runs on every call.
        /// The cached bitmaps, including those Save already disposed, are disposed here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                _disposed = true;
                if (disposing)
                {
                    _html.Clear();
                    _htmlList.Clear();
                    _fileNames.Clear();
                    _indexPath = null;
                    _indexFile = null;
                    _jobName = string.Empty;
                    foreach (var list in _imageCache.Values)
                    {
                        foreach (var image in list)
                        {
                            image.Value.Dispose();
                        }
                    }
                    _imageCache.Clear();
                }
            }
            base.Dispose(disposing);
        }
        #endregion IDisposable implementation
    }
}
