using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Reflection;
using System.Resources;

namespace DORVERIO.Developer.Common.App.Properties
{
	/// <summary>
	///   A strongly-typed resource class, for looking up localized strings, etc.
	/// </summary>
	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0"), DebuggerNonUserCode]
	internal class MenuTextResource
	{
		private static ResourceManager resourceMan;

		private static CultureInfo resourceCulture;

		internal MenuTextResource()
		{
		}

		/// <summary>
		///   Returns the cached ResourceManager instance used by this class.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static ResourceManager ResourceManager
		{
			get
			{
				if (object.ReferenceEquals(resourceMan, null))
				{
					ResourceManager resourceManager = new ResourceManager("DORVERIO.Developer.Common.App.Properties.MenuTextResource", typeof(MenuTextResource).Assembly);
					resourceMan = resourceManager;
				}
				return resourceMan;
			}
		}

		/// <summary>
		///   Overrides the current thread's CurrentUICulture property for all
		///   resource lookups using this strongly typed resource class.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static CultureInfo Culture
		{
			get
			{
				return resourceCulture;
			}
			set
			{
				resourceCulture = value;
			}
		}

		internal static string About
		{
			get
			{
				return ResourceManager.GetString("About", resourceCulture);
			}
		}

		internal static string Actions
		{
			get
			{
				return ResourceManager.GetString("Actions", resourceCulture);
			}
		}

		internal static string AnalysisMode
		{
			get
			{
				return ResourceManager.GetString("AnalysisMode", resourceCulture);
			}
		}

		internal static string AutoComplete
		{
			get
			{
				return ResourceManager.GetString("AutoComplete", resourceCulture);
			}
		}

		internal static string Autosuggest
		{
			get
			{
				return ResourceManager.GetString("Autosuggest", resourceCulture);
			}
		}

		internal static string Bottom
		{
			get
			{
				return ResourceManager.GetString("Bottom", resourceCulture);
			}
		}

		internal static string ChangeFont
		{
			get
			{
				return ResourceManager.GetString("ChangeFont", resourceCulture);
			}
		}

		internal static string ChangeGridView
		{
			get
			{
				return ResourceManager.GetString("ChangeGridView", resourceCulture);
			}
		}

		internal static string ChartArea
		{
			get
			{
				return ResourceManager.GetString("ChartArea", resourceCulture);
			}
		}

		internal static string ChartHorizontalBar
		{
			get
			{
				return ResourceManager.GetString("ChartHorizontalBar", resourceCulture);
			}
		}

		internal static string ChartLine
		{
			get
			{
				return ResourceManager.GetString("ChartLine", resourceCulture);
			}
		}

		internal static string ChartPie
		{
			get
			{
				return ResourceManager.GetString("ChartPie", resourceCulture);
			}
		}

		internal static string ChartVerticalBar
		{
			get
			{
				return ResourceManager.GetString("ChartVerticalBar", resourceCulture);
			}
		}

		internal static string Close
		{
			get
			{
				return ResourceManager.GetString("Close", resourceCulture);
			}
		}

		internal static string CloseAllDocuments
		{
			get
			{
				return ResourceManager.GetString("CloseAllDocuments", resourceCulture);
			}
		}

		internal static string CloseProject
		{
			get
			{
				return ResourceManager.GetString("CloseProject", resourceCulture);
			}
		}

		internal static string Copy
		{
			get
			{
				return ResourceManager.GetString("Copy", resourceCulture);
			}
		}

		internal static string CSS
		{
			get
			{
				return ResourceManager.GetString("CSS", resourceCulture);
			}
		}

		internal static string Cut
		{
			get
			{
				return ResourceManager.GetString("Cut", resourceCulture);
			}
		}

		internal static string Dat
		{
			get
			{
				return ResourceManager.GetString("Dat", resourceCulture);
			}
		}

		internal static string Delete
		{
			get
			{
				return ResourceManager.GetString("Delete", resourceCulture);
			}
		}

		internal static string DeleteFile
		{
			get
			{
				return ResourceManager.GetString("DeleteFile", resourceCulture);
			}
		}

		internal static string Disable
		{
			get
			{
				return ResourceManager.GetString("Disable", resourceCulture);
			}
		}

		internal static string DocumentTabsBottom
		{
			get
			{
				return ResourceManager.GetString("DocumentTabsBottom", resourceCulture);
			}
		}

		internal static string DocumentTabsTop
		{
			get
			{
				return ResourceManager.GetString("DocumentTabsTop", resourceCulture);
			}
		}

		internal static string documentViewTabLocation
		{
			get
			{
				return ResourceManager.GetString("documentViewTabLocation", resourceCulture);
			}
		}

		internal static string Edit
		{
			get
			{
				return ResourceManager.GetString("Edit", resourceCulture);
			}
		}

