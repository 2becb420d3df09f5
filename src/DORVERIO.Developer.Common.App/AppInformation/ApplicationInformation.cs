using System;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;

using DORVERIO.ApplicationFramework.Common;
using DORVERIO.Developer.Common.App.Services;

namespace DORVERIO.Developer.Common.App.AppInformation
{
    /// <summary>
    /// <see cref="T:ApplicationInformation"/>
    /// </summary>
    public class ApplicationInformation : ISupplyApplicationInformation
    {
        #region Fields

        /// <summary>
        /// Cache for FormattedVersionAndBuild; while it is empty, the getter rebuilds it.
        /// </summary>
        private string _formattedVersion = string.Empty;
        #endregion

        #region Construction

        /// <summary>
        /// <see cref="M:ApplicationInformation()"/>
        /// </summary>
        public ApplicationInformation()
            : base()
        {

        }
        #endregion

        #region Properties

        /// <summary>
        /// <see cref="P:ApplicationStateInformation.ApplicationIcon"/>
        /// </summary>
        public Icon ApplicationIcon
        {
            get
            {
                return ResourceService.Manager.GetIcon(EImageResource.ComputerEdit);
            }
        }

        /// <summary>
        /// <see cref="P:ApplicationStateInformation.ProductName"/>
        /// </summary>
        public string ProductName
        {
            get
            {
                return ResourceService.GetLabelText(ETextResource.DevStudioTitle);
            }
        }

        /// <summary>
        /// <see cref="P:ApplicationStateInformation.Licensee"/>
        /// </summary>
        public string Licensee
        {
            get
            {
                // The licensee shown is the name of the user running the process, not a stored
                // license holder.
                return Environment.UserName;
            }
        }
        /// <summary>
        /// <see cref="P:ApplicationStateInformation.LicenseInformation"/>
        /// </summary>
        public string LicenseInformation
        {
            get
            {
                return ResourceService.GetLabelText(ETextResource.EvnovanProprietary);
            }
        }

        /// <summary>
        /// <see cref="P:ApplicationStateInformation.CopyrightInformation"/>
        /// </summary>
        public string CopyrightInformation
        {
            get
            {
                return ResourceService.GetLabelText(ETextResource.Copyright);
            }
        }

        /// <summary>
        /// The formatted version/build string
        /// </summary>
        public string FormattedVersionAndBuild
        {
            get
            {
                // An empty result is never cached, so an assembly whose version comes out empty is
                // queried again on every read.
                if (string.IsNullOrEmpty(_formattedVersion))
                {
                    Assembly entryAssembly = Assembly.GetEntryAssembly();
                    // The version string comes from AssemblyInformation.Version, which prefers the
                    // informational version and falls back to the four-part assembly version.
                    AssemblyInformation ai = new AssemblyInformation(entryAssembly);
                    _formattedVersion = ai.Version;
                    // A version that does not split into exactly four dot-separated parts is
                    // returned unchanged, for example "1.2.3-beta", which splits into three.
                    string[] splitArray = _formattedVersion.Split(new char[] { '.' });

                    //4 is returned due to assembly file version
                    if (splitArray.Length == 4)
                    {
                        string build = ResourceService.GetLabelText(ETextResource.LabelBuild);

                        _formattedVersion = string.Format(CultureInfo.InvariantCulture, "{0}.{1}.{2} " + build + " {3}", splitArray);
                    }
                }
                return _formattedVersion;
            }
        }

        #endregion
    }
}
