/*
 * Keeps the application's user preferences and some per-session UI state in one object, working
 * mostly as a layer over the persisted Settings.Default store. Many properties read and write
 * Settings.Default on every access. The editor toggles instead cache a session value in a nullable
 * field that is loaded on first read, with a paired Default* property that writes both the cache
 * and the store. RestoreSettings copies stored values into GlobalSettings.Globals and reapplies
 * the skin; StoreSettings copies them back and also records font, skin and main-window geometry.
 * UpgradeUserSettings carries settings over from an earlier assembly version and saves the store.
 */
namespace DORVERIO.Developer.Common.App.Services
{
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.IO;
	using System.Reflection;
	using System.Windows.Forms;
	using DevExpress.LookAndFeel;
	using DevExpress.XtraBars.Docking.Helpers;
	using DORVERIO.Developer.Common.App.Properties;
	using DORVERIO.Developer.Common.UI.Forms;
	using DORVERIO.Developer.Infrastructure.Common.Logging;

	public class GlobalStateManager : IStateManager, IExportableSettings, IDiamondLogSettings
	{
		private const string stringToRemove = "file:\\";
		/// <summary>
		/// Subfolder name that HtmlTempFolder appends to the default file location when no HTML
		/// temp folder is configured.
		/// </summary>
		private const string _htmlExportFolder = "HtmlExports";

		/// <summary>
		/// Starts at the main form's active control and follows the focus path down to a control
		/// whose type is exactly controlType. Returns null if no control on that path matches.
		/// </summary>
		public Control ActiveControl(Type controlType)
		{
			return ActiveControl(((ContainerControl)FormMain.Instance).ActiveControl, controlType);
		}

		/// <summary>
		/// Recursive step. Example: the active control is a panel that holds a focused editor of
		/// the wanted type. The panel fails the type test, the loop finds the editor, and the
		/// recursive call returns it. It returns null on null input, or when no child contains
		/// focus.
		/// </summary>
		private Control ActiveControl(Control control, Type controlType)
		{
			if (control == null || controlType == null)
			{
				return null;
			}

			// Exact type comparison, so a subclass of controlType does not match and the search
			// goes on into its children.
			if (control.GetType() == controlType)
			{
				return control;
			}

			foreach (Control childControl in control.Controls)
			{
				// ContainsFocus is true for the focused control and for every ancestor of it. Only
				// the first such child is followed, which keeps the descent on the single focus
				// path.
				if (childControl.ContainsFocus)
				{
					return ActiveControl(childControl, controlType);
				}
			}

			return null;
		}

		/// <summary>
		/// Returns true only when an active document tab view exists, it has a selected open
		/// document view, and that view holds a document. Returns false in every other case.
		/// </summary>
		public bool VisibleDocTabViewControl()
		{
			var result = false;

			if (FormMain.Instance.ActiveDocTabView != null)
				result = FormMain.Instance.ActiveDocTabView.GetSelectedOpenDocumentView != null && FormMain.Instance.ActiveDocTabView.GetSelectedOpenDocumentView.Document != null;

			return result;
		}

		/// <summary>
		/// Read by StoreSettings: while true, the font, skin and window geometry are not written
		/// back.
		/// </summary>
		private bool _isLoading;

		public bool IsLoading
		{
			get
			{
				return _isLoading;
			}

			set
			{
				_isLoading = value;
			}
		}

		/// <summary>
		/// In-memory lifecycle flags. The restarting flag and the shutting-down flag below are only
		/// stored here, never persisted.
		/// </summary>
		private bool _isRestarting;

		public bool IsRestarting
		{
			get
			{
				return _isRestarting;
			}

			set
			{
				_isRestarting = value;
			}
		}

		private bool _isShuttingDown;

		public bool IsShuttingDown
		{
			get
			{
				return _isShuttingDown;
			}

			set
			{
				_isShuttingDown = value;
			}
		}

		/// <summary>
		/// Taken from Settings.Default.Font when the instance is built. RestoreSettings refreshes
		/// it, and StoreSettings writes it back when it is non-null and IsLoading is false.
		/// </summary>
		private Font _selectedFont = Settings.Default.Font;

		public Font SelectedFont
		{
			get
			{
				return _selectedFont;
			}

			set
			{
				_selectedFont = value;
			}
		}

		/// <summary>
		/// The static pass-throughs in this class keep no copy of their own. Every get and set goes
		/// straight to Settings.Default, so changes last only if the store is later saved.
		/// </summary>
		public static Font DataFileFont
		{
			get { return Settings.Default.DataFileFont; }
			set { Settings.Default.DataFileFont = value; }
		}

		public static Font WindowFont
		{
			get { return Settings.Default.WindowFont; }
			set { Settings.Default.WindowFont = value; }
		}

