/*
 * Creates an owner-drawn rectangle node for a Note, taking position and size from the note, and
 * unlike the DefNode wrappers it enables resizing.
 */
using DIALib;
using AxDIALib;
using FendeVel.BlueFusionPP;

namespace FendeVel.CustMan
{
    public class DIACtrlNote : DIACtrlObject
    {
        public DIACtrlNote(AxDIACtrl newdiactrl, Note note)
        {
            this.diactrl = newdiactrl;
            this.dianode = diactrl.CreateNode(0, 0);
            // A plain rectangle, where the DefNode wrappers use a rounded rectangle.
            dianode.Shape = "RectangleNodeShape";
            dianode.SetOwnerDraw(true);
            dianode.StackingLevel = 0;
            dianode.X = note.GetXCoord();
            dianode.Y = note.GetYCoord();
            dianode.Width = (int)note.GetWidth();
            dianode.Height = (int)note.GetHeight();
            dianode.DeleteHotSpot(0);
            dianode.SetResize(true);
        }
    }
}
