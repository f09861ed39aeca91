/*
 * Wraps a native node that holds one category-list setting, read and written under the same key;
 * its subtext is always cleared, with status 0.
 */
namespace FendeVel.BlueFusionPP
{
  public partial class DefNodeDefaultCategories : DefNode
  {
    public unsafe DefNodeDefaultCategories(BFPP.Node* pNode, Definition pDefinition) : base(pNode, pDefinition) { }

    public override int GetSubtext(int line, ref string subtext) 
    {
      subtext = "";
      return (0);
    }

    // The categories given to words that have none; unset, WORD.
    public string GetCategories()
    {
      string categories = GetSetting("categories");
      // Any empty stored value, including one written by SetCategories(""), falls back to the
      // default.
      return categories.Length == 0 ? "WORD" : categories;
    }

    public void SetCategories(string categories)
    {
      SetSetting("categories", categories);
    }
  }
}