		public static bool TextHighlighting
		{
			get { return Settings.Default.TextHighlighting; }
			set { Settings.Default.TextHighlighting = value; }
		}

		public static bool ToolBarText
		{
			get { return Settings.Default.ToolBarText; }
			set { Settings.Default.ToolBarText = value; }
		}

		public static bool LargeIcons
		{
			get { return Settings.Default.LargeIcons; }
			set { Settings.Default.LargeIcons = value; }
		}

		/// <summary>
		/// A null value means the setting has not been read yet. The first get of LineNumbers loads
		/// the stored value, and later gets return the cached one.
		/// </summary>
		private bool? _lineNumbers;

		/// <summary>
		/// The setter changes only the session value. Example: the store holds true and LineNumbers
		/// is set to false. LineNumbers then returns false, while DefaultLineNumbers still returns
		/// true.
		/// </summary>
		public bool LineNumbers
		{
			get
			{
				if (!_lineNumbers.HasValue)
				{
					_lineNumbers = Settings.Default.LineNumbers;
				}

				return _lineNumbers.Value;
			}

			set
			{
				_lineNumbers = value;
			}
		}

		/// <summary>
		/// The getter always reads the store and skips the cache. The setter updates both, so the
		/// session value and the stored default agree afterwards.
		/// </summary>
		public bool DefaultLineNumbers
		{
			get
			{
				return Settings.Default.LineNumbers;
			}

			set
			{
				_lineNumbers = value;
				Settings.Default.LineNumbers = value;
			}
		}

		/// <summary>
		/// Same lazy cache pattern as _lineNumbers, applied to visible whitespace.
		/// </summary>
		private bool? _showSpaces;

		public bool ShowSpaces
		{
			get
			{
				if (!_showSpaces.HasValue)
				{
					_showSpaces = Settings.Default.ShowSpaces;
				}

				return _showSpaces.Value;
			}

			set
			{
				_showSpaces = value;
			}
		}

		/// <summary>
		/// Writes the cache and the store together, the same way DefaultLineNumbers does.
		/// </summary>
		public bool DefaultShowSpaces
		{
			get
			{
				return Settings.Default.ShowSpaces;
			}

			set
			{
				_showSpaces = value;
				Settings.Default.ShowSpaces = value;
			}
		}

		public static bool ShowToolBar
		{
			get { return Settings.Default.ShowToolBar; }
			set { Settings.Default.ShowToolBar = value; }
		}

		/// <summary>
		/// When nothing is stored, builds a dictionary with fresh entries for the Data, Debugger
		/// and DocView toolbars and stores it. Later reads then return that same instance rather
		/// than a new one each time.
		/// </summary>
		public static ToolBarDictionary ToolBarState
		{
			get
			{
				if (Settings.Default.ToolBarState != null)
				{
					return Settings.Default.ToolBarState;
				}
				else
				{
					Settings.Default.ToolBarState = new ToolBarDictionary();
					Settings.Default.ToolBarState[EToolBar.Data] = new ToolBarState();
					Settings.Default.ToolBarState[EToolBar.Debugger] = new ToolBarState();
					Settings.Default.ToolBarState[EToolBar.DocView] = new ToolBarState();
					return Settings.Default.ToolBarState;
				}
			}

			set
			{
				Settings.Default.ToolBarState = value;
			}
		}

		public static int MaximumUndoActions
		{
			get { return Settings.Default.MaximumUndoActions; }
			set { Settings.Default.MaximumUndoActions = value; }
		}

		/// <summary>
		/// The four autosuggestion flags (JOB, VAR, CSS, XML) each use the cached session value
		/// plus Default* pattern shown for line numbers.
		/// </summary>
		private bool? _showJobAutosuggestion;

		public bool ShowJobAutosuggestion
		{
			get
			{
				if (!_showJobAutosuggestion.HasValue)
				{
					_showJobAutosuggestion = Settings.Default.ShowJobAutoSuggestion;
				}

				return _showJobAutosuggestion.Value;
			}

			set
			{
				_showJobAutosuggestion = value;
			}
		}

		public bool DefaultShowJobAutosuggestion
		{
			get
			{
				return Settings.Default.ShowJobAutoSuggestion;
			}

			set
			{
				_showJobAutosuggestion = value;
				Settings.Default.ShowJobAutoSuggestion = value;
			}
		}

		private bool? _showVarAutosuggestion;

		public bool ShowVarAutosuggestion
		{
			get
			{
				if (!_showVarAutosuggestion.HasValue)
				{
					_showVarAutosuggestion = Settings.Default.ShowVarAutoSuggestion;
				}

				return _showVarAutosuggestion.Value;
			}

			set
			{
				_showVarAutosuggestion = value;
			}
		}

