/*
 * Creates a plain owner-drawn, rounded-rectangle diagram node placed and sized from a DefNode;
 * linking, moving and removal come from DIACtrlObject.
 */
using DIALib;
using AxDIALib;
using FendeVel.BlueFusionPP;

namespace FendeVel.CustMan
{
    public class DIACtrlNodeEx: DIACtrlObject
    {
        public DIACtrlNodeEx(AxDIACtrl newdiactrl, DefNode node)
        {
            this.diactrl = newdiactrl;
            // Created at 0,0 and then moved to the DefNode's coordinates.
            this.dianode = diactrl.CreateNode(0, 0);
            dianode.Shape = "RoundedRectangleNodeShape";
            dianode.SetOwnerDraw(true);
            dianode.StackingLevel = 0;
            dianode.X = node.GetXCoord();
            dianode.Y = node.GetYCoord();
            dianode.Width = (int)node.GetWidth();
            dianode.Height = (int)node.GetHeight();
            dianode.DeleteHotSpot(0);
        }

    }
}
