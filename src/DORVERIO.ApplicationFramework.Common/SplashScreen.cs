using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

using TordeRia.Utilities;
using System.Globalization;

using System.Drawing.Drawing2D;

namespace DORVERIO.ApplicationFramework.Common
{
	#region SplashForm

	/// <summary>
	/// This form shows the application's splashscreen.
	/// </summary>
	internal class SplashForm : System.Windows.Forms.Form
	{
		private ISupplySplashInformation splashInformationSupplier_;
		/// <summary>
		/// Copy of the background pixels under the progress strip, captured before any progress
		/// text is drawn and pasted back to erase the previous text on each later update.
		/// </summary>
		private Image					 oldProgressBackground_ = null;
		private string					 oldProgressText_ = String.Empty;
		/// <summary>
		/// Drawing surface over BackgroundImage, created in SplashForm_Load; while it is null,
		/// SetProgressText only sets the label's text.
		/// </summary>
		private Graphics gImage_;

		/// <summary>
		/// Image DPI divided by screen DPI (screen value capped at 96); every font size is divided
		/// by it so text drawn into the bitmap keeps its size, e.g. a 72 DPI image gives 0.75 and
		/// 8.6 becomes about 11.47.
		/// </summary>
		private float scale_ = 1.0f;

		private Color pColor = Color.Black;
		private Color pColor2 = Color.White;

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label labelLicense_;
		private System.Windows.Forms.Label labelCopyrightAndVersion_;
		private System.Windows.Forms.Label labelProduct_;
		private System.Windows.Forms.Label releaseType_;
		private System.Windows.Forms.Label releaseComments_;
		private System.Windows.Forms.Label labelCopyright_;
		private System.Windows.Forms.Label labelProgress_;

		/// <summary>
		/// Disable default constructor
		/// </summary>
		private SplashForm() : this(null)
		{
		}

		/// <summary>
		/// Create a new instance of SplashForm, binding the form's properties to the supplied collection of information object.
		/// </summary>
		internal SplashForm(ISupplySplashInformation splashInformationSupplier)
		{
			splashInformationSupplier_ = splashInformationSupplier;

			InitializeComponent();

			// With no supplier the form keeps the designer defaults and subscribes to nothing;
			// BackgroundImage stays unset, so Load returns early.
			if (splashInformationSupplier_ == null)
				return;

			this.Text = splashInformationSupplier_.ProductName;
			this.Icon = splashInformationSupplier_.ApplicationIcon;

			this.BackgroundImage = splashInformationSupplier_.SplashImage;

			splashInformationSupplier_.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(SplashInformationPropertyChanged);
		}

		private void SplashInformationPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			// Only progress changes are reacted to; other property changes after load are ignored.
			if (e.PropertyName == "ProgressText")
				SetProgressText(splashInformationSupplier_.ProgressText);
		}

		private delegate void SetProgressTextCallback(string text);

		private void SetProgressText(string text)
		{
			// PropertyChanged may be raised on a worker thread; Invoke blocks that thread until
			// the UI thread has drawn the text.
			if (InvokeRequired)
			{
				Invoke(
					new SetProgressTextCallback(SetProgressText),
					text
				);
			}
			else
			{
				if (gImage_ == null)
				{
					labelProgress_.Text = text;
					return;
				}

				// The strip is a fixed 326x14 box at the label's position, matching the label's
				// designer size.
				Point p = new Point(labelProgress_.Left, labelProgress_.Top);
				Size s = new Size(326, 14);

				// While no text is stored, the strip is copied from the background image before
				// anything is drawn over it; later calls paste that copy back first.
				if (String.IsNullOrEmpty(oldProgressText_))
				{
					oldProgressBackground_ = new Bitmap(labelProgress_.Width, labelProgress_.Height);
					Graphics.FromImage(oldProgressBackground_).DrawImage(this.BackgroundImage, 0, 0, new Rectangle(p, s), GraphicsUnit.Pixel);
				}
				else
					gImage_.DrawImage(oldProgressBackground_, p);

				gImage_.DrawString(text, new Font("Sans", 8.6f / scale_, FontStyle.Regular, GraphicsUnit.Point, 0), new SolidBrush(pColor), new RectangleF(p, s), new StringFormat() { Alignment = StringAlignment.Near, FormatFlags = StringFormatFlags.NoWrap });


				oldProgressText_ = text;

				// Only the strip is repainted; DoEvents lets that paint run while the UI thread is
				// busy with startup work.
				this.Invalidate(new Rectangle(p, s));
				Application.DoEvents();
			}
		}

