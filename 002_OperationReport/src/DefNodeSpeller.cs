/*
 * Stores a speller node's library names, sensitivity range, flags and per-preset parameters as
 * node settings. Preset values are text rows under one setting: GetPresetValues reads a stored
 * row, or else a built-in default row, into a temporary native struct that fills the caller's
 * managed parameters. SetPresetValues writes the managed values back as one row in the same field
 * order.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;

namespace FendeVel.BlueFusionPP
{
  public partial class DefNodeSpeller : DefNode
  {
    public unsafe DefNodeSpeller(BFPP.Node* pNode, Definition pDefinition) : base(pNode, pDefinition) { }

    public override int GetSubtext(int line, ref string subtext) 
    {
      subtext = "";
      return (0);
    }

    /// <summary>
    /// Writes every option in one call; the preset is kept as its enum member name.
    /// </summary>
    public void Set(string libPhoneticModel, string libKnownList, SpellerPreset selectedPreset, int low, int high, bool disablePhonetics, bool caseInsensitive)
    {
      SetSetting("phoneticmodel", libPhoneticModel);
      SetSetting("knownlist", libKnownList);
      SetSetting("selectedpreset", selectedPreset.ToString());
      SetNumber("sensitivitylow", low);
      SetNumber("sensitivityhigh", high);
      SetFlag("disablephonetics", disablePhonetics);
      SetFlag("caseinsensitive", caseInsensitive);
    }

    public string LibraryKnownList()
    {
      return GetSetting("knownlist");
    }

    public string LibraryPhoneticModel()
    {
      return GetSetting("phoneticmodel");
    }

    public void Sensitivity(ref int low, ref int high)
    {
      // Unset bounds read as Constants.SENSITIVITY_MIN and Constants.SENSITIVITY_MAX.
      low = (int)GetNumber("sensitivitylow", Constants.SENSITIVITY_MIN);
      high = (int)GetNumber("sensitivityhigh", Constants.SENSITIVITY_MAX);
    }

    public bool DisablePhonetics()
    {
      return GetFlag("disablephonetics");
    }

    public bool CaseInsensitive()
    {
      return GetFlag("caseinsensitive");
    }

    public SpellerPreset SelectedPreset()
    {
      string preset = GetSetting("selectedpreset");
      // Empty means SPELLER_PRESET_MEDIUM; other text must be a member name, as Set writes it, or
      // Enum.Parse throws.
      return preset.Length == 0 ? SpellerPreset.SPELLER_PRESET_MEDIUM : (SpellerPreset)Enum.Parse(typeof(SpellerPreset), preset);
    }

    // High, Medium and Low are always there; Custom once it has been set.
    public bool PresetIsDefined(SpellerPreset preset)
    {
      // For Custom this checks only for a stored row; GetPresetValues still returns the built-in
      // Custom defaults when there is none.
      return preset != SpellerPreset.SPELLER_PRESET_CUSTOM || StoredPreset(preset) != null;
    }

    // The values of a preset are one row of the setting "presetvalues": the preset's name, maxSuggWord, maxSuggTotal,
    // minWordLength, minScore, unknownScore, freqWeight, correctNumWords, then per pass the fields of NodeSpellerPassParams
    // in their order (7 flags, 12 costs, maxStates). Unset presets have these values (Custom those of Medium):
    private static string[] presetDefaults = {
      "3 10 2 0.5 0.5 0.5 0 1 1 1 1 1 1 1 1 1 0 0 0.5 1 1 1 1 0 0 2 20000",
      "2 5 3 0.6 0.5 0.5 0 1 1 1 1 1 1 1 1 1 0 0 0.5 1 1 1 1 0 0 1.5 10000",
      "1 3 4 0.7 0.5 0.5 0 1 1 1 1 1 1 1 1 1 0 0 0.5 1 1 1 1 0 0 1 5000",
      "2 5 3 0.6 0.5 0.5 0 1 1 1 1 1 1 1 1 1 0 0 0.5 1 1 1 1 0 0 1.5 10000" };

    private string[] StoredPreset(SpellerPreset preset)
    {
      // The first row whose name matches is used, and the result is null when none does.
      return GetRows("presetvalues").Find(row => row[0] == preset.ToString());
    }

    public unsafe void GetPresetValues(SpellerPreset preset, ref NodeSpellerPresetParams p)
    {
      // Without a stored row, the default string, prefixed by the preset's name, is split into
      // fields; presetDefaults is indexed by the enum's integer value. A default row has 27
      // values, or 28 fields with the name, so the pass count below is (28 - 8) / 20 = 1.
      string[] row = StoredPreset(preset) ?? (preset + " " + presetDefaults[(int)preset]).Split(' ');
      // Both native blocks are freed as soon as p.FromSTL(stl) returns, so p must not hold
      // pointers into them.
      BFPP.NodeSpellerPresetParams* stl = (BFPP.NodeSpellerPresetParams*)Marshal.AllocHGlobal(sizeof(BFPP.NodeSpellerPresetParams));
      stl->maxSuggWord = uint.Parse(row[1]);
      stl->maxSuggTotal = uint.Parse(row[2]);
      stl->minWordLength = uint.Parse(row[3]);
      // Decimals parse with the invariant culture, matching how SetPresetValues writes them, so
      // "0.5" reads the same under any locale.
      stl->minScore = double.Parse(row[4], CultureInfo.InvariantCulture);
      stl->unknownScore = double.Parse(row[5], CultureInfo.InvariantCulture);
      stl->freqWeight = double.Parse(row[6], CultureInfo.InvariantCulture);
      // Only the text "1" counts as true.
      stl->correctNumWords = (byte)(row[7] == "1" ? 1 : 0);
      // Integer division drops any trailing fields that fall short of a full 20-field pass.
      stl->passCount = (row.Length - 8) / 20;
      stl->passes = (BFPP.NodeSpellerPassParams*)Marshal.AllocHGlobal(sizeof(BFPP.NodeSpellerPassParams) * stl->passCount);
      for (int i = 0; i < stl->passCount; i++)
        Pass(row, 8 + 20 * i).ToSTL(stl->passes + i);
      p.FromSTL(stl);
      Marshal.FreeHGlobal((IntPtr)stl->passes);
      Marshal.FreeHGlobal((IntPtr)stl);
    }

    public void SetPresetValues(SpellerPreset presetType, NodeSpellerPresetParams values)
    {
      // The first eight fields follow the layout GetPresetValues reads: the name, three whole
      // counts, three decimals, then the correctNumWords flag as 1 or 0.
      List<string> row = new List<string> { presetType.ToString(), values.maxSuggWord.ToString(), values.maxSuggTotal.ToString(),
        values.minWordLength.ToString(), values.minScore.ToString(CultureInfo.InvariantCulture),
        values.unknownScore.ToString(CultureInfo.InvariantCulture), values.freqWeight.ToString(CultureInfo.InvariantCulture),
        values.correctNumWords ? "1" : "0" };
      foreach (NodeSpellerPassParams pass in values.passes)
        foreach (object value in new object[] { pass.doInsertion, pass.doDeletion, pass.doWhitespaceInsertion,
          pass.doWhitespaceInsertionCompound, pass.doTransposition, pass.doReplacement, pass.doPhonetics, pass.insertCost, pass.deleteCost,
          pass.identityCost, pass.identitySpellCost, pass.identityPhonCost, pass.whitespaceCost, pass.whitespaceCompoundCost,
          pass.transposeCost, pass.replaceCost, pass.firstUpperCost, pass.lowerCost, pass.threshold, pass.maxStates })
          row.Add(value is bool ? ((bool)value ? "1" : "0") : Convert.ToString(value, CultureInfo.InvariantCulture));
      List<string[]> rows = GetRows("presetvalues");
      // Any earlier row for this preset is dropped and the new row goes last, so this call leaves
      // the preset with a single row.
      rows.RemoveAll(r => r[0] == presetType.ToString());
      rows.Add(row.ToArray());
      SetRows("presetvalues", rows);
    }

    private static NodeSpellerPassParams Pass(string[] row, int first)
    {
      // Offsets 0 to 6 are flags, 7 to 18 are costs and the threshold, parsed invariantly, and 19
      // is the uint maxStates.
      Func<int, bool> flag = i => row[first + i] == "1";
      Func<int, double> cost = i => double.Parse(row[first + i], CultureInfo.InvariantCulture);
      return new NodeSpellerPassParams { doInsertion = flag(0), doDeletion = flag(1), doWhitespaceInsertion = flag(2),
        doWhitespaceInsertionCompound = flag(3), doTransposition = flag(4), doReplacement = flag(5), doPhonetics = flag(6),
        insertCost = cost(7), deleteCost = cost(8), identityCost = cost(9), identitySpellCost = cost(10), identityPhonCost = cost(11),
        whitespaceCost = cost(12), whitespaceCompoundCost = cost(13), transposeCost = cost(14), replaceCost = cost(15),
        firstUpperCost = cost(16), lowerCost = cost(17), threshold = cost(18), maxStates = uint.Parse(row[first + 19]) };
    }
  }
}