		public bool DefaultShowVarAutosuggestion
		{
			get
			{
				return Settings.Default.ShowVarAutoSuggestion;
			}

			set
			{
				_showVarAutosuggestion = value;
				Settings.Default.ShowVarAutoSuggestion = value;
			}
		}

		private bool? _showCssAutosuggestion;

		public bool ShowCssAutosuggestion
		{
			get
			{
				if (!_showCssAutosuggestion.HasValue)
				{
					_showCssAutosuggestion = Settings.Default.ShowCSSAutoSuggestion;
				}

				return _showCssAutosuggestion.Value;
			}

			set
			{
				_showCssAutosuggestion = value;
			}
		}

		public bool DefaultShowCssAutosuggestion
		{
			get
			{
				return Settings.Default.ShowCSSAutoSuggestion;
			}

			set
			{
				_showCssAutosuggestion = value;
				Settings.Default.ShowCSSAutoSuggestion = value;
			}
		}

		private bool? _showXmlAutosuggestion;

		public bool ShowXmlAutosuggestion
		{
			get
			{
				if (!_showXmlAutosuggestion.HasValue)
				{
					_showXmlAutosuggestion = Settings.Default.ShowXMLAutoSuggestion;
				}

				return _showXmlAutosuggestion.Value;
			}

			set
			{
				_showXmlAutosuggestion = value;
			}
		}

		public bool DefaultShowXmlAutosuggestion
		{
			get
			{
				return Settings.Default.ShowXMLAutoSuggestion;
			}

			set
			{
				_showXmlAutosuggestion = value;
				Settings.Default.ShowXMLAutoSuggestion = value;
			}
		}

		/// <summary>
		/// Maps a file type to its cached session flag. Any type other than JOB, VAR, CSS or XML
		/// returns false.
		/// </summary>
		public bool GetAutosuggestion(FileType type)
		{
			switch (type)
			{
				case FileType.JOB:
					return ShowJobAutosuggestion;
				case FileType.VAR:
					return ShowVarAutosuggestion;
				case FileType.CSS:
					return ShowCssAutosuggestion;
				case FileType.XML:
					return ShowXmlAutosuggestion;
			}

			return false;
		}

		/// <summary>
		/// Toggles rather than sets: each call flips the session flag for the given type and leaves
		/// Settings.Default untouched. Example: JOB starts true, the first call makes it false and
		/// a second call makes it true again. Other file types are ignored.
		/// </summary>
		public void SetAutosuggestion(FileType type)
		{
			switch (type)
			{
				case FileType.JOB:
					// The conditional expression is a plain negation of the current value.
					ShowJobAutosuggestion = ShowJobAutosuggestion ? false : true;
					break;
				case FileType.VAR:
					ShowVarAutosuggestion = ShowVarAutosuggestion ? false : true;
					break;
				case FileType.CSS:
					ShowCssAutosuggestion = ShowCssAutosuggestion ? false : true;
					break;
				case FileType.XML:
					ShowXmlAutosuggestion = ShowXmlAutosuggestion ? false : true;
					break;
			}
		}

		/// <summary>
		/// The four command-completion flags use the same cached session value plus Default*
		/// pattern as the autosuggestion flags.
		/// </summary>
		private bool? _showJobCommandCompletion;

		public bool ShowJobCommandCompletion
		{
			get
			{
				if (!_showJobCommandCompletion.HasValue)
				{
					_showJobCommandCompletion = Settings.Default.ShowJobCommandCompletion;
				}

				return _showJobCommandCompletion.Value;
			}

			set
			{
				_showJobCommandCompletion = value;
			}
		}

		public bool DefaultShowJobCommandCompletion
		{
			get
			{
				return Settings.Default.ShowJobCommandCompletion;
			}

			set
			{
				_showJobCommandCompletion = value;
				Settings.Default.ShowJobCommandCompletion = value;
			}
		}

		private bool? _showVarCommandCompletion;

		public bool ShowVarCommandCompletion
		{
			get
			{
				if (!_showVarCommandCompletion.HasValue)
				{
					_showVarCommandCompletion = Settings.Default.ShowVarCommandCompletion;
				}

				return _showVarCommandCompletion.Value;
			}

			set
			{
				_showVarCommandCompletion = value;
			}
		}

		public bool DefaultShowVarCommandCompletion
		{
			get
			{
				return Settings.Default.ShowVarCommandCompletion;
			}

			set
			{
				_showVarCommandCompletion = value;
				Settings.Default.ShowVarCommandCompletion = value;
			}
		}

		private bool? _showCssCommandCompletion;

		public bool ShowCssCommandCompletion
		{
			get
			{
				if (!_showCssCommandCompletion.HasValue)
				{
					_showCssCommandCompletion = Settings.Default.ShowCSSCommandCompletion;
				}

				return _showCssCommandCompletion.Value;
			}

			set
			{
				_showCssCommandCompletion = value;
			}
		}

