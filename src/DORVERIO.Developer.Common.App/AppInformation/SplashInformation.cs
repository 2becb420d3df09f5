/*
 * Supplies the splash screen's data on top of the shared application details: an image, empty
 * release type and comments, a product color, and a progress message. The progress text is the
 * only mutable state. Setting it to a different value raises PropertyChanged so a bound splash
 * display can refresh.
 */
using System;
using System.ComponentModel;
using System.Drawing;

using DORVERIO.ApplicationFramework.Common;
using DORVERIO.Developer.Common.App.Services;

namespace DORVERIO.Developer.Common.App.AppInformation
{
    /// <summary>
    /// <see cref="T:SplashInformation"/>
    /// </summary>
    public class SplashInformation : ApplicationInformation, ISupplySplashInformation, ISupplyApplicationInformation, INotifyPropertyChanged
    {
        #region Fields

        /// <summary>
        /// Starts empty rather than null, so readers get an empty string until the first update.
        /// </summary>
        private string _progressText = string.Empty;
        #endregion

        #region Construction

        /// <summary>
        /// <see cref="M:SplashInformation"/>
        /// </summary>
        public SplashInformation()
            : base()
        {

        }

        #endregion

        #region Properties

        /// <summary>
        /// <see cref="P:ApplicationStateInformation.SplashImage"/>
        /// </summary>
        public Image SplashImage
        {
            get
            {
                return  ResourceService.Manager.GetImage(EImageResource.Wheelbarrow);
            }
        }
        /// <summary>
        /// <see cref="P:ApplicationStateInformation.ReleaseType"/>
        /// </summary>
        public string ReleaseType
        {
            get
            {
                // Always empty, so the splash shows no release type.
                return string.Empty;
            }
        }

        /// <summary>
        /// <see cref="P:ApplicationStateInformation.ReleaseComments"/>
        /// </summary>
        public string ReleaseComments
        {
            get
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// <see cref="P:ApplicationStateInformation.ProgressText"/>
        /// </summary>
        public string ProgressText
        {
            get
            {
                return _progressText;
            }
            set
            {
                // Setting the same text again is ignored and raises no event; the comparison is
                // ordinal, so a change only in case still counts as a change.
                if (!string.Equals(_progressText, value))
                {
                    _progressText = value;

                    if (PropertyChanged != null)
                    {
                        // The property name must match "ProgressText" exactly, or bound listeners
                        // will not refresh.
                        PropertyChanged(this, new PropertyChangedEventArgs("ProgressText"));
                    }
                }
            }
        }

        /// <summary>
        /// <see cref="P:ApplicationStateInformation.ProductColor"/>
        /// </summary>
        public Color ProductColor
        {
            get
            {
                return DORVERIOColors.NfieldColor;
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// INPC
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion
    }
}
