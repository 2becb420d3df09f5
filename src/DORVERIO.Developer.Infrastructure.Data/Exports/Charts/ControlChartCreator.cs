/*
 * Turns an exportable object into chart output for export. ControlChartCreator picks one chart
 * control class from the template's DefaultChartType and hands it out through Result.
 * ImageChartCreator reuses that step, renders every chart of the built control to a bitmap and
 * hands out the list of images instead. Both keep what they create until the next AddImages call
 * or disposal: the base disposes its control unless Result was read, and the derived class keeps
 * all images and their backing streams alive until Dispose. Reading Result before AddImages gives
 * null in the base class and an empty list in the derived one.
 */
using DevExpress.XtraCharts;
using DORVERIO.Developer.Common;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Collections.Generic; 

namespace DORVERIO.Developer.Infrastructure.Data.Exports.Charts
{
    /// <seealso cref="DORVERIO.Developer.Common.IChartExportCreator" />
    public class ControlChartCreator : IChartExportCreator, IDisposable
    {
        /// <summary>
        /// Control built by the last AddImages call; null before the first call, or when
        /// DefaultChartType matches none of the switch cases.
        /// </summary>
        private System.Windows.Forms.UserControl _chartControl;

        /// <summary>
        /// Set once Result has been read, which means the caller now owns _chartControl; while it
        /// is false, this class disposes the control on the next AddImages call or on Dispose.
        /// </summary>
        private bool _resultFetched;

        // Disposed flag
        private bool disposed_;

        /// <summary>
        /// Gets the chart control.
        /// </summary>
        /// <value>
        /// The chart control.
        /// </value>
        protected System.Windows.Forms.UserControl ChartControl
        {
            get { return _chartControl; }
        }

        /// <summary>
        /// Adds the images.
        /// </summary>
        /// <param name="navigationService">The navigation service.</param>
        /// <param name="exportingObject">The exporting object.</param>
        /// <exception cref="System.ArgumentNullException">exportingObject</exception>
        public virtual void AddImages(INavigationService navigationService, IExportable exportingObject)
        {
            if (exportingObject == null) throw new ArgumentNullException("exportingObject");

            // A control nobody fetched is disposed before it is replaced, while a fetched one is
            // left to its new owner; the reference and the flag are reset in both cases.
            if (_chartControl != null && _resultFetched == false)
                _chartControl.Dispose();
            _chartControl = null;
            _resultFetched = false;
            
            // Chart types without a case here leave _chartControl null, so Result returns null and
            // ImageChartCreator renders no images.
            switch (exportingObject.Template.DefaultChartType)
            {
                case EChartType.VERTICAL_SIDE_BY_SIDE_GROUPED:
                    _chartControl = new VallenoChartBarSideBySide(navigationService, exportingObject);
                    break;
                case EChartType.HORIZONTAL_SIDE_BY_SIDE_GROUPED:
                    _chartControl = new VallenoChartBarSideBySideHorizontal(navigationService, exportingObject);
                    break;
                case EChartType.PLANE:
                    _chartControl = new VallenoChartArea(navigationService, exportingObject);
                    break;
                case EChartType.LINE:
                    _chartControl = new VallenoChartLine(navigationService, exportingObject);
                    break;
                case EChartType.PIE:
                    _chartControl = new VallenoChartPie2D(navigationService, exportingObject);
                    break;
            }
        }

        /// <summary>
        /// Reading this hands ownership of the control to the caller; after that, neither AddImages
        /// nor Dispose disposes that control.
        /// </summary>
        public virtual object Result
        {
            get
            {
                _resultFetched = true;
                return _chartControl;
            }
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected virtual void Dispose(bool disposing)
        {
            // disposed_ is set first, so repeated calls do nothing. The control is touched only
            // when disposing is true, because on the finalizer path other managed objects may
            // already be finalized.
            if (!disposed_)
            {
                disposed_ = true;
                if (disposing)
                {
                    if (_chartControl != null && _resultFetched == false)
                        _chartControl.Dispose();
                }
            }
        }

        #region [ IDisposable ]

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The finalizer path only marks the object as disposed and leaves the control alone.
        /// </summary>
        ~ControlChartCreator()
        {
            Dispose(false);
        }

        #endregion
    }

