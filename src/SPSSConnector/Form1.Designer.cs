using SpssLib.DataReader;
using SpssLib.SpssDataset;
using static SPSSConnector.Helpers;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraEditors.Repository;


namespace SPSSConnector
{
    partial class Form1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;
        private SimpleButton addMultiDichButton;
        private SplitContainerControl splitContainerControl1;
        private TreeList treeList1;
        private TreeList treeList2;
        private SimpleButton treeCollapseAllButton;
        private SimpleButton treeExpandAllButton;
        private SimpleButton acceptButton;
        private SimpleButton addMultiSeqButton;
        private ProgressBarControl progressBarControl1;
        private SimpleButton remMultiButton;
        private System.Windows.Forms.Panel panel1;
        private LabelControl savLabel;
        private SimpleButton treeUncheckAllButton;
        private SimpleButton treeCheckAllButton;
        private LabelControl labelControl1;
        private SimpleButton simpleButton1;
        private SimpleButton simpleButton2;
        private LabelControl labelControl2;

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
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem4 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem6 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem5 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem7 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem8 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem6 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem9 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem7 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip8 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem10 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem8 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip9 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem11 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem9 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem12 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip10 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem13 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem10 = new DevExpress.Utils.ToolTipItem();
            this.addMultiDichButton = new DevExpress.XtraEditors.SimpleButton();
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.treeList1 = new DevExpress.XtraTreeList.TreeList();
            this.treeList2 = new DevExpress.XtraTreeList.TreeList();
            this.treeCollapseAllButton = new DevExpress.XtraEditors.SimpleButton();
            this.treeExpandAllButton = new DevExpress.XtraEditors.SimpleButton();
            this.acceptButton = new DevExpress.XtraEditors.SimpleButton();
            this.addMultiSeqButton = new DevExpress.XtraEditors.SimpleButton();
            this.progressBarControl1 = new DevExpress.XtraEditors.ProgressBarControl();
            this.remMultiButton = new DevExpress.XtraEditors.SimpleButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.savLabel = new DevExpress.XtraEditors.LabelControl();
            this.treeUncheckAllButton = new DevExpress.XtraEditors.SimpleButton();
            this.treeCheckAllButton = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeList1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeList2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // addMultiDichButton
            // 
            this.addMultiDichButton.AllowFocus = false;
            this.addMultiDichButton.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            this.addMultiDichButton.Appearance.Options.UseTextOptions = true;
            this.addMultiDichButton.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.addMultiDichButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.addMultiDichButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("addMultiDichButton.ImageOptions.Image")));
            this.addMultiDichButton.Location = new System.Drawing.Point(11, 97);
            this.addMultiDichButton.Name = "addMultiDichButton";
            this.addMultiDichButton.Size = new System.Drawing.Size(70, 35);
            toolTipTitleItem1.Text = "Multiple answers question";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = "Group as multiple dichotomic question";
            toolTipTitleItem2.LeftIndent = 6;
            toolTipTitleItem2.Text = "Sample data: 010010001";
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            superToolTip1.Items.Add(toolTipTitleItem2);
            this.addMultiDichButton.SuperTip = superToolTip1;
            this.addMultiDichButton.TabIndex = 5;
            this.addMultiDichButton.Text = "Multi<br>Dich";
            this.addMultiDichButton.Click += new System.EventHandler(this.addMultiDichButton_Click);
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl1.Location = new System.Drawing.Point(90, 6);
            this.splitContainerControl1.Name = "splitContainerControl1";
            this.splitContainerControl1.Padding = new System.Windows.Forms.Padding(0, 70, 0, 40);
            // 
            // splitContainerControl1.Panel1
            // 
            this.splitContainerControl1.Panel1.Controls.Add(this.treeList1);
            this.splitContainerControl1.Panel1.Text = "Panel1";
            // 
            // splitContainerControl1.Panel2
            // 
            this.splitContainerControl1.Panel2.Controls.Add(this.treeList2);
            this.splitContainerControl1.Panel2.Text = "Panel2";
            this.splitContainerControl1.Size = new System.Drawing.Size(1307, 596);
            this.splitContainerControl1.SplitterPosition = 1003;
            this.splitContainerControl1.TabIndex = 6;
            // 
            // treeList1
            // 
            this.treeList1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeList1.Font = new System.Drawing.Font("Freestyle Script", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.treeList1.Location = new System.Drawing.Point(0, 0);
            this.treeList1.Margin = new System.Windows.Forms.Padding(6);
            this.treeList1.Name = "treeList1";
            this.treeList1.OptionsBehavior.Editable = false;
            this.treeList1.OptionsCustomization.AllowSort = false;
            this.treeList1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.treeList1.OptionsSelection.KeepSelectedOnClick = false;
            this.treeList1.OptionsSelection.MultiSelect = true;
            this.treeList1.OptionsView.CheckBoxStyle = DevExpress.XtraTreeList.DefaultNodeCheckBoxStyle.Check;
            this.treeList1.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.RowFullFocus;
            this.treeList1.OptionsView.RootCheckBoxStyle = DevExpress.XtraTreeList.NodeCheckBoxStyle.Radio;
            this.treeList1.OptionsView.ShowColumns = true;
            this.treeList1.OptionsView.ShowTreeLines = DevExpress.Utils.DefaultBoolean.True;
            this.treeList1.OptionsView.TreeLineStyle = DevExpress.XtraTreeList.LineStyle.Dashed;
            this.treeList1.Padding = new System.Windows.Forms.Padding(6);
            this.treeList1.Size = new System.Drawing.Size(1003, 486);
            this.treeList1.TabIndex = 2;
            this.treeList1.ViewStyle = DevExpress.XtraTreeList.TreeListViewStyle.TreeList;
            this.treeList1.NodeCellStyle += new DevExpress.XtraTreeList.GetCustomNodeCellStyleEventHandler(this.treeList1_NodeCellStyle);
            this.treeList1.AfterCheckNode += new DevExpress.XtraTreeList.NodeEventHandler(this.treeList1_AfterCheckNode);
            this.treeList1.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.treeList1_FocusedNodeChanged);
            this.treeList1.SelectionChanged += new System.EventHandler(this.treeList1_SelectionChanged);
            this.treeList1.CustomDrawNodeCheckBox += new DevExpress.XtraTreeList.CustomDrawNodeCheckBoxEventHandler(this.treeList1_CustomDrawNodeCheckBox);
            // 
            // treeList2
            // 
            this.treeList2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeList2.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.treeList2.Location = new System.Drawing.Point(0, 0);
            this.treeList2.Margin = new System.Windows.Forms.Padding(6);
            this.treeList2.Name = "treeList2";
            this.treeList2.OptionsBehavior.Editable = false;
            this.treeList2.OptionsCustomization.AllowSort = false;
            this.treeList2.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.treeList2.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.RowFullFocus;
            this.treeList2.OptionsView.ShowColumns = true;
            this.treeList2.OptionsView.ShowRoot = false;
            this.treeList2.OptionsView.ShowTreeLines = DevExpress.Utils.DefaultBoolean.False;
            this.treeList2.OptionsView.TreeLineStyle = DevExpress.XtraTreeList.LineStyle.Dashed;
            this.treeList2.Padding = new System.Windows.Forms.Padding(6);
            this.treeList2.Size = new System.Drawing.Size(299, 486);
            this.treeList2.TabIndex = 5;
            this.treeList2.ViewStyle = DevExpress.XtraTreeList.TreeListViewStyle.TreeList;
            // 
            // treeCollapseAllButton
            // 
            this.treeCollapseAllButton.AllowFocus = false;
            this.treeCollapseAllButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.treeCollapseAllButton.Appearance.Options.UseTextOptions = true;
            this.treeCollapseAllButton.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.treeCollapseAllButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.treeCollapseAllButton.Enabled = false;
            this.treeCollapseAllButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("treeCollapseAllButton.ImageOptions.Image")));
            this.treeCollapseAllButton.Location = new System.Drawing.Point(11, 383);
            this.treeCollapseAllButton.Name = "treeCollapseAllButton";
            this.treeCollapseAllButton.Size = new System.Drawing.Size(70, 35);
            toolTipTitleItem3.Text = "Treeview";
            toolTipItem2.LeftIndent = 6;
            toolTipItem2.Text = "Collapse all nodes";
            superToolTip2.Items.Add(toolTipTitleItem3);
            superToolTip2.Items.Add(toolTipItem2);
            this.treeCollapseAllButton.SuperTip = superToolTip2;
            this.treeCollapseAllButton.TabIndex = 7;
            this.treeCollapseAllButton.Text = "Collapse all";
            this.treeCollapseAllButton.Click += new System.EventHandler(this.treeCollapseAllButton_Click);
            // 
            // treeExpandAllButton
            // 
            this.treeExpandAllButton.AllowFocus = false;
            this.treeExpandAllButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.treeExpandAllButton.Appearance.Options.UseTextOptions = true;
            this.treeExpandAllButton.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.treeExpandAllButton.Cursor = Cursors.Hand;
            this.treeExpandAllButton.Enabled = false;
            this.treeExpandAllButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("treeExpandAllButton.ImageOptions.Image")));
            this.treeExpandAllButton.Location = new System.Drawing.Point(11, 425);
            this.treeExpandAllButton.Name = "treeExpandAllButton";
            this.treeExpandAllButton.Size = new System.Drawing.Size(70, 35);
            toolTipTitleItem4.Text = "Treeview";
            toolTipItem3.LeftIndent = 6;
            toolTipItem3.Text = "Expand all nodes";
            superToolTip3.Items.Add(toolTipTitleItem4);
            superToolTip3.Items.Add(toolTipItem3);
            this.treeExpandAllButton.SuperTip = superToolTip3;
            this.treeExpandAllButton.TabIndex = 8;
            this.treeExpandAllButton.Text = "Expand all";
            this.treeExpandAllButton.Click += new System.EventHandler(this.treeExpandAllButton_Click);
            // 
            // acceptButton
            // 
            this.acceptButton.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            this.acceptButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.acceptButton.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.acceptButton.Appearance.ForeColor = System.Drawing.Color.Green;
            this.acceptButton.Appearance.Options.UseFont = true;
            this.acceptButton.Appearance.Options.UseForeColor = true;
            this.acceptButton.Cursor = Cursors.Hand;
            this.acceptButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.acceptButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("acceptButton.ImageOptions.Image")));
            this.acceptButton.Location = new System.Drawing.Point(11, 566);
            this.acceptButton.Name = "acceptButton";
            this.acceptButton.Size = new System.Drawing.Size(70, 35);
            toolTipTitleItem5.Text = "SPSS Connector";
            toolTipItem4.LeftIndent = 6;
            toolTipItem4.Text = "Apply definitions";
            superToolTip4.Items.Add(toolTipTitleItem5);
            superToolTip4.Items.Add(toolTipItem4);
            this.acceptButton.SuperTip = superToolTip4;
            this.acceptButton.TabIndex = 9;
            this.acceptButton.Text = "Accept";
            this.acceptButton.Click += new System.EventHandler(this.acceptButton_Click);
            // 
            // addMultiSeqButton
            // 
            this.addMultiSeqButton.AllowFocus = false;
            this.addMultiSeqButton.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            this.addMultiSeqButton.Appearance.Options.UseTextOptions = true;
            this.addMultiSeqButton.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.addMultiSeqButton.Cursor = Cursors.Hand;
            this.addMultiSeqButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("addMultiSeqButton.ImageOptions.Image")));
            this.addMultiSeqButton.Location = new System.Drawing.Point(11, 139);
            this.addMultiSeqButton.Name = "addMultiSeqButton";
            this.addMultiSeqButton.Size = new System.Drawing.Size(70, 35);
            toolTipTitleItem6.Text = "Multiple answers question";
            toolTipItem5.LeftIndent = 6;
            toolTipItem5.Text = "Group as multiple sequential question";
            toolTipTitleItem7.LeftIndent = 6;
            toolTipTitleItem7.Text = "Sample data: 01051209\r\n";
            superToolTip5.Items.Add(toolTipTitleItem6);
            superToolTip5.Items.Add(toolTipItem5);
            superToolTip5.Items.Add(toolTipTitleItem7);
            this.addMultiSeqButton.SuperTip = superToolTip5;
            this.addMultiSeqButton.TabIndex = 10;
            this.addMultiSeqButton.Text = "Multi<br>Seq";
            this.addMultiSeqButton.Click += new System.EventHandler(this.addMultiSeqButton_Click);
            // 
            // progressBarControl1
            // 
            this.progressBarControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.progressBarControl1.Location = new System.Drawing.Point(90, 585);
            this.progressBarControl1.Name = "progressBarControl1";
            this.progressBarControl1.Size = new System.Drawing.Size(1307, 17);
            this.progressBarControl1.TabIndex = 12;
            // 
            // remMultiButton
            // 
            this.remMultiButton.AllowFocus = false;
            this.remMultiButton.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            this.remMultiButton.Appearance.Options.UseTextOptions = true;
            this.remMultiButton.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.remMultiButton.Cursor = Cursors.Hand;
            this.remMultiButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("remMultiButton.ImageOptions.Image")));
            this.remMultiButton.Location = new System.Drawing.Point(11, 188);
            this.remMultiButton.Name = "remMultiButton";
            this.remMultiButton.Size = new System.Drawing.Size(70, 35);
            toolTipTitleItem8.Text = "Treeview";
            toolTipItem6.LeftIndent = 6;
            toolTipItem6.Text = "Collapse all nodes";
            superToolTip6.Items.Add(toolTipTitleItem8);
            superToolTip6.Items.Add(toolTipItem6);
            this.remMultiButton.SuperTip = superToolTip6;
            this.remMultiButton.TabIndex = 13;
            this.remMultiButton.Text = "Ungroup<br>multi";
            this.remMultiButton.Click += new System.EventHandler(this.remMultiButton_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.savLabel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(90, 6);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1307, 60);
            this.panel1.TabIndex = 14;
            // 
            // savLabel
            // 
            this.savLabel.AllowHtmlString = true;
            this.savLabel.Appearance.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.savLabel.Appearance.Options.UseFont = true;
            this.savLabel.Appearance.Options.UseTextOptions = true;
            this.savLabel.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.savLabel.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.savLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.savLabel.Location = new System.Drawing.Point(0, 0);
            this.savLabel.Name = "savLabel";
            this.savLabel.Size = new System.Drawing.Size(75, 16);
            this.savLabel.TabIndex = 16;
            this.savLabel.Text = "labelControl1";
            // 
            // treeUncheckAllButton
            // 
            this.treeUncheckAllButton.AllowFocus = false;
            this.treeUncheckAllButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.treeUncheckAllButton.Appearance.Options.UseTextOptions = true;
            this.treeUncheckAllButton.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.treeUncheckAllButton.Cursor = Cursors.Hand;
            this.treeUncheckAllButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("treeUncheckAllButton.ImageOptions.Image")));
            this.treeUncheckAllButton.Location = new System.Drawing.Point(11, 307);
            this.treeUncheckAllButton.Name = "treeUncheckAllButton";
            this.treeUncheckAllButton.Size = new System.Drawing.Size(70, 35);
            toolTipTitleItem9.Text = "Treeview";
            toolTipItem7.LeftIndent = 6;
            toolTipItem7.Text = "Uncheck selected nodes";
            superToolTip7.Items.Add(toolTipTitleItem9);
            superToolTip7.Items.Add(toolTipItem7);
            this.treeUncheckAllButton.SuperTip = superToolTip7;
            this.treeUncheckAllButton.TabIndex = 16;
            this.treeUncheckAllButton.Text = "Uncheck selected";
            this.treeUncheckAllButton.Click += new System.EventHandler(this.treeUncheckAllButton_Click);
            // 
            // treeCheckAllButton
            // 
            this.treeCheckAllButton.AllowFocus = false;
            this.treeCheckAllButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.treeCheckAllButton.Appearance.Options.UseTextOptions = true;
            this.treeCheckAllButton.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.treeCheckAllButton.Cursor = Cursors.Hand;
            this.treeCheckAllButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("treeCheckAllButton.ImageOptions.Image")));
            this.treeCheckAllButton.Location = new System.Drawing.Point(11, 265);
            this.treeCheckAllButton.Name = "treeCheckAllButton";
            this.treeCheckAllButton.Size = new System.Drawing.Size(70, 35);
            toolTipTitleItem10.Text = "Treeview";
            toolTipItem8.LeftIndent = 6;
            toolTipItem8.Text = "Check selected nodes";
            superToolTip8.Items.Add(toolTipTitleItem10);
            superToolTip8.Items.Add(toolTipItem8);
            this.treeCheckAllButton.SuperTip = superToolTip8;
            this.treeCheckAllButton.TabIndex = 15;
            this.treeCheckAllButton.Text = "Check selected";
            this.treeCheckAllButton.Click += new System.EventHandler(this.treeCheckAllButton_Click);
            // 
            // labelControl1
            // 
            this.labelControl1.AllowHtmlString = true;
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelControl1.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Appearance.Options.UseForeColor = true;
            this.labelControl1.Appearance.Options.UseTextOptions = true;
            this.labelControl1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.labelControl1.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.labelControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.labelControl1.Location = new System.Drawing.Point(90, 567);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Padding = new System.Windows.Forms.Padding(0, 0, 0, 2);
            this.labelControl1.Size = new System.Drawing.Size(474, 18);
            this.labelControl1.TabIndex = 17;
            this.labelControl1.Text = "Press <color=Green><b>Accept</b></color> to run preparing files for AtenaTabs or <" +
    "color=Sienna><b>Quit</b></color> to close with no actions";
            // 
            // simpleButton1
            // 
            this.simpleButton1.AllowFocus = false;
            this.simpleButton1.Appearance.BackColor = System.Drawing.Color.Azure;
            this.simpleButton1.Appearance.Options.UseBackColor = true;
            this.simpleButton1.Appearance.Options.UseTextOptions = true;
            this.simpleButton1.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.simpleButton1.Cursor = Cursors.Hand;
            this.simpleButton1.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("simpleButton1.ImageOptions.Image")));
            this.simpleButton1.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.BottomCenter;
            this.simpleButton1.Location = new System.Drawing.Point(11, 6);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(70, 60);
            toolTipTitleItem11.Text = "Multiple answers question";
            toolTipItem9.LeftIndent = 6;
            toolTipItem9.Text = "Group as multiple dichotomic question";
            toolTipTitleItem12.LeftIndent = 6;
            toolTipTitleItem12.Text = "Sample data: 010010001";
            superToolTip9.Items.Add(toolTipTitleItem11);
            superToolTip9.Items.Add(toolTipItem9);
            superToolTip9.Items.Add(toolTipTitleItem12);
            this.simpleButton1.SuperTip = superToolTip9;
            this.simpleButton1.TabIndex = 18;
            this.simpleButton1.Text = "How to...";
            this.simpleButton1.Click += new System.EventHandler(simpleButton1_Click);
            // 
            // simpleButton2
            // 
            this.simpleButton2.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            this.simpleButton2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.simpleButton2.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.simpleButton2.Appearance.ForeColor = System.Drawing.Color.Sienna;
            this.simpleButton2.Appearance.Options.UseFont = true;
            this.simpleButton2.Appearance.Options.UseForeColor = true;
            this.simpleButton2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.simpleButton2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.simpleButton2.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("simpleButton2.ImageOptions.Image")));
            this.simpleButton2.Location = new System.Drawing.Point(11, 525);
            this.simpleButton2.Name = "simpleButton2";
            this.simpleButton2.Size = new System.Drawing.Size(70, 35);
            toolTipTitleItem13.Text = "SPSS Connector";
            toolTipItem10.LeftIndent = 6;
            toolTipItem10.Text = "Cancel definitions and close";
            superToolTip10.Items.Add(toolTipTitleItem13);
            superToolTip10.Items.Add(toolTipItem10);
            this.simpleButton2.SuperTip = superToolTip10;
            this.simpleButton2.TabIndex = 19;
            this.simpleButton2.Text = "Quit";
            // 
            // labelControl2
            // 
            this.labelControl2.AllowHtmlString = true;
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelControl2.Appearance.Options.UseFont = true;
            this.labelControl2.Appearance.Options.UseTextOptions = true;
            this.labelControl2.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl2.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.labelControl2.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl2.Location = new System.Drawing.Point(11, 76);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(70, 16);
            this.labelControl2.TabIndex = 20;
            this.labelControl2.Text = "Options:";
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1403, 608);
            this.Controls.Add(this.splitContainerControl1);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.simpleButton2);
            this.Controls.Add(this.simpleButton1);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.treeUncheckAllButton);
            this.Controls.Add(this.treeCheckAllButton);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.remMultiButton);
            this.Controls.Add(this.progressBarControl1);
            this.Controls.Add(this.addMultiSeqButton);
            this.Controls.Add(this.acceptButton);
            this.Controls.Add(this.treeExpandAllButton);
            this.Controls.Add(this.treeCollapseAllButton);
            this.Controls.Add(this.addMultiDichButton);
            this.MinimizeBox = false;
            this.Name = "Form1";
            this.Padding = new System.Windows.Forms.Padding(90, 6, 6, 6);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "SPSS Connector";
            this.Load += new System.EventHandler(this.Form1_Load);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeList1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeList2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