		internal static string Editor
		{
			get
			{
				return ResourceManager.GetString("Editor", resourceCulture);
			}
		}

		internal static string Enable
		{
			get
			{
				return ResourceManager.GetString("Enable", resourceCulture);
			}
		}

		internal static string ExecuteJob
		{
			get
			{
				return ResourceManager.GetString("ExecuteJob", resourceCulture);
			}
		}

		internal static string Exit
		{
			get
			{
				return ResourceManager.GetString("Exit", resourceCulture);
			}
		}

		internal static string ExportToCSV
		{
			get
			{
				return ResourceManager.GetString("ExportToCSV", resourceCulture);
			}
		}

		internal static string ExportToExcel
		{
			get
			{
				return ResourceManager.GetString("ExportToExcel", resourceCulture);
			}
		}

		internal static string ExportToHtml
		{
			get
			{
				return ResourceManager.GetString("ExportToHtml", resourceCulture);
			}
		}

		internal static string ExportToPDF
		{
			get
			{
				return ResourceManager.GetString("ExportToPDF", resourceCulture);
			}
		}

		internal static string ExportToPowerPoint
		{
			get
			{
				return ResourceManager.GetString("ExportToPowerPoint", resourceCulture);
			}
		}

		internal static string ExportToXML
		{
			get
			{
				return ResourceManager.GetString("ExportToXML", resourceCulture);
			}
		}

		internal static string File
		{
			get
			{
				return ResourceManager.GetString("File", resourceCulture);
			}
		}

		internal static string FileBrowser
		{
			get
			{
				return ResourceManager.GetString("FileBrowser", resourceCulture);
			}
		}

		internal static string Files
		{
			get
			{
				return ResourceManager.GetString("Files", resourceCulture);
			}
		}

		internal static string FilterDataGrid
		{
			get
			{
				return ResourceManager.GetString("FilterDataGrid", resourceCulture);
			}
		}

		internal static string Find
		{
			get
			{
				return ResourceManager.GetString("Find", resourceCulture);
			}
		}

		internal static string FontDecrease
		{
			get
			{
				return ResourceManager.GetString("FontDecrease", resourceCulture);
			}
		}

		internal static string FontIncrease
		{
			get
			{
				return ResourceManager.GetString("FontIncrease", resourceCulture);
			}
		}

		internal static string FontSize
		{
			get
			{
				return ResourceManager.GetString("FontSize", resourceCulture);
			}
		}

		internal static string GoTo
		{
			get
			{
				return ResourceManager.GetString("GoTo", resourceCulture);
			}
		}

		internal static string Help
		{
			get
			{
				return ResourceManager.GetString("Help", resourceCulture);
			}
		}

		internal static string HelpVALLENO
		{
			get
			{
				return ResourceManager.GetString("HelpVALLENO", resourceCulture);
			}
		}

		internal static string HighlightText
		{
			get
			{
				return ResourceManager.GetString("HighlightText", resourceCulture);
			}
		}

		internal static string Job
		{
			get
			{
				return ResourceManager.GetString("Job", resourceCulture);
			}
		}

		internal static string JobSwitch
		{
			get
			{
				return ResourceManager.GetString("JobSwitch", resourceCulture);
			}
		}

		internal static string Left
		{
			get
			{
				return ResourceManager.GetString("Left", resourceCulture);
			}
		}

		internal static string LoadDataSet
		{
			get
			{
				return ResourceManager.GetString("LoadDataSet", resourceCulture);
			}
		}

		internal static string Log
		{
			get
			{
				return ResourceManager.GetString("Log", resourceCulture);
			}
		}

		internal static string NewFile
		{
			get
			{
				return ResourceManager.GetString("NewFile", resourceCulture);
			}
		}

		internal static string Off
		{
			get
			{
				return ResourceManager.GetString("Off", resourceCulture);
			}
		}

		internal static string OpenFile
		{
			get
			{
				return ResourceManager.GetString("OpenFile", resourceCulture);
			}
		}

		internal static string OpenProj
		{
			get
			{
				return ResourceManager.GetString("OpenProj", resourceCulture);
			}
		}

		internal static string OpenTable
		{
			get
			{
				return ResourceManager.GetString("OpenTable", resourceCulture);
			}
		}

		internal static string Output
		{
			get
			{
				return ResourceManager.GetString("Output", resourceCulture);
			}
		}

		internal static string OutputExplorer
		{
			get
			{
				return ResourceManager.GetString("OutputExplorer", resourceCulture);
			}
		}

		internal static string Paste
		{
			get
			{
				return ResourceManager.GetString("Paste", resourceCulture);
			}
		}

		internal static string Preferences
		{
			get
			{
				return ResourceManager.GetString("Preferences", resourceCulture);
			}
		}

