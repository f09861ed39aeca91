using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.IO;

namespace FendeVel.BlueFusionPP
{
  public abstract partial class Group : DefNode
  {
    unsafe protected BFPP.Node* m_pGroup;
    
    public unsafe Group(BFPP.Node* pGroup, Definition pDefinition) : base(null, pDefinition) 
    {
      m_pGroup = pGroup;
    }

    public unsafe Group()
    {
      m_pGroup = null;
      m_pDefinition = null;
    }

    public override string ToString()
    {
      return GetTitle();
    }
   
    [return: MarshalAs(UnmanagedType.U1)]
    public override unsafe Boolean Equals(Object obj)
    {
      if (obj == null || !obj.GetType().Equals(this.GetType()))
        return false;

      return (m_pGroup == ((Group)obj).m_pGroup);
    }
    
    [return: MarshalAs(UnmanagedType.U1)]
    public virtual Boolean Used()
    {
      return true;
    }

    public override int GetSubtext(int line, ref string subtext) 
    {
      return (0);
    }


    public override void AppendToReport(StreamWriter fs, string testinput)
    {      
      base.AppendToReport(fs, testinput);
      List<DefNode> nodes = GetNodes();
      for(int i = 0; i < nodes.Count; i++)
        nodes[i].AppendToReport(fs, testinput);      
    }

    #region Padding Methods

    // Sets the default top padding for the specified node type and definition type
    public static void DefaultTopPadding(string nodetype, int padding, string definitiontype) 
    {
      BFPP.NodeType nodeType = NodeTypeStringToEnum(nodetype);
      BFPP.DefinitionType defType = Definition.DefinitionTypeStringToEnum(definitiontype);
      NativeMethods.Set_TopPad(nodeType, (uint)padding, defType);
    }

    // Returns the default top padding for the specified node type and definition type
    public static int DefaultTopPadding(string nodetype, string definitiontype) 
    {
      BFPP.NodeType nodeType = NodeTypeStringToEnum(nodetype);
      BFPP.DefinitionType defType = Definition.DefinitionTypeStringToEnum(definitiontype);
      return (int)NativeMethods.Get_TopPad(nodeType, defType);
    }


    // Sets the default bottom padding for the specified node type and definition type
    public static void DefaultBottomPadding(string nodetype, int padding, string definitiontype) 
    {
      BFPP.NodeType nodeType = NodeTypeStringToEnum(nodetype);
      BFPP.DefinitionType defType = Definition.DefinitionTypeStringToEnum(definitiontype);
      NativeMethods.Set_BotPad(nodeType, (uint)padding, defType);
    }
    
    // Returns the default bottom padding for the specified node type and definition type
    public static int DefaultBottomPadding(string nodetype, string definitiontype) 
    {
      BFPP.NodeType nodeType = NodeTypeStringToEnum(nodetype);
      BFPP.DefinitionType defType = Definition.DefinitionTypeStringToEnum(definitiontype);
      return (int)NativeMethods.Get_BotPad(nodeType, defType);
    }

    
    // Sets the default left padding for the specified node type and definition type
    public static void DefaultLeftPadding(string nodetype, int padding, string definitiontype) 
    {
      BFPP.NodeType nodeType = NodeTypeStringToEnum(nodetype);
      BFPP.DefinitionType defType = Definition.DefinitionTypeStringToEnum(definitiontype);
      NativeMethods.Set_LeftPad(nodeType, (uint)padding, defType);
    }

    // Returns the default left padding for the specified node type and definition type
    public static int DefaultLeftPadding(string nodetype, string definitiontype) 
    {
      BFPP.NodeType nodeType = NodeTypeStringToEnum(nodetype);
      BFPP.DefinitionType defType = Definition.DefinitionTypeStringToEnum(definitiontype);
      return (int)NativeMethods.Get_LeftPad(nodeType, defType);
    }

    
    // Sets the default right padding for the specified node type and definition type
    public static void DefaultRightPadding(string nodetype, int padding, string definitiontype) 
    {
      BFPP.NodeType nodeType = NodeTypeStringToEnum(nodetype);
      BFPP.DefinitionType defType = Definition.DefinitionTypeStringToEnum(definitiontype);
      NativeMethods.Set_RightPad(nodeType, (uint)padding, defType);
    }
    
