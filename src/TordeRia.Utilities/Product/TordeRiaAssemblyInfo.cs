using System;
using System.Reflection;
using System.Text;

namespace TordeRia.Utilities.Product
{
    /// <summary>
    /// Provides formatted information about an assembly
    /// </summary>
    public class TordeRiaAssemblyInfo
    {
        Assembly assembly_;

        /// <summary>
        /// Gets the assembly information is available about
        /// </summary>
        public Assembly Assembly
        {
            get { return assembly_; }
        }

        /// <summary>
        /// Gets a formatted string containing details about the assembly
        /// </summary>
        public string AssemblyDetails
        {
            get 
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "Assembly: {0}", assembly_.GetName().Name);
                int nameLength = sb.Length;
                sb.Append("\r\n");
                for (int i = 0; i < nameLength; i++) sb.Append("=");

                sb.Append("\r\n");
                object[] assemblyCustomAttributes = assembly_.GetCustomAttributes(false);
                
                foreach (Attribute attribute in assemblyCustomAttributes)
                {
                    if (attribute is AssemblyTitleAttribute)
                    {
                        sb.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "Title                : {0}\r\n", ((AssemblyTitleAttribute)attribute).Title);
                        break;
                    }
                }

                foreach (Attribute attribute in assemblyCustomAttributes)
                {
                    if (attribute is AssemblyDescriptionAttribute)
                    {
                        sb.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "Description          : {0}\r\n", ((AssemblyDescriptionAttribute)attribute).Description);
                        break;
                    }
                }

                foreach (Attribute attribute in assemblyCustomAttributes)
                {
                    if (attribute is AssemblyCompanyAttribute)
                    {
                        sb.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "Company              : {0}\r\n", ((AssemblyCompanyAttribute)attribute).Company);
                        break;
                    }
                }

                foreach (Attribute attribute in assemblyCustomAttributes)
                {
                    if (attribute is AssemblyProductAttribute)
                    {
                        sb.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "Product              : {0}\r\n", ((AssemblyProductAttribute)attribute).Product);
                        break;
                    }
                }

                foreach (Attribute attribute in assemblyCustomAttributes)
                {
                    if (attribute is AssemblyTrademarkAttribute)
                    {
                        sb.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "Trademark            : {0}\r\n", ((AssemblyTrademarkAttribute)attribute).Trademark);
                        break;
                    }
                }

                sb.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "Version              : {0}\r\n", assembly_.GetName().Version);
                foreach (Attribute attribute in assemblyCustomAttributes)
                {
                    if (attribute is AssemblyFileVersionAttribute)
                    {
                        sb.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "FileVersion          : {0}\r\n", ((AssemblyFileVersionAttribute)attribute).Version);
                        break;
                    }
                }

                foreach (Attribute attribute in assemblyCustomAttributes)
                {
                    if (attribute is AssemblyInformationalVersionAttribute)
                    {
                        sb.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "Informational Version: {0}\r\n", ((AssemblyInformationalVersionAttribute)attribute).InformationalVersion);
                        break;
                    }
                }

                return sb.ToString();
            }
        }

        /// <summary>
        /// Gets the file name of the assembly, eg., TordeRiaCore.dll
        /// </summary>
        public string Name
        {
            get
            {
                return System.IO.Path.GetFileName(assembly_.ManifestModule.FullyQualifiedName);
            }
        }

        /// <summary>
        /// Gets the version associated with the assembly
        /// </summary>
        public string Version
        {
            get
            {
                AssemblyInformationalVersionAttribute[] customAttributes = (AssemblyInformationalVersionAttribute[]) assembly_.GetCustomAttributes(typeof(AssemblyInformationalVersionAttribute), false);
                if (customAttributes != null && customAttributes.Length > 0) return customAttributes[0].InformationalVersion;

                return assembly_.GetName().Version.ToString();
            }
        }

        /// <summary>
        /// Constructor for TordeRiaAssemblyInfo class.
        /// </summary>
        /// <param name="assembly">Assembly on which this assembly is based</param>
        public TordeRiaAssemblyInfo(Assembly assembly)
        {
            assembly_ = assembly;
        }
    }
}
