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
	internal class MessageTextResource
	{
		private static ResourceManager resourceMan;

		private static CultureInfo resourceCulture;

		internal MessageTextResource()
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
					ResourceManager resourceManager = new ResourceManager("DORVERIO.Developer.Common.App.Properties.MessageTextResource", typeof(MessageTextResource).Assembly);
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

		internal static string ApplyChanges
		{
			get
			{
				return ResourceManager.GetString("ApplyChanges", resourceCulture);
			}
		}

		internal static string AreYouSureYouWantToCreate
		{
			get
			{
				return ResourceManager.GetString("AreYouSureYouWantToCreate", resourceCulture);
			}
		}

		internal static string AreYouSureYouWantToDelete
		{
			get
			{
				return ResourceManager.GetString("AreYouSureYouWantToDelete", resourceCulture);
			}
		}

		internal static string AreYouSureYouWantToDeleteEnvironment
		{
			get
			{
				return ResourceManager.GetString("AreYouSureYouWantToDeleteEnvironment", resourceCulture);
			}
		}

		internal static string AreYouSureYouWantToOverwrite
		{
			get
			{
				return ResourceManager.GetString("AreYouSureYouWantToOverwrite", resourceCulture);
			}
		}

		internal static string BeginningReached
		{
			get
			{
				return ResourceManager.GetString("BeginningReached", resourceCulture);
			}
		}

		internal static string CantPasteHere
		{
			get
			{
				return ResourceManager.GetString("CantPasteHere", resourceCulture);
			}
		}

		internal static string CheckUpdate
		{
			get
			{
				return ResourceManager.GetString("CheckUpdate", resourceCulture);
			}
		}

		internal static string CriticalError
		{
			get
			{
				return ResourceManager.GetString("CriticalError", resourceCulture);
			}
		}

		internal static string DemoXmlActual
		{
			get
			{
				return ResourceManager.GetString("DemoXmlActual", resourceCulture);
			}
		}

		internal static string DiamondCancel
		{
			get
			{
				return ResourceManager.GetString("DiamondCancel", resourceCulture);
			}
		}

		internal static string DiamondEnd
		{
			get
			{
				return ResourceManager.GetString("DiamondEnd", resourceCulture);
			}
		}

		internal static string DiamondStart
		{
			get
			{
				return ResourceManager.GetString("DiamondStart", resourceCulture);
			}
		}

		internal static string DocumentIsCurrentlyReadOnlyOrLocked
		{
			get
			{
				return ResourceManager.GetString("DocumentIsCurrentlyReadOnlyOrLocked", resourceCulture);
			}
		}

		internal static string DocumentTooLarge
		{
			get
			{
				return ResourceManager.GetString("DocumentTooLarge", resourceCulture);
			}
		}

		internal static string Domain
		{
			get
			{
				return ResourceManager.GetString("Domain", resourceCulture);
			}
		}

		internal static string EndReached
		{
			get
			{
				return ResourceManager.GetString("EndReached", resourceCulture);
			}
		}

		internal static string EndSelectionReached
		{
			get
			{
				return ResourceManager.GetString("EndSelectionReached", resourceCulture);
			}
		}

		internal static string Error
		{
			get
			{
				return ResourceManager.GetString("Error", resourceCulture);
			}
		}

		internal static string ErrorList
		{
			get
			{
				return ResourceManager.GetString("ErrorList", resourceCulture);
			}
		}

		internal static string ErrorListCommitingDescription
		{
			get
			{
				return ResourceManager.GetString("ErrorListCommitingDescription", resourceCulture);
			}
		}

		internal static string ErrorListPreparingDescription
		{
			get
			{
				return ResourceManager.GetString("ErrorListPreparingDescription", resourceCulture);
			}
		}

		internal static string ErrorsEncountered
		{
			get
			{
				return ResourceManager.GetString("ErrorsEncountered", resourceCulture);
			}
		}

		internal static string FileContainsInvaildCharacter
		{
			get
			{
				return ResourceManager.GetString("FileContainsInvaildCharacter", resourceCulture);
			}
		}

		internal static string FileIsOpenAndCannotBeOverwritten
		{
			get
			{
				return ResourceManager.GetString("FileIsOpenAndCannotBeOverwritten", resourceCulture);
			}
		}

		internal static string FileIsOpenAreYouSureYouWantToDelete
		{
			get
			{
				return ResourceManager.GetString("FileIsOpenAreYouSureYouWantToDelete", resourceCulture);
			}
		}

		internal static string FileLocked
		{
			get
			{
				return ResourceManager.GetString("FileLocked", resourceCulture);
			}
		}

		internal static string FileLockedByAnotherUser
		{
			get
			{
				return ResourceManager.GetString("FileLockedByAnotherUser", resourceCulture);
			}
		}

		internal static string FileLockedDescription
		{
			get
			{
				return ResourceManager.GetString("FileLockedDescription", resourceCulture);
			}
		}

		internal static string FileLockedOperation
		{
			get
			{
				return ResourceManager.GetString("FileLockedOperation", resourceCulture);
			}
		}

		internal static string FileNameAlreadyExists
		{
			get
			{
				return ResourceManager.GetString("FileNameAlreadyExists", resourceCulture);
			}
		}

		internal static string FileNameAlreadyExistsCaption
		{
			get
			{
				return ResourceManager.GetString("FileNameAlreadyExistsCaption", resourceCulture);
			}
		}

		internal static string FileNameAlreadyExistsInfo
		{
			get
			{
				return ResourceManager.GetString("FileNameAlreadyExistsInfo", resourceCulture);
			}
		}

		internal static string FileNameAlreadyExistsPrompt
		{
			get
			{
				return ResourceManager.GetString("FileNameAlreadyExistsPrompt", resourceCulture);
			}
		}

		internal static string FilesContainInvalidCharacters
		{
			get
			{
				return ResourceManager.GetString("FilesContainInvalidCharacters", resourceCulture);
			}
		}

		internal static string FolderNameAlreadyExistsCaption
		{
			get
			{
				return ResourceManager.GetString("FolderNameAlreadyExistsCaption", resourceCulture);
			}
		}

		internal static string FolderNameAlreadyExistsInfo
		{
			get
			{
				return ResourceManager.GetString("FolderNameAlreadyExistsInfo", resourceCulture);
			}
		}

		internal static string FolderNameAlreadyExistsPrompt
		{
			get
			{
				return ResourceManager.GetString("FolderNameAlreadyExistsPrompt", resourceCulture);
			}
		}

		internal static string Information
		{
			get
			{
				return ResourceManager.GetString("Information", resourceCulture);
			}
		}

		internal static string InvaildFileName
		{
			get
			{
				return ResourceManager.GetString("InvaildFileName", resourceCulture);
			}
		}

		internal static string InvalidWhiteSpace
		{
			get
			{
				return ResourceManager.GetString("InvalidWhiteSpace", resourceCulture);
			}
		}

		internal static string LanguageChangeWarning
		{
			get
			{
				return ResourceManager.GetString("LanguageChangeWarning", resourceCulture);
			}
		}

		internal static string LaunchAppFailed
		{
			get
			{
				return ResourceManager.GetString("LaunchAppFailed", resourceCulture);
			}
		}

		internal static string LoadingItems
		{
			get
			{
				return ResourceManager.GetString("LoadingItems", resourceCulture);
			}
		}

		internal static string LoadPlugins
		{
			get
			{
				return ResourceManager.GetString("LoadPlugins", resourceCulture);
			}
		}

		internal static string MaximumValue
		{
			get
			{
				return ResourceManager.GetString("MaximumValue", resourceCulture);
			}
		}

		internal static string PleaseEnterAFileName
		{
			get
			{
				return ResourceManager.GetString("PleaseEnterAFileName", resourceCulture);
			}
		}

		internal static string Processing
		{
			get
			{
				return ResourceManager.GetString("Processing", resourceCulture);
			}
		}

		internal static string ProgramState
		{
			get
			{
				return ResourceManager.GetString("ProgramState", resourceCulture);
			}
		}

		internal static string Question
		{
			get
			{
				return ResourceManager.GetString("Question", resourceCulture);
			}
		}

		internal static string Ready
		{
			get
			{
				return ResourceManager.GetString("Ready", resourceCulture);
			}
		}

		internal static string ReplaceCount
		{
			get
			{
				return ResourceManager.GetString("ReplaceCount", resourceCulture);
			}
		}

		internal static string RestoringSettings
		{
			get
			{
				return ResourceManager.GetString("RestoringSettings", resourceCulture);
			}
		}

		internal static string SearchTermNotFound
		{
			get
			{
				return ResourceManager.GetString("SearchTermNotFound", resourceCulture);
			}
		}

		internal static string TestBoth
		{
			get
			{
				return ResourceManager.GetString("TestBoth", resourceCulture);
			}
		}

		internal static string Update
		{
			get
			{
				return ResourceManager.GetString("Update", resourceCulture);
			}
		}

		internal static string ValidValuesAre
		{
			get
			{
				return ResourceManager.GetString("ValidValuesAre", resourceCulture);
			}
		}

		internal static string Warning
		{
			get
			{
				return ResourceManager.GetString("Warning", resourceCulture);
			}
		}

		internal static string WarningsList
		{
			get
			{
				return ResourceManager.GetString("WarningsList", resourceCulture);
			}
		}

		internal static string WarningsListCommitingDescription
		{
			get
			{
				return ResourceManager.GetString("WarningsListCommitingDescription", resourceCulture);
			}
		}

		internal static string WouldYouLikeToSaveChangesTo
		{
			get
			{
				return ResourceManager.GetString("WouldYouLikeToSaveChangesTo", resourceCulture);
			}
		}
	}
}