		public bool DefaultShowCssCommandCompletion
		{
			get
			{
				return Settings.Default.ShowCSSCommandCompletion;
			}

			set
			{
				_showCssCommandCompletion = value;
				Settings.Default.ShowCSSCommandCompletion = value;
			}
		}

		private bool? _showXmlCommandCompletion;

		public bool ShowXmlCommandCompletion
		{
			get
			{
				if (!_showXmlCommandCompletion.HasValue)
				{
					_showXmlCommandCompletion = Settings.Default.ShowXMLCommandCompletion;
				}

				return _showXmlCommandCompletion.Value;
			}

			set
			{
				_showXmlCommandCompletion = value;
			}
		}

		public bool DefaultShowXmlCommandCompletion
		{
			get
			{
				return Settings.Default.ShowXMLCommandCompletion;
			}

			set
			{
				_showXmlCommandCompletion = value;
				Settings.Default.ShowXMLCommandCompletion = value;
			}
		}

		/// <summary>
		/// Same mapping as GetAutosuggestion, with false for unlisted file types.
		/// </summary>
		public bool GetCommandCompletion(FileType type)
		{
			switch (type)
			{
				case FileType.JOB:
					return ShowJobCommandCompletion;
				case FileType.VAR:
					return ShowVarCommandCompletion;
				case FileType.CSS:
					return ShowCssCommandCompletion;
				case FileType.XML:
					return ShowXmlCommandCompletion;
			}

			return false;
		}

		/// <summary>
		/// Flips the session command-completion flag for the type, like SetAutosuggestion, without
		/// touching the store.
		/// </summary>
		public void SetCommandCompletion(FileType type)
		{
			switch (type)
			{
				case FileType.JOB:
					ShowJobCommandCompletion = ShowJobCommandCompletion ? false : true;
					break;
				case FileType.VAR:
					ShowVarCommandCompletion = ShowVarCommandCompletion ? false : true;
					break;
				case FileType.CSS:
					ShowCssCommandCompletion = ShowCssCommandCompletion ? false : true;
					break;
				case FileType.XML:
					ShowXmlCommandCompletion = ShowXmlCommandCompletion ? false : true;
					break;
			}
		}

		/// <summary>
		/// Exposes the shared logger singleton; no logger instance is held here.
		/// </summary>
		public static ILogger Logger
		{
			get { return DORVERIO.Developer.Infrastructure.Common.Logging.Logger.Instance; }
		}

		/// <summary>
		/// The main window's last location, size and state, which StoreSettings records from
		/// FormMain.
		/// </summary>
		public static Point DefaultLocation
		{
			get { return Settings.Default.Location; }
			set { Settings.Default.Location = value; }
		}

		public static Size DefaultWindowSize
		{
			get { return Settings.Default.WindowSize; }
			set { Settings.Default.WindowSize = value; }
		}

		public static FormWindowState DefaultWindowState
		{
			get { return Settings.Default.WindowState; }
			set { Settings.Default.WindowState = value; }
		}

		/// <summary>
		/// Default connection values, passed straight through to Settings.Default.
		/// </summary>
		public static string DefaultDomain
		{
			get { return Settings.Default.DefaultDomain; }
			set { Settings.Default.DefaultDomain = value; }
		}

		public static string DefaultServer
		{
			get { return Settings.Default.DefaultServer; }
			set { Settings.Default.DefaultServer = value; }
		}

		public static string DefaultDatabase
		{
			get { return Settings.Default.DefaultDatabase; }
			set { Settings.Default.DefaultDatabase = value; }
		}

		public static bool DefaultAuthentication
		{
			get { return Settings.Default.DefaultAuthentication; }
			set { Settings.Default.DefaultAuthentication = value; }
		}

		public static string DefaultUserName
		{
			get { return Settings.Default.DefaultUserName; }
			set { Settings.Default.DefaultUserName = value; }
		}

		public static string DefaultPassword
		{
			get { return Settings.Default.DefaultPassword; }
			set { Settings.Default.DefaultPassword = value; }
		}

		public static int NumberOfRecentlyOpenedFiles
		{
			get { return Settings.Default.NumberOfRecentlyOpenedFiles; }
			set { Settings.Default.NumberOfRecentlyOpenedFiles = value; }
		}

		public static DockMode DefaultDockMode
		{
			get { return Settings.Default.DefaultDockMode; }
			set { Settings.Default.DefaultDockMode = value; }
		}

		/// <summary>
		/// Export options read and written straight through to Settings.Default on every access.
		/// </summary>
		public bool ExportGenerateIndex
		{
			get { return Settings.Default.ExportGenerateIndex; }
			set { Settings.Default.ExportGenerateIndex = value; }
		}

