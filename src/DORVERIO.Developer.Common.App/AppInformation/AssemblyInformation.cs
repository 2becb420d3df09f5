/*
 * Wraps one assembly to describe it: its file name, full path, a version string and a multi-line
 * text block of its identifying attributes. Attributes are read through CustomAttributeData rather
 * than by creating attribute instances, which also works for assemblies loaded reflection-only, as
 * AboutInformation does. Text attribute values arrive with surrounding quotes, and these are
 * stripped. Name and FileLocation fall back to a fixed text if reading the module path throws.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;

using DORVERIO.ApplicationFramework.Common;
using DORVERIO.Developer.Common.App.Services;

namespace DORVERIO.Developer.Common.App.AppInformation
{
    /// <summary>
    /// <see cref="T:AssemblyInformation"/>
    /// </summary>
    internal class AssemblyInformation : IAssemblyInformation
    {
        #region Fields
        /// <summary>
        /// Set once by the constructor, which does not check it; every property reads it on each
        /// access and caches nothing.
        /// </summary>
        private readonly Assembly _assembly = null;
        #endregion

        #region Construction
        /// <summary>
        /// <see cref="M:AssemblyInformation(Assembly)"/>
        /// </summary>
        /// <param name="assembly"><see cref="T:Assembly"/></param>
        public AssemblyInformation(Assembly assembly)
        {
            _assembly = assembly;
        }
        #endregion

        #region Properties

        /// <summary>
        /// <see cref="P:AssemblyStateInformation.Name"/>
        /// </summary>
        public string Name
        {
            get
            {
                try
                {
                    // Any exception while reading the manifest module path is caught below, so
                    // this property never throws.
                    string fileName = _assembly.ManifestModule.FullyQualifiedName;
                    return Path.GetFileName(fileName);
                }
                catch (Exception)
                {
                    return "Encrypted assembly";
                }
            }
        }

        /// <summary>
        /// <see cref="P:AssemblyStateInformation.FileLocation"/>
        /// </summary>
        public string FileLocation
        {
            get
            {
                try
                {
                    string fileName = _assembly.ManifestModule.FullyQualifiedName;
                    return Path.GetFullPath(fileName);
                }
                catch (Exception)
                {
                    return "Encrypted assembly";
                }
            }
        }

        /// <summary>
        /// <see cref="P:AssemblyStateInformation.Version"/>
        /// </summary>
        public string Version
        {
            get
            {
                string returnVersion = string.Empty;
                // The loop has no break, so if several informational version attributes match, the
                // last one wins.
                IList<CustomAttributeData> list = CustomAttributeData.GetCustomAttributes(_assembly);
                foreach (var item in list)
                    if (item.Constructor.ReflectedType == typeof(AssemblyInformationalVersionAttribute))
                        returnVersion = item.ConstructorArguments[0].ToString().Replace("\"", "");
                if (string.IsNullOrEmpty(returnVersion))
                {
                    returnVersion = _assembly.GetName().Version.ToString();
                }
                return returnVersion;
            }
        }

        /// <summary>
        /// Appends one "label value" line for the first attribute of the requested type, then
        /// stops; if the assembly has no such attribute, it appends nothing, so the line is simply
        /// left out.
        /// </summary>
        private static void AppendLine(StringBuilder destination, IList<CustomAttributeData> attrList, Type searchType, ETextResource labelId)
        {
            foreach (CustomAttributeData attr in attrList)
                if (attr.Constructor.ReflectedType == searchType)
                {
                    destination.AppendFormat(CultureInfo.InvariantCulture, "{0} {1}\r\n", ResourceService.GetLabelText(labelId), attr.ConstructorArguments[0].ToString().Replace("\"", ""));
                    break;
                }
        }

        /// <summary>
        /// <see cref="P:AssemblyStateInformation.Details"/>
        /// </summary>
        public string Details
        {
            get
            {
                StringBuilder builder = new StringBuilder();
                // The header goes in first so its length can be measured before anything else is
                // added.
                builder.AppendFormat(CultureInfo.InvariantCulture, ResourceService.GetLabelText(ETextResource.LabelAssembly) + ": {0}", _assembly.GetName().Name);

                // An underline of '=' as long as the header follows it. For example, a header of
                // 14 characters gets 14 '=' characters.
                int l = builder.Length;
                builder.Append("\r\n");
                for (int i = 0; i < l; i++)
                {
                    builder.Append("=");
                }
                builder.Append("\r\n");

                IList<CustomAttributeData> attrList = CustomAttributeData.GetCustomAttributes(_assembly);

                // searching title
                AppendLine(builder, attrList, typeof(AssemblyTitleAttribute), ETextResource.LabelTitle);
                AppendLine(builder, attrList, typeof(AssemblyDescriptionAttribute), ETextResource.LabelDescription);
                AppendLine(builder, attrList, typeof(AssemblyCompanyAttribute), ETextResource.LabelCompany);
                AppendLine(builder, attrList, typeof(AssemblyProductAttribute), ETextResource.LabelProduct);
                AppendLine(builder, attrList, typeof(AssemblyTrademarkAttribute), ETextResource.LabelTrademark);

                // The assembly version line is always written, while the file and informational
                // version lines appear only when those attributes exist.
                builder.AppendFormat(CultureInfo.InvariantCulture, "{0} {1}\r\n", ResourceService.GetLabelText(ETextResource.LabelAssemblyVersion), _assembly.GetName().Version);
                AppendLine(builder, attrList, typeof(AssemblyFileVersionAttribute), ETextResource.LabelFileVersion);
                AppendLine(builder, attrList, typeof(AssemblyInformationalVersionAttribute), ETextResource.LabelInformationalVersion);

                // The prefix check is ordinal and case-sensitive; a matching assembly gets a blank
                // line and then the not-supported notice at the end.
                if (_assembly.GetName().Name.StartsWith("ICSharp", StringComparison.Ordinal))
                {
                    builder.AppendLine();
                    builder.AppendLine(ResourceService.GetLabelText(ETextResource.LabelNotOfficiallySupported));
                }
                return builder.ToString();
            }
        }

        #endregion
    }
}
