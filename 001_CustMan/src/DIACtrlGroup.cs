/*
 * Wraps a diagram-control group node placed and sized from a DefNode, and exposes its expanded
 * state as the inverse of the control's collapsed flag.
 */
using DIALib;
using AxDIALib;
using FendeVel.BlueFusionPP;

namespace FendeVel.CustMan
{
    public class DIACtrlGroup : DIACtrlObject
    {
        public DIACtrlGroup(AxDIACtrl newdiactrl, DefNode node)
        {
            this.diactrl = newdiactrl;
            DIANodes nodes = diactrl.GetSelectedNodes();
            bool selectednodes = false;
            // The third argument to CreateGroup is true only when the control reports one or more
            // selected nodes at construction time.
            if (nodes.Count > 0)
                selectednodes = true;

            // The group is created at 0,0 and then moved and resized from the DefNode below.
            this.dianode = diactrl.CreateGroup(0, 0, selectednodes);
            dianode.Shape = "RoundedRectangleNodeShape";
            dianode.SetOwnerDraw(true);
            dianode.StackingLevel = 0;
            dianode.X = node.GetXCoord();
            dianode.Y = node.GetYCoord();
            dianode.Width = (int)node.GetWidth();
            dianode.Height = (int)node.GetHeight();
            dianode.DeleteHotSpot(0);
        }

        public bool IsExpanded()
        {
            // Expanded is the inverse of collapsed, so a group with collapsed state true reports
            // false here.
            return !this.dianode.GetGroupCollapsedState();
        }

        public void Expand()
        {
            this.dianode.SetGroupCollapsedState(false);
        }

        public void Collapse()
        {
            this.dianode.SetGroupCollapsedState(true);
        }
    }
}
