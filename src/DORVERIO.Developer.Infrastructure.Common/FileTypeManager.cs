/*
 * Maps file types to display names, dialog descriptions and extensions through one static table,
 * and uses that table to build and read Windows Forms file dialog filter strings. An instance
 * holds the file types to offer, and GetFilterString turns them into description and pattern
 * pairs. The static helpers pick a dialog's FilterIndex from an extension, append the selected
 * extension to the file name, or parse an enum value from a file name. The navigation service
 * passed to the constructor is kept in a static field that DefaultFileType reads. A manager must
 * therefore be constructed before DefaultFileType is read, or before SelectFilterFromFileName is
 * given a file with no extension.
 */
using DORVERIO.Developer.Common;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace DORVERIO.Developer.Infrastructure.Common
{
    /// <summary>
    /// One row of the lookup table: the enum value with its name, the long description shown in
    /// dialogs, a shorter description and the extension without its dot.
    /// </summary>
    struct FileTypeInfo
    {
        public FileType FileType;
        public string Name;
        public string Description;
        public string ShortDescription;
        public string Extension;
        public bool IsSpecialType;

        public FileTypeInfo(FileType filetype, string name, string description, string shortDescription, string extension, bool isSpecialType)
        {
            FileType = filetype;
            Name = name;
            Description = description;
            ShortDescription = shortDescription;
            Extension = extension;
            IsSpecialType = isSpecialType;
        }
    }

    /// <summary>
    /// Manager for file types
    /// </summary>
    public class FileTypeManager
    {
        #region backing fields
        /// <summary>
        /// Backing field for FileTypes property
        /// </summary>
        private ICollection<FileType> _fileTypes;

        /// <summary>
        /// Backing field for EFileTypeManager property
        /// </summary>
        private readonly EFileTypeManager _identifier;
       
        /// <summary>
        /// Backing field for NavigationService property
        /// </summary>
        private static INavigationService _navigationService;
        #endregion

        #region constructor
        /// <summary>
        /// File types manager default constructor
        /// </summary>
        public FileTypeManager(ICollection<FileType> fileType, EFileTypeManager identifier, INavigationService navigationService)
        {            
            // The field takes the caller's collection reference, so later changes to that
            // collection show up in GetFilterString.
            _fileTypes = fileType;
            _identifier = identifier;
            // The field is static, so each new manager replaces the service for all instances and
            // for DefaultFileType.
            _navigationService = navigationService;
        }
        #endregion

        #region public properties
        /// <summary>
        /// Gets or sets the collection of file types.
        /// </summary>
        /// <value>The FileTypes.</value>
        public ICollection<FileType> FileTypes
        {
            get { return _fileTypes; }
            set { _fileTypes = value; }
        }

        /// <summary>
        /// Gets the default file type.
        /// </summary>
        /// <value>The default file type.</value>
        public static FileType DefaultFileType
        {
            get { return _navigationService.ApplicationStateManager.DefaultFileType; }
        }

        /// <summary>
        /// Gets the Identifier
        /// </summary>
        /// <value>The Identifier.</value>
        public EFileTypeManager Identifier
        {
            get { return _identifier; }
        }

        #endregion
        #region public methods
        /// <summary>
        /// Provides collection filter string for open and save file dialogs
        /// </summary>
        /// <returns>Filter string</returns>
        /// <seealso cref="SaveFileDialog.Filter"/>
        /// <seealso cref="OpenFileDialog.Filter"/>
        public string GetFilterString()
        {
            return GetFilterString(FileTypes);
        }

        /// <summary>
        /// Gets the name of the file type.
        /// </summary>
        /// <param name="fileType">Type of the file.</param>
        /// <returns></returns>
        public static string GetFileTypeName(FileType fileType)
        {
            // Scans the table in order and returns the first matching entry; a type missing from
            // the table gives an empty string, as in the private lookups below.
            foreach (var info in _fileTypeList)
            {
                if (info.FileType == fileType)
                {
                    return info.Name;
                }
            }
            return "";
        }
        /// <summary>
        /// Returns Description of defined file type.
        /// </summary>
        /// <param name="fileType">File type.</param>
        /// <returns>File type Description</returns>
        public static string GetFileTypeDescription(FileType fileType)
        {
            return GetFileTypeDescription(fileType, _fileTypeList);
        }
        /// <summary>
        /// Returns Short Description of defined file type.
        /// </summary>
        /// <param name="fileType">File type.</param>
        /// <returns>File type description</returns>
        /// <seealso cref="GetFileTypeDescription"/>
        public static string GetFileTypeShortDescription(FileType fileType)
        {
            return GetFileTypeShortDescription(fileType, _fileTypeList);
        }
        /// <summary>
        /// Gets the extension.
        /// </summary>
        /// <param name="fileType">Type of the file.</param>
        /// <returns></returns>
        public static string GetExtension(FileType fileType)
        {
            return GetExtension(fileType, _fileTypeList);
        }
        #endregion


        #region private static methods
        /// <summary>
        /// Static table behind every name, description and extension lookup. None, AllFiles and Any
        /// are flagged special, and Any's extension "*" makes its pattern "*.*".
        /// </summary>
        private static readonly List<FileTypeInfo> _fileTypeList =
        new List<FileTypeInfo>
            {
                new FileTypeInfo(FileType.None, "None", "None", "None", "", true),
                new FileTypeInfo(FileType.AllFiles, "AllFiles", "AllFiles", "AllFiles", "", true),
                new FileTypeInfo(FileType.Css, "Css", "Cascading style sheet (*.css)", "Cascading style sheet", "css", false),
                new FileTypeInfo(FileType.Csv, "Csv", "Comma separated values (*.csv)", "Comma separated values", "csv", false),
                new FileTypeInfo(FileType.Dat, "Dat", "Data file (*.dat)", "Data file", "dat", false),
                new FileTypeInfo(FileType.Htm, "Htm", "Web page (*.htm)", "Web page", "htm", false),
                new FileTypeInfo(FileType.Html, "Html", "Web page (*.html)", "Web page", "html", false),                
                new FileTypeInfo(FileType.Ini, "Ini", "Initial values (*.ini)", "Initial values", "ini", false),
                new FileTypeInfo(FileType.Job, "Job", "Job file (*.job)", "Job file", "job", false),
                new FileTypeInfo(FileType.Log, "Log", "Log file (*.log)", "Log file", "log", false), 
                new FileTypeInfo(FileType.Project, "Project", "Dralaren Project file (*.nvp)", "Dralaren Project file", "nvp", false),                
                new FileTypeInfo(FileType.Resx, "Resx", "Resource file (*.resx)", "Resource file", "resx", false),
                new FileTypeInfo(FileType.Txt, "Txt", "Text file (*.txt)", "Text file", "txt", false),
                new FileTypeInfo(FileType.Var, "Var", "Variable file (*.var)", "Variable file", "var", false),
                new FileTypeInfo(FileType.Xml, "Xml", "Extensible markup (*.xml)", "Extensible markup", "xml", false),
                new FileTypeInfo(FileType.Xsl, "Xsl", "Extensible stylesheet (*.xsl)", "Extensible stylesheet", "xsl", false),
                new FileTypeInfo(FileType.Xslt, "Xslt", "Extensible stylesheet (*.xslt)", "Extensible stylesheet transformation", "xslt", false),
                new FileTypeInfo(FileType.Nvt, "Nvt", "Dralaren Visualt template (*.nvt)", "Dralaren template", "nvt", false),                
                new FileTypeInfo(FileType.Any, "Any", "All files (*.*)", "All files", "*", true)
                
            };
        #endregion

        #region private methods
        /// <summary>
        /// Builds a filter string of alternating description and pattern segments, in the order of
        /// fileTypes. For {Txt, Xml} the loop appends "|Text file (*.txt)|*.txt" and "|Extensible
        /// markup (*.xml)|*.xml", and trimming the leading bar gives "Text file
        /// (*.txt)|*.txt|Extensible markup (*.xml)|*.xml".
        /// </summary>
        private static string GetFilterString(ICollection<FileType> fileTypes)
        {
            var filter = "";
            foreach (var type in fileTypes)
            {
                if (type != FileType.AllFiles)
                {
                    filter += "|" + GetFileTypeDescription(type, _fileTypeList) + "|*." + GetExtension(type, _fileTypeList);
                }
                else
                {
                    // AllFiles gets no pattern of its own; in its place goes a combined entry
                    // listing every other type's pattern, which already starts with a bar.
                    filter += GetAllFilesFilterString(fileTypes);
                }
            }
            // Removes the leading bar carried by the first segment, so the string starts with a
            // description.
            return filter.TrimStart("|".ToCharArray());
        }

        /// <summary>
        /// Gets the extension.
        /// </summary>
        /// <param name="fileType">Type of the file.</param>
        /// <param name="fileTypeList">The file type list.</param>
        /// <returns></returns>
        private static string GetExtension(FileType fileType, List<FileTypeInfo> fileTypeList)
        {
            foreach (var info in fileTypeList)
            {
                if (info.FileType == fileType)
                {
                    return info.Extension;
                }
            }
            return "";
        }

        private static string GetFileTypeDescription(FileType fileType, List<FileTypeInfo> fileTypeList)
        {
            foreach (var info in fileTypeList)
            {
                if (info.FileType == fileType)
                {
                    return info.Description;
                }
            }
            return "";
        }

        private static string GetFileTypeShortDescription(FileType fileType, List<FileTypeInfo> fileTypeList)
        {
            foreach (var info in fileTypeList)
            {
                if (info.FileType == fileType)
                {
                    return info.ShortDescription;
                }
            }
            return "";
        }

        /// <summary>
        /// Builds one description and pattern pair that covers every type except AllFiles and Any.
        /// For {Txt, Xml, AllFiles}, allExt grows to "*.txt;*.xml;" and all to " *.txt, *.xml,",
        /// which trims to "*.txt, *.xml". The result is "|All Files (*.txt, *.xml)|*.txt;*.xml"
        /// once the last semicolon is cut.
        /// </summary>
        private static string GetAllFilesFilterString(ICollection<FileType> fileTypes)
        {
            var filter = "";
            var all = "";
            var allExt = "";
            foreach (var type in fileTypes)
            {
                if (type != FileType.AllFiles && type != FileType.Any)
                {
                    var ext = GetExtension(type, _fileTypeList);
                    allExt += "*." + ext + ";";
                    all += " *." + ext + ",";
                }
            }
            // Trim drops the space added before the first pattern, then TrimEnd drops the trailing
            // comma.
            all = all.Trim();
            all = all.TrimEnd(",".ToCharArray());
            all = "|All Files (" + all + ")|";
            filter = all + allExt;
            return filter.TrimEnd(";".ToCharArray());
        }
        #endregion
        #region public static methods

        /// <summary>
        /// Gets the filter index.
        /// </summary>
        /// <param name="extension">File extension.</param>
        /// <param name="saveFileDialog">The save file dialog form.</param>
        /// <returns></returns>
        public static int GetFilterIndex(string extension, FileDialog saveFileDialog)
        {
            // Returns the 1-based index that FileDialog.FilterIndex expects, or 0 when the dialog
            // is null, the extension is empty or nothing matches.
            if (saveFileDialog != null && !string.IsNullOrEmpty(extension))
            {
                var filters = saveFileDialog.Filter.Split('|');
                var i = 0;
                foreach (var filter in filters)
                {
                    i++;
                    // Dropping the first character turns a pattern such as "*.xml" into ".xml".
                    // Patterns sit at even 1-based positions, so i / 2 is the pair number: in
                    // "Text file (*.txt)|*.txt|Extensible markup (*.xml)|*.xml" the ".xml" match
                    // is at i = 4, giving 2. A combined pattern like "*.txt;*.xml" never equals a
                    // single extension, while "*.*" matches ".*".
                    if (filter.Remove(0, 1) == extension)
                    {
                        return (i / 2);
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Sets the name of the file extension.
        /// </summary>
        /// <param name="fileDialog">The file dialog.</param>
        public static void SetFileNameExtension(FileDialog fileDialog)
        {
            if (fileDialog != null)
            {
                var filters = fileDialog.Filter.Split('|');
                // FilterIndex is 1-based, so pair n's pattern sits at split position 2n - 1; index
                // 2 reads filters[3].
                if (fileDialog.FilterIndex > 0)
                {
                    var filter = filters[fileDialog.FilterIndex * 2 - 1];
                    if (filter.Length > 0)
                    {
                        filter = filter.Remove(0, 1);
                    }
                    // "All files" (".*") and combined patterns containing ";" do not stand for a
                    // single extension, so the file name is left unchanged.
                    if (filter != ".*" && !filter.Contains(";"))
                    {
                        var ext = Path.GetExtension(fileDialog.FileName);
                        if (!string.IsNullOrEmpty(ext))
                        {
                            // An existing extension is stripped only if it appears as a pattern in
                            // the filter, compared case-insensitively; otherwise it stays part of
                            // the name. With index 2 in the example filter, "C:\a\report.txt"
                            // becomes "C:\a\report.xml", while "notes.v1" becomes "notes.v1.xml".
                            if (fileDialog.Filter.ToLowerInvariant().Contains("|*" + ext.ToLowerInvariant()))
                            {
                                fileDialog.FileName = Path.Combine(Path.GetDirectoryName(fileDialog.FileName), Path.GetFileNameWithoutExtension(fileDialog.FileName));
                            }
                        }
                        // The extension is appended on every path that reaches here, so "report"
                        // becomes "report.xml", and "report.xml" stays "report.xml" after being
                        // stripped above.
                        fileDialog.FileName += filter;
                    }
                }
            }
        }

        /// <summary>
        /// Selects the filter from file name.
        /// </summary>
        /// <param name="originalFile">The original file.</param>
        /// <param name="fileDialog">The file dialog.</param>
        public static void SelectFilterFromFileName(FileSystemInfo originalFile, FileDialog fileDialog)
        {
            if (originalFile != null && fileDialog != null)
            {
                // Without an extension, the default file type's enum name is used as the
                // extension, so FileType.Xml gives ".xml". The table's Extension field is not read
                // here, so a match depends on the enum name equalling the pattern text.
                if (string.IsNullOrEmpty(originalFile.Extension))
                {
                    // select default filter
                    var extension = "." + DefaultFileType.ToString().ToLowerInvariant();
                    fileDialog.FilterIndex = GetFilterIndex(extension, fileDialog);
                }
                else
                {
                    // This containment test is case-sensitive, unlike the one in
                    // SetFileNameExtension. An extension with no pattern in the filter falls back
                    // to "*.*", and FilterIndex becomes 0 if that pattern is absent too.
                    if (fileDialog.Filter.Contains("|*" + originalFile.Extension))
                    {
                        fileDialog.FilterIndex = GetFilterIndex(originalFile.Extension, fileDialog);
                    }
                    else
                    {
                        fileDialog.FilterIndex = GetFilterIndex(".*", fileDialog);
                    }
                }
            }
        }


        /// <summary>
        /// Gets the type of the file from file name.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <returns></returns>
        public static FileType GetFileTypeFromFileName(string fileName)
        {
            var result = FileType.None;
            var extension = Path.GetExtension(fileName);
            if (!string.IsNullOrEmpty(extension))
            {
                try
                {
                    // Drops the dot and parses the rest as an enum name, ignoring case, so
                    // "report.XML" gives FileType.Xml. An extension that is not an enum name, such
                    // as ".foo", makes Enum.Parse throw and yields FileType.Unknown. A name with
                    // no extension yields FileType.None.
                    result = (FileType)Enum.Parse(typeof(FileType), extension.Substring(1), true);
                }
                catch (Exception)
                {                    
                    result = FileType.Unknown;                    
                }
            }
            return result;
        }
        #endregion

    }

}
