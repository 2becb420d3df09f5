using DevExpress.XtraLayout;
using System.Drawing;
using System.Windows.Forms;
namespace DORVERIO.Developer.Common.UI.Controls.DataEditor
{
	partial class DataEditor
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Applies the font to every appearance of the grid view.
		/// </summary>
		public override Font Font
		{
			get { return base.Font; }
			set
			{
				base.Font = value;

				foreach (DevExpress.Utils.AppearanceObject ao in _gridView.Appearance)
				{
					ao.Font = value;
				}
			}
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this._layoutControl = new DevExpress.XtraLayout.LayoutControl();
			this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
			this._dataGridControl = new DevExpress.XtraGrid.GridControl();
			this._gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
			((System.ComponentModel.ISupportInitialize)(this._layoutControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._dataGridControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._gridView)).BeginInit();
			this.SuspendLayout();
			// 
			// _layoutControl
			// 
			this._layoutControl.Location = new Point(0, 0);
			this._layoutControl.Name = "_layoutControl";
			this._layoutControl.Root = this.layoutControlGroup1;
			this._layoutControl.Size = new Size(180, 120);
			this._layoutControl.TabIndex = 0;
			// 
			// layoutControlGroup1
			// 
			this.layoutControlGroup1.Location = new Point(0, 0);
			this.layoutControlGroup1.Name = "layoutControlGroup1";
			this.layoutControlGroup1.Size = new Size(180, 120);
			this.layoutControlGroup1.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			// 
			// _dataGridControl
			// 
			this._dataGridControl.Dock = DockStyle.Fill;
			this._dataGridControl.EmbeddedNavigator.Margin = new Padding(2);
			this._dataGridControl.EmbeddedNavigator.Name = "";
			this._dataGridControl.Location = new Point(0, 0);
			this._dataGridControl.MainView = this._gridView;
			this._dataGridControl.Margin = new Padding(2);
			this._dataGridControl.Name = "_dataGridControl";
			this._dataGridControl.Size = new Size(300, 162);
			this._dataGridControl.TabIndex = 0;
			this._dataGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this._gridView});
			// 
			// _gridView
			// 
			this._gridView.GridControl = this._dataGridControl;
			this._gridView.Name = "_gridView";
			this._gridView.OptionsCustomization.AllowColumnMoving = false;
			this._gridView.OptionsCustomization.AllowFilter = false;
			this._gridView.OptionsCustomization.AllowGroup = false;
			this._gridView.OptionsCustomization.AllowSort = false;
			this._gridView.OptionsMenu.EnableColumnMenu = false;
			this._gridView.OptionsMenu.EnableFooterMenu = false;
			this._gridView.OptionsMenu.EnableGroupPanelMenu = false;
			this._gridView.OptionsView.ShowGroupPanel = false;
			this._gridView.OptionsView.ColumnAutoWidth = false;
			// 
			// DataEditor
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this._dataGridControl);
			this.Margin = new Padding(2);
			this.Name = "DataEditor";
			this.Size = new Size(300, 162);
			((System.ComponentModel.ISupportInitialize)(this._layoutControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._dataGridControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._gridView)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private LayoutControl _layoutControl;
		private LayoutControlGroup layoutControlGroup1;
		private DevExpress.XtraGrid.GridControl _dataGridControl;
		private DevExpress.XtraGrid.Views.Grid.GridView _gridView;
	}
}