    // Returns the default right padding for the specified node type and definition type
    public static int DefaultRightPadding(string nodetype, string definitiontype) 
    {
      BFPP.NodeType nodeType = NodeTypeStringToEnum(nodetype);
      BFPP.DefinitionType defType = Definition.DefinitionTypeStringToEnum(definitiontype);
      return (int)NativeMethods.Get_RightPad(nodeType, defType);
    }
    
    #endregion
  
  }

  public partial class GroupTokenMatch : Group
  {
    [return: MarshalAs(UnmanagedType.U1)]
    public override Boolean Used()
    {
      return GetUsed();
    }
  }

  public partial class GroupTokenMatchCat : Group
  {    
    [return: MarshalAs(UnmanagedType.U1)]
    public override Boolean Used()
    {
      return GetUsed();
    }
  }

  public partial class GroupTokenStandardization : Group
  {
    [return: MarshalAs(UnmanagedType.U1)]
    public override Boolean Used()
    {
      return GetUsed();
    }
  }

  public partial class GroupExtraction : Group
  {
    [return: MarshalAs(UnmanagedType.U1)]
    public override Boolean Used()
    {
      return GetUsed();
    }

    // DEPRECATED
    public override Output GetParsedOutput(InputParsed input, int sensitivity)
    {
      return null;
    }
  
  }

  public partial class GroupTokenGender : Group
  {
    [return: MarshalAs(UnmanagedType.U1)]
    public override Boolean Used()
    {
      return GetUsed();
    }
  }

  public partial class GroupLibRegexKnownPattern : Group
  {
    // DEPRECATED
    public override Output GetParsedOutput(InputParsed input, int sensitivity)
    {
      return null;
    }
  }

  public partial class GroupLibRegexGuess : Group
  {
    // DEPRECATED
    public override Output GetParsedOutput(InputParsed input, int sensitivity)
    {
      return null;
    }
  }

  public partial class GroupLibSchemeExtraction : Group
  {
    // DEPRECATED
    public override Output GetParsedOutput(InputParsed input, int sensitivity)
    {
      return null;
    }
  }

  public partial class GroupLibSchemeIdentification : Group
  {
    // DEPRECATED
    public override Output GetParsedOutput(InputParsed input, int sensitivity)
    {
      return null;
    }
  }

  public partial class GroupLibSchemeKnownWord : Group
  {
    // DEPRECATED
    public override Output GetParsedOutput(InputParsed input, int sensitivity)
    {
      return null;
    }
  }

  public partial class GroupLibSchemeLanguage : Group
  {
    // DEPRECATED
    public override Output GetParsedOutput(InputParsed input, int sensitivity)
    {
      return null;
    }
  }

  public partial class GroupPatternIdentification : Group
  {
    // DEPRECATED
    public override Output GetParsedOutput(InputParsed input, int sensitivity)
    {
      return null;
    }
  }

  public partial class GroupPatternExtraction : Group
  {
    // DEPRECATED
    public override Output GetParsedOutput(InputParsed input, int sensitivity)
    {
      return null;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public override Boolean GetCanMoveDown(DefNode node)
    {
      List<DefNode> nodes = GetNodes();
      return (nodes.IndexOf(node) != nodes.Count - 1) && (nodes.Count <= 1 || nodes.IndexOf(node) != nodes.Count - 2) && base.GetCanMoveDown(node);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public override Boolean GetCanMoveUp(DefNode node)
    {
      List<DefNode> nodes = GetNodes();
      return (nodes.IndexOf(node) != nodes.Count - 1) && base.GetCanMoveUp(node);
    }

  }

  public partial class GroupWordAnalysis : Group
  {
    [return: MarshalAs(UnmanagedType.U1)]
    public override Boolean Used()
    {
      return GetUsed();
    }

    // DEPRECATED
    public override Output GetParsedOutput(InputParsed input, int sensitivity)
    {
      return null;
    }
  }

  public partial class GroupPatternGuessLocale : Group
  {
    // DEPRECATED
    public override Output GetParsedOutput(InputParsed input, int sensitivity)
    {
      return null;
    }
  }

  public partial class GroupPatternParse : Group
  {
    // DEPRECATED
    public override Output GetParsedOutput(InputParsed input, int sensitivity)
    {
      return null;
    }
  }

  public partial class GroupCategorization : Group
  {
    // DEPRECATED
    public override Output GetParsedOutput(InputParsed input, int sensitivity)
    {
      return null;
    }
  }
}
