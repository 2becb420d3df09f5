/*
 * Runs in one of two modes chosen by the constructor, and the form's Load event picks the path. In
 * the file mode, an SPSS .sav file is read into a checkable tree of variables. The user can group
 * neighbouring variables into multi-answer questions or split them apart again, and value labels
 * are shown beside the tree. Accept turns the tree into definitions on the shared
 * SPSSConnectorClass instance and writes the XML, .var, .job and data files. In the VAR mode, a
 * saved XML definition is loaded and parsed against given VAR text, and the form closes at once.
 * Callers read the output through getResults after the form closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

using SpssLib.DataReader;
using SpssLib.SpssDataset;

using static SPSSConnector.Helpers;
using GlobalSettings;


namespace SPSSConnector
{
    public partial class Form1 : XtraForm
    {
        /// <summary>
        /// Only one of the .sav path or the VAR path is set, by the constructor. Form1_Load tests
        /// which one is non-empty to choose the mode.
        /// </summary>
        private string sSAVFileName = string.Empty,
                       sVARFileName = string.Empty,
                       sVARContents = string.Empty;
        /// <summary>
        /// Opened over the .sav stream in doReadSPSS. Each tree node's Tag holds one of its
        /// Variable objects.
        /// </summary>
        private SpssReader spssDataset;
        /// <summary>
        /// Output handed back by getResults. It stays empty if the form closes without Accept or
        /// the VAR path.
        /// </summary>
        private List<string> _result = new List<string>();
        /// <summary>
        /// State shared by both modes. doReadSPSS fills the file name, date and column widths, and
        /// Accept adds the variable and definition lists before writing files. doTestVAR swaps the
        /// whole instance for the deserialized one.
        /// </summary>
        private SPSSConnectorClass SPSSCon = new SPSSConnectorClass();

        /// <summary>
        /// pars[0] is the .sav path in "readSPSS" mode. In "processVAR" mode, pars[0] is the VAR
        /// file name and pars[1] its text. Any other mode leaves both paths empty, so Load does
        /// nothing and the form just shows empty trees.
        /// </summary>
        public Form1(string mode, string[] pars)
        {
            switch (mode)
            {
                case "readSPSS":
                    sSAVFileName = pars[0];
                    break;
                case "processVAR":
                    sVARFileName = pars[0];
                    sVARContents = pars[1];
                    break;
            }
            InitializeComponent();
        }

        /// <summary>
        /// Holds the parsed VAR lines after processVAR mode. After Accept it holds a header line
        /// followed by the .var and .job paths.
        /// </summary>
        public List<string> getResults()
        {
            return _result;
        }

        /// <summary>
        /// Work starts here rather than in the constructor, because the trees and labels only exist
        /// after InitializeComponent and the form is being shown.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            if (sSAVFileName != string.Empty)
            {
                doReadSPSS();
            }
            else if (sVARFileName != string.Empty)
            {
                doTestVAR();
            }
        }

        /// <summary>
        /// The .xml next to the VAR file is rewritten on disk, so its root element names
        /// SPSSConnectorClass and matches the serializer type. It is then deserialized into SPSSCon
        /// and used to parse the VAR text. Close is called during Load, so the form never stays on
        /// screen in this mode.
        /// </summary>
        private void doTestVAR()
        {
            XmlSerializer SpssSerializer = new XmlSerializer(typeof(SPSSConnectorClass));
            // patch means type namespace fix
            File.WriteAllText(Path.ChangeExtension(sVARFileName, ".xml"), File.ReadAllText(Path.ChangeExtension(sVARFileName, ".xml")).Replace("SPSSConnector xmlns", "SPSSConnectorClass xmlns").Replace("</SPSSConnector>", "</SPSSConnectorClass>"));
            FileStream SpssAtFileStream = new FileStream(Path.ChangeExtension(sVARFileName, ".xml"), FileMode.Open);
            SPSSCon = (SPSSConnectorClass)SpssSerializer.Deserialize(SpssAtFileStream);
            SpssAtFileStream.Close();
            _result = SPSSCon.parseVAR(sVARFileName, sVARContents, VarModes.text);
            Close();
        }

        /// <summary>
        /// Sets up both trees and then adds one top-level node per SPSS variable, in file order. By
        /// column index, treeList1 holds 0 ID, 1 Type, 2 Label, 3 Statistics (hidden) and 4 usage.
        /// The other methods read and write these columns by index, so the order of the Columns.Add
        /// calls must stay as it is.
        /// </summary>
        private void doReadSPSS()
        {
            // tree2 (selected node)
            treeList2.BeginUpdate();
            treeList2.OptionsView.AutoWidth = false;
            treeList2.OptionsView.ShowCheckBoxes = false;

            TreeListColumn valuesColumn = treeList2.Columns.Add();
            valuesColumn.Caption = "Value";
            valuesColumn.VisibleIndex = 0;
            TreeListColumn labelColumn = treeList2.Columns.Add();
            labelColumn.Caption = "Label";
            labelColumn.VisibleIndex = 1;

            treeList2.AutoFillColumn = labelColumn;
            treeList2.EndUpdate();

            // tree1 (data file)
            treeList1.BeginUpdate();
            treeList1.OptionsView.AutoWidth = false;
            treeList1.OptionsView.ShowCheckBoxes = true;

            TreeListColumn idColumn = treeList1.Columns.Add();
            idColumn.Caption = "ID";
            idColumn.VisibleIndex = 1;
            TreeListColumn typeColumn = treeList1.Columns.Add();
            typeColumn.Caption = "Type";
            typeColumn.VisibleIndex = 2;
            TreeListColumn lablColumn = treeList1.Columns.Add();
            lablColumn.Caption = "Label";
            lablColumn.VisibleIndex = 3;
            treeList1.AutoFillColumn = lablColumn;
            TreeListColumn coverColumn = treeList1.Columns.Add();
            coverColumn.Caption = "Statistics";
            coverColumn.VisibleIndex = 4;
            treeList1.EndUpdate();

            // Index 4 is the usage column that updateAtenaTabsColumnOfNode and
            // treeList1_AfterCheckNode write into.
            TreeListColumn atenaTabsColumn = treeList1.Columns.Add();
            atenaTabsColumn.Caption = "AtenaTabs";
            atenaTabsColumn.VisibleIndex = 5;

            string sFormat = string.Empty;
            treeList1.BeginUnboundLoad();

            SPSSCon.savName = Path.GetFileName(sSAVFileName);
            SPSSCon.savDate = SPSSCon.extractSPSSSavDate(sSAVFileName);

            using (FileStream fileStream = new FileStream(sSAVFileName, FileMode.Open, FileAccess.Read, FileShare.Read, 20 * 1024, FileOptions.SequentialScan))
            {
                spssDataset = new SpssReader(fileStream);
                foreach (var variable in spssDataset.Variables)
                {
                    // Stores { 0, field width, decimal places } per variable name, for later use
                    // by SPSSCon when it builds columns and data.
                    SPSSCon.spssColumns[variable.Name] = new int[3] { 0, variable.WriteFormat.FieldWidth, variable.WriteFormat.DecimalPlaces };
                    // Builds the Type text from format letter, width and decimals, for example
                    // type F, width 8, decimals 2 gives "F8.2".
                    sFormat = string.Format("{0}{1}", variable.WriteFormat.FormatType.ToString(), variable.WriteFormat.FieldWidth.ToString() + "." + variable.WriteFormat.DecimalPlaces.ToString());
                    TreeListNode node = treeList1.AppendNode(new object[] {
                        variable.Name,
                        sFormat,
                        GlobalSettings.helpers.prepareLabel(variable.Label),
                        "",
                        variable.WriteFormat.FormatType.ToString() == "A" ? "text" : "single"
                    }, null);
                    // The Variable object in Tag is what tells variable nodes apart from group
                    // nodes, which have a null Tag, everywhere else in the form.
                    node.Tag = variable;
                }
                savLabel.Text = string.Format("Loaded SPSS data file name (*sav): <b>{0}</b>", Path.GetFileName(sSAVFileName));
                // Records.Count() walks the records to count respondents.
                savLabel.Text += string.Format("\r\nRecords (respondents): <b>{0}</b>; Variables: <b>{1}</b>", spssDataset.Records.Count().ToString(), spssDataset.Variables.Count.ToString());
                savLabel.Text += "\r\n<size=7>" +
                                 "\r\n<size=10><color=DarkGreen>< < Read how to work with SPSS Connector";
            }
            
            treeList1.EndUnboundLoad();
            // Every variable starts checked, and then text variables are unchecked again, so by
            // default only non-text variables are in use.
            treeList1.CheckAll();
            foreach (TreeListNode node in treeList1.Nodes)
            {
                if ((node.Tag as Variable).Type.ToString() == "Text") node.Checked = false;
            }
            idColumn.BestFit();
            // The extra pixels after BestFit leave room for the checkbox and tree indent in the ID
            // column and for padding in Type.
            idColumn.Width += 52;
            typeColumn.BestFit();
            typeColumn.Width += 20;
            coverColumn.Visible = false;
            atenaTabsColumn.BestFit();
        }

        /// <summary>
        /// Returns the longest common prefix of the selected nodes' text in column colIdx,
        /// uppercased first if asked. For example, "q5_1", "Q5_2" and "Q5_10" give "Q5_" when
        /// uppercased. One selected node returns its own text, and once the prefix is empty it
        /// stays empty. At least one node must be selected, because Selection[0] is read first.
        /// </summary>
        private string getSelectionCommonStr(int colIdx, bool upperCase)
        {
            string retVal = string.Empty;
            string fst = (upperCase ? treeList1.Selection[0].GetDisplayText(treeList1.Columns[colIdx]).ToUpper() : treeList1.Selection[0].GetDisplayText(treeList1.Columns[colIdx]));

            for (int i = 1; i < treeList1.Selection.Count; i++)
            {
                retVal = (upperCase ? treeList1.Selection[i].GetDisplayText(treeList1.Columns[colIdx]).ToUpper() : treeList1.Selection[i].GetDisplayText(treeList1.Columns[colIdx]));

                int maxLen = Math.Min(fst.Length, retVal.Length);
                string cmn = string.Empty;
                for (int j = 0; j < maxLen; j++)
                {
                    if (fst[j] != retVal[j])
                    {
                        break;
                    }
                    else
                    {
                        cmn += (fst[j].ToString());
                    }
                }
                // The running prefix only shrinks, so each later node is compared with what is
                // left.
                fst = cmn;
            }

            return fst;
        }

        private void treeList1_CustomDrawNodeCheckBox(object sender, CustomDrawNodeCheckBoxEventArgs e)
        {
            // Marking the event handled for child nodes stops the default drawing, so only
            // top-level nodes show a checkbox. Members of a group follow the group's check state
            // instead.
            e.Handled = ((e.Node.Level > 0) ? true : false);
        }

        private void treeList1_NodeCellStyle(object sender, GetCustomNodeCellStyleEventArgs e)
        {
            // A null Tag marks a group node, which is drawn bold maroon.
            if (e.Node.Tag != null)
            {
                if (e.Node.Level == 0)
                {
                    // Text variables are dark green, whole-number formats are navy and formats
                    // with decimals are cornflower blue.
                    e.Appearance.ForeColor = (e.Node.Tag as SpssLib.SpssDataset.Variable).Type.ToString() == "Text" ? System.Drawing.Color.DarkGreen : (e.Node.Tag as SpssLib.SpssDataset.Variable).WriteFormat.DecimalPlaces == 0 ? System.Drawing.Color.Navy : System.Drawing.Color.CornflowerBlue;
                }
                else if (e.Node.Level > 0)
                {
                    e.Appearance.ForeColor = System.Drawing.Color.DarkGray;
                }
            }
            else
            {
                e.Appearance.FontStyleDelta = FontStyle.Bold;
                e.Appearance.ForeColor = System.Drawing.Color.Maroon;
            }
        }

        /// <summary>
        /// Fills the right tree with the focused variable's value labels. Focusing a group node
        /// leaves the previous list in place, and a variable with no labels leaves the list empty.
        /// </summary>
        private void treeList1_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            if (e.Node != null && e.Node.Tag != null)
            {
                var variable = e.Node.Tag as SpssLib.SpssDataset.Variable;
                if (variable != null)
                {
                    treeList2.ClearNodes();
                    foreach (var label in variable.ValueLabels)
                    {
                        treeList2.AppendNode(new object[] { label.Key, label.Value }, null);
                    }
                }
            }
        }

        private void treeList1_SelectionChanged(object sender, EventArgs e)
        {
            // Grouping needs at least two selected nodes, all top-level variables. One child or
            // group in the selection disables both group buttons.
            bool isEnabled = (treeList1.Selection.Count > 1);
            if (isEnabled)
            {
                for (int i = 0; i < treeList1.Selection.Count; i++)
                {
                    if (treeList1.Selection[i].Level > 0 || treeList1.Selection[i].Tag == null)
                    {
                        isEnabled = false;
                        break;
                    }
                }
            }
            addMultiDichButton.Enabled = addMultiSeqButton.Enabled = isEnabled;
            // With one node selected, Ungroup is enabled only for a group. With several selected
            // it keeps its last state, and with none it is disabled.
            remMultiButton.Enabled = treeList1.Selection.Count == 1 ? treeList1.Selection[0].HasChildren : (treeList1.Selection.Count > 0 && remMultiButton.Enabled);
        }

        private void addMultiDichButton_Click(object sender, EventArgs e)
        {
            // FindNodes returns the selection in tree order, so sel[0] is the topmost selected
            // node and marks where the new group goes.
            TreeListNode[] sel = treeList1.FindNodes(node => node.Selected == true);
            treeList1.BeginUpdate();
            int selIdx = treeList1.GetNodeIndex(sel[0]);
            // The group gets the uppercased common prefix of the IDs and the common prefix of the
            // labels. Columns 1 and 4 carry "multi dich", which Accept reads back to choose the
            // group type.
            TreeListNode nd = treeList1.AppendNode(new object[] { getSelectionCommonStr(0, true), "multi dich", getSelectionCommonStr(2, false), "", "multi dich" }, null);
            // The group is first appended at the end and then moved to the first selected node's
            // position, so it takes that place in the list.
            treeList1.SetNodeIndex(nd, treeList1.GetNodeIndex(sel[0]));
            for (int i = 0; i < sel.Length; i++)
            {
                treeList1.MoveNode(sel[i], nd);
            }
            treeList1.Selection.Clear();
            nd.Expand();
            nd.Selected = true;
            nd.Checked = true;
            treeList1.TopVisibleNodeIndex = treeList1.GetVisibleIndexByNode(nd);
            // false is passed because this method already holds BeginUpdate on treeList1.
            updateAtenaTabsColumn(false);
            treeList1.EndUpdate();
            treeCollapseAllButton.Enabled = treeExpandAllButton.Enabled = true;
        }

        /// <summary>
        /// Checks before grouping that the variables' file indexes run without gaps, each width is
        /// below 10, and all widths are equal. For example, indexes 4, 5, 6 with width 2 are
        /// accepted, while 4 and 6 fail the order check. The first failing rule shows a message and
        /// leaves the tree unchanged.
        /// </summary>
        private void addMultiSeqButton_Click(object sender, EventArgs e)
        {
            TreeListNode[] sel = treeList1.FindNodes(node => node.Selected == true);
            Variable fst = sel[0].Tag as Variable;
            int selIdx = fst.Index;
            int fwd = fst.WriteFormat.FieldWidth;
            Variable varb;
            for (int i = 1; i < sel.Length; i++)
            {
                varb = sel[i].Tag as Variable;
                if (selIdx == varb.Index - 1)
                {
                    selIdx = varb.Index;
                }
                else
                {
                    MessageBox.Show("Selected variables are not in continous order!", "Unproper variables selection", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (fwd >= 10 || varb.WriteFormat.FieldWidth >= 10)
                {
                    MessageBox.Show("Selected variables data field widths cannot be greater than 9!", "Unproper variables selection", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (fwd != varb.WriteFormat.FieldWidth)
                {
                    MessageBox.Show("Selected variables have not same data field widths!", "Unproper variables selection", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            treeList1.BeginUpdate();
            int selIdx2 = treeList1.GetNodeIndex(sel[0]);
            TreeListNode nd = treeList1.AppendNode(new object[] { getSelectionCommonStr(0, true), "multi seq", getSelectionCommonStr(2, false), "", "multi seq" }, null);
            treeList1.SetNodeIndex(nd, treeList1.GetNodeIndex(sel[0]));
            for (int i = 0; i < sel.Length; i++)
            {
                treeList1.MoveNode(sel[i], nd);
            }
            treeList1.Selection.Clear();
            nd.Expand();
            nd.Selected = true;
            nd.Checked = true;
            treeList1.TopVisibleNodeIndex = treeList1.GetVisibleIndexByNode(nd);
            updateAtenaTabsColumn(false);
            treeList1.EndUpdate();
            treeCollapseAllButton.Enabled = treeExpandAllButton.Enabled = true;
        }

        /// <summary>
        /// Moves each child of the selected group back to the top level, one at a time, always
        /// taking the current first child. Each child goes in front of the first top-level
        /// variable, or other group, that holds a larger file index. This rebuilds file order. For
        /// example, with top-level 3, group(4,5,6), 7, each child lands before 7, giving 3, group,
        /// 4, 5, 6, 7. The empty group is then removed.
        /// </summary>
        private void remMultiButton_Click(object sender, EventArgs e)
        {
            treeList1.BeginUpdate();
            int rowsCnt = treeList1.Selection[0].Nodes.Count;
            for (int i = 0; i < rowsCnt; i++)
            {
                bool inserted = false;
                int rowIdx = (treeList1.Selection[0].Nodes[0].Tag as Variable).Index;
                for (int j = 0; j < treeList1.Nodes.Count; j++)
                {
                    // Another group counts as a position if any of its members has a larger file
                    // index than the child being moved. The selected group itself is skipped.
                    if (treeList1.Nodes[j].HasChildren && treeList1.Nodes[j] != treeList1.Selection[0])
                    {
                        int iii = treeList1.Nodes[j].Nodes.Count;
                        for (int k = 0; k < iii; k++)
                        {
                            Variable var = treeList1.Nodes[j].Nodes[k].Tag as Variable;
                            if (rowIdx < var.Index)
                            {
                                treeList1.MoveNode(treeList1.Selection[0].Nodes[0], treeList1.Selection[0].ParentNode, false, j);
                                inserted = true;
                                break;
                            }
                        }
                        if (inserted) break;
                    }
                    else if (treeList1.Nodes[j].Tag != null)
                    {
                        Variable var = treeList1.Nodes[j].Tag as Variable;
                        if (rowIdx < var.Index)
                        {
                            treeList1.MoveNode(treeList1.Selection[0].Nodes[0], treeList1.Selection[0].ParentNode, false, j);
                            break;
                        }
                    }
                    else if (j == treeList1.Nodes.Count - 1)
                    {
                        treeList1.MoveNode(treeList1.Selection[0].Nodes[0], treeList1.Selection[0].ParentNode, false, treeList1.GetNodeIndex(treeList1.Selection[0]));
                        break;
                    }
                }
            }
            treeList1.Selection[0].Remove();
            updateAtenaTabsColumn(false);
            treeList1.EndUpdate();
            // Collapse and Expand stay enabled only while some group node is left.
            bool isCollapsable = false;
            for (int i = 0; i < treeList1.Nodes.Count; i++)
            {
                if (treeList1.Nodes[i].HasChildren)
                {
                    isCollapsable = true; break;
                }
            }
            treeCollapseAllButton.Enabled = treeExpandAllButton.Enabled = isCollapsable;
        }

        private void treeCollapseAllButton_Click(object sender, EventArgs e)
        {
            treeList1.CollapseAll();
        }

        private void treeExpandAllButton_Click(object sender, EventArgs e)
        {
            treeList1.ExpandAll();
        }

        /// <summary>
        /// Builds one definition per top-level node, in tree order. A plain variable becomes type
        /// "SNG", or "TEK" if it is text. A group becomes "MVM" for "multi dich" and "MVS"
        /// otherwise, and each member variable is added with the group's check state. Dots in IDs
        /// become underscores, so "Q1.a" becomes "Q1_a".
        /// </summary>
        private void acceptButton_Click(object sender, EventArgs e)
        {
            progressBarControl1.Position = 0;

            #region variables and definitions preparation
            for (int i = 0; i < treeList1.Nodes.Count; i++)
            {
                if (treeList1.Nodes[i].Level == 0 && treeList1.Nodes[i].Tag != null)
                {
                    SPSSCon.varsAT.Add(new varAT((Variable)treeList1.Nodes[i].Tag, treeList1.Nodes[i].Checked));
                    defAT d = new defAT();
                    d.id = treeList1.Nodes[i].GetDisplayText(0).Replace(".", "_");
                    d.label = treeList1.Nodes[i].GetDisplayText(2);
                    d.type = (treeList1.Nodes[i].Tag as Variable).Type.ToString() != "Text" ? "SNG" : "TEK";
                    d.enabled = treeList1.Nodes[i].Checked;
                    d.varsIdAT.Add(treeList1.Nodes[i].GetDisplayText(0));
                    SPSSCon.defsAT.Add(d);
                }
                else if (treeList1.Nodes[i].HasChildren)
                {
                    defAT d = new defAT();
                    d.id = treeList1.Nodes[i].GetDisplayText(0).Replace(".", "_");
                    d.label = treeList1.Nodes[i].GetDisplayText(2);
                    d.type = treeList1.Nodes[i].GetDisplayText(1) == "multi dich" ? "MVM" : "MVS";
                    d.enabled = treeList1.Nodes[i].Checked;
                    for (int j = 0; j < treeList1.Nodes[i].Nodes.Count; j++)
                    {
                        SPSSCon.varsAT.Add(new varAT((Variable)treeList1.Nodes[i].Nodes[j].Tag, treeList1.Nodes[i].Checked));
                        d.varsIdAT.Add(treeList1.Nodes[i].Nodes[j].GetDisplayText(0));
                    }
                    SPSSCon.defsAT.Add(d);
                }
            }
            #endregion
            // The output base name sits in the .sav folder, with dots and spaces turned into
            // underscores. For example, "My survey.v2.sav" gives "My_survey_v2.tmp". The .var and
            // .job files take the same base with their own extensions.
            string sVarFile = Path.Combine(Path.GetDirectoryName(sSAVFileName), Path.GetFileNameWithoutExtension(sSAVFileName).Replace(".", "_").Replace(" ", "_") + ".tmp");

            // The XML is saved before setColumns and the file writers run. The data file's
            // progress is shown on the progress bar, but its path is not added to the results.
            SPSSCon.saveXML(sVarFile);
            SPSSCon.setColumns();

            _result.Add("SPSS Converter Output Files");
            SPSSCon.saveVAR(Path.ChangeExtension(sVarFile, ".var"), false);
            _result.Add(Path.ChangeExtension(sVarFile, ".var"));
            SPSSCon.saveJOB(Path.ChangeExtension(sVarFile, ".job"));
            _result.Add(Path.ChangeExtension(sVarFile, ".job"));
            SPSSCon.saveDAT(sSAVFileName, sVarFile, progressBarControl1);
            Close();
        }

        /// <summary>
        /// Applies to every selected node, children included. Column 4 is then recomputed for the
        /// whole tree.
        /// </summary>
        private void treeCheckAllButton_Click(object sender, EventArgs e)
        {
            treeList1.BeginUpdate();
            foreach (TreeListNode node in treeList1.Selection.OfType<TreeListNode>())
            {
                treeList1.SetNodeCheckState(node, CheckState.Checked);
            }
            updateAtenaTabsColumn(false);
            treeList1.EndUpdate();
        }

        private void treeUncheckAllButton_Click(object sender, EventArgs e)
        {
            treeList1.BeginUpdate();
            foreach (TreeListNode node in treeList1.Selection.OfType<TreeListNode>())
            {
                treeList1.SetNodeCheckState(node, CheckState.Unchecked);
            }
            updateAtenaTabsColumn(false);
            treeList1.EndUpdate();
        }

        /// <summary>
        /// Runs after a checkbox changes and keeps column 4 in step for variable nodes. Group
        /// nodes, with a null Tag, are left alone here.
        /// </summary>
        private void treeList1_AfterCheckNode(object sender, NodeEventArgs e)
        {
            if (e.Node != null && e.Node.Tag != null)
            {
                e.Node.SetValue(4, e.Node.Checked ? "single" : "not used");
            }
        }

        /// <summary>
        /// Walks the top level and one level of children. Pass true only when the caller does not
        /// already hold BeginUpdate on treeList1.
        /// </summary>
        private void updateAtenaTabsColumn(bool bLockUpdate)
        {
            if (bLockUpdate) treeList1.BeginUpdate();
            foreach (TreeListNode node in treeList1.Nodes.OfType<TreeListNode>())
            {
                // Parents are updated before their children, because each child copies its
                // parent's freshly set column 4 text.
                updateAtenaTabsColumnOfNode(node);
                if (node.HasChildren)
                {
                    foreach (TreeListNode mvarNode in node.Nodes.OfType<TreeListNode>())
                    {
                        updateAtenaTabsColumnOfNode(mvarNode);
                    }
                }
            }
            if (bLockUpdate) treeList1.EndUpdate();
        }

        /// <summary>
        /// A child copies its group's value. An unchecked top-level node gets "not used". A checked
        /// group gets its Type text, and a checked variable gets "text" for format A and otherwise
        /// "single".
        /// </summary>
        private void updateAtenaTabsColumnOfNode(TreeListNode node)
        {
            if (node.ParentNode != null)
            {
                node.SetValue(4, node.ParentNode.GetDisplayText(4));
            }
            else
            {
                if (!node.Checked)
                {
                    node.SetValue(4, "not used");
                }
                else
                {
                    if (node.HasChildren)
                    {
                        node.SetValue(4, node.GetDisplayText(1));
                    }
                    else
                    {
                        Variable var = node.Tag as Variable;
                        node.SetValue(4, var.WriteFormat.FormatType.ToString() == "A" ? "text" : "single");
                    }
                }
            }
        }

        /// <summary>
        /// Opens the usage guide by creating the guide command handler and running it.
        /// </summary>
        private void simpleButton1_Click(object sender, EventArgs e)
        {
            DORVERIO.Developer.Common.App.CommandHandlers.SPSSConnectorGuideCommandHandler SPSSConnectorGuideCommandHandler = new DORVERIO.Developer.Common.App.CommandHandlers.SPSSConnectorGuideCommandHandler();
            SPSSConnectorGuideCommandHandler.Execute();
        }
    }
}
