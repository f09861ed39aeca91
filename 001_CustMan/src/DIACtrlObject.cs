/*
 * Base for wrappers that pair a diagram control with one of its nodes, so subclass constructors
 * must set both fields before any member here is used. Geometry properties read and write the node
 * directly. Link helpers add links in either direction, reroute this node's links onto another
 * node, or delete the node, optionally bridging its predecessors to its successors. InvalidateRect
 * repaints the node's area at once.
 */
using DIALib;
using AxDIALib;
using FendeVel.BlueFusionPP;

namespace FendeVel.CustMan
{
    public abstract class DIACtrlObject
    {
        protected AxDIACtrl diactrl;
        protected DIANode dianode;
        public DIANode DIANode { get { return this.dianode; } }

        public int X { get { return dianode.X; } set { dianode.X = value; } }
        public int Y { get { return dianode.Y; } set { dianode.Y = value; } }
        public int H { get { return dianode.Height; } set { dianode.Height = value; } }
        public int W { get { return dianode.Width; } set { dianode.Width = value; } }

        /// <summary>
        /// True returns the "InLink" collection, false the "OutLink" collection.
        /// </summary>
        public DIALinks GetLinks(bool inlinks)
        {
            if (inlinks)
                return dianode.GetLinks("InLink");
            return dianode.GetLinks("OutLink");
        }

        public void CreateLink(DIACtrlObject othernode, bool inlink)
        {
            // For an in-link the other node is passed first, giving a link from othernode into
            // this node.
            if (inlink)
                this.diactrl.CreateLink(othernode.dianode, this.dianode);
            else
                this.diactrl.CreateLink(this.dianode, othernode.dianode);
        }
        /// <summary>
        /// Each in-link is replaced by a link from the same tail node to othernode, and each
        /// out-link by a link from othernode to the same head node, so this node loses every link
        /// in the chosen directions.
        /// </summary>
        public void MoveLinks(DIACtrlObject othernode, bool inlinks, bool outlinks)
        {
            if (inlinks)
            {
                DIALinks inlks = this.dianode.GetLinks("InLink");
                foreach (DIALink l in inlks)
                {
                    DIANode prev = l.GetTailNode();
                    this.diactrl.DeleteLink(l);
                    this.diactrl.CreateLink(prev, othernode.dianode);
                }
            }
            if (outlinks)
            {
                DIALinks outlks = this.dianode.GetLinks("OutLink");
                foreach (DIALink l in outlks)
                {
                    DIANode next = l.GetHeadNode();
                    this.diactrl.DeleteLink(l);
                    this.diactrl.CreateLink(othernode.dianode, next);
                }
            }

        }


        public void InvalidateRect()
        {
            // Width and height are grown by ShadowWidth so the shadow is repainted too; for a node
            // at 10,20 sized 100x40 with shadow 3 the rectangle is 10,20,103,43.
            System.Drawing.Rectangle r = new System.Drawing.Rectangle(this.dianode.X, this.dianode.Y, this.dianode.Width + this.dianode.ShadowWidth, this.dianode.Height + this.dianode.ShadowWidth);
            this.diactrl.Invalidate(r);
            // Update paints the invalidated area immediately rather than waiting for the next
            // paint message.
            this.diactrl.Update();
        }

        /// <summary>
        /// With transferlinks, each predecessor is linked to every successor: 2 in-links and 3
        /// out-links yield 6 new links.
        /// </summary>
        public void Remove(bool transferlinks)
        {
            DIALinks l = this.dianode.GetLinks("InLink");
            foreach (DIALink i in l)
            {
                DIANode prev = i.GetTailNode();
                this.diactrl.DeleteLink(i);
                if (transferlinks)
                {
                    // Out-links are re-read on every in-link, which works because they are deleted
                    // only after this loop.
                    DIALinks l2 = this.dianode.GetLinks("OutLink");
                    foreach (DIALink o in l2)
                    {
                        DIANode next = o.GetHeadNode();
                        this.diactrl.CreateLink(prev, next);
                    }
                }
            }
            DIALinks l3 = this.dianode.GetLinks("OutLink");
            foreach (DIALink o in l3)
            {
                this.diactrl.DeleteLink(o);
            }
            // The node is deleted only after all its links are removed.
            this.diactrl.DeleteNode(this.dianode);
        }
    }
}
