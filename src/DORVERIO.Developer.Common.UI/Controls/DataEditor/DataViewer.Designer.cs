using DevExpress.LookAndFeel;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DORVERIO.Developer.Common.UI.Controls.DataEditor
{
    partial class DataViewer
    {
        private IContainer components = null;

        public DataViewer(ILogger logger, Control htmlControl)
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            AutoScroll = true;

            _htmlControl = htmlControl;
            Controls.Add(_htmlControl);
            _htmlControl.BringToFront();
            _htmlControl.ClientSize = ClientSize;

            _logger = logger;

            this.Click += _panelConfig_Click;
        }

        private void _panelConfig_Click(object sender, System.EventArgs e)
        {
            Parent.Focus();
        }

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);

            // assign the control's context menu last because it will be overriding it
            // when the control handle gets recreated it keeps its parent's context menu
            try
            {
                _htmlControl.ContextMenu = ContextMenu;
            }
            catch (System.Exception exc)
            {
                _logger.Info(exc);
            }
        }

        public void Listener()
        {
            if (InvokeRequired)
            {
                ListenerDelegate del = Listener;
                Invoke(del);
            }
            else
            {
                DataDocumentView view = Parent as DataDocumentView;
                if(view != null)
                {
                    view.ReloadView();
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            if (Controls.Count > 0)
            {
                foreach (Control c in Controls)
                {
                    c.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataViewer));
            SuspendLayout();
            // 
            // DataViewer
            // 
            Appearance.BackColor = System.Drawing.Color.White;
            Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            LookAndFeel.Style = LookAndFeelStyle.Flat;
            LookAndFeel.UseDefaultLookAndFeel = false;
            Name = "DataViewer";
            ResumeLayout(false);
        }

        #endregion
    }
}
