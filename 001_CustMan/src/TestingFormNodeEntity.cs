/*
 * A borderless WinForms panel that shows one node-entity test output: the identity in a read-only
 * result box, a sortable list of scores, and, when the output uses them, a tree of assignments.
 * The constructor stores two abbreviation dictionaries that turn abbreviations into tooltip
 * descriptions. Load restores the column widths and splitter position, and closing saves them.
 * Reload clears and refills every view each time it is called, and hovering an assignment node
 * looks up that node's tooltip.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Forms;
using FendeVel.BlueFusionPP;
using FendeVel.Controls;
using FendeVel.CustMan.Properties;

namespace FendeVel.CustMan
{
    public class TestingFormNodeEntity : TestingFormBase
    {
        /// <summary>
        /// Category descriptions are read only by the hover handler. Either dictionary may be null.
        /// </summary>
        private readonly AbbrevDescDictionary categoryabbrevmapping;
        /// <summary>
        /// Gives descriptions for score rows, the result box and assignment nodes. When it is null,
        /// those tooltips are skipped.
        /// </summary>
        private readonly AbbrevDescDictionary entityabbrevmapping;
        private IContainer components;
        private ImageList imageList1;
        private Label label1;
        private TextBox textBoxResult;
        private LineUserControl horizontalLineUserControl1;
        private TreeView treeViewAssignments;
        private ListViewEx listViewScores;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private Label labelAssignments;
        private Label label2;
        private SplitContainer splitContainer1;
        private LineUserControl lineUserControl1;
        private ToolTip toolTip1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            var listViewItem3 = new ListViewItem(new[] {"col1", "col2"}, -1);
            imageList1 = new ImageList(components);
            label1 = new Label();
            textBoxResult = new TextBox();
            horizontalLineUserControl1 = new LineUserControl();
            treeViewAssignments = new TreeView();
            listViewScores = new ListViewEx();
            columnHeader1 = new ColumnHeader();
            columnHeader2 = new ColumnHeader();
            labelAssignments = new Label();
            label2 = new Label();
            splitContainer1 = new SplitContainer();
            lineUserControl1 = new LineUserControl();
            toolTip1 = new ToolTip(components);
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            SuspendLayout();
            // 
            // imageList1
            // 
            imageList1.ColorDepth = ColorDepth.Depth8Bit;
            imageList1.ImageSize = new System.Drawing.Size(16, 16);
            imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(12, 9);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(39, 17);
            label1.TabIndex = 1;
            label1.Text = "Result:";
            label1.UseCompatibleTextRendering = true;
            // 
            // textBoxResult
            // 
            textBoxResult.Anchor = (((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            textBoxResult.BackColor = System.Drawing.SystemColors.Window;
            textBoxResult.Location = new System.Drawing.Point(55, 6);
            textBoxResult.Name = "textBoxResult";
            textBoxResult.ReadOnly = true;
            textBoxResult.Size = new System.Drawing.Size(378, 20);
            textBoxResult.TabIndex = 2;
            // 
            // horizontalLineUserControl1
            // 
            horizontalLineUserControl1.Dock = DockStyle.Left;
            horizontalLineUserControl1.LineOrientation = LineOrientation.Vertical;
            horizontalLineUserControl1.Location = new System.Drawing.Point(0, 0);
            horizontalLineUserControl1.Name = "horizontalLineUserControl1";
            horizontalLineUserControl1.Size = new System.Drawing.Size(10, 119);
            horizontalLineUserControl1.TabIndex = 0;
            // 
            // treeViewAssignments
            // 
            treeViewAssignments.Anchor = (((((AnchorStyles.Top | AnchorStyles.Bottom)
                                             | AnchorStyles.Left)
                                            | AnchorStyles.Right)));
            treeViewAssignments.Location = new System.Drawing.Point(3, 20);
            treeViewAssignments.Name = "treeViewAssignments";
            treeViewAssignments.Size = new System.Drawing.Size(202, 55);
            treeViewAssignments.TabIndex = 6;
            treeViewAssignments.NodeMouseHover +=
                new TreeNodeMouseHoverEventHandler(OnNodeMouseHoverTreeAssignments);
            // 
            // listViewScores
            // 
            listViewScores.Anchor = (((((AnchorStyles.Top | AnchorStyles.Bottom)
                                       | AnchorStyles.Left)
                                      | AnchorStyles.Right)));
            listViewScores.Columns.AddRange(new[] {columnHeader1, columnHeader2});
            listViewScores.FullRowSelect = true;
            listViewScores.Items.AddRange(new[] {listViewItem3});
            listViewScores.Location = new System.Drawing.Point(0, 20);
            listViewScores.Name = "listViewScores";
            listViewScores.Size = new System.Drawing.Size(204, 55);
            listViewScores.TabIndex = 4;
            listViewScores.UseCompatibleStateImageBehavior = false;
            listViewScores.View = View.Details;
            // 
            // columnHeader1
            // 
            columnHeader1.Text = "Identity";
            // 
            // columnHeader2
            // 
            columnHeader2.Text = "Score";
            // 
            // labelAssignments
            // 
            labelAssignments.AutoSize = true;
            labelAssignments.Location = new System.Drawing.Point(3, 0);
            labelAssignments.Name = "labelAssignments";
            labelAssignments.Size = new System.Drawing.Size(72, 17);
            labelAssignments.TabIndex = 5;
            labelAssignments.Text = "Assignments:";
            labelAssignments.UseCompatibleTextRendering = true;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(4, 0);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(43, 17);
            label2.TabIndex = 3;
            label2.Text = "Scores:";
            label2.UseCompatibleTextRendering = true;
            // 
            // splitContainer1
            // 
            splitContainer1.Anchor = (((((AnchorStyles.Top | AnchorStyles.Bottom)
                                         | AnchorStyles.Left)
                                        | AnchorStyles.Right)));
            splitContainer1.FixedPanel = FixedPanel.Panel1;
            splitContainer1.Location = new System.Drawing.Point(12, 32);
            splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            splitContainer1.Panel1.Controls.Add(listViewScores);
            splitContainer1.Panel1.Controls.Add(label2);
            // 
            // splitContainer1.Panel2
            // 
            splitContainer1.Panel2.Controls.Add(treeViewAssignments);
            splitContainer1.Panel2.Controls.Add(labelAssignments);
            splitContainer1.Panel2.Controls.Add(lineUserControl1);
            splitContainer1.Size = new System.Drawing.Size(419, 75);
            splitContainer1.SplitterDistance = 207;
            splitContainer1.TabIndex = 7;
            // 
            // lineUserControl1
            // 
            lineUserControl1.Dock = DockStyle.Left;
            lineUserControl1.LineOrientation = LineOrientation.Vertical;
            lineUserControl1.Location = new System.Drawing.Point(0, 0);
            lineUserControl1.Name = "lineUserControl1";
            lineUserControl1.Size = new System.Drawing.Size(10, 75);
            lineUserControl1.TabIndex = 7;
            // 
            // TestingFormNodeEntity
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoScroll = true;
            AutoScrollMinSize = new System.Drawing.Size(254, 108);
            ClientSize = new System.Drawing.Size(443, 119);
            Controls.Add(splitContainer1);
            Controls.Add(horizontalLineUserControl1);
            Controls.Add(textBoxResult);
            Controls.Add(label1);
            FormBorderStyle = FormBorderStyle.None;
            Name = "TestingFormNodeEntity";
            Text = "TestingFormNodeEntity";
            FormClosing += OnFormClosing;
            Load += OnFormLoad;
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel1.PerformLayout();
            splitContainer1.Panel2.ResumeLayout(false);
            splitContainer1.Panel2.PerformLayout();
            splitContainer1.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        public TestingFormNodeEntity(AbbrevDescDictionary cadd, AbbrevDescDictionary eadd)
        {
            // Must run first, because it creates the tree view whose font is set below.
            InitializeComponent();
            categoryabbrevmapping = cadd;
            entityabbrevmapping = eadd;
            treeViewAssignments.Font = DataFont;
        }

        private void OnFormLoad(object sender, EventArgs e)
        {
            listViewScores.AutoSorting = true;
            LoadColumnWidths(listViewScores);

            var splitterDistance = SettingDictionary.ReadRegistryInt(SettingDictionary.Section.Application,
                                                       SettingDictionary.SettingKey.TestingFormNodeEntitySplitter);
            // A stored value of zero or below is ignored, so the designer distance of 207 stays in
            // place.
            if (splitterDistance > 0)
            {
                splitContainer1.SplitterDistance = splitterDistance; }
            // DefinitionType comes from the base form. For gender definitions the first column is
            // relabelled.
            if (DefinitionType == DefinitionType.DEFINITION_GENDER)
            {
                columnHeader1.Text = "Gender";
            }
        }

        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            SaveColumnWidths(listViewScores);
            // Reload collapses Panel2 when the output has no assignments. The distance is saved
            // only while the panel is shown.
            if (!splitContainer1.Panel2Collapsed)
            {
                SettingDictionary.WriteRegistryInt(SettingDictionary.Section.Application,
                                                   SettingDictionary.SettingKey.TestingFormNodeEntitySplitter,
                                                   splitContainer1.SplitterDistance);
            }
        }

        public override void Reload(Output output)
        {
            treeViewAssignments.Nodes.Clear();
            listViewScores.Items.Clear();
            textBoxResult.Text = string.Empty;
            // A direct cast, so null passes through to the check below, but an Output of any other
            // type throws here.
            var outputNodeEntity = (OutputNodeEntity)output;
            // Invalid output leaves every view empty and shows only the invalid-output message.
            if ((outputNodeEntity == null) || (!outputNodeEntity.Valid()))
            {
                textBoxResult.Text = Resources.TestView_OutputInvalid;
                return;
            }
            if (outputNodeEntity.UseAssignments())
            {
                splitContainer1.Panel2Collapsed = false;
                Dictionary<string, StringCollection> assignments = outputNodeEntity.GetAssignments();
                foreach (var item in assignments)
                {
                    // Each key becomes an untagged top-level node. Only the child nodes get a Tag,
                    // so hovering a top-level node clears the tooltips.
                    TreeNode treeNode1 = treeViewAssignments.Nodes.Add(item.Key);
                    foreach (var str in item.Value)
                    {
                        TreeNode treeNode2 = treeNode1.Nodes.Add(str);
                        treeNode2.Tag = str;
                    }
                }
                treeViewAssignments.ExpandAll();
            }
            else
            {
                splitContainer1.Panel2Collapsed = true;
            }


            {
                // Scores are filled whether or not assignments are used. Each row's Tag keeps the
                // raw key.
                Dictionary<string, uint> scores = outputNodeEntity.GetScores();
                foreach (var item in scores)
                {
                    ListViewItem listViewItem = listViewScores.Items.Add(item.Key);
                    listViewItem.SubItems.Add(item.Value.ToString());
                    listViewItem.Tag = item.Key;
                    if (entityabbrevmapping != null)
                    {
                        listViewItem.ToolTipText = entityabbrevmapping.GetAbbreviationDescription(item.Key);
                    }
                }

                listViewScores.ShowItemToolTips = true;

                // The identity's description becomes the tooltip of the result box.
                textBoxResult.Text = outputNodeEntity.GetIdentity();
                if (entityabbrevmapping != null)
                {
                    string desc = entityabbrevmapping.GetAbbreviationDescription(textBoxResult.Text);
                    toolTip1.SetToolTip(textBoxResult, desc);
                }
            }
        }

        private void OnNodeMouseHoverTreeAssignments(object sender, TreeNodeMouseHoverEventArgs e)
        {
            // RemoveAll also drops the result box tooltip set in Reload, not only the tree's
            // tooltip.
            if ((e == null) || (e.Node == null) || (e.Node.Tag == null) || (categoryabbrevmapping == null) ||
                (entityabbrevmapping == null))
            {
                toolTip1.RemoveAll();
                return;
            }
            string categoryAbbrv = (string)e.Node.Tag;
            string desc = string.Empty;
            // A tag such as "AB (XY)" gives beg=2 and end=6. The text before the bracket, "AB", is
            // looked up as a category and the bracketed "XY" as an entity, which yields "catdesc
            // (entdesc)".
            if (categoryAbbrv.Contains(" ("))
            {
                int beg = categoryAbbrv.IndexOf(" (");
                int end = categoryAbbrv.IndexOf(")", beg + 2);
                string abbrv = categoryAbbrv.Substring(0, beg);
                string entityabbrev = categoryAbbrv.Substring(beg + 2, (end - (beg + 2)));

                string desc1 = categoryabbrevmapping.GetAbbreviationDescription(abbrv);
                string desc2 = entityabbrevmapping.GetAbbreviationDescription(entityabbrev);
                desc = desc1 + " (" + desc2 + ")";
            }
            else
            {
                // A plain tag is tried as an entity first and falls back to the category
                // dictionary only when that returns an empty string.
                desc = entityabbrevmapping.GetAbbreviationDescription(categoryAbbrv);
                if (desc.Length == 0)
                {
                    desc = categoryabbrevmapping.GetAbbreviationDescription(categoryAbbrv);
                }
            }
            // The tooltip belongs to the whole tree control, so each hover replaces the previous
            // text.
            toolTip1.SetToolTip(treeViewAssignments, desc);
        }
    }
}