		public bool ExportHeaderVarsAtIndex
		{
			get { return Settings.Default.ExportHeaderVarsAtIndex; }
			set { Settings.Default.ExportHeaderVarsAtIndex = value; }
		}

		public EExportOutputType ExportOutputItems
		{
			get { return Settings.Default.ExportOutputItems; }
			set { Settings.Default.ExportOutputItems = value; }
		}

		public EExportSigType ExportSigType
		{
			get { return Settings.Default.ExportSigType; }
			set { Settings.Default.ExportSigType = value; }
		}

		/// <summary>
		/// Maps to the stored sigETA value, which StoreSettings also overwrites from
		/// GlobalSettings.Globals.sigETA. A value set here is therefore replaced by the Globals
		/// value the next time StoreSettings runs.
		/// </summary>
		public bool ExportSigETA
		{
			get { return Settings.Default.sigETA; }
			set { Settings.Default.sigETA = value; }
		}

		public EExportSheetType ExportSheetType
		{
			get { return Settings.Default.ExportSheetType; }
			set { Settings.Default.ExportSheetType = value; }
		}

		public bool ExportPageSplit
		{
			get { return Settings.Default.ExportPageSplit; }
			set { Settings.Default.ExportPageSplit = value; }
		}

		public bool ExcelEmbeddedChart
		{
			get { return Settings.Default.ExcelEmbeddedChart; }
			set { Settings.Default.ExcelEmbeddedChart = value; }
		}

		public bool PdfPortrait
		{
			get { return Settings.Default.PdfPortrait; }
			set { Settings.Default.PdfPortrait = value; }
		}

		public int ChartImageHeight
		{
			get { return Settings.Default.ChartImageHeight; }
			set { Settings.Default.ChartImageHeight = value; }
		}

		public int ChartImageWidth
		{
			get { return Settings.Default.ChartImageWidth; }
			set { Settings.Default.ChartImageWidth = value; }
		}

		/// <summary>
		/// Builds a path under the Resources folder next to the executing assembly. LocalPath turns
		/// the assembly's CodeBase URI into a file system path, and backslashes in name become the
		/// platform separator. Example: "a\b.css" with '/' as separator gives
		/// folder/Resources/a/b.css.
		/// </summary>
		public static string ResourceFilePath(string name)
		{
			string fileFolder = Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);
			return Path.Combine(fileFolder, "Resources", name.Replace('\\', Path.DirectorySeparatorChar));
		}

		/// <summary>
		/// When the stored path is null or empty, the getter stores the bundled HTMLExport.css path
		/// and returns it. Setting an empty string therefore restores the default on the next read.
		/// </summary>
		public string HtmlOutputStyleSheet
		{
			get
			{
				if (string.IsNullOrEmpty(Settings.Default.HtmlOutputStylesheet))
					Settings.Default.HtmlOutputStylesheet = GlobalStateManager.ResourceFilePath("HTMLExport.css");
				return Settings.Default.HtmlOutputStylesheet;
			}

			set { Settings.Default.HtmlOutputStylesheet = value; }
		}

		/// <summary>
		/// Stored flags for Office availability, passed straight through.
		/// </summary>
		public bool ExcelInstalled
		{
			get { return Settings.Default.ExcelInstalled; }
			set { Settings.Default.ExcelInstalled = value; }
		}

		public bool PowerPointInstalled
		{
			get { return Settings.Default.PowerPointInstalled; }
			set { Settings.Default.PowerPointInstalled = value; }
		}

		public int LicenseFinishNextMessageAt
		{
			get { return Settings.Default.LicenseFinishNextMessageAt; }
			set { Settings.Default.LicenseFinishNextMessageAt = value; }
		}

		/// <summary>
		/// Same fill-on-empty rule as HtmlOutputStyleSheet, using a template file from the
		/// Resources folder.
		/// </summary>
		public string PowerPointOutputTemplate
		{
			get
			{
				if (string.IsNullOrEmpty(Settings.Default.PowerPointOutputTemplate))
				{
					Settings.Default.PowerPointOutputTemplate = GlobalStateManager.ResourceFilePath("Valleno.pot");
				}

				return Settings.Default.PowerPointOutputTemplate;
			}

			set { Settings.Default.PowerPointOutputTemplate = value; }
		}

		public int MaxPowerPointRows
		{
			get { return Settings.Default.MaxPowerPointRows; }
			set { Settings.Default.MaxPowerPointRows = value; }
		}

		public int MaxPowerPointColumns
		{
			get { return Settings.Default.MaxPowerPointColumns; }
			set { Settings.Default.MaxPowerPointColumns = value; }
		}