		internal void CloseForm()
		{
			if (InvokeRequired)
				Invoke(new TordeRia.Utilities.ParameterlessVoidCallback(CloseForm));
			else
				Close();
		}

		private void SplashForm_Load(object sender, EventArgs e)
		{
			if (this.BackgroundImage == null)
				return;

			// The form takes the image's size and is centred in the primary working area, e.g.
			// 1920x1040 and 591x285 give Left 0+(960-295)=665 and Top 520-142=378.
			this.Size = new Size(this.BackgroundImage.Size.Width, this.BackgroundImage.Size.Height);
			
			this.Left = Screen.PrimaryScreen.WorkingArea.Left + (Screen.PrimaryScreen.WorkingArea.Width / 2 - this.Width / 2);
			this.Top = Screen.PrimaryScreen.WorkingArea.Top + Screen.PrimaryScreen.WorkingArea.Height / 2 - this.Height / 2;

			gImage_ = Graphics.FromImage(this.BackgroundImage);

			// This handle-based Graphics is used only to read the screen DPI.
			Graphics g = Graphics.FromHwnd(this.Handle);
			gImage_.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			//This does the trick - change the text scale (hence bitmat dpi aspects)
			scale_ = gImage_.DpiY / (Math.Min(g.DpiY, 96));

			StringFormat sf = new StringFormat();
			sf.Alignment = StringAlignment.Far;
			sf.FormatFlags = StringFormatFlags.NoWrap;

			// Release type and comments are right-aligned (Far) inside 220-wide boxes anchored at
			// their labels' positions.
			if (!String.IsNullOrEmpty(splashInformationSupplier_.ReleaseType))
			{
				releaseType_.Text = "";
				gImage_.DrawString(splashInformationSupplier_.ReleaseType, new Font("Sans", 27.75f / scale_, FontStyle.Regular, GraphicsUnit.Point), new SolidBrush(pColor2), new RectangleF(new Point(releaseType_.Left, releaseType_.Top), new Size(220, 46)), sf);
			}
			else
			{
				releaseType_.Text = "";
			}

			if (!String.IsNullOrEmpty(splashInformationSupplier_.ReleaseComments))
			{
				releaseComments_.Text = "";
				gImage_.DrawString(splashInformationSupplier_.ReleaseComments, new Font("Sans", 10.25f / scale_, FontStyle.Regular, GraphicsUnit.Point, 0), new SolidBrush(pColor2), new RectangleF(new Point(releaseComments_.Left, releaseComments_.Top), new Size(220, 23)), sf);
			}
			else
			{
				releaseComments_.Text = "";
			}

			// The same StringFormat is switched to left alignment for the remaining lines.
			sf.Alignment = StringAlignment.Near;
			sf.FormatFlags = StringFormatFlags.NoWrap;
					
			labelProduct_.Text = "";
			gImage_.DrawString(splashInformationSupplier_.ProductName, new Font("Sans", 9.75f / scale_, FontStyle.Bold, GraphicsUnit.Point, 0), new SolidBrush(pColor), new RectangleF(new Point(labelProduct_.Left, labelProduct_.Top), new Size(326, 18)), sf);

			string s = string.Empty;
			// A global licensee name, when set, is prefixed to the supplier's license text.
			if (!string.IsNullOrEmpty(GlobalSettings.Globals.licensedToName))
			{
				s = "Licensed to " + GlobalSettings.Globals.licensedToName + ", " + splashInformationSupplier_.LicenseInformation;
			}
			else
			{
				s = splashInformationSupplier_.LicenseInformation;
			}
			
			labelLicense_.Text = "";
			gImage_.DrawString(s, new Font("Sans", 8.25f / scale_, FontStyle.Regular, GraphicsUnit.Point, 0), new SolidBrush(pColor), new RectangleF(new Point(labelLicense_.Left, labelLicense_.Top), new Size(518, 14)), sf);
			
			labelCopyright_.Text = "";
			gImage_.DrawString(String.Format(CultureInfo.InvariantCulture, "{0}. All rights reserved. Version: {1}", splashInformationSupplier_.CopyrightInformation, splashInformationSupplier_.FormattedVersionAndBuild),
				new Font("Sans", 8.25f / scale_, FontStyle.Regular, GraphicsUnit.Point, 0), new SolidBrush(pColor), new RectangleF(new Point(labelCopyright_.Left, labelCopyright_.Top), new Size(518, 14)), sf);

			labelProgress_.Text = "";
			// The first progress draw also captures the strip background, since no progress text
			// is stored yet.
			SetProgressText(splashInformationSupplier_.ProgressText);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
            this.labelLicense_ = new System.Windows.Forms.Label();
            this.labelCopyrightAndVersion_ = new System.Windows.Forms.Label();
            this.labelProduct_ = new System.Windows.Forms.Label();
            this.labelProgress_ = new System.Windows.Forms.Label();
            this.releaseType_ = new System.Windows.Forms.Label();
            this.releaseComments_ = new System.Windows.Forms.Label();
            this.labelCopyright_ = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelLicense_
            // 
            this.labelLicense_.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelLicense_.BackColor = System.Drawing.Color.Transparent;
            this.labelLicense_.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLicense_.ForeColor = System.Drawing.SystemColors.AppWorkspace;
            this.labelLicense_.Location = new System.Drawing.Point(31, 238);
            this.labelLicense_.Name = "labelLicense_";
            this.labelLicense_.Size = new System.Drawing.Size(342, 24);
            this.labelLicense_.TabIndex = 3;
            this.labelLicense_.Text = "LABEL LICENSE";
            // 
            // labelCopyrightAndVersion_
            // 
            this.labelCopyrightAndVersion_.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelCopyrightAndVersion_.BackColor = System.Drawing.Color.Transparent;
            this.labelCopyrightAndVersion_.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCopyrightAndVersion_.ForeColor = System.Drawing.SystemColors.AppWorkspace;
            this.labelCopyrightAndVersion_.Location = new System.Drawing.Point(163, 266);
            this.labelCopyrightAndVersion_.Name = "labelCopyrightAndVersion_";
            this.labelCopyrightAndVersion_.Size = new System.Drawing.Size(327, 10);
            this.labelCopyrightAndVersion_.TabIndex = 4;
            // 
            // labelProduct_
            // 
            this.labelProduct_.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelProduct_.BackColor = System.Drawing.Color.Transparent;
            this.labelProduct_.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelProduct_.ForeColor = System.Drawing.SystemColors.AppWorkspace;
            this.labelProduct_.Location = new System.Drawing.Point(31, 195);
            this.labelProduct_.Name = "labelProduct_";
            this.labelProduct_.Size = new System.Drawing.Size(326, 18);
            this.labelProduct_.TabIndex = 1;
            this.labelProduct_.Text = "LABELPRODUCT";
            // 
            // labelProgress_
            // 
            this.labelProgress_.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelProgress_.AutoEllipsis = true;
            this.labelProgress_.BackColor = System.Drawing.Color.Transparent;
            this.labelProgress_.Font = new System.Drawing.Font("Arial", 8.6F);
            this.labelProgress_.ForeColor = System.Drawing.Color.Black;
            this.labelProgress_.Location = new System.Drawing.Point(32, 217);
            this.labelProgress_.Name = "labelProgress_";
            this.labelProgress_.Size = new System.Drawing.Size(326, 14);
            this.labelProgress_.TabIndex = 0;
            this.labelProgress_.Text = "LABELPROGRESS";
            // 
            // releaseType_
            // 
            this.releaseType_.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.releaseType_.BackColor = System.Drawing.Color.Transparent;
            this.releaseType_.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.releaseType_.ForeColor = System.Drawing.SystemColors.AppWorkspace;
            this.releaseType_.Location = new System.Drawing.Point(361, 134);
            this.releaseType_.Name = "releaseType_";
            this.releaseType_.Size = new System.Drawing.Size(326, 18);
            this.releaseType_.TabIndex = 1;
            this.releaseType_.Text = "RELEASE TYPE";
            // 
            // releaseComments_
            // 
            this.releaseComments_.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.releaseComments_.BackColor = System.Drawing.Color.Transparent;
            this.releaseComments_.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.releaseComments_.ForeColor = System.Drawing.SystemColors.AppWorkspace;
            this.releaseComments_.Location = new System.Drawing.Point(363, 6);
            this.releaseComments_.Name = "releaseComments_";
            this.releaseComments_.Size = new System.Drawing.Size(325, 25);
            this.releaseComments_.TabIndex = 1;
            this.releaseComments_.Text = "RELEASE COMMENTS";
            // 
            // labelCopyright_
            // 
            this.labelCopyright_.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelCopyright_.BackColor = System.Drawing.Color.Transparent;
            this.labelCopyright_.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCopyright_.ForeColor = System.Drawing.SystemColors.AppWorkspace;
            this.labelCopyright_.Location = new System.Drawing.Point(31, 262);
            this.labelCopyright_.Name = "labelCopyright_";
            this.labelCopyright_.Size = new System.Drawing.Size(342, 24);
            this.labelCopyright_.TabIndex = 3;
            this.labelCopyright_.Text = "LABEL COPYRIGHT";
            // 
            // SplashForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(591, 285);
            this.ControlBox = false;
            this.Controls.Add(this.labelCopyrightAndVersion_);
            this.Controls.Add(this.labelCopyright_);
            this.Controls.Add(this.labelLicense_);
            this.Controls.Add(this.releaseComments_);
            this.Controls.Add(this.releaseType_);
            this.Controls.Add(this.labelProduct_);
            this.Controls.Add(this.labelProgress_);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SplashForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "SplashForm";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.SplashForm_Load);
            this.ResumeLayout(false);

		}
	}

	#endregion

	/// <summary>
	/// Class exposing functionality for showing an application splashscreen.
	/// </summary>
	public static class SplashScreen
	{
		/// <summary>
		/// A second ShowSplashScreen call replaces this reference without closing the earlier form.
		/// </summary>
		private static SplashForm splashForm_;
		private static DateTime splashShownAt_;

		/// <summary>
		/// Show a form while the application is initializing.
		/// </summary>
		/// <remarks>
		/// Only one instance of the form may be shown at any one time.
		/// </remarks>
		public static void ShowSplashScreen(ISupplySplashInformation splashInformationSupplier)
		{
			splashForm_ = new SplashForm(splashInformationSupplier);
			splashForm_.Show();
			// Read by Close to keep the splash visible for at least two seconds.
			splashShownAt_ = DateTime.Now;
		}

		/// <summary>
		/// Close the splash screen form.
		/// </summary>
		public static void CloseSplashScreen()
		{
			CloseSplashScreen(true);
		}
		
		/// <summary>
		/// Close the splash screen form.
		/// </summary>
		/// <param name="closeAsync">A boolean indicating wether the splash screen form should be closed asyncronously.</param>
		public static void CloseSplashScreen(bool closeAsync)
		{
			// Exchange hands the form to exactly one caller; repeated or concurrent calls find
			// null and return.
			SplashForm frm = Interlocked.Exchange(ref splashForm_, null);
			if (frm == null)
				return;

			if (closeAsync)
				new Thread(Close).Start(frm);
			else
				Close(frm);
		}

		internal static void Close(object parameter)
		{
			SplashForm frm = parameter as SplashForm;

			DateTime now;
			TimeSpan sinceShown;

			// Polls every 100 ms and always sleeps at least once, e.g. shown 1.25 s earlier the
			// loop exits at roughly 2.0–2.1 s.
			do
			{
				Thread.Sleep(100);
				now = DateTime.Now;
				sinceShown = now.Subtract(splashShownAt_);

			} while (sinceShown.TotalMilliseconds < 2000);

			frm.CloseForm();
		}

		/// <summary>
		/// Uses the form stored by ShowSplashScreen; after CloseSplashScreen the field is null.
		/// </summary>
		public static void SetOwner(Form owner)
		{
			owner.AddOwnedForm(splashForm_);
		}
	}
}
