using System;
using System.Text;
using System.Drawing;
using DevExpress.XtraEditors;
using System.Collections.Generic;
using System.ComponentModel;

namespace DORVERIO.ApplicationFramework.Common
{
    public interface ISupplyApplicationInformation
    {
        Icon ApplicationIcon { get; }
        string ProductName { get; }
        string Licensee { get; }
        string LicenseInformation { get; }
        string CopyrightInformation { get; }
        string FormattedVersionAndBuild { get; }
    }

    /// <summary>
    /// Extends the application information with what the About dialog needs: assembly list, extra
    /// buttons and clipboard text.
    /// </summary>
    public interface ISupplyAboutInformation : ISupplyApplicationInformation
    {
        Image ApplicationIconImage { get; }
        IList<IAssemblyInformation> ApplicationAssemblyInformation { get; }
        /// <summary>
        /// Extra buttons are DevExpress SimpleButton controls created by the implementer, not by
        /// the dialog.
        /// </summary>
        IEnumerable<SimpleButton> ExtraButtons { get; }
        string OKButtonCaption { get; }
        event EventHandler<EventArgs> DialogShown;
        /// <summary>
        /// Fire off an event that gets handled by anyone who need to perform an action (i.e. an Extra Button)
        /// </summary>
        /// <param name="sender"></param>
        void OnDialogShown(object sender);

        /// <summary>
        /// Text to be appended to the text put on the clipboard from the "About" dialog
        /// </summary>
        /// <param name="textToBePutOnClipboard"></param>
        void AddExtraInformationToClipboard(StringBuilder textToBePutOnClipboard);
    }

    /// <summary>
    /// ProgressText is the only settable member; INotifyPropertyChanged lets a splash view follow
    /// its changes.
    /// </summary>
    public interface ISupplySplashInformation : ISupplyApplicationInformation, INotifyPropertyChanged
    {
        Image SplashImage { get; }
        string ReleaseType { get; }
        string ReleaseComments { get; }
        string ProgressText { get; set; }
        Color ProductColor { get; }
    }
}