		/// <summary>
		/// Unlike the other defaults, the computed folder is not stored. Each read without a
		/// configured folder rebuilds the path and calls CreateDirectory, which does nothing if the
		/// folder already exists. If the default file location is empty too, an empty string is
		/// returned.
		/// </summary>
		public string HtmlTempFolder
		{
			get
			{
				string folder = Settings.Default.HtmlTempFolder;

				if (string.IsNullOrEmpty(folder))
				{
					// Reads the application state manager through StateManager.Instance, so that
					// instance must be available when this getter runs.
					folder = StateManager.Instance.ApplicationStateManager.DefaultFileLocation;

					if (!string.IsNullOrEmpty(folder))
					{
						folder = Path.Combine(folder, _htmlExportFolder);
						Directory.CreateDirectory(folder);
					}
					else
					{
						folder = string.Empty;
					}
				}

				return folder;
			}

			set
			{
				Settings.Default.HtmlTempFolder = value;
			}
		}

		/// <summary>
		/// Returns a new list copied from the stored collection on each call, or an empty list when
		/// nothing is stored. Changes to the returned list are not persisted.
		/// </summary>
		public static ICollection<string> SupportedLanguages
		{
			get
			{
				var collection = new List<string>();

				var col = Settings.Default.SupportedLanguages;

				if (col != null)
				{
					foreach (var lang in col)
					{
						collection.Add(lang);
					}
				}

				return collection;
			}
		}

		public static string CurrentLanguage
		{
			get { return Settings.Default.CurrentLanguage; }
			set { Settings.Default.CurrentLanguage = value; }
		}

		public string DefaultChartFooterText
		{
			get { return Settings.Default.DefaultChartFooterText; }
			set { Settings.Default.DefaultChartFooterText = value; }
		}

		public bool PopupErrors
		{
			get { return Settings.Default.PopupErrors; }
			set { Settings.Default.PopupErrors = value; }
		}

		public int LogLevel
		{
			get { return Settings.Default.LogLevel; }
			set { Settings.Default.LogLevel = value; }
		}

		public bool ShowScriptLines
		{
			get { return Settings.Default.ShowScriptLines; }
			set { Settings.Default.ShowScriptLines = value; }
		}

		public bool ShowPrint
		{
			get { return Settings.Default.ShowPrint; }
			set { Settings.Default.ShowPrint = value; }
		}

		/// <summary>
		/// Creates an empty stored collection when none exists. Then copies the stored colors into
		/// the caller's array from index 0, so the caller sizes the array.
		/// </summary>
		public static void GetColors(Color[] colors)
		{
			if (Settings.Default.CustomColors == null)
			{
				Settings.Default.CustomColors = new ColorCollection();
			}

			Settings.Default.CustomColors.CopyTo(colors, 0);
		}

		/// <summary>
		/// Replaces the stored colors with the given array and saves the store at once. A null
		/// array throws. The stored collection is not created here, so it must already exist, for
		/// example after GetColors.
		/// </summary>
		public static void UpdateCustomColors(Color[] colors)
		{
			if (colors == null)
				throw new ArgumentNullException("colors");

			Settings.Default.CustomColors.Clear();

			foreach (var color in colors)
			{
				Settings.Default.CustomColors.Add(color);
			}

			Settings.Default.Save();
		}

		/// <summary>
		/// Loads stored values into GlobalSettings.Globals and reapplies the skin. A null stored
		/// font keeps the current SelectedFont. StoreSettings copies the same values in the
		/// opposite direction, so a new setting needs an entry in both lists.
		/// </summary>
		public void RestoreSettings()
		{
			if (Settings.Default.Font != null)
			{
				SelectedFont = Settings.Default.Font;
			}

			GlobalSettings.Globals.ifHPL = Settings.Default.ifHPL;
			GlobalSettings.Globals.ifSIGALL = Settings.Default.ifSIGALL;
			GlobalSettings.Globals.restoreLastSession = Settings.Default.restoreLastSession;
			GlobalSettings.Globals.showTablePageHeader = Settings.Default.showTablePageHeader;
			GlobalSettings.Globals.singleSheetExcelExport = Settings.Default.singleSheetExcelExport;
			GlobalSettings.Globals.addPercentSignToValues = Settings.Default.addPercentSignToValues;
			GlobalSettings.Globals.showToastNotifications = Settings.Default.showToastNotifications;
			GlobalSettings.Globals.showWelcomePage = Settings.Default.showWelcomePage;
			GlobalSettings.Globals.showHelpDisplay = Settings.Default.showHelpDisplay;
			GlobalSettings.Globals.licenseFinishNextMessageAt = Settings.Default.LicenseFinishNextMessageAt;
			GlobalSettings.Globals.sigPosColor = Settings.Default.sigPosColor;
			GlobalSettings.Globals.sigNegColor = Settings.Default.sigNegColor;
			GlobalSettings.Globals.sigNeuColor = Settings.Default.sigNeuColor;
			GlobalSettings.Globals.sigETAColor1 = Settings.Default.sigETAColor1;
			GlobalSettings.Globals.sigETAColor2 = Settings.Default.sigETAColor2;
			GlobalSettings.Globals.sigETA = Settings.Default.sigETA;
			GlobalSettings.Globals.tabHeadColor = Settings.Default.tabHeadColor;
			GlobalSettings.Globals.tabHeadAltColor = Settings.Default.tabHeadAltColor;
			GlobalSettings.Globals.tabDataColor = Settings.Default.tabDataColor;
			GlobalSettings.Globals.tabDataAltColor = Settings.Default.tabDataAltColor;
			GlobalSettings.Globals.tabTotalColor = Settings.Default.tabTotalColor;
			RestoreSkin();
		}

