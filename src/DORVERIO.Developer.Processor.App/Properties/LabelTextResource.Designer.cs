namespace DORVERIO.Developer.Processor.App.Properties
{
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
	internal class LabelTextResource
	{
		private static global::System.Resources.ResourceManager resourceMan;

		private static global::System.Globalization.CultureInfo resourceCulture;

		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		internal LabelTextResource()
		{
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if ((resourceMan == null))
				{
					global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("DORVERIO.Developer.Processor.App.Properties.LabelTextResource", typeof(LabelTextResource).Assembly);
					resourceMan = temp;
				}
				return resourceMan;
			}
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Globalization.CultureInfo Culture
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

		internal static string Browse
		{
			get
			{
				return ResourceManager.GetString("Browse", resourceCulture);
			}
		}

		internal static string DefaultFileLocation
		{
			get
			{
				return ResourceManager.GetString("DefaultFileLocation", resourceCulture);
			}
		}

		internal static string FileExplorer
		{
			get
			{
				return ResourceManager.GetString("FileExplorer", resourceCulture);
			}
		}

		internal static string HelpDisplay
		{
			get
			{
				return ResourceManager.GetString("HelpDisplay", resourceCulture);
			}
		}

		internal static string LogDisplay
		{
			get
			{
				return ResourceManager.GetString("LogDisplay", resourceCulture);
			}
		}

		internal static string OutputExplorer
		{
			get
			{
				return ResourceManager.GetString("OutputExplorer", resourceCulture);
			}
		}

		internal static string ProcessorHeaderLabel
		{
			get
			{
				return ResourceManager.GetString("ProcessorHeaderLabel", resourceCulture);
			}
		}

		internal static string SelectDefaultFileLocation
		{
			get
			{
				return ResourceManager.GetString("SelectDefaultFileLocation", resourceCulture);
			}
		}
	}
}
