/*
 * Base class for document creators, which gather export results and write them out as one whole
 * document. It tracks the formatting template for the export in progress, and it owns and disposes
 * only a default template that it created itself. It also offers helpers for subclasses: preparing
 * a save path, reporting outcomes to the screen log, placing HTML on the clipboard in the Windows
 * HTML clipboard format, and reading CSS and template files from the Resources folder under the
 * application directory. Subclasses implement Initialize and Add and override the page, save and
 * show hooks they need; the base versions of those hooks do nothing.
 */
using System;
using System.Text;
using System.Windows.Forms;
using DORVERIO.Developer.Common;
using System.Drawing;
using DORVERIO.Developer.Infrastructure.Common.Logging;
using DORVERIO.Developer.Infrastructure.Data.Disk;
using System.IO;
using System.Globalization;


namespace DORVERIO.Developer.Infrastructure.Data.Exports
{
    public abstract class DocumentExportCreator : IDocumentCreator
    {
        private bool _disposed;

        protected DocumentExportCreator() { }

        #region IDocumentCreator Members

        public abstract void Initialize();
        public abstract bool Add(object result, IExportable exportData);

        /// <summary>
        /// Called before each exportable. A non-null exportData replaces the current template, and
        /// the previous template is disposed only if it was a default created here. A null
        /// exportData keeps whatever template is current.
        /// </summary>
        public void InitializeExport(IExportable exportData)
        {
            if (exportData != null)
            {
                if (_myTemplate)
                {
                    _myTemplate = false;
                    _currentTemplate.Dispose();
                }
                _currentTemplate = exportData.Template;

            }

            //
            // Record when the default template is created
            //
            if (_currentTemplate == null)
            {
                // Reached when the exportable carries no template. The default is marked as owned
                // so that the next InitializeExport or Dispose releases it.
                _currentTemplate = new Template();
                _myTemplate = true;
            }
        }
      
        public virtual void NewPage()
        {
        }

        public virtual void Finish()
        {
        }
        public virtual void Save(string fileName)
        {
        }
        public virtual void Show()
        {
        }
        public virtual bool UsesPageSize
        {
            get
            {
                return false;
            }
        }

        public virtual Size GetPageSize(int pageNumber, string maxWidth)
        {
            throw new NotSupportedException();
        }

        public virtual void AddPosition(IGridElement cell, int row, int column)
        {
            
        }

        /// <summary>
        /// Picks the largest of the cell, header and totals fonts by Size, and on a tie the later
        /// candidate wins. For example, cell 10, header 10 and totals 9 return the header font.
        /// </summary>
        protected Font MaxFont
        {
            get
            {
                Font font = _currentTemplate.TableCellFont;
                Font headerFont = _currentTemplate.TableHeaderFont;
                Font totalsFont = _currentTemplate.TableTotalsCellFont;

                Font largestFont = font.Size > headerFont.Size ? font : headerFont;
                largestFont = largestFont.Size > totalsFont.Size ? largestFont : totalsFont;

                return largestFont;
            }
        }

        protected Font TableCellFont
        {
            get
            {
                return _currentTemplate.TableCellFont;
            }
        }

        /// <summary>
        /// Returns the path unchanged when it is null or empty. Otherwise the extension is appended
        /// when the path does not already end in it, ignoring case. For example, with csv, report
        /// becomes report.csv, report.CSV stays as it is, and report.txt becomes report.txt.csv.
        /// </summary>
        protected static string PrepareSaveLocation(string path, string extension)
        {
            if (!string.IsNullOrEmpty(path))
            {
                if (extension != null)
                {
                    // check extension
                    if (!extension.StartsWith(@".", StringComparison.Ordinal))
                    {
                        extension = @"." + extension;
                    }

                    if (!extension.Equals(Path.GetExtension(path), StringComparison.OrdinalIgnoreCase))
                    {
                        path = string.Format(CultureInfo.InvariantCulture, @"{0}{1}", path, extension);
                    }
                }

                // check path
                if (!Path.IsPathRooted(path))
                {
                    // Relative paths are resolved against the process's current directory.
                    path = Path.GetFullPath(path);
                }

                string directory = Path.GetDirectoryName(path);

                // An existing file at the path is deleted before writing, but only when the
                // directory step reports success.
                if (DiskHelper.CreateDirectory(directory))
                {
                    // check file name existing
                    if (DiskHelper.Exists(path))
                    {
                        DiskHelper.Delete(path);
                    }
                }
            }
            return path;
        }

        protected static void WriteIndividualFailure(EExportType format, string type, string name, string comment = "")
        {
            ScreenLogger.Instance.Write(string.Format(CultureInfo.InvariantCulture, "FAILED adding {0} {1}: {2} {3}",
                                                      format, type, name, comment));
        }

        protected static void WriteSaveSuccess(EExportType format, string name)
        {
            ScreenLogger.Instance.Write(string.Format(CultureInfo.InvariantCulture, "{2} - Saved {0} to file: {1}",
                                                      format, name,DateTime.Now.ToString("HH:mm:ss")));
        }

        protected static void WriteSaveFailure(EExportType format, string name)
        {
            ScreenLogger.Instance.Write(string.Format(CultureInfo.InvariantCulture, "{2} - FAILED Saving {0} to file: {1}",
                                                      format, name,DateTime.Now.ToString("HH:mm:ss")));
        }

        protected static void WriteOpenSuccess(EExportType format, string name)
        {
            ScreenLogger.Instance.Write(string.Format(CultureInfo.InvariantCulture, "{2} - Successfully opened {0}: {1}", format,name,DateTime.Now.ToString("HH:mm:ss")));
        }

