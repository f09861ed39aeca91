using System.Collections.Generic;
using DIALib;
using FendeVel.BlueFusionPP;

namespace FendeVel.CustMan
{
    /// <summary>
    /// Maps the engine objects of the diagram (nodes, groups, notes) to their controls and diagram nodes, and back.
    /// The index of an object is the order in which it was added.
    /// </summary>
    public class DIAObjectMapping
    {
        /// <summary>
        /// The three lists are parallel: one index refers to the same object in each. Add and Clear
        /// must therefore always touch all three together.
        /// </summary>
        private List<DefNode> defs = new List<DefNode>();
        private List<DIACtrlObject> ctrls = new List<DIACtrlObject>();
        private List<DIANode> dias = new List<DIANode>();

        public void Add(DefNode def, DIACtrlObject ctrl, DIANode dia)
        {
            this.defs.Add(def);
            this.ctrls.Add(ctrl);
            this.dias.Add(dia);
        }

        public void Clear()
        {
            this.defs.Clear();
            this.ctrls.Clear();
            this.dias.Clear();
        }

        public DefNode GetDefByCtrl(DIACtrlObject ctrl)
        {
            // All lookups are linear IndexOf searches and return null when the object is not
            // mapped.
            int i = this.ctrls.IndexOf(ctrl);
            return i < 0 ? null : this.defs[i];
        }

        public DefNode GetDefByDIA(DIANode dia)
        {
            int i = this.dias.IndexOf(dia);
            return i < 0 ? null : this.defs[i];
        }

        public DIACtrlObject GetCtrlByDef(DefNode def)
        {
            int i = this.defs.IndexOf(def);
            return i < 0 ? null : this.ctrls[i];
        }

        public DIACtrlObject GetCtrlByDIA(DIANode dia)
        {
            int i = this.dias.IndexOf(dia);
            return i < 0 ? null : this.ctrls[i];
        }

        /// <summary>
        /// The control of the node that uses a library file.
        /// </summary>
        public unsafe DIACtrlObject GetCtrlByPtr(UserOfFileLoaded user)
        {
            // Matches on the GetPtr value rather than on reference equality, and returns the first
            // match or null.
            for (int i = 0; i < this.defs.Count; i++)
            {
                if (this.defs[i].GetPtr() == user.GetPtr())
                {
                    return this.ctrls[i];
                }
            }
            return null;
        }

        public int GetIndexOfDefNode(DefNode def)
        {
            return this.defs.IndexOf(def);
        }

        public DefNode GetDefNodeAtIndex(int index)
        {
            // An index at or past Count returns null instead of throwing.
            return index < this.defs.Count ? this.defs[index] : null;
        }

        public int GetNodeCount()
        {
            return this.defs.Count;
        }
    }
}
