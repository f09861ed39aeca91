/*
 * Wraps an ActiveX diagram control in a WinForms UserControl that shows definition nodes, groups
 * and notes, and keeps the diagram and the model objects in step. CreateNode, CreateGroup and
 * CreateNote add each model object, its wrapper and its diagram node to a shared three-way
 * mapping. Every later diagram callback uses that mapping to get from a diagram node back to the
 * model. The diagram is owner-drawn: OnOwnerDrawDiagram picks a painting routine by wrapper type,
 * and that routine uses the model's colors, titles and status icons. Moves and resizes are written
 * back to the model, or undone when ReadOnly is set; selection, mouse-down, delete and
 * double-click are raised again as this control's own events, and hovered or right-clicked nodes
 * get tooltips and per-type context menus. Callers construct the control, call Initialize, and
 * then create nodes so that each link source exists before its targets.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using AxDIALib;
using DIALib;
using FendeVel.BlueFusionPP;
using FendeVel.Windows.Forms;

namespace FendeVel.CustMan
{
    using TransparentControl = FendeVel.Controls.TransparentControl;

    /// <summary>
    /// Hosts the ActiveX diagram docked to fill the control, plus an optional transparent overlay
    /// that is added only while a non-default cursor is set.
    /// </summary>
    public class DIACtrlEx : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Context menus keyed by node type. OnPopupNodeMenuDiagram looks up the exact runtime type
        /// first and then only its direct base type.
        /// </summary>
        private Dictionary<System.Type, ContextMenuStrip> contexts = new Dictionary<System.Type, ContextMenuStrip>();

        /// <summary>
        /// Lower bounds applied to a group's diagram node after the user resizes it;
        /// OnNodeResizedDiagram raises any smaller width or height to these values.
        /// </summary>
        private const int minGroupWidth = 146;
        private const int minGroupHeight = 45;

        private System.Windows.Forms.ToolTip toolTipInvalid;
        private System.ComponentModel.IContainer components;
        private AxDIACtrl axDIACtrl1;

        /// <summary>
        /// Subscriber delegates behind the custom event accessors below; keeping them in fields
        /// lets the handlers in this class test them for null and invoke them directly.
        /// </summary>
        private SelectedEventHandler selected;
        private System.Windows.Forms.MouseEventHandler NodeMouseDown; 
        private ObjectChangedEventHandler nodeMoved;
        private ObjectChangedEventHandler NodeRemove;
        private System.EventHandler ShowProps;
        private bool diareadonly;
        public event SelectedEventHandler SelectionChangedDIACtrlEx
        {
            add { this.selected += value; }
            remove { this.selected -= value; }
        }
        public event System.Windows.Forms.MouseEventHandler MouseDownDIACtrlEx
        {
            add { this.NodeMouseDown += value; }
            remove { this.NodeMouseDown -= value; }
        }
        public event ObjectChangedEventHandler NodeMovedDIACtrlEx
        {
            add { this.nodeMoved += value; }
            remove { this.nodeMoved -= value; }
        }
        public event ObjectChangedEventHandler NodeRemoveDIACtrlEx
        {
            add { this.NodeRemove += value; }
            remove { this.NodeRemove -= value; }
        }
        public event System.EventHandler ShowProperties
        {
            add { this.ShowProps += value; }
            remove { this.ShowProps -= value; }
        }

        /// <summary>
        /// Overlay laid over the diagram by SetCursor; its MouseDown is forwarded as a diagram
        /// mouse-down, so clicks still reach subscribers while it covers the diagram.
        /// </summary>
        private TransparentControl cursorcontainer = new TransparentControl();

        /// <summary>
        /// Shared lookup between model DefNode, wrapper DIACtrlObject and DIALib.DIANode; every
        /// handler below translates through it, so an object must be added here before its diagram
        /// events can be handled.
        /// </summary>
        public DIAObjectMapping mapping = new DIAObjectMapping();
        private DefNode lastselected;  // the previously selected node of this diagram.
        private DefNode nowselected;   // the currently selected node of this diagram.
        /// <summary>
        /// Set when the control gains focus and cleared after the next reported selection; while
        /// set, reselecting the same node is still passed to subscribers.
        /// </summary>
        private bool focusing;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the overlay is released only if it is
            // a child control at that moment.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DIACtrlEx));
            this.toolTipInvalid = new System.Windows.Forms.ToolTip(this.components);
            this.axDIACtrl1 = new AxDIALib.AxDIACtrl();
            ((System.ComponentModel.ISupportInitialize)(this.axDIACtrl1)).BeginInit();
            this.SuspendLayout();
            // 
            // toolTipInvalid
            // 
            this.toolTipInvalid.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Error;
            this.toolTipInvalid.ToolTipTitle = "Invalid Node";
            // 
            // axDIACtrl1
            // 
            this.axDIACtrl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.axDIACtrl1.Enabled = true;
            this.axDIACtrl1.Location = new System.Drawing.Point(0, 0);
            this.axDIACtrl1.Name = "axDIACtrl1";
            this.axDIACtrl1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axDIACtrl1.OcxState")));
            this.axDIACtrl1.Size = new System.Drawing.Size(220, 260);
            this.axDIACtrl1.TabIndex = 0;
            this.axDIACtrl1.OnPopupMenuOnNode += new AxDIALib._IDIACtrlEvents_OnPopupMenuOnNodeEventHandler(this.OnPopupNodeMenuDiagram);
            this.axDIACtrl1.OnNodeResized += new AxDIALib._IDIACtrlEvents_OnNodeResizedEventHandler(this.OnNodeResizedDiagram);
            this.axDIACtrl1.OnMouseDown += new AxDIALib._IDIACtrlEvents_OnMouseDownEventHandler(this.OnMouseDownDiagram);
            this.axDIACtrl1.OnOwnerDraw += new AxDIALib._IDIACtrlEvents_OnOwnerDrawEventHandler(this.OnOwnerDrawDiagram);
            this.axDIACtrl1.OnDblClickOnNode += new AxDIALib._IDIACtrlEvents_OnDblClickOnNodeEventHandler(this.OnDblClickDiagramNode);
            this.axDIACtrl1.OnMouseMove += new AxDIALib._IDIACtrlEvents_OnMouseMoveEventHandler(this.OnMouseMoveDiagram);
            this.axDIACtrl1.OnSelectionChanged += new System.EventHandler(this.OnSelectionChangedDiagram);
            this.axDIACtrl1.OnNodeMoved += new AxDIALib._IDIACtrlEvents_OnNodeMovedEventHandler(this.OnNodeMovedDiagram);
            // 
            // DIACtrlEx
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.axDIACtrl1);
            this.Name = "DIACtrlEx";
            this.Size = new System.Drawing.Size(220, 260);
            this.Enter += new EventHandler(this.OnFocusEnterDiagram);
            ((System.ComponentModel.ISupportInitialize)(this.axDIACtrl1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Builds the designer layout and wires the ActiveX events, then hooks the overlay's
        /// MouseDown; appearance and key handling wait for Initialize.
        /// </summary>
        public DIACtrlEx()
        {
            InitializeComponent();
            this.cursorcontainer.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDownCursorContainer);       
        }

        /// <summary>
        /// Sets the diagram's look and behaviour and attaches the key handlers. Each call adds
        /// PreviewKeyDown and OnKeyPressed handlers again, so calling it twice would handle every
        /// key twice.
        /// </summary>
        public void Initialize()
        {
            this.axDIACtrl1.SetAppearanceStyle("PFD");
            this.axDIACtrl1.SetViewType(1);
            this.axDIACtrl1.Orientation = "VerticalOrientation";
            this.axDIACtrl1.ToolTipDelayTime = 0;
            this.axDIACtrl1.ToolTipDisplayTime = 200;
            this.axDIACtrl1.ZoomFactor = 1.0;
            this.axDIACtrl1.NodeSeparationSpace = 5;
            this.axDIACtrl1.BackColor = Color.FromArgb(247, 247, 247);
            this.axDIACtrl1.SetEnabled("ToolTips", true);
            this.axDIACtrl1.SetEnabled("TreeViewHotSpots", true);
            this.axDIACtrl1.SetEnabled("SelectableLinks", false);
            this.axDIACtrl1.SetEnabled("FocusRect", false);
            this.axDIACtrl1.SetEnabled("LayoutChanges", false);
            this.axDIACtrl1.SetStyle("Selection", "PFDSelect");
            this.axDIACtrl1.SetStyle("SelectionVisual", "HighlightAlsoSelectionVisual");
            this.axDIACtrl1.SetStyle("SelectionVisual", "NormalSelectionVisual");
            this.axDIACtrl1.Scroll("0", "0", 0, 0);
            this.axDIACtrl1.SetSingleSelectionMode(true);
            this.axDIACtrl1.PreviewKeyDown += new PreviewKeyDownEventHandler(this.OnDIAPreviewKeyDown);

            this.axDIACtrl1.OnKeyPressed += new AxDIALib._IDIACtrlEvents_OnKeyPressedEventHandler(this.OnDIAKeyPressed);

            // The mask keeps only the low 24 bits before the value is passed to SetColor; both
            // literals here already fit in 24 bits, so the mask leaves them unchanged.
            uint lColor = 0xffcc00;
            lColor &= 0xFFFFFF;
            this.axDIACtrl1.SetColor("Selection", lColor);
            lColor = 0x00FF00FF;
            lColor &= 0xFFFFFF;
            this.axDIACtrl1.SetColor("OwnerDrawTransparent", lColor);
         
            // Setting Cross and then Default sizes and places the overlay over the diagram and
            // then detaches it again, so no overlay is present after setup.
            this.SetCursor(Cursors.Cross);
            this.SetCursor(Cursors.Default);
        }
        /// <summary>
        /// Clears nowselected but keeps lastselected, so GetLastSelectedNode still returns the node
        /// chosen before this call.
        /// </summary>
        public void UnSelectAllNodes()
        {
            this.axDIACtrl1.UnSelectAllNodes();
            this.nowselected = null;
        }
        /// <summary>
        /// Does nothing when the diagram has no nodes. Otherwise it removes the selection, the
        /// layout and every mapping entry together, so no stale mapping lookup remains; the
        /// selection fields are not reset.
        /// </summary>
        public void Clear()
        {
            if (this.axDIACtrl1.GetAllNodes().Count > 0)
            {
                this.axDIACtrl1.UnSelectAllNodes();
                this.axDIACtrl1.ClearLayout();
                this.mapping.Clear();
                this.Refresh();
            }
        }
        /// <summary>
        /// Refreshes the ActiveX diagram before the UserControl itself, so the hosted diagram
        /// repaints as part of the same call.
        /// </summary>
        public override void Refresh()
        {
            this.axDIACtrl1.Refresh();
            base.Refresh();
        }
        /// <summary>
        /// Asks the diagram only for an owner-draw pass, which raises OnOwnerDrawDiagram again for
        /// the nodes without changing layout.
        /// </summary>
        public void Redraw()
        {
            this.axDIACtrl1.RefreshOwnerDraw();
        }
        /// <summary>
        /// Records the selection fields before telling the diagram to select, with the flag true;
        /// CreateGroup passes false when it gathers a group's children.
        /// </summary>
        public void SelectNode(DIACtrlObject node)
        {
            this.lastselected = this.nowselected;
            this.nowselected = this.mapping.GetDefByCtrl(node);
            this.axDIACtrl1.SelectNode(node.DIANode, true);
        }
        /// <summary>
        /// Returns only the top-left of the visible region in diagram coordinates; width and height
        /// are discarded. OnMouseMoveDiagram subtracts the same origin to convert a node position
        /// into control coordinates.
        /// </summary>
        public Point GetScrolledAmount()
        {
            int x = 0;
            int y = 0;
            int width = 0;
            int height = 0;
            this.axDIACtrl1.GetViewable(ref x, ref y, ref width, ref height);

            return new Point(x, y);

        }

        /// <summary>
        /// Checked by the move and resize handlers, which write the stored model geometry back onto
        /// the diagram node instead of accepting the change.
        /// </summary>
        public bool ReadOnly
        {
            get
            {
                return this.diareadonly;
            }
            set
            {
                this.diareadonly = value;
            }
        }

        /// <summary>
        /// Get the last selection definition node, this method is valid only for "selection changed" notification.
        /// </summary>
        /// <returns>The last selected definition node, null if current doesn't have one.</returns>
        public DefNode GetLastSelectedNode()
        {
            // Set from nowselected each time SelectNode or OnSelectionChangedDiagram runs.
            return this.lastselected;
        }

        /// <summary>
        /// Get the current selection definition node, this method is valid only for "selection changed" notification.
        /// </summary>
        public DefNode GetCurrentSelectedNode()
        {
            return this.nowselected;
        }

        /// <summary>
        /// Creates the wrapper, registers it in the mapping, and then links each incoming node to
        /// it. The source's wrapper is looked up by its model node, so every node returned by
        /// GetInconnects must already have been created through this control.
        /// </summary>
        public DIACtrlNodeEx CreateNode(DefNode defnode)
        {
            DIACtrlNodeEx ctrlnode = new DIACtrlNodeEx(this.axDIACtrl1, defnode);

            this.mapping.Add(defnode, ctrlnode, ctrlnode.DIANode);
            List<DefNode> incs = defnode.GetInconnects();
            foreach (DefNode inc in incs)
            {
                DIACtrlObject iNode = this.mapping.GetCtrlByDef(inc);
                iNode.CreateLink(ctrlnode, false);
            }
            return ctrlnode;
        }

        /// <summary>
        /// Builds a group either expanded, with all its children placed in the diagram, or
        /// collapsed, with none of them placed. Group types outside the six checked below always
        /// count as used, so they are expanded.
        /// </summary>
        public DIACtrlGroup CreateGroup(Group defnode)
        {
            //
            //if group used, we should expand all child nodes of current group.
            //
            bool expand = true;


            // Exact type comparisons are used, so a subclass of one of these six types keeps
            // expand set to true.
            if (defnode.GetType().Equals(typeof(GroupExtraction)))
            {
                expand = ((GroupExtraction)defnode).GetUsed();
            }
            else if (defnode.GetType().Equals(typeof(GroupTokenGender)))
            {
                expand = ((GroupTokenGender)defnode).GetUsed();
            }
            else if (defnode.GetType().Equals(typeof(GroupTokenMatch)))
            {
                expand = ((GroupTokenMatch)defnode).GetUsed();
            }
            else if (defnode.GetType().Equals(typeof(GroupTokenMatchCat)))
            {
                expand = ((GroupTokenMatchCat)defnode).GetUsed();
            }
            else if (defnode.GetType().Equals(typeof(GroupTokenStandardization)))
            {
                expand = ((GroupTokenStandardization)defnode).GetUsed();
            }
            else if (defnode.GetType().Equals(typeof(GroupWordAnalysis)))
            {
                expand = ((GroupWordAnalysis)defnode).GetUsed();
            }

            if (expand == true)
            {
                // Each child is first assigned to this group with its position in the list (0, 1,
                // 2 …), before any child is created, so the group and index are set by the time
                // each child is built.
                List<DefNode> nodeList = defnode.GetNodes();
                int i = 0;
                foreach (DefNode node in nodeList)
                {
                    node.SetGroup(defnode, i);
                    i++;
                }

                // Only children whose direct base type is DefNode or Group are created, with
                // nested groups recursing into CreateGroup; children with any other base type are
                // not placed.
                foreach (DefNode node in nodeList)
                {
                    if (node.GetType().BaseType == typeof(DefNode))
                    {
                        this.CreateNode(node);
                    }
                    else if (node.GetType().BaseType == typeof(Group))
                    {
                        this.CreateGroup((Group)node);
                    }
                }
               
                // Every child's diagram node is selected with the flag false. The children stay
                // selected while the DIACtrlGroup is constructed on the next line, and the
                // selection is cleared right after it.
                nodeList = defnode.GetNodes();
                foreach (DefNode nowDefNode in nodeList)
                {
                    DIACtrlObject ctrlnode = this.mapping.GetCtrlByDef(nowDefNode);
                    this.axDIACtrl1.SelectNode(ctrlnode.DIANode, false);
                }
            }
            DIACtrlGroup groupnode = new DIACtrlGroup(this.axDIACtrl1, defnode);
            this.axDIACtrl1.UnSelectAllNodes();

            // The group is mapped only after its children, so links below connect incoming nodes
            // to the group's own diagram node.
            this.mapping.Add(defnode, groupnode, groupnode.DIANode);

            List<DefNode> incs = defnode.GetInconnects();
            foreach (DefNode inc in incs)
            {
                DIACtrlObject iNode = this.mapping.GetCtrlByDef(inc);
                iNode.CreateLink(groupnode, false);
            }

            // Collapsing comes after the links are made, so a group built from an unused
            // definition still gets its incoming links.
            if (!expand)
                groupnode.Collapse();

            return groupnode;
        }

        public DIACtrlNote CreateNote(Note note)
        {
            DIACtrlNote notesnode = new DIACtrlNote(this.axDIACtrl1, note);
            this.mapping.Add(note, notesnode, notesnode.DIANode);
            return notesnode;
        }

        /// <summary>
        /// Called by the diagram for each owner-drawn node. It wraps the supplied device context in
        /// a Graphics and chooses a painter by the wrapper's exact type; nodes not found in the
        /// mapping and other wrapper types are left unpainted.
        /// </summary>
        private void OnOwnerDrawDiagram(object sender, AxDIALib._IDIACtrlEvents_OnOwnerDrawEvent e)
        {
            try
            {
                System.Drawing.Graphics dc = System.Drawing.Graphics.FromHdc(new IntPtr(e.lDC));
                if (dc == null)
                    return;

                System.Drawing.Rectangle rc = new System.Drawing.Rectangle(e.lLeft, e.lRight, e.lWidth, e.lHeight);

                int lx = 0, ly = 0, lwidth = 0, lheight = 0;
                this.axDIACtrl1.GetViewable(ref lx, ref ly, ref lwidth, ref lheight);

                DIACtrlObject node = this.mapping.GetCtrlByDIA(e.pINode);
                if (node != null)
                {
                    if (node.GetType().Equals(typeof(DIACtrlNodeEx)))
                    {
                        this.OwnerDrawNode((DIACtrlNodeEx)node, rc, dc);
                    }
                    else if (node.GetType().Equals(typeof(DIACtrlGroup)))
                    {
                        this.OwnerDrawGroup((DIACtrlGroup)node, rc, dc);
                    }
                    else if (node.GetType().Equals(typeof(DIACtrlNote)))
                    {
                        this.OwnerDrawNote((DIACtrlNote)node, rc, dc);
                    }
                }
            }
            catch (BFExceptionSingle excep)
            {
                // Failures are reported in a message box instead of propagating back into the
                // ActiveX event; both catch blocks show the same resource message.
                PopupMessageBox.Error(Properties.Resources.DiagramView_FailOwnerDraw, excep);
            }
            catch (Exception excep)
            {
                PopupMessageBox.Error(Properties.Resources.DiagramView_FailOwnerDraw, excep);
            }
        }

        /// <summary>
        /// Paints a definition node: parent-colored background, a rounded box split into a 20-pixel
        /// title band and a white detail area, the title and subtext, a row of status icons, and
        /// the border. Null nodes are skipped entirely.
        /// </summary>
        private void OwnerDrawNode(DIACtrlNodeEx node, Rectangle r, Graphics dc)
        {
            DefNode defnode = this.mapping.GetDefByCtrl(node);

            if (defnode.GetNull())
            {
                return;
            }

            // fill background
            Group parent = defnode.GetGroup();
            // A top-level node sits on white; a grouped node is painted over its parent group's
            // background color so the square corners outside the rounded box match the group. The
            // uint color is read as a 32-bit ARGB value, so its top byte becomes the alpha.
            Color backColor = Color.White;
            if (parent != null)
            {
                try
                {
                    uint color = parent.GetBackgroundColor();
                    backColor = Color.FromArgb((int)color);
                }
                catch (System.ArgumentOutOfRangeException)
                {
                    backColor = System.Drawing.Color.White;
                }
            }
            Rectangle pRectangle = new Rectangle(r.Left, r.Top, r.Left + r.Width, r.Top + r.Height);
            SolidBrush parentbrush = new SolidBrush(backColor);
            dc.FillRectangle(parentbrush, pRectangle);
            parentbrush.Dispose();

            // circle rect
            Rectangle arcrc = new Rectangle(r.Left, r.Top, r.Left + r.Width - 1, r.Top + r.Height - 1);

            // path
            GraphicsPath path = GetRoundedRect(arcrc, 4);

            //fill title
            Color nodeBackColor;
            // Falls back to red for the title band if building the color raises
            // ArgumentOutOfRangeException, while the background fallback above is white.
            try
            {
                uint nodecolor = defnode.GetBackgroundColor();
                nodeBackColor = Color.FromArgb((int)nodecolor);
            }
            catch (System.ArgumentOutOfRangeException)
            {
                nodeBackColor = System.Drawing.Color.Red;
            }
            SolidBrush brush = new SolidBrush(nodeBackColor);
            // Intersecting the band rectangles with the rounded path keeps the fill inside the
            // rounded corners; the title band covers the top 20 pixels and the detail area starts
            // 20 pixels down.
            Rectangle titlerc = new Rectangle(r.Left, r.Top, r.Left + r.Width, r.Top + 20);
            Region titleregion = new Region(titlerc);
            titleregion.Intersect(path);
            dc.FillRegion(brush, titleregion);
            brush.Dispose();

            //fill white
            SolidBrush bg = new SolidBrush(Color.White);
            Rectangle detailrc = new Rectangle(r.Left, r.Top + 20, r.Left + r.Width, r.Height - 20);
            Region detailregion = new Region(detailrc);
            detailregion.Intersect(path);
            dc.FillRegion(bg, detailregion);
            bg.Dispose();

            //text title
            SolidBrush bText = new SolidBrush(Color.Black);
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;
            format.Trimming = StringTrimming.EllipsisCharacter;
            format.LineAlignment = StringAlignment.Center;
            format.FormatFlags = StringFormatFlags.NoWrap;
            Rectangle textRc = new Rectangle(r.Left, r.Top, r.Left + r.Width, r.Top + 20);
            dc.DrawString(defnode.GetTitle(), this.Font, bText, textRc, format);

            //subtext
            string subtext = string.Empty;
            // GetSubtext returns a status code: 1, 2 and 3 replace the text with the matching
            // resource message, and any other code keeps what GetSubtext wrote. An empty result
            // draws nothing.
            int ret = defnode.GetSubtext(1, ref subtext);
            if (ret == 1)
            {
                subtext = Properties.Resources.TreeItem_None;
            }
            if (ret == 2)
            {
                subtext = Properties.Resources.DiagramView_FailUnknownVaultFileType;
            }
            if (ret == 3)
            {
                subtext = Properties.Resources.DiagramView_FailVaultFileNotFound;
            }
            Rectangle subTextRect = new Rectangle(r.Left + 2, titlerc.Bottom + 2, r.Left + r.Width - 4, 18);
            if (subtext.Length > 0)
            {
                dc.DrawString(subtext, this.Font, bText, subTextRect, format);
            }
            bText.Dispose();

            //icons
            int offsetX = titlerc.Left + 4;
            // Icons sit in one row under the subtext, 18 pixels apart, in the fixed order comment,
            // invalid, deprecated, disabled. Only those that apply take a slot, so with a comment
            // and a disabled flag they land at Left+4 and Left+22.
            string comment = defnode.GetComment();
            if (comment.Length > 0)
            {
                Point point = new Point(offsetX, subTextRect.Bottom);
                offsetX += 18;
                dc.DrawImage(Properties.Resources.note2, point);
            }
            string errorMsg = string.Empty;
            if (!defnode.GetValid(ref errorMsg))
            {
                Point point = new Point(offsetX, subTextRect.Bottom);
                offsetX += 18;
                dc.DrawImage(Properties.Resources.Error, point);
            }
            string deprecateMsg = string.Empty;
            if (defnode.GetDeprecated(ref deprecateMsg))
            {
                Point point = new Point(offsetX, subTextRect.Bottom);
                offsetX += 18;
                dc.DrawImage(Properties.Resources.definition_deprecated, point);
            }
            if (defnode.GetDisabled())
            {
                Point point = new Point(offsetX, subTextRect.Bottom);
                offsetX += 18;
                dc.DrawImage(Properties.Resources.delete_enable, point);
            }

            //border
            Color nodeBorderColor;
            // The border color falls back to red like the title band. The pen draws both the
            // rounded outline and the divider under the title band.
            try
            {
                uint nodecolor = defnode.GetBorderColor();
                nodeBorderColor = Color.FromArgb((int)nodecolor);
            }
            catch (System.ArgumentOutOfRangeException)
            {
                nodeBorderColor = System.Drawing.Color.Red;
            }
            Pen borderpen = new Pen(nodeBorderColor);
            dc.DrawPath(borderpen, path);

            dc.DrawLine(borderpen, new Point(r.Left, titlerc.Bottom), new Point(r.Left + r.Width, titlerc.Bottom));

            borderpen.Dispose();
        }

        /// <summary>
        /// Paints a note as a filled rectangle with a border, three short diagonal lines in the
        /// bottom-right corner, and its title as wrapped text.
        /// </summary>
        private void OwnerDrawNote(DIACtrlNote node, Rectangle r, Graphics dc)
        {
            Note defnode = (Note)this.mapping.GetDefByCtrl(node);

            //fill background
            Rectangle pRectangle = new Rectangle(r.Left, r.Top, r.Left + r.Width, r.Top + r.Height);
            // The white fill covers the whole cell first, so the note's own fill and border are
            // painted on a known background.
            SolidBrush backbrush = new SolidBrush(Color.White);
            dc.FillRectangle(backbrush, pRectangle);
            backbrush.Dispose();

            // fill note
            Color backColorNode;
            try
            {
                uint backColorInt = defnode.GetBackgroundColor();
                backColorNode = Color.FromArgb((int)backColorInt);
            }
            catch (System.ArgumentOutOfRangeException)
            {
                backColorNode = System.Drawing.Color.Red;
            }
            SolidBrush brush = new SolidBrush(backColorNode);
            Rectangle entry = new Rectangle(r.Left, r.Top, r.Left + r.Width - 1, r.Top + r.Height - 1);
            dc.FillRectangle(brush, entry);
            brush.Dispose();

            // border
            Color borderColor;
            try
            {
                uint borderColorInt = defnode.GetBorderColor();
                borderColor = Color.FromArgb((int)borderColorInt);
            }
            catch (System.ArgumentOutOfRangeException)
            {
                borderColor = System.Drawing.Color.Red;
            }
            Pen border = new Pen(borderColor);
            dc.DrawRectangle(border, entry);

            // border zoom
            Point ptA = new Point(r.Left + r.Width - 14, r.Top + r.Height - 4);
            // The three diagonals run 14, 10 and 6 pixels in from the bottom-right corner, forming
            // the corner grip; OwnerDrawGroup draws the same grip on expanded groups.
            Point ptD = new Point(r.Left + r.Width - 4, r.Top + r.Height - 14);
            dc.DrawLine(border, ptA, ptD);
            ptA = new Point(r.Left + r.Width - 10, r.Top + r.Height - 4);
            ptD = new Point(r.Left + r.Width - 4, r.Top + r.Height - 10);
            dc.DrawLine(border, ptA, ptD);
            ptA = new Point(r.Left + r.Width - 6, r.Top + r.Height - 4);
            ptD = new Point(r.Left + r.Width - 4, r.Top + r.Height - 6);
            dc.DrawLine(border, ptA, ptD);

            border.Dispose();

            // write
            Rectangle entryWrite = new Rectangle(entry.Left + 4, entry.Top + 14, entry.Width - 8, entry.Height - 14);
            // The text starts 4 pixels in from each side and 14 from the top; unlike node titles,
            // no NoWrap flag is set, so long note text wraps and is trimmed with an ellipsis.
            SolidBrush bText = new SolidBrush(Color.Black);
            StringFormat format = new StringFormat();
            format.Trimming = StringTrimming.EllipsisCharacter;
            format.LineAlignment = StringAlignment.Near;
            format.Alignment = StringAlignment.Near;
            dc.DrawString(defnode.GetTitle(), this.Font, bText, entryWrite, format);
            bText.Dispose();
        }
        /// <summary>
        /// Paints a group as a rounded box with status icons and a title in the top row, and an
        /// expand or collapse image at the top-right.
        /// </summary>
        private void OwnerDrawGroup(DIACtrlGroup node, Rectangle r, Graphics dc)
        {
            Group defnode = (Group)this.mapping.GetDefByCtrl(node);

            //background
            Group parent = defnode.GetGroup();
            System.Drawing.Color backColor = System.Drawing.Color.White;
            if (parent != null)
            {
                try
                {
                    uint color = parent.GetBackgroundColor();
                    backColor = System.Drawing.Color.FromArgb((int)color);
                }
                catch (System.ArgumentOutOfRangeException)
                {
                    backColor = System.Drawing.Color.White;
                }
            }
            Rectangle pRectangle = new System.Drawing.Rectangle(r.Left, r.Top, r.Left + r.Width, r.Top + r.Height);
            SolidBrush parentbrush = new SolidBrush(backColor);
            dc.FillRectangle(parentbrush, pRectangle);
            parentbrush.Dispose();

            // fill inner color
            System.Drawing.Color nodeBackColor;
            // A group that is not used is drawn in WhiteSmoke with a LightGray border whatever its
            // stored colors, so inactive groups look greyed out.
            try
            {
                if (defnode.Used())
                {
                    uint nodecolor = defnode.GetBackgroundColor();
                    nodeBackColor = System.Drawing.Color.FromArgb((int)nodecolor);
                }
                else
                {
                    nodeBackColor = System.Drawing.Color.WhiteSmoke;
                }
            }
            catch (System.ArgumentOutOfRangeException)
            {
                nodeBackColor = System.Drawing.Color.Red;
            }

            // circle rect
            Rectangle arcrc = new System.Drawing.Rectangle(r.Left, r.Top, r.Left + r.Width - 1, r.Top + r.Height - 1);

            // path
            GraphicsPath path = GetRoundedRect(arcrc, 4);
            // GetRoundedRect returns null when the box is too small for a 4-pixel radius, for
            // example under 8 pixels high. The group is then drawn as a plain filled rectangle and
            // the method returns early, without border, icons or title.
            if (path == null)
            {
                SolidBrush brushErr = new SolidBrush(nodeBackColor);
                dc.FillRectangle(brushErr, arcrc);
                brushErr.Dispose();
                return;
            }

            // path fill
            SolidBrush brush = new SolidBrush(nodeBackColor);
            dc.FillPath(brush, path);
            brush.Dispose();

            // border color
            System.Drawing.Color nodeBorderColor;
            try
            {
                if (defnode.Used())
                {
                    uint nodecolor = defnode.GetBorderColor();
                    nodeBorderColor = System.Drawing.Color.FromArgb((int)nodecolor);
                }
                else
                {
                    nodeBorderColor = Color.LightGray;
                }
            }
            catch (System.ArgumentOutOfRangeException)
            {
                nodeBorderColor = Color.Red;
            }

            // path border
            Pen borderpen = new System.Drawing.Pen(nodeBorderColor);
            dc.DrawPath(borderpen, path);

            // icons
            int writeOffsetX = 0;
            // Group icons start at the top-left corner and each one pushes the title 20 pixels to
            // the right; with both the comment and the error icon the title starts 40 pixels in.
            string comment = defnode.GetComment();
            if (comment.Length > 0)
            {
                Point point = new Point(arcrc.Left + 2, arcrc.Top + 2);
                dc.DrawImage(Properties.Resources.note2, point);
                writeOffsetX = 20;
            }

            string errorMsg = string.Empty;
            if (!defnode.GetValid(ref errorMsg))
            {
                Point point = new Point(arcrc.Left + writeOffsetX + 2, arcrc.Top + 2);
                dc.DrawImage(Properties.Resources.Error, point);
                writeOffsetX += 20;
            }

            //title
            SolidBrush bText = new System.Drawing.SolidBrush(Color.Black);
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;
            format.Trimming = StringTrimming.EllipsisCharacter;
            format.LineAlignment = StringAlignment.Center;
            format.FormatFlags = StringFormatFlags.NoWrap;
            // The title rectangle also leaves 20 pixels on the right for the expand/collapse image
            // drawn below.
            Rectangle textRc = new Rectangle(r.Left + writeOffsetX, r.Top, r.Left + r.Width - writeOffsetX - 20, r.Top + 20);
            dc.DrawString(defnode.GetTitle(), this.Font, bText, textRc, format);
            bText.Dispose();

            // draw expand/collapse icon
            if (node.IsExpanded())
            {
                // Expanded groups show the minimize image plus the resize grip; collapsed groups
                // show only the maximize image.
                dc.DrawImage(Properties.Resources.minimize, new Point(r.Left + r.Width - 20, r.Top + 2));

                // resize indicator
                Point ptA = new Point(r.Left + r.Width - 14, r.Top + r.Height - 4);
                Point ptD = new Point(r.Left + r.Width - 4, r.Top + r.Height - 14);
                dc.DrawLine(borderpen, ptA, ptD);
                ptA = new Point(r.Left + r.Width - 10, r.Top + r.Height - 4);
                ptD = new Point(r.Left + r.Width - 4, r.Top + r.Height - 10);
                dc.DrawLine(borderpen, ptA, ptD);
                ptA = new Point(r.Left + r.Width - 6, r.Top + r.Height - 4);
                ptD = new Point(r.Left + r.Width - 4, r.Top + r.Height - 6);
                dc.DrawLine(borderpen, ptA, ptD);
            }
            else
            {
                dc.DrawImage(Properties.Resources.maximize, new Point(r.Left + r.Width - 20, r.Top + 2));
            }

            borderpen.Dispose();
        }

        /// <summary>
        /// Builds a closed path for a rectangle with rounded corners. A radius of zero or less
        /// gives a plain rectangle. A radius of at least half the shorter side gives null: with a
        /// height of 6, a radius of 4 reaches 3 and returns null.
        /// </summary>
        private GraphicsPath GetRoundedRect(RectangleF baseRect, float radius)
        {
            if (radius <= 0.0F)
            {
                GraphicsPath mPath = new GraphicsPath();
                mPath.AddRectangle(baseRect);
                mPath.CloseFigure();
                return mPath;
            }

            if (radius >= (Math.Min(baseRect.Width, baseRect.Height) / 2.0))
            {
                return null;
            }

            float diameter = radius * 2.0F;
            System.Drawing.SizeF sizeF = new System.Drawing.SizeF(diameter, diameter);
            RectangleF arc = new RectangleF(baseRect.Location, sizeF);

            // Arcs go clockwise from the top-left corner (180°), through the top-right (270°) and
            // bottom-right (0°), to the bottom-left (90°). The same arc rectangle is moved to each
            // corner, and CloseFigure supplies the straight edges between them.
            GraphicsPath path = new GraphicsPath();
            path.AddArc(arc, 180, 90);

            arc.X = baseRect.Right - diameter;
            path.AddArc(arc, 270, 90);

            arc.Y = baseRect.Bottom - diameter;
            path.AddArc(arc, 0, 90);

            arc.X = baseRect.Left;
            path.AddArc(arc, 90, 90);

            path.CloseFigure();

            return path;
        }

        /// <summary>
        /// In read-only mode, copies the model's stored position and size back onto the diagram
        /// node to undo the resize. Otherwise it applies the minimum group size and writes the new
        /// geometry back through NodeMoved with resize set to true.
        /// </summary>
        private void OnNodeResizedDiagram(object sender, AxDIALib._IDIACtrlEvents_OnNodeResizedEvent e)
        {
            DIALib.DIANode ctlnode = e.pINode;
            DefNode node = this.mapping.GetDefByDIA(ctlnode);

            if (this.diareadonly)
            {
                ctlnode.X = node.GetXCoord();
                ctlnode.Y = node.GetYCoord();
                ctlnode.Width = (int)node.GetWidth();
                ctlnode.Height = (int)node.GetHeight();
                return;
            }


            DIACtrlObject ctrlnode = this.mapping.GetCtrlByDIA(e.pINode);
            // Only group wrappers are clamped; a group dragged to 100×30 is stored as 146×45,
            // while plain nodes and notes keep whatever size the user chose.
            if (ctrlnode.GetType().Equals(typeof(DIACtrlGroup)))
            {
                if (ctlnode.Width < minGroupWidth)
                {
                    ctlnode.Width = minGroupWidth;
                }
                if (ctlnode.Height < minGroupHeight)
                {
                    ctlnode.Height = minGroupHeight;
                }
            }
            this.NodeMoved(ctlnode, true);
        }

        /// <summary>
        /// Compares the diagram position with the stored model position. A zero offset means
        /// nothing moved and the event is ignored; otherwise the single-child parent rule below is
        /// applied before the geometry is written back.
        /// </summary>
        private void OnNodeMovedDiagram(object sender, AxDIALib._IDIACtrlEvents_OnNodeMovedEvent e)
        {
            DIALib.DIANode ctlnode = e.pINode;
            DefNode node = this.mapping.GetDefByDIA(ctlnode);

            if (this.diareadonly)
            {
                ctlnode.X = node.GetXCoord();
                ctlnode.Y = node.GetYCoord();
                ctlnode.Width = (int)node.GetWidth();
                ctlnode.Height = (int)node.GetHeight();
                return;
            }

            // The offset is the drag distance, for example a node stored at (100,50) now at
            // (130,40) gives (30,-10), and a lone child's parent at (80,20) is moved to (110,10).
            int offsetX = ctlnode.X - node.GetXCoord();
            int offsetY = ctlnode.Y - node.GetYCoord();
            if (offsetX == 0 && offsetY == 0)
            {
                return;
            }

            // if parent group has only current node, we will move it as same as current node.
            Group parent = node.GetGroup();
            if (parent != null)
            {
                if (parent.GetNodes().Count == 1)
                {
                    DIALib.DIANode ctlnode2 = this.mapping.GetCtrlByDef(parent).DIANode;
                    int x2 = parent.GetXCoord();
                    int newX2 = x2 + offsetX;

                    ctlnode2.X = newX2;

                    int y2 = parent.GetYCoord();
                    int newY2 = y2 + offsetY;

                    ctlnode2.Y = newY2;
                }
            }

            this.NodeMoved(ctlnode, false);
        }

        /// <summary>
        /// Copies diagram geometry into the model. It walks from the node's group up through every
        /// enclosing group, storing each one's current position and size, since the diagram may
        /// have moved or grown them. It then stores the node's own geometry, unless the node is
        /// null, and raises NodeMovedDIACtrlEx.
        /// </summary>
        private void NodeMoved(DIALib.DIANode ctlnode, bool resize)
        {
            DefNode node = this.mapping.GetDefByDIA(ctlnode);

            Group group;
            for (group = node.GetGroup(); group != null; group = group.GetGroup())
            {
                DIALib.DIANode ctlNode2 = this.mapping.GetCtrlByDef(group).DIANode;
                // The resize flag is passed through unchanged to both coordinate setters: true
                // from the resize handler and false from move and delete.
                group.SetXCoord(ctlNode2.X, resize);
                group.SetYCoord(ctlNode2.Y, resize);
                group.SetWidth((uint)ctlNode2.Width);
                group.SetHeight((uint)ctlNode2.Height);
            }

            if (!node.GetNull())
            {
                node.SetXCoord(ctlnode.X, resize);
                node.SetYCoord(ctlnode.Y, resize);
                node.SetWidth((uint)ctlnode.Width);
                node.SetHeight((uint)ctlnode.Height);
            }

            if (this.nodeMoved != null)
            {
                this.nodeMoved(node);
            }
        }

        /// <summary>
        /// Re-raises a diagram mouse-down as a MouseEventArgs with MouseButtons.None, one click and
        /// zero wheel delta; only the coordinates are carried over, so subscribers cannot tell
        /// which button was pressed.
        /// </summary>
        private void OnMouseDownDiagram(object sender, AxDIALib._IDIACtrlEvents_OnMouseDownEvent e)
        {
            if (this.NodeMouseDown != null)
            {
                this.NodeMouseDown(this, new MouseEventArgs(MouseButtons.None, 1, e.lX, e.lY, 0));
            }
        }

        /// <summary>
        /// Shows a tooltip for the node under the pointer. The tooltip is hidden when the pointer
        /// is over empty space or an unmapped node, or when the anchor falls outside the control,
        /// and it is left alone while the same node is already shown.
        /// </summary>
        private void OnMouseMoveDiagram(object sender, AxDIALib._IDIACtrlEvents_OnMouseMoveEvent e)
        {
            DIALib.DIANode ctlnode = this.axDIACtrl1.GetNodeAtPoint(e.lX, e.lY);
            if (ctlnode == null)
            {
                this.HideTooltip();
                return;
            }

            DefNode node = this.mapping.GetDefByDIA(ctlnode);
            if (node == null)
            {
                this.HideTooltip();
                return;
            }

            if (IsShown(node))
            {
                return;
            }

            // The anchor sits 10 pixels in from the node's top-right corner. Subtracting the
            // visible origin turns diagram coordinates into control coordinates; with the view
            // scrolled to (200,0), a node edge at X=250 gives X=50.
            Point point = new System.Drawing.Point(ctlnode.X + ctlnode.Width - 10, ctlnode.Y + 10);

            int x = 0;
            int y = 0;
            int width = 0;
            int height = 0;
            this.axDIACtrl1.GetViewable(ref x, ref y, ref width, ref height);
            point.X -= x;
            point.Y -= y;

            if (point.Y < 0 || point.X < 0 || point.Y > Height || point.X > Width)
            {
                this.HideTooltip();
                return;
            }

            string errorMsg = string.Empty;
            // A valid node gets a plain tooltip with its title, its subtext path when GetSubtext
            // returns 0 with text, and a deprecation line that names the message when one is
            // given. An invalid node gets the error-styled tooltip holding only the validation
            // message.
            if (node.GetValid(ref errorMsg))
            {
                string msg = node.GetTitle();

                string vaultpath = string.Empty;
                int ret = node.GetSubtext(1, ref vaultpath);

                if (ret == 0 && vaultpath.Length > 0)
                    msg += Environment.NewLine + vaultpath;

                string deprecateMsg = string.Empty;
                bool deprecated = node.GetDeprecated(ref deprecateMsg);
                if (deprecated)
                {
                    if (deprecateMsg.Length > 0)
                    {
                        msg += Environment.NewLine;
                        msg += string.Format(Properties.Resources.Tooltip_deprecated_named, deprecateMsg);
                    }
                    else
                    {
                        msg += Environment.NewLine;
                        msg += Properties.Resources.Tooltip_deprecated_blank;
                    }
                }

                this.ShowTooltip(false, msg, node, point);
            }
            else
            {
                this.ShowTooltip(true, errorMsg, node, point);
            }
        }

        /// <summary>
        /// Runs on every diagram selection change and also directly from the context-menu handler.
        /// Without subscribers it returns right after clearing nowselected, so in that case the
        /// current selection is not recorded.
        /// </summary>
        private void OnSelectionChangedDiagram(object sender, System.EventArgs e)
        {
            //
            // record selection to utility.
            //
            this.lastselected = this.nowselected;
            this.nowselected = null;
            if (this.selected == null)
            {
                return;
            }

            // An empty selection and an unmapped node both notify subscribers with null.
            DIALib.DIANodes ctrlnodes = this.axDIACtrl1.GetSelectedNodes();
            if (ctrlnodes.Count == 0)
            {
                this.selected(null);
                return;
            }

            // Only the first selected diagram node is used; Initialize puts the diagram into
            // single-selection mode.
            System.Collections.IEnumerator enumerator = ctrlnodes.GetEnumerator();
            enumerator.MoveNext();
            DIALib.DIANode ctrlnode = (DIALib.DIANode)enumerator.Current;

            FendeVel.BlueFusionPP.DefNode node = this.mapping.GetDefByDIA(ctrlnode);
            if (node == null)
            {
                this.selected(null);
                return;
            }
            this.nowselected = node;

            //
            // ignore same selection.
            //
            if (this.lastselected != null && this.nowselected != null && !focusing)
            {
                if (this.lastselected.Equals(this.nowselected))
                {
                    return;
                }
            }
            // The focus flag lets exactly one repeated selection through after the control is
            // entered, and is cleared once any selection is reported.
            focusing = false;

            this.selected(node);
        }

        /// <summary>
        /// Overlay coordinates match the diagram's, since SetCursor places the overlay at the
        /// diagram's location with its client size.
        /// </summary>
        private void OnMouseDownCursorContainer(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.OnMouseDownDiagram(this, new AxDIALib._IDIACtrlEvents_OnMouseDownEvent(e.X, e.Y));
        }

        /// <summary>
        /// Forwards the diagram's key code as a character to this control's OnKeyPress, so KeyPress
        /// subscribers on the UserControl receive keys pressed inside the diagram.
        /// </summary>
        private void OnDIAKeyPressed(object sender, AxDIALib._IDIACtrlEvents_OnKeyPressedEvent e)
        {
            this.OnKeyPress(new KeyPressEventArgs((char)e.lKeyCode));
        }

        private void OnDIAPreviewKeyDown(object sender, System.Windows.Forms.PreviewKeyDownEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Delete)
                {
                    this.OnKeyDownDelete();
                }
                // Every key is marked as input, not only Delete, so keys such as arrows and Tab go
                // to the diagram instead of being used for form navigation.
                e.IsInputKey = true;
            }
            catch (BFExceptionSingle excep)
            {
                PopupMessageBox.Error(Properties.Resources.DiagramView_FailKeyDown, excep);
            }
            catch (Exception excep)
            {
                PopupMessageBox.Error(Properties.Resources.DiagramView_FailKeyDown, excep);
            }
        }

        /// <summary>
        /// Deletes every selected node by kind. A note is removed here, from its definition and
        /// from the diagram, and the remaining geometry is written back. A node whose direct base
        /// type is DefNode is passed to NodeRemoveDIACtrlEx for the owner to remove. Other kinds,
        /// including groups, are not touched.
        /// </summary>
        private void OnKeyDownDelete()
        {
            DIALib.DIANodes nodes = this.axDIACtrl1.GetSelectedNodes();
            foreach (DIALib.DIANode node in nodes)
            {
                DefNode dNode = this.mapping.GetDefByDIA(node);
                DIACtrlObject cNode = this.mapping.GetCtrlByDIA(node);
                Definition def = dNode.GetDefinition();
                // After a note is removed, the owner-draw pass is refreshed and subscribers are
                // told the selection is now empty.
                if (dNode.GetType().Equals(typeof(Note)))
                {
                    Note note = (Note)dNode;
                    def.RemoveNote(note);

                    cNode.Remove(false);
                    this.NodeMoved(node, false);

                    this.Redraw();
                    this.selected(null);
                }
                else if (dNode.GetType().BaseType.Equals(typeof(DefNode)))
                {
                    this.NodeRemove(cNode);
                }
            }
        }

        /// <summary>
        /// The tooltip's Tag records which node it was shown for; null means no tooltip is up, so
        /// repeated calls while the pointer stays over empty space do nothing.
        /// </summary>
        public void HideTooltip()
        {
            if (this.toolTipInvalid.Tag == null)
            {
                return;
            }

            this.toolTipInvalid.Tag = null;
            this.toolTipInvalid.Hide(this.Parent);
        }

        /// <summary>
        /// Compares by reference against the stored Tag, so only the exact same DefNode instance
        /// counts as already shown.
        /// </summary>
        private bool IsShown(DefNode tag)
        {
            if (this.toolTipInvalid.Tag == tag)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Switches the icon and title between the error style and a plain style, records the node
        /// in Tag so hover events over the same node are skipped, and shows the text for 2000 ms
        /// relative to the parent control.
        /// </summary>
        private void ShowTooltip(bool error, string text, DefNode tag, Point point)
        {
            if (IsShown(tag))
            {
                return;
            }
            if (error)
            {
                this.toolTipInvalid.ToolTipIcon = ToolTipIcon.Error;
                this.toolTipInvalid.ToolTipTitle = "Invalid node";
            }
            else
            {
                this.toolTipInvalid.ToolTipIcon = ToolTipIcon.None;
                this.toolTipInvalid.ToolTipTitle = string.Empty;
            }
            this.toolTipInvalid.Tag = tag;
            this.toolTipInvalid.Show(text, this.Parent, point, 2000);
            this.toolTipInvalid.Show(text, this.Parent, point, 2000);
        }


        #region Node contexts
        /// <summary>
        /// Right-click handler. It first selects the clicked node alone and runs the selection
        /// handler synchronously, so subscribers see this node as current before the menu opens. It
        /// then shows the menu registered for the node's type, with the node's wrapper in the
        /// menu's Tag for the menu items to use.
        /// </summary>
        private void OnPopupNodeMenuDiagram(object sender, AxDIALib._IDIACtrlEvents_OnPopupMenuOnNodeEvent e)
        {
            if (e.pINode == null)
            {
                return;
            }
            this.axDIACtrl1.SelectNode(e.pINode, true);
            this.OnSelectionChangedDiagram(null, null);

            DefNode node = this.mapping.GetDefByDIA(e.pINode);
            if (node == null)
            {
               return;
            }

            // An exact-type entry wins over one for the direct base type; a node type with neither
            // gets no menu.
            ContextMenuStrip contextStrip = null;
            if (this.contexts.ContainsKey(node.GetType()))
            {
                contextStrip = this.contexts[node.GetType()];
            }
            else if (this.contexts.ContainsKey(node.GetType().BaseType))
            {
                contextStrip = this.contexts[node.GetType().BaseType];
            }

            if (contextStrip == null)
            {
                return;
            }

            DIACtrlObject ctrlnode = this.mapping.GetCtrlByDIA(e.pINode);

            if (ctrlnode != null)
                contextStrip.Tag = ctrlnode;


            // The event's point is treated as client coordinates of this control and converted to
            // screen coordinates for the menu.
            Point screen = this.PointToScreen(new Point(e.lX, e.lY));
            contextStrip.Show(screen.X, screen.Y);
        }

        /// <summary>
        /// Dictionary.Add throws ArgumentException if the same type is registered twice.
        /// </summary>
        public void AddNodeContext(System.Type nodetype, ContextMenuStrip context)
        {
            this.contexts.Add(nodetype, context);
        }
        #endregion

        ///<summary>
        /// Diagram settings
        ///</summary>
        public double ZoomFactor
        {
            get
            {
                return this.axDIACtrl1.ZoomFactor;
            }
            set
            {
                this.axDIACtrl1.ZoomFactor = value;
            }
        }

        /// <summary>
        /// The name "Grid" selects a different setting for each accessor: GetVisible/SetVisible for
        /// display, GetEnabled/SetEnabled for snapping, and GetStyle/SetStyle for style. The
        /// spacing uses the separate "GridSize" value.
        /// </summary>
        public bool GridShown
        {
            get
            {
                return this.axDIACtrl1.GetVisible("Grid");
            }
            set
            {
                this.axDIACtrl1.SetVisible("Grid", value);
            }
        }

        public bool GridSnap
        {
            get
            {
                return this.axDIACtrl1.GetEnabled("Grid");
            }
            set
            {
                this.axDIACtrl1.SetEnabled("Grid", value);
            }
        }

        public int GridSize
        {
            get
            {
                return this.axDIACtrl1.GetValue("GridSize");
            }
            set
            {
                this.axDIACtrl1.SetValue("GridSize", value);
            }
        }

        public string GridStyle
        {
            get
            {
                return this.axDIACtrl1.GetStyle("Grid");
            }
            set
            {
                this.axDIACtrl1.SetStyle("Grid", value);
            }
        }

        /// <summary>
        /// Seeds the options dialog with the diagram's four current grid settings and applies the
        /// edited values only when the dialog returns OK; cancelling leaves the diagram unchanged.
        /// </summary>
        public void SetOptions()
        {
            bool gridSnap = this.axDIACtrl1.GetEnabled("Grid");
            int gridSize = this.axDIACtrl1.GetValue("GridSize");
            bool gridVisible = this.axDIACtrl1.GetVisible("Grid");
            string gridStyle = this.axDIACtrl1.GetStyle("Grid");

            DiagramOptionsForm form = new DiagramOptionsForm(gridSnap, gridSize, gridVisible, gridStyle);
            if (form.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            this.axDIACtrl1.SetEnabled("Grid", form.GridSnap);
            this.axDIACtrl1.SetValue("GridSize", form.GridSize);
            this.axDIACtrl1.SetVisible("Grid", form.GridVisible);
            this.axDIACtrl1.SetStyle("Grid", form.GridStyle);
        }

        /// <summary>
        /// Any cursor other than Cursors.Default is shown by covering the diagram with the overlay,
        /// sized to the diagram's client area and brought to the front; Default removes the overlay
        /// so the diagram gets the mouse directly again.
        /// </summary>
        public void SetCursor(Cursor c)
        {
            if (c != Cursors.Default)
            {
                this.cursorcontainer.Cursor = c;
                this.cursorcontainer.Location = this.axDIACtrl1.Location;
                this.cursorcontainer.Size = this.axDIACtrl1.ClientSize;
                this.Controls.Add(this.cursorcontainer);
                this.cursorcontainer.BringToFront();
            }
            else
            {
                this.Controls.Remove(this.cursorcontainer);
            }
        }

        /// <summary>
        /// Follows the node's "OutLink" links to their head nodes and returns their wrappers in the
        /// order the diagram lists the links; GetParents does the same with "InLink" links and
        /// their tail nodes.
        /// </summary>
        public List<DIACtrlObject> GetChildren(DIACtrlObject ctrlnode)
        {
            List<DIACtrlObject> children = new List<DIACtrlObject>();
            DIALib.DIALinks dialinks = ctrlnode.DIANode.GetLinks("OutLink");
            foreach (DIALib.DIALink dialink in dialinks)
            {
                DIANode dianode = dialink.GetHeadNode();
                DIACtrlObject ctrlnode2 = this.mapping.GetCtrlByDIA(dianode);
                children.Add(ctrlnode2);
            }
            return children;
        }

        public List<DIACtrlObject> GetParents(DIACtrlObject ctrlnode)
        {
            List<DIACtrlObject> parents = new List<DIACtrlObject>();
            DIALib.DIALinks dialinks = ctrlnode.DIANode.GetLinks("InLink");
            foreach (DIALib.DIALink dialink in dialinks)
            {
                DIANode dianode = dialink.GetTailNode();
                DIACtrlObject ctrlnode2 = this.mapping.GetCtrlByDIA(dianode);
                parents.Add(ctrlnode2);
            }
            return parents;
        }

        /// <summary>
        /// Both index methods pass straight through to the mapping.
        /// </summary>
        public int GetIndexOfDefNode(DefNode defNode)
        {
            return this.mapping.GetIndexOfDefNode(defNode);
        }

        public DefNode GetDefNodeAtIndex(int index)
        {
            return this.mapping.GetDefNodeAtIndex(index);
        }

        /// <summary>
        /// Fires when the UserControl is entered; the flag is read in OnSelectionChangedDiagram.
        /// </summary>
        private void OnFocusEnterDiagram(object sender, System.EventArgs e)
        {
            this.focusing = true;
        }

        /// <summary>
        /// The event carries no node; within this class, GetCurrentSelectedNode is the way to find
        /// which node is current.
        /// </summary>
        private void OnDblClickDiagramNode(object sender, AxDIALib._IDIACtrlEvents_OnDblClickOnNodeEvent e)
        {
            if (this.ShowProps != null)
                this.ShowProps(this, new EventArgs());
        }
    }
}