        protected static void WriteOpenFailure(EExportType format, string name)
        {
            ScreenLogger.Instance.Write(string.Format(CultureInfo.InvariantCulture, "{2} - FAILED to open {0}: {1}", format, name,DateTime.Now.ToString("HH:mm:ss")));
        }

        /// <summary>
        /// Wraps the HTML in the Windows CF_HTML clipboard format. A text header gives the byte
        /// offsets of the whole document and of the fragment between the StartFragment and
        /// EndFragment markers.
        /// </summary>
        protected static void CopyToClipboard(string html)
        {
            Encoding utf8 = Encoding.UTF8;

            String hcf = @"Version:0.9
StartHTML:{0:000000}
EndHTML:{1:000000}
StartFragment:{2:000000}
EndFragment:{3:000000}
";
            String htmlHead = @"<html>
<head>
<meta http-equiv=""Content-Type"" content=""text/html; charset=" + utf8.WebName + @""">
<title>HTML clipboard</title>
</head>
<body>
<!--StartFragment-->";
            String htmlTail = @"<!--EndFragment-->
</body>
</html>
";


            // Formatting with zeros first measures the header; its length does not depend on the
            // real values because each offset is padded to six digits.
            String header = string.Format(CultureInfo.InvariantCulture, hcf, 0, 0, 0, 0);

            int hcfSize = utf8.GetByteCount(header);
            int headSize = utf8.GetByteCount(htmlHead);
            int htmlSize = utf8.GetByteCount(html);
            int tailSize = utf8.GetByteCount(htmlTail);

            StringBuilder sb = new StringBuilder();
            // Offsets are UTF-8 byte counts from the start of the payload. For example, a 105-byte
            // header, 160-byte head, 500-byte fragment and 40-byte tail give 105, 805, 265 and
            // 765.
            sb.Append(string.Format(CultureInfo.InvariantCulture, hcf, hcfSize, hcfSize + headSize + htmlSize + tailSize, hcfSize + headSize, hcfSize + headSize + htmlSize) + htmlHead + html + htmlTail); 

            DataObject dataObject = new DataObject();

            dataObject.SetData(DataFormats.Html, new MemoryStream(utf8.GetBytes(sb.ToString())));
            // Passing true keeps the data on the clipboard after the application exits. If the
            // clipboard is busy, the call retries up to 10 times, 100 ms apart.
            Clipboard.SetDataObject(dataObject, true, 10, 100);
        }

        /// <summary>
        /// Builds the same CF_HTML payload as CopyToClipboard and writes it to TempTable.html in
        /// the user's documents folder, replacing any earlier file.
        /// </summary>
        protected static void SaveToTempFile(string html)
        {
            Encoding utf8 = Encoding.UTF8;

            String hcf = @"Version:0.9
StartHTML:{0:000000}
EndHTML:{1:000000}
StartFragment:{2:000000}
EndFragment:{3:000000}
";
            String htmlHead = @"<html>
<head>
<meta http-equiv=""Content-Type"" content=""text/html; charset=" + utf8.WebName + @""">
<title>HTML clipboard</title>
</head>
<body>
<!--StartFragment-->";
            String htmlTail = @"<!--EndFragment-->
</body>
</html>
";


            String header = string.Format(CultureInfo.InvariantCulture, hcf, 0, 0, 0, 0);

            int hcfSize = utf8.GetByteCount(header);
            int headSize = utf8.GetByteCount(htmlHead);
            int htmlSize = utf8.GetByteCount(html);
            int tailSize = utf8.GetByteCount(htmlTail);

            StringBuilder sb = new StringBuilder();
            sb.Append(string.Format(CultureInfo.InvariantCulture, hcf, hcfSize, hcfSize + headSize + htmlSize + tailSize, hcfSize + headSize, hcfSize + headSize + htmlSize) + htmlHead + html + htmlTail);
            using (var wr = new StreamWriter(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "TempTable.html")))
            {

                wr.WriteLine(sb.ToString());

            }
        }
        #endregion

        #region IDisposable Members



        /// <summary>
        /// Runs only once. The template is released only on an explicit Dispose, and only if it is
        /// the default created by this class, never one supplied by an exportable.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            
            if (!_disposed)
            {
                _disposed = true;

                if (disposing)
                {
                    if(_myTemplate)_currentTemplate.Dispose();
                }
            }
        }

        /// <summary>
        /// Starts as an owned default, so the font properties work before any InitializeExport
        /// call.
        /// </summary>
        private ITemplate _currentTemplate = new Template();
        private bool _myTemplate = true;
        public const string _resourcesPath = "Resources";
        public const string _cssFileName = "HTMLExport.css";


        /// <summary>
        /// Returns the stylesheet text and the path it was read from; a missing file makes the
        /// StreamReader throw.
        /// </summary>
        public string[] getTemplateCSS()
        {
            string tplPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, _resourcesPath);
            tplPath = Path.Combine(tplPath, _cssFileName);
            string css = "";

            using (StreamReader reader = new StreamReader(tplPath))
            {
                css = reader.ReadToEnd();
                return new string[] { css, tplPath };
            }
        }

        /// <summary>
        /// Works like getTemplateCSS, but reads Resources/&lt;tplName&gt;.tpl and returns its text
        /// and path.
        /// </summary>
        public string[] getFileContentsDef(string tplName)
        {
            string tplPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, _resourcesPath);
            tplPath = Path.Combine(tplPath, tplName + ".tpl");
            string html = "";
            using (StreamReader reader = new StreamReader(tplPath))
            {
                html = reader.ReadToEnd();
                return new string[] { html, tplPath };
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        ~DocumentExportCreator()
        {
            Dispose(false);
        }

        #endregion

    }


}