		internal static string Print
		{
			get
			{
				return ResourceManager.GetString("Print", resourceCulture);
			}
		}

		internal static string ProcessingMode
		{
			get
			{
				return ResourceManager.GetString("ProcessingMode", resourceCulture);
			}
		}

		internal static string Redo
		{
			get
			{
				return ResourceManager.GetString("Redo", resourceCulture);
			}
		}

		internal static string Rename
		{
			get
			{
				return ResourceManager.GetString("Rename", resourceCulture);
			}
		}

		internal static string Replace
		{
			get
			{
				return ResourceManager.GetString("Replace", resourceCulture);
			}
		}

		internal static string Right
		{
			get
			{
				return ResourceManager.GetString("Right", resourceCulture);
			}
		}

		internal static string RunPluginManager
		{
			get
			{
				return ResourceManager.GetString("RunPluginManager", resourceCulture);
			}
		}

		internal static string RunSPSSConnector
		{
			get
			{
				return ResourceManager.GetString("RunSPSSConnector", resourceCulture);
			}
		}

		internal static string Save
		{
			get
			{
				return ResourceManager.GetString("Save", resourceCulture);
			}
		}

		internal static string SaveAs
		{
			get
			{
				return ResourceManager.GetString("SaveAs", resourceCulture);
			}
		}

		internal static string SaveLog
		{
			get
			{
				return ResourceManager.GetString("SaveLog", resourceCulture);
			}
		}

		internal static string SelectAll
		{
			get
			{
				return ResourceManager.GetString("SelectAll", resourceCulture);
			}
		}

		internal static string ShowLineNumbers
		{
			get
			{
				return ResourceManager.GetString("ShowLineNumbers", resourceCulture);
			}
		}

		internal static string ShowSpaces
		{
			get
			{
				return ResourceManager.GetString("ShowSpaces", resourceCulture);
			}
		}

		internal static string ShowToolBar
		{
			get
			{
				return ResourceManager.GetString("ShowToolBar", resourceCulture);
			}
		}

		internal static string Skins
		{
			get
			{
				return ResourceManager.GetString("Skins", resourceCulture);
			}
		}

		internal static string SortDataGrid
		{
			get
			{
				return ResourceManager.GetString("SortDataGrid", resourceCulture);
			}
		}

		internal static string Standard
		{
			get
			{
				return ResourceManager.GetString("Standard", resourceCulture);
			}
		}

		internal static string SwitchMode
		{
			get
			{
				return ResourceManager.GetString("SwitchMode", resourceCulture);
			}
		}

		internal static string Synchronization
		{
			get
			{
				return ResourceManager.GetString("Synchronization", resourceCulture);
			}
		}

		internal static string TestBoth
		{
			get
			{
				return ResourceManager.GetString("TestBoth", resourceCulture);
			}
		}

		internal static string Text
		{
			get
			{
				return ResourceManager.GetString("Text", resourceCulture);
			}
		}

		internal static string ToolBars
		{
			get
			{
				return ResourceManager.GetString("ToolBars", resourceCulture);
			}
		}

		internal static string Tools
		{
			get
			{
				return ResourceManager.GetString("Tools", resourceCulture);
			}
		}

		internal static string Top
		{
			get
			{
				return ResourceManager.GetString("Top", resourceCulture);
			}
		}

		internal static string Txt
		{
			get
			{
				return ResourceManager.GetString("Txt", resourceCulture);
			}
		}

		internal static string Undo
		{
			get
			{
				return ResourceManager.GetString("Undo", resourceCulture);
			}
		}

		internal static string Var
		{
			get
			{
				return ResourceManager.GetString("Var", resourceCulture);
			}
		}

		internal static string Variable
		{
			get
			{
				return ResourceManager.GetString("Variable", resourceCulture);
			}
		}

		internal static string View
		{
			get
			{
				return ResourceManager.GetString("View", resourceCulture);
			}
		}

		internal static string ViewAs
		{
			get
			{
				return ResourceManager.GetString("ViewAs", resourceCulture);
			}
		}

		internal static string ViewAsChart
		{
			get
			{
				return ResourceManager.GetString("ViewAsChart", resourceCulture);
			}
		}

		internal static string ViewAsTable
		{
			get
			{
				return ResourceManager.GetString("ViewAsTable", resourceCulture);
			}
		}

		internal static string ViewAsXML
		{
			get
			{
				return ResourceManager.GetString("ViewAsXML", resourceCulture);
			}
		}

		internal static string Window
		{
			get
			{
				return ResourceManager.GetString("Window", resourceCulture);
			}
		}

		internal static string XML
		{
			get
			{
				return ResourceManager.GetString("XML", resourceCulture);
			}
		}
	}
}