    /// <summary>
    /// Renders each chart of the control built by the base class into a bitmap image; Result
    /// returns the list of those images, not the control.
    /// </summary>
    public class ImageChartCreator : ControlChartCreator
    {
        /// <summary>
        /// Images from the latest AddImages call; each image's Tag holds the MemoryStream it was
        /// decoded from.
        /// </summary>
        private readonly List<Image> _images = new List<Image>();
        // Disposed flag
        private bool disposed_;

        /// <summary>
        /// Images from earlier AddImages calls; they are disposed and their streams closed only in
        /// Dispose.
        /// </summary>
        private readonly List<Image> _oldImages = new List<Image>();

        /// <summary>
        /// Adds the images.
        /// </summary>
        /// <param name="navigationService">The navigation service.</param>
        /// <param name="exportingObject">The exporting object.</param>
        /// <exception cref="System.ArgumentNullException">exportingObject</exception>
        public override void AddImages(INavigationService navigationService, IExportable exportingObject)
        {
            if (exportingObject == null)
                throw new ArgumentNullException("exportingObject");
            // Earlier images move to _oldImages rather than being disposed here. Result returns
            // this same _images instance, so a list obtained earlier is emptied by this Clear.
            if (_images.Count > 0)
            {
                _oldImages.AddRange(_images);
                _images.Clear();
            }
            // The base call builds the new control and disposes the previous one. This class never
            // reads base.Result, so the base keeps ownership and disposes the control on the next
            // call or on Dispose.
            base.AddImages(navigationService, exportingObject);
            // Only a VallenoChartBase exposes Charts; any other control, or null, yields no
            // images.
            var vallenoChartBase = ChartControl as VallenoChartBase;
            if (vallenoChartBase != null)
                foreach (var chart in vallenoChartBase.Charts)
                    if (chart != null)
                    {
                        // Pie charts are rendered at 512x320 and all other types at 1024x640,
                        // whatever size the chart was given when it was built.
                        if (exportingObject.Template.DefaultChartType == EChartType.PIE)
                        {
                            chart.Size = new System.Drawing.Size(512, 320);
                        }
                        else
                        {
                            chart.Size = new System.Drawing.Size(1024, 640);
                        }

                        // The stream stays open after loading because Image.FromStream needs it
                        // for the image's lifetime; it is stored in the image's Tag and closed in
                        // Dispose.
                        var outStream = new MemoryStream();
                        // success stays false if the export or the decode throws, so the finally
                        // block disposes the stream only on failure; on success the image holds
                        // it.
                        bool success = false;
                        try
                        {
                            chart.ExportToImage(outStream, ImageFormat.Bmp);

                            var oldImage = Image.FromStream(outStream);
                            _images.Add(oldImage);
                            oldImage.Tag = outStream;
                            success = true;
                        }
                        finally
                        {
                            if (!success)
                                outStream.Dispose();
                        } 
                    }
        }

        /// <summary>
        /// Returns the internal list itself, so its contents change on the next AddImages call and
        /// the images are disposed along with this creator.
        /// </summary>
        public override object Result
        {
            get { return _images; }
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // Uses its own disposed_ flag because the base flag is private; base.Dispose is still
            // called every time and guards itself.
            if (!disposed_)
            {
                disposed_ = true;
                
                if (disposing)
                {
                    // Current images join the old ones so that one loop closes every stream and
                    // disposes every image this instance created.
                    if (_images.Count > 0)
                    {
                        _oldImages.AddRange(_images);
                        _images.Clear();
                    }
                    foreach (Image image in _oldImages)
                    {
                        var ms = image.Tag as MemoryStream;
                        if (ms != null)
                        {
                            ms.Close();
                        }
                        image.Dispose();
                    }
                    _oldImages.Clear();
                }
            }
            // Called outside the guard so the base control is released too; the base flag prevents
            // a double disposal.
            base.Dispose(disposing);
            
        }
    }
}
