/*
 * Turns the string options of one export request into typed settings: the format, which picks the
 * destination, the target type, and optional index, sheet type and signature type choices. Parsing
 * is case-insensitive. Any unparsable or unavailable type, including a bad sheet or signature
 * type, sets the type to None, which turns off both file and application output. The Defined flags
 * tell callers which optional settings were actually given, so only those override the current
 * export settings.
 */
using System;
using System.IO;
using DORVERIO.Developer.Common;
using DORVERIO.Developer.Infrastructure.Common.Logging;
using DORVERIO.Developer.Infrastructure.Data.Disk;

namespace DORVERIO.Developer.Infrastructure.Data.Exports
{
    public class ExportSettings : IExportSettings
    {
        #region Private Fields
        /// <summary>
        /// _app is the format value that sends the export to an application; _file is the value
        /// that sends it to a file.
        /// </summary>
        private const string _app = "open";
        private const string _file = "save";

        private readonly bool _definedIndex;
        private readonly bool _useindex;

        private readonly bool _definedSheetType;

        private readonly bool _definedSigType;
        #endregion

        #region Construction
        /// <summary>
        /// Leaves every field at its default, so Type is None and ToNvision is true.
        /// </summary>
        public ExportSettings()
        {
        }

        public ExportSettings(string format, string type, string path, string index, string sheetType, string sigType)
        {
            _format = format;
            _path = path;

            try
            {
                // Any failure here, including a null type string, is caught and falls back to
                // None.
                _type = (EExportType)Enum.Parse(typeof(EExportType),  type, true);
            }
            catch (Exception exp)
            {
                Logger.Instance.Warn("Parsing type to Export type failed - invalid type returned: " + type);
                Logger.Instance.Warn(exp);

                _type = EExportType.None;
            }

            // PowerPoint and Excel types are kept only if the default settings report that program
            // as installed.
            if (!ValidExport())
            {
                _type = EExportType.None;
            }

            // This check must come after _type, _format and _path are set, because ToNvision reads
            // all three. IGS always uses an index, and a result that goes to neither file nor
            // application never defines one. Otherwise any non-empty index defines it, and only
            // True in any case turns it on; for example, true gives used, and yes gives defined
            // but not used.
            if (_type == EExportType.IGS)
            {
                _definedIndex = true;
                _useindex = true;
            }
            else if (ToNvision)
            {
                _definedIndex = false;
            }
            else
            {
                _definedIndex = !string.IsNullOrEmpty(index);
                if (_definedIndex)
                {
                    _useindex = string.Compare(index, bool.TrueString, StringComparison.OrdinalIgnoreCase) == 0;
                }
            }

            if (sheetType != null)
            {
                try
                {
                    _sheetType = (EExportSheetType)Enum.Parse(typeof(EExportSheetType), sheetType, true);
                }
                catch (Exception exp)
                {
                    Logger.Instance.Warn("Parsing sheet type to Export type failed - invalid type returned: " + sheetType);
                    Logger.Instance.Warn(exp);

                    // DefinedSheetType is still set below, and SheetType keeps None.
                    _type = EExportType.None;
                }
            }
            _definedSheetType = sheetType != null;

            if (sigType != null)
            {
                try
                {
                    _sigType = (EExportSigType)Enum.Parse(typeof(EExportSigType), sigType, true);
                }
                catch (Exception exp)
                {
                    Logger.Instance.Warn("Parsing sig type to Export type failed - invalid type returned: " + sigType);
                    Logger.Instance.Warn(exp);

                    _type = EExportType.None;
                }
            }
            _definedSigType = sigType != null;
        }
        #endregion Construction

        #region IExportSettings Members

        /// <summary>
        /// Requires a valid type, the save format and a non-empty path.
        /// </summary>
        public bool ToFile
        {
            get
            {
                return (Type != EExportType.None)
                       && _format.Equals(_file, StringComparison.OrdinalIgnoreCase)
                       && !string.IsNullOrEmpty(Path);
            }
        }

        public bool ToApp
        {
            get
            {
                return (Type != EExportType.None) && _format.Equals(_app, StringComparison.OrdinalIgnoreCase);
            }
        }

        /// <summary>
        /// True whenever neither file nor application output applies, which includes every case
        /// where Type is None.
        /// </summary>
        public bool ToNvision
        {
            get
            {
                return !ToFile && !ToApp;
            }
        }

        public EExportType Type
        {
            get
            {
                return _type;
            }
        }

        public string Path
        {
            get
            {
                return _path;
            }
        }

        public bool DefinedIndex
        {
            get { return _definedIndex; }
        }

        public bool UseIndex
        {
            get
            {
                return _useindex;
            }
        }

        public bool DefinedSheetType
        {
            get { return _definedSheetType; }
        }

        public EExportSheetType SheetType
        {
            get
            {
                return _sheetType;
            }
        }

        public bool DefinedSigType
        {
            get { return _definedSigType; }
        }

        public EExportSigType SigType
        {
            get
            {
                return _sigType;
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Types other than PowerPoint and Excel always count as available.
        /// </summary>
        private bool ValidExport()
        {
            bool found = true;
            
            if (Type == EExportType.PPT)
            {
                found = ExportService.Instance.DefaultSettings.PowerPointInstalled;
            }
            else if (Type == EExportType.XLS)
            {
                found = ExportService.Instance.DefaultSettings.ExcelInstalled;
            }
            return found;
        }
        #endregion Private Methods

        #region Private Properties
        private readonly EExportType _type = EExportType.None;
        private readonly EExportSheetType _sheetType = EExportSheetType.None;

        private readonly string _format = string.Empty;
        private readonly string _path = string.Empty;
        private readonly EExportSigType _sigType = EExportSigType.None;
        #endregion
    }
}