		/// <summary>
		/// Applies the stored skin name through the skin command handler.
		/// </summary>
		public static void RestoreSkin()
		{
			var command = new CommandHandlers.SetSkinCommandHandler();
			command.Execute(Settings.Default.Skin);
		}

		/// <summary>
		/// Copies GlobalSettings.Globals back into Settings.Default but does not call Save, so
		/// persisting is left to the caller. While IsLoading is true, only the Globals values are
		/// copied.
		/// </summary>
		public void StoreSettings()
		{
			Settings.Default.ifHPL = GlobalSettings.Globals.ifHPL;
			Settings.Default.ifSIGALL = GlobalSettings.Globals.ifSIGALL;
			Settings.Default.restoreLastSession = GlobalSettings.Globals.restoreLastSession;
			Settings.Default.showTablePageHeader = GlobalSettings.Globals.showTablePageHeader;
			Settings.Default.singleSheetExcelExport = GlobalSettings.Globals.singleSheetExcelExport;
			Settings.Default.addPercentSignToValues = GlobalSettings.Globals.addPercentSignToValues;
			Settings.Default.showToastNotifications = GlobalSettings.Globals.showToastNotifications;
			Settings.Default.showWelcomePage = GlobalSettings.Globals.showWelcomePage;
			Settings.Default.showHelpDisplay = GlobalSettings.Globals.showHelpDisplay;
			Settings.Default.LicenseFinishNextMessageAt = GlobalSettings.Globals.licenseFinishNextMessageAt;
			Settings.Default.sigPosColor = GlobalSettings.Globals.sigPosColor;
			Settings.Default.sigNegColor = GlobalSettings.Globals.sigNegColor;
			Settings.Default.sigNeuColor = GlobalSettings.Globals.sigNeuColor;
			Settings.Default.sigETAColor1 = GlobalSettings.Globals.sigETAColor1;
			Settings.Default.sigETAColor2 = GlobalSettings.Globals.sigETAColor2;
			Settings.Default.sigETA = GlobalSettings.Globals.sigETA;
			Settings.Default.tabHeadColor = GlobalSettings.Globals.tabHeadColor;
			Settings.Default.tabHeadAltColor = GlobalSettings.Globals.tabHeadAltColor;
			Settings.Default.tabDataColor = GlobalSettings.Globals.tabDataColor;
			Settings.Default.tabDataAltColor = GlobalSettings.Globals.tabDataAltColor;
			Settings.Default.tabTotalColor = GlobalSettings.Globals.tabTotalColor;

			if (!IsLoading)
			{
				if (SelectedFont != null)
				{
					Settings.Default.Font = SelectedFont;
				}

				Settings.Default.Skin = UserLookAndFeel.Default.SkinName;

				// When the form is maximized or minimized, its Location and Size describe that
				// state. RestoreBounds is used instead so the normal window geometry is kept. The
				// state itself is stored separately, so a maximized window can be maximized again.
				if (FormMain.Instance.WindowState == FormWindowState.Maximized || FormMain.Instance.WindowState == FormWindowState.Minimized)
				{
					DefaultLocation = FormMain.Instance.RestoreBounds.Location;
					DefaultWindowSize = FormMain.Instance.RestoreBounds.Size;
				}
				else
				{
					DefaultLocation = FormMain.Instance.Location;
					DefaultWindowSize = FormMain.Instance.Size;
				}

				DefaultWindowState = FormMain.Instance.WindowState;
			}
		}

		/// <summary>
		/// Runs the migration once per installed version. If CurrentAssemblyVersion is already set,
		/// it returns false at once. Otherwise it records the current version and saves, so later
		/// calls return false. It returns true only when Upgrade ran.
		/// </summary>
		public static bool UpgradeUserSettings()
		{
			// Get current Assembly version
			var current = Assembly.GetEntryAssembly().GetName().Version;

			if (!string.IsNullOrEmpty(Settings.Default.CurrentAssemblyVersion))
				return false;

			Version previous;
			bool per = false;

			try
			{
				// GetPreviousVersion yields null when no earlier settings exist. Passing null to
				// the Version constructor throws, and the catch maps that case, or any unparsable
				// text, to 0.0.0.0.
				previous = new Version(Settings.Default.GetPreviousVersion("CurrentAssemblyVersion") as string);
			}
			catch (Exception)
			{
				previous = new Version("0.0.0.0");
			}

			// when comparing versions, only upgrade if current assy version
			// is higher than previous one
			if (current.CompareTo(previous) > 0)
			{
				Settings.Default.Upgrade();
				per = true;
			}

			// store current version and save settings
			Settings.Default.CurrentAssemblyVersion = current.ToString();
			Settings.Default.Save();

			return per;
		}

		/// <summary>
		/// Session-only flag, kept in memory and never written to Settings.Default.
		/// </summary>
		private bool _disableUI;

		public bool DisableUI
		{
			get { return _disableUI; }
			set { _disableUI = value; }
		}

		/// <summary>
		/// The properties from here to the end are held in memory only. RestoreSettings and
		/// StoreSettings move the matching values through GlobalSettings.Globals and
		/// Settings.Default, not through these fields.
		/// </summary>
		private bool _showWelcomePage;

		public bool ShowWelcomePage
		{
			get { return _showWelcomePage; }
			set { _showWelcomePage = value; }
		}

		private bool _ifHPL;

		public bool ifHPL
		{
			get { return _ifHPL; }
			set { _ifHPL = value; }
		}

		private bool _ifSIGALL;

		public bool ifSIGALL
		{
			get { return _ifSIGALL; }
			set { _ifSIGALL = value; }
		}

		private bool _singleSheetExcelExport;

		/// <summary>
		/// Backed by _singleSheetExcelExport despite the different property name.
		/// </summary>
		public bool singleSheetExcelReport
		{
			get { return _singleSheetExcelExport; }
			set { _singleSheetExcelExport = value; }
		}

		private bool _guessSheetNames;

		public bool guessSheetNames
		{
			get { return _guessSheetNames; }
			set { _guessSheetNames = value; }
		}

		private bool _showTablePageHeader;

		public bool showTablePageHeader
		{
			get { return _showTablePageHeader; }
			set { _showTablePageHeader = value; }
		}

		private bool _restoreLastSession;

		public bool restoreLastSession
		{
			get { return _restoreLastSession; }
			set { _restoreLastSession = value; }
		}

		private bool _addPercentSignToValues;

		public bool addPercentSignToValues
		{
			get { return _addPercentSignToValues; }
			set { _addPercentSignToValues = value; }
		}

		private bool _showToastNotifications;

		public bool showToastNotifications
		{
			get { return _showToastNotifications; }
			set { _showToastNotifications = value; }
		}

		/// <summary>
		/// The color fields start as Color.Empty, the default value of Color, until they are
		/// assigned.
		/// </summary>
		private Color _tabHeadColor;

		public Color tabHeadColor
		{
			get { return _tabHeadColor; }
			set { _tabHeadColor = value; }
		}

		private Color _tabHeadAltColor;

		public Color tabHeadAltColor
		{
			get { return _tabHeadAltColor; }
			set { _tabHeadAltColor = value; }
		}

		private Color _tabDataColor;

		public Color tabDataColor
		{
			get { return _tabDataColor; }
			set { _tabDataColor = value; }
		}

		private Color _tabDataAltColor;

		public Color tabDataAltColor
		{
			get { return _tabDataAltColor; }
			set { _tabDataAltColor = value; }
		}

		private Color _tabTotalColor;

		public Color tabTotalColor
		{
			get { return _tabTotalColor; }
			set { _tabTotalColor = value; }
		}

		private Color _sigPosColor;

		public Color sigPosColor
		{
			get { return _sigPosColor; }
			set { _sigPosColor = value; }
		}

		private Color _sigNegColor;

		public Color sigNegColor
		{
			get { return _sigNegColor; }
			set { _sigNegColor = value; }
		}

		private Color _sigNeuColor;

		public Color sigNeuColor
		{
			get { return _sigNeuColor; }
			set { _sigNeuColor = value; }
		}

		private Color _sigETAColor1;

		public Color sigETAColor1
		{
			get { return _sigETAColor1; }
			set { _sigETAColor1 = value; }
		}

		private Color _sigETAColor2;

		public Color sigETAColor2
		{
			get { return _sigETAColor2; }
			set { _sigETAColor2 = value; }
		}

		/// <summary>
		/// In-memory flag, separate from the stored sigETA that ExportSigETA reads and writes.
		/// </summary>
		private bool _sigETA;

		public bool sigETA
		{
			get { return _sigETA; }
			set { _sigETA = value; }
		}

		private bool _showHelpDisplay;

		public bool showHelpDisplay
		{
			get { return _showHelpDisplay; }
			set { _showHelpDisplay = value; }
		}
	}
}
