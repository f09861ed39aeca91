/*
 * A properties panel, shown inside a modal popup, that edits speller tuning: the phonetic scheme
 * library plus suggestion settings and first-pass operation costs for one preset at a time. The
 * constructor takes a preset-to-parameters dictionary and the selected preset, and LoadProperties
 * copies that preset's entry into the controls. Every edit handler calls SomethingInPresetChanged;
 * once loading has finished and a non-custom preset is shown, it forks the dictionary, snapshots
 * the controls into a fresh custom entry and switches to it. OK runs ApplyProperties, which writes
 * the controls back into the selected entry and records the library short file. The caller then
 * reads LibPhon, PresetValues, CustomExists and SelectedPreset.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using FendeVel.BlueFusionPP;
using FendeVel.Windows.Forms;

namespace FendeVel.CustMan
{
    /// <summary>
    /// Each control's change handler feeds SomethingInPresetChanged and then ValidateChanges, so a
    /// maintainer adding a control must wire both calls or its edits will neither fork a custom
    /// preset nor re-enable OK.
    /// </summary>
    public class SpellerParamsAdvancedForm : PropertiesFormBase
    {
        /// <summary>
        /// Mouseover Tooltips
        /// </summary>
        private ToolTip mToolTip = new ToolTip();

        /// <summary>
        /// Node whose definition supplies the locale for the library list and whose phonetic model
        /// is checked in ApplyProperties; GetObject returns it to the base class.
        /// </summary>
        private DefNodeSpeller mNode;
        /// <summary>
        /// Set only by SetReadOnly and read by LoadControls, so SetReadOnly has to run before
        /// LoadProperties for the library list to load read-only.
        /// </summary>
        private bool mReadOnly = false;
        /// <summary>
        /// Guard for SomethingInPresetChanged: false while LoadPresetControls pushes stored values
        /// into controls, so the ValueChanged and CheckedChanged events those assignments raise do
        /// not count as user edits and do not spawn a custom preset.
        /// </summary>
        private bool mLoadComplete = false;

        /// <summary>
        /// Read only by InitControls, so a value set through CaseSensitive after LoadProperties has
        /// no effect until the next load.
        /// </summary>
        private bool mCaseSensitive;

        /// <summary>
        /// Short file name of the phonetic scheme library; seeds the combo selection on load and is
        /// replaced by the combo's current choice in ApplyProperties.
        /// </summary>
        private string mLibPhon;

        /// <summary>
        /// The field initializer is replaced in the constructor by the caller's dictionary
        /// instance, so until the first edit both sides share the same dictionary and the same
        /// parameter objects.
        /// </summary>
        Dictionary<SpellerPreset, NodeSpellerPresetParams> mPresetValues = new Dictionary<SpellerPreset, NodeSpellerPresetParams>();
        /// <summary>
        /// Cast to int to pick the combo item and cast back from the combo index, so it only works
        /// while the item order in LoadComboBoxOpt matches the enum's integer values.
        /// </summary>
        SpellerPreset mSelectedPreset = SpellerPreset.SPELLER_PRESET_MEDIUM;
        /// <summary>
        /// Controls whether LoadComboBoxOpt adds the fourth, custom item; becomes true once an edit
        /// forks a custom preset.
        /// </summary>
        private bool mCustomExists = false;

        public override object GetObject()
        {
            return mNode;
        }

        /// <summary>
        /// Write-only; it stores the flag without touching the case cost controls, which
        /// InitControls enables on the next LoadProperties.
        /// </summary>
        public bool CaseSensitive
        {
            set { this.mCaseSensitive = value; }
        }

        public string LibPhon
        {
            get { return mLibPhon; }
        }
        /// <summary>
        /// Returns whatever dictionary is current: the caller's own instance if nothing was edited,
        /// otherwise the copy made in SomethingInPresetChanged, which shares the non-custom
        /// parameter objects with the caller's dictionary but holds a new custom entry.
        /// </summary>
        public Dictionary<SpellerPreset, NodeSpellerPresetParams> PresetValues
        {
            get { return mPresetValues; }
        }
        public bool CustomExists
        {
            get { return mCustomExists; }
        }
        public SpellerPreset SelectedPreset
        {
            get { return mSelectedPreset; }
        }
        /// <summary>
        /// Only stores the arguments; no control is filled here, because LoadProperties does that
        /// later. The load-complete handler is hooked before InitializeComponent builds the
        /// controls.
        /// </summary>
        public SpellerParamsAdvancedForm(DefNodeSpeller node, Dictionary<SpellerPreset, NodeSpellerPresetParams> presetValues, bool customExists, SpellerPreset selectedPreset,
            string libPhon, bool caseSensitive)
        {
            this.mNode = node;

            this.mPresetValues = presetValues;
            this.mCustomExists = customExists;
            this.mSelectedPreset = selectedPreset;

            this.mLibPhon = libPhon;
            this.mCaseSensitive = caseSensitive;

            this.ThreadedLoadComplete += new EventHandler(BaseThreadedLoadComplete);
            InitializeComponent();
        }

        /// <summary>
        /// The order matters: InitControls sets the case cost enable state, LoadControls fills the
        /// library list and the preset combo (which in turn loads the preset's values), and
        /// LoadState runs last on the filled controls. The isreadonly argument is not read here;
        /// read-only mode comes from mReadOnly.
        /// </summary>
        public override void LoadProperties(bool isreadonly)
        {           
            InitControls();
            LoadControls();
            LoadState();
        }

        /// <summary>
        /// Locks the editing controls and hides OK and Cancel. Numeric boxes become ReadOnly rather
        /// than disabled, so their values stay legible, while check boxes and the edit button are
        /// disabled because they have no read-only mode.
        /// </summary>
        public override void SetReadOnly()
        {
            this.buttonOpenSchemePhon.Enabled = false;
            this.checkBoxCorrectNumWords.Enabled = false;

            this.numericUpDownMinScore.ReadOnly = true;
            this.numericUpDownUncorrectedScore.ReadOnly = true;
            this.numericUpDownFreqWeight.ReadOnly = true;

            this.numericUpDownMaxSuggPerWord.ReadOnly = true;
            this.numericUpDownMaxSuggTotal.ReadOnly = true;
            this.numericUpDownMinWordLength.ReadOnly = true;

            this.checkBoxDoPhonetic.Enabled = false;
            this.checkBoxDoInsert.Enabled = false;
            this.checkBoxDoDelete.Enabled = false;
            this.checkBoxDoTranspose.Enabled = false;
            this.checkBoxDoReplace.Enabled = false;
            this.checkBoxDoWhitespaceInsert.Enabled = false;
            this.checkBoxDoWhitespaceInsertCompound.Enabled = false;

            this.numericUpDownIdentityCost.ReadOnly = true;
            this.numericUpDownIdentitySpellCost.ReadOnly = true;
            this.numericUpDownPhoneticCost.ReadOnly = true;
            this.numericUpDownInsertCost.ReadOnly = true;
            this.numericUpDownDeleteCost.ReadOnly = true;
            this.numericUpDownTransposeCost.ReadOnly = true;
            this.numericUpDownReplaceCost.ReadOnly = true;
            this.numericUpDownWhitespaceCost.ReadOnly = true;
            this.numericUpDownWhitespaceCompoundCost.ReadOnly = true;
            this.numericUpDownFirstUpperCost.ReadOnly = true;
            this.numericUpDownLowerCost.ReadOnly = true;

            this.numericUpDownCostThreshold.ReadOnly = true;
            this.numericUpDownMaxStates.ReadOnly = true;

            this.buttonOK.Visible = false;
            this.buttonCancel.Visible = false;

            mReadOnly = true;
        }

        /// <summary>
        /// The library combo is checked against the node's phonetic model before its short file
        /// name is taken into mLibPhon. Then every control is written into the entry for
        /// mSelectedPreset, which after any edit is the custom entry rather than the caller's
        /// original preset.
        /// </summary>
        public override void ApplyProperties()
        {
            CheckSelectedLibLocale(comboBoxSchemePhon, mNode, mNode.LibraryPhoneticModel());
            mLibPhon = GetSelectedLibShortFile(comboBoxSchemePhon);

            GetPresetParamControls(mSelectedPreset);
        }

        /// <summary>
        /// Has no failing case: it reports success and enables OK every time, which is how the
        /// first user edit re-enables an OK button that BaseThreadedLoadComplete disabled.
        /// </summary>
        public override void ValidateChanges()
        {
            OnValidationSuccess();
            buttonOK.Enabled = true;
        }

        /// <summary>
        /// Reloads the scheme library list for the node's locale, passing in the current selection
        /// and the combo's own ReadOnly state so that neither is lost by the refresh.
        /// </summary>
        public override void RefreshFiles()
        {
            string selectedSchemePhon = GetSelectedLibShortFile(comboBoxSchemePhon);
            LoadLibs(mNode.GetDefinition().GetLocale(), comboBoxSchemePhon, selectedSchemePhon, VaultFileType.Scheme, comboBoxSchemePhon.ReadOnly, true);
        }

        /// <summary>
        /// Leaves OK disabled after the threaded load, so an unchanged panel cannot be confirmed
        /// until some handler calls ValidateChanges.
        /// </summary>
        public void BaseThreadedLoadComplete(Object sender, EventArgs e)
        {
            this.buttonOK.Enabled = false;
        }

        public override void ClickOKButton()
        {
            ApplyProperties();
            // setting the result closes the modal popup (closing it again finds no parent form)
            this.ParentForm.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Closes without ApplyProperties, so no control value is written into any parameter object
        /// and mLibPhon keeps the value passed to the constructor.
        /// </summary>
        public override void ClickCancelButton()
        {
            this.ParentForm.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Warns before launching the external scheme editor unless the stored don't-warn flag is
        /// set. Any answer other than Yes returns before the flag is written, so a ticked
        /// don't-show box counts only when the user also confirms. On Yes the flag is saved and the
        /// editor gets the selected library's full path.
        /// </summary>
        private void buttonOpenSchemePhon_Click(object sender, EventArgs e)
        {
            bool dontWarn = SettingDictionary.ReadRegistryBool(SettingDictionary.Section.Application, SettingDictionary.SettingKey.DontWarnEditingSpellerPhonModel);
            DialogResult result = DialogResult.Yes;
            if (!dontWarn)
            {
                result = PopupMessageBox.YesNoQuestionDontShow(Properties.Resources.Speller_EditingPhonModel, ref dontWarn);
            }
            if (result != DialogResult.Yes) return;

            SettingDictionary.WriteRegistryBool(SettingDictionary.Section.Application, SettingDictionary.SettingKey.DontWarnEditingSpellerPhonModel, dontWarn);

            string libPath = GetSelectedLibPath(comboBoxSchemePhon);
            new ExternalTools().LaunchToolApplication(ExternalTools.ToolApplication.SchemeBuilderEditor, libPath);
        }

        /// <summary>
        /// Choosing the first library entry forces phonetic equivalences off and disables that
        /// check box. Unchecking it raises its CheckedChanged handler, which also disables the
        /// phonetic cost controls and may fork a custom preset.
        /// </summary>
        private void comboBoxSchemePhon_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool mode = comboBoxSchemePhon.SelectedIndex == 0;
            if (mode )
            {
                checkBoxDoPhonetic.Checked = false;
                checkBoxDoPhonetic.Enabled = false;
            }
            else
            {
                checkBoxDoPhonetic.Enabled = true;
            }

            ValidateChanges();
        }


        /// <summary>
        /// The combo index becomes the preset directly, for example index 2 selects the third item,
        /// Low. Reloading the controls under the mLoadComplete guard means switching presets never
        /// creates a custom preset by itself.
        /// </summary>
        private void comboBoxOpt_SelectedIndexChanged(object sender, EventArgs e)
        {
            mSelectedPreset = (SpellerPreset)comboBoxOpt.SelectedIndex;
            LoadPresetControls();
            ValidateChanges();
        }

        private void OnClickButtonOK(object sender, EventArgs e)
        {
            ClickOKButton();
        }

        private void OnClickButtonCancel(object sender, EventArgs e)
        {
            ClickCancelButton();
        }

        /// <summary>
        /// Keeps per-word at or below total by raising total: with total 3, setting per-word to 5
        /// lifts total to 5. That assignment fires the total handler first, which forks the custom
        /// preset with both new values, so the call below finds custom already selected and does
        /// nothing.
        /// </summary>
        private void numericUpDownMaxSuggPerWord_ValueChanged(object sender, EventArgs e)
        {
            if (numericUpDownMaxSuggPerWord.Value > numericUpDownMaxSuggTotal.Value)
            {
                numericUpDownMaxSuggTotal.Value = numericUpDownMaxSuggPerWord.Value;
            }

            SomethingInPresetChanged();
            ValidateChanges();
        }

        /// <summary>
        /// The mirror rule: with per-word 4, lowering total to 2 pulls per-word down to 2. Both
        /// boxes are limited to 1 through 10 in the designer.
        /// </summary>
        private void numericUpDownMaxSuggTotal_ValueChanged(object sender, EventArgs e)
        {
            if (numericUpDownMaxSuggTotal.Value < numericUpDownMaxSuggPerWord.Value)
            {
                numericUpDownMaxSuggPerWord.Value = numericUpDownMaxSuggTotal.Value;
            }

            SomethingInPresetChanged();
            ValidateChanges();
        }

        private void numericUpDownMinWordLength_ValueChanged(object sender, EventArgs e)
        {
            SomethingInPresetChanged();
            ValidateChanges();
        }
        private void numericUpDownMinScore_ValueChanged(object sender, EventArgs e)
        {
            SomethingInPresetChanged();
            ValidateChanges();
        }
        private void numericUpDownUncorrectedScore_ValueChanged(object sender, EventArgs e)
        {
            SomethingInPresetChanged();
            ValidateChanges();
        }
        private void numericUpDownFreqWeight_ValueChanged(object sender, EventArgs e)
        {
            SomethingInPresetChanged();
            ValidateChanges();
        }
        private void checkBoxAcceptNumWords_CheckedChanged(object sender, EventArgs e)
        {
            SomethingInPresetChanged();
            ValidateChanges();
        }

        /// <summary>
        /// Phonetic cost and phonetic/spelling conflict cost only apply with phonetic equivalences
        /// on, so their labels and boxes follow this check box.
        /// </summary>
        private void checkBoxDoPhonetic_OnCheckChanged(object sender, EventArgs e)
        {
            labelPhoneticCost.Enabled = checkBoxDoPhonetic.Checked;
            numericUpDownPhoneticCost.Enabled = checkBoxDoPhonetic.Checked;

            labelIdentitySpellCost.Enabled = checkBoxDoPhonetic.Checked;
            numericUpDownIdentitySpellCost.Enabled = checkBoxDoPhonetic.Checked;

            SomethingInPresetChanged();
            ValidateChanges();
        }
        /// <summary>
        /// The insert, delete, transpose, replace and both whitespace handlers each tie their own
        /// cost label and box to the check box in the same way before forking and validating.
        /// </summary>
        private void checkBoxDoInsert_OnCheckChanged(object sender, EventArgs e)
        {
            labelInsertCost.Enabled = checkBoxDoInsert.Checked;
            numericUpDownInsertCost.Enabled = checkBoxDoInsert.Checked;

            SomethingInPresetChanged();
            ValidateChanges();
        }

        private void checkBoxDoDelete_OnCheckChanged(object sender, EventArgs e)
        {
            labelDeleteCost.Enabled = checkBoxDoDelete.Checked;
            numericUpDownDeleteCost.Enabled = checkBoxDoDelete.Checked;

            SomethingInPresetChanged();
            ValidateChanges();
        }
        private void checkBoxDoTranspose_OnCheckChanged(object sender, EventArgs e)
        {
            labelTransposeCost.Enabled = checkBoxDoTranspose.Checked;
            numericUpDownTransposeCost.Enabled = checkBoxDoTranspose.Checked;
            SomethingInPresetChanged();
            ValidateChanges();
        }

        private void checkBoxDoReplace_OnCheckChanged(object sender, EventArgs e)
        {
            labelReplaceCost.Enabled = checkBoxDoReplace.Checked;
            numericUpDownReplaceCost.Enabled = checkBoxDoReplace.Checked;
            SomethingInPresetChanged();
            ValidateChanges();
        }

        private void checkBoxDoWhitespaceInsert_OnCheckChanged(object sender, EventArgs e)
        {
            labelWhitespaceCost.Enabled = checkBoxDoWhitespaceInsert.Checked;
            numericUpDownWhitespaceCost.Enabled = checkBoxDoWhitespaceInsert.Checked;
            SomethingInPresetChanged();
            ValidateChanges();
        }
        private void checkBoxDoWhitespaceCompoundInsert_OnCheckChanged(object sender, EventArgs e)
        {
            labelWhitespaceCompoundCost.Enabled = checkBoxDoWhitespaceInsertCompound.Checked;
            numericUpDownWhitespaceCompoundCost.Enabled = checkBoxDoWhitespaceInsertCompound.Checked;
            SomethingInPresetChanged();
            ValidateChanges();
        }

        /// <summary>
        /// The remaining cost, threshold and max-states handlers only fork a custom preset and
        /// re-enable OK; they have no enable state to keep in step.
        /// </summary>
        private void numericUpDownIdentityCost_ValueChanged(object sender, EventArgs e)
        {
            SomethingInPresetChanged();
            ValidateChanges();
        }

        private void numericUpDownIdentitySpellCost_ValueChanged(object sender, EventArgs e)
        {
            SomethingInPresetChanged();
            ValidateChanges();
        }

        private void numericUpDownIdentityPhonCost_ValueChanged(object sender, EventArgs e)
        {
            SomethingInPresetChanged();
            ValidateChanges();
        }
        private void numericUpDownInsertCost_ValueChanged(object sender, EventArgs e)
        {
            SomethingInPresetChanged();
            ValidateChanges();
        }
        private void numericUpDownDeleteCost_ValueChanged(object sender, EventArgs e)
        {
            SomethingInPresetChanged();
            ValidateChanges();
        }
        private void numericUpDownTransposeCost_ValueChanged(object sender, EventArgs e)
        {
            SomethingInPresetChanged();
            ValidateChanges();
        }
        private void numericUpDownReplaceCost_ValueChanged(object sender, EventArgs e)
        {
            SomethingInPresetChanged();
            ValidateChanges();
        }

        private void numericUpDownWhitespaceCost_ValueChanged(object sender, EventArgs e)
        {
            SomethingInPresetChanged();
            ValidateChanges();
        }

        private void numericUpDownWhitespaceCompoundCost_ValueChanged(object sender, EventArgs e)
        {
            SomethingInPresetChanged();
            ValidateChanges();
        }

        private void numericUpDownFirstUpperCost_ValueChanged(object sender, EventArgs e)
        {
            SomethingInPresetChanged();
            ValidateChanges();
        }

        private void numericUpDownLowerCost_ValueChanged(object sender, EventArgs e)
        {
            SomethingInPresetChanged();
            ValidateChanges();
        }

        private void numericUpDownMaxStates_ValueChanged(object sender, EventArgs e)
        {
            SomethingInPresetChanged();
            ValidateChanges();
        }
        private void numericUpDownPassThreshold_ValueChanged(object sender, EventArgs e)
        {
            SomethingInPresetChanged();
            ValidateChanges();
        }

        /// <summary>
        /// First-letter uppercasing and lowercasing costs are editable only in case-sensitive mode.
        /// SetPassParamsControls does not touch these controls, so this state survives later preset
        /// switches.
        /// </summary>
        private void InitControls()
        {
            labelFirstUpperCost.Enabled = mCaseSensitive;
            numericUpDownFirstUpperCost.Enabled = mCaseSensitive;
            labelLowerCost.Enabled = mCaseSensitive;
            numericUpDownLowerCost.Enabled = mCaseSensitive;
        }

        /// <summary>
        /// The stored short file name is passed so the combo can reselect it, and mReadOnly decides
        /// whether the list is editable.
        /// </summary>
        private void LoadControls()
        {
            LoadLibs(mNode.GetDefinition().GetLocale(), comboBoxSchemePhon, mLibPhon, VaultFileType.Scheme, mReadOnly, true);

            // Set the Preset controls
            LoadComboBoxOpt();
        }

        /// <summary>
        /// Rebuilds the item list so the custom item appears right after the first fork. Setting
        /// SelectedIndex can raise comboBoxOpt_SelectedIndexChanged, and the explicit
        /// LoadPresetControls call below covers the case where the index does not change and no
        /// event fires.
        /// </summary>
        private void LoadComboBoxOpt()
        {
            comboBoxOpt.Items.Clear();
            comboBoxOpt.Items.Add(Properties.Resources.SpellerPreset_High);
            comboBoxOpt.Items.Add(Properties.Resources.SpellerPreset_Medium);
            comboBoxOpt.Items.Add(Properties.Resources.SpellerPreset_Low);
            if (mCustomExists)
            {
                comboBoxOpt.Items.Add(Properties.Resources.SpellerPreset_Custom);
            }
            comboBoxOpt.SelectedIndex = (int)mSelectedPreset;
            LoadPresetControls();
        }
        /// <summary>
        /// Throws KeyNotFoundException if the dictionary has no entry for mSelectedPreset, and
        /// setting a box outside the Minimum and Maximum set in InitializeComponent throws too.
        /// Total is set before per-word so the clamping handlers end on the stored pair whenever
        /// stored per-word is at most stored total. For example, with the boxes at 5/5 and a stored
        /// pair of 2/3, setting total to 3 clamps per-word to 3, then per-word becomes 2.
        /// </summary>
        private void LoadPresetControls()
        {
            mLoadComplete = false;
            NodeSpellerPresetParams setting = mPresetValues[mSelectedPreset];
            // Preset params
            checkBoxCorrectNumWords.Checked = setting.correctNumWords;
            numericUpDownMinScore.Value = (decimal)setting.minScore;
            numericUpDownUncorrectedScore.Value = (decimal)setting.unknownScore;
            numericUpDownFreqWeight.Value = (decimal)setting.freqWeight;
            numericUpDownMaxSuggTotal.Value = (decimal)setting.maxSuggTotal;
            numericUpDownMaxSuggPerWord.Value = (decimal)setting.maxSuggWord;
            numericUpDownMinWordLength.Value = (decimal)setting.minWordLength;
            // Pass params - We have only first pass for now
            SetPassParamsControls(setting.passes[0]);
            mLoadComplete = true;
        }
        /// <summary>
        /// The enable states are set again explicitly because CheckedChanged fires only when
        /// Checked actually changes, so a check box that keeps its value would otherwise leave its
        /// cost controls in a stale state. The identity cost is always enabled, overriding the
        /// label disabled in the designer.
        /// </summary>
        private void SetPassParamsControls(NodeSpellerPassParams pp)
        {
            checkBoxDoPhonetic.Checked = pp.doPhonetics;
            checkBoxDoInsert.Checked = pp.doInsertion;
            checkBoxDoDelete.Checked = pp.doDeletion;
            checkBoxDoTranspose.Checked = pp.doTransposition;
            checkBoxDoReplace.Checked = pp.doReplacement;
            checkBoxDoWhitespaceInsert.Checked = pp.doWhitespaceInsertion;
            checkBoxDoWhitespaceInsertCompound.Checked = pp.doWhitespaceInsertionCompound;

            numericUpDownIdentityCost.Value = (decimal)pp.identityCost;
            numericUpDownIdentitySpellCost.Value = (decimal)pp.identitySpellCost;
            numericUpDownPhoneticCost.Value = (decimal)pp.identityPhonCost;
            numericUpDownInsertCost.Value = (decimal)pp.insertCost;
            numericUpDownDeleteCost.Value = (decimal)pp.deleteCost;
            numericUpDownTransposeCost.Value = (decimal)pp.transposeCost;
            numericUpDownReplaceCost.Value = (decimal)pp.replaceCost;
            numericUpDownWhitespaceCost.Value = (decimal)pp.whitespaceCost;
            numericUpDownWhitespaceCompoundCost.Value = (decimal)pp.whitespaceCompoundCost;

            numericUpDownFirstUpperCost.Value = (decimal)pp.firstUpperCost;
            numericUpDownLowerCost.Value = (decimal)pp.lowerCost;

            numericUpDownIdentityCost.Enabled = true;
            labelIdentityCost.Enabled = true;
            numericUpDownIdentitySpellCost.Enabled = checkBoxDoPhonetic.Checked;
            labelIdentitySpellCost.Enabled = checkBoxDoPhonetic.Checked;
            numericUpDownPhoneticCost.Enabled = checkBoxDoPhonetic.Checked;
            labelPhoneticCost.Enabled = checkBoxDoPhonetic.Checked;
            numericUpDownInsertCost.Enabled = checkBoxDoInsert.Checked;
            labelInsertCost.Enabled = checkBoxDoInsert.Checked;
            numericUpDownDeleteCost.Enabled = checkBoxDoDelete.Checked;
            labelDeleteCost.Enabled = checkBoxDoDelete.Checked;
            numericUpDownTransposeCost.Enabled = checkBoxDoTranspose.Checked;
            labelTransposeCost.Enabled = checkBoxDoTranspose.Checked;
            numericUpDownReplaceCost.Enabled = checkBoxDoReplace.Checked;
            labelReplaceCost.Enabled = checkBoxDoReplace.Checked;
            numericUpDownWhitespaceCost.Enabled = checkBoxDoWhitespaceInsert.Checked;
            labelWhitespaceCost.Enabled = checkBoxDoWhitespaceInsert.Checked;
            numericUpDownWhitespaceCompoundCost.Enabled = checkBoxDoWhitespaceInsertCompound.Checked;
            labelWhitespaceCompoundCost.Enabled = checkBoxDoWhitespaceInsertCompound.Checked;
            numericUpDownCostThreshold.Value = (decimal)pp.threshold;
            numericUpDownMaxStates.Value = pp.maxStates;
        }

        /// <summary>
        /// The exact inverse of SetPassParamsControls. Decimal box values become doubles, and max
        /// states becomes uint, which is safe because its box allows only 1000 to 20000.
        /// </summary>
        private void GetPassParamControls(NodeSpellerPassParams pp)
        {
            // Pass params - We have only first pass for now
            pp.doPhonetics = checkBoxDoPhonetic.Checked;
            pp.doInsertion = checkBoxDoInsert.Checked;
            pp.doDeletion = checkBoxDoDelete.Checked;
            pp.doTransposition = checkBoxDoTranspose.Checked;
            pp.doReplacement = checkBoxDoReplace.Checked;
            pp.doWhitespaceInsertion = checkBoxDoWhitespaceInsert.Checked;
            pp.doWhitespaceInsertionCompound = checkBoxDoWhitespaceInsertCompound.Checked;

            pp.identityCost = (double)numericUpDownIdentityCost.Value;
            pp.identitySpellCost = (double)numericUpDownIdentitySpellCost.Value;
            pp.identityPhonCost = (double)numericUpDownPhoneticCost.Value;
            pp.insertCost = (double)numericUpDownInsertCost.Value;
            pp.deleteCost = (double)numericUpDownDeleteCost.Value;
            pp.transposeCost = (double)numericUpDownTransposeCost.Value;
            pp.replaceCost = (double)numericUpDownReplaceCost.Value;
            pp.whitespaceCost = (double)numericUpDownWhitespaceCost.Value;
            pp.whitespaceCompoundCost = (double)numericUpDownWhitespaceCompoundCost.Value;

            pp.firstUpperCost = (double)numericUpDownFirstUpperCost.Value;
            pp.lowerCost = (double)numericUpDownLowerCost.Value;
            pp.threshold = (double)numericUpDownCostThreshold.Value;
            pp.maxStates = (uint)numericUpDownMaxStates.Value;
        }
        /// <summary>
        /// Writes into the object already stored under p, so it mutates an existing entry rather
        /// than replacing it, and p must already be present with at least one pass.
        /// </summary>
        private void GetPresetParamControls(SpellerPreset p)
        {
            mPresetValues[p].correctNumWords = checkBoxCorrectNumWords.Checked;
            mPresetValues[p].minScore = (double)numericUpDownMinScore.Value;
            mPresetValues[p].unknownScore = (double)numericUpDownUncorrectedScore.Value;
            mPresetValues[p].freqWeight = (double)numericUpDownFreqWeight.Value;
            mPresetValues[p].minWordLength = (uint)numericUpDownMinWordLength.Value;
            mPresetValues[p].maxSuggWord = (uint)numericUpDownMaxSuggPerWord.Value;
            mPresetValues[p].maxSuggTotal = (uint)numericUpDownMaxSuggTotal.Value;
            GetPassParamControls(mPresetValues[p].passes[0]);
        }

        /// <summary>
        /// For example, on Medium, editing the insertion cost forks here: the dictionary is
        /// shallow-copied, a new custom entry with one empty pass is filled from the controls,
        /// custom becomes selected and the combo is rebuilt. LoadComboBoxOpt then reloads the
        /// controls from that same entry, so the values make a round trip through double and back.
        /// Once custom is selected, later edits skip this block and are written only by
        /// ApplyProperties.
        /// </summary>
        private void SomethingInPresetChanged()
        {
            if (mLoadComplete && mSelectedPreset != SpellerPreset.SPELLER_PRESET_CUSTOM)
            {
                // Create or replace custom preset by saving current params (in a copy, which only OK hands back)
                mPresetValues = new Dictionary<SpellerPreset, NodeSpellerPresetParams>(mPresetValues);
                mPresetValues[SpellerPreset.SPELLER_PRESET_CUSTOM] = new NodeSpellerPresetParams();
                mPresetValues[SpellerPreset.SPELLER_PRESET_CUSTOM].passes.Add(new NodeSpellerPassParams());
                GetPresetParamControls(SpellerPreset.SPELLER_PRESET_CUSTOM);
                mCustomExists = true;
                mSelectedPreset = SpellerPreset.SPELLER_PRESET_CUSTOM;
                LoadComboBoxOpt();
            }
        }

        #region Designer Code

        /// <summary>
        /// Container for designer-created components; it stays null unless the designer adds one,
        /// which the null check in Dispose allows for.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the component container only on an explicit dispose, then lets the base class
        /// release the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-generated layout. The Suggestions tab holds the count and score boxes, the
        /// Operations tab the check boxes and the Costs tab the cost, max-states and threshold
        /// boxes, and each box or check box is wired to its matching change handler. Per-word and
        /// total suggestions are limited to 1 through 10, and max states to 1000 through 20000 in
        /// steps of 1000. The cost boxes step by 0.01.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.buttonOpenSchemePhon = new System.Windows.Forms.Button();
            this.numericUpDownFreqWeight = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.numericUpDownUncorrectedScore = new System.Windows.Forms.NumericUpDown();
            this.label8 = new System.Windows.Forms.Label();
            this.numericUpDownMaxSuggTotal = new System.Windows.Forms.NumericUpDown();
            this.label13 = new System.Windows.Forms.Label();
            this.numericUpDownMinScore = new System.Windows.Forms.NumericUpDown();
            this.checkBoxCorrectNumWords = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.numericUpDownMaxSuggPerWord = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownMinWordLength = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.comboBoxSchemePhon = new FendeVel.Controls.ComboBoxEx();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabSuggestions = new System.Windows.Forms.TabPage();
            this.tabOperations = new System.Windows.Forms.TabPage();
            this.checkBoxDoDelete = new System.Windows.Forms.CheckBox();
            this.checkBoxDoReplace = new System.Windows.Forms.CheckBox();
            this.checkBoxDoWhitespaceInsertCompound = new System.Windows.Forms.CheckBox();
            this.checkBoxDoInsert = new System.Windows.Forms.CheckBox();
            this.checkBoxDoTranspose = new System.Windows.Forms.CheckBox();
            this.checkBoxDoWhitespaceInsert = new System.Windows.Forms.CheckBox();
            this.checkBoxDoPhonetic = new System.Windows.Forms.CheckBox();
            this.tabCosts = new System.Windows.Forms.TabPage();
            this.labelWhitespaceCompoundCost = new System.Windows.Forms.Label();
            this.labelIdentitySpellCost = new System.Windows.Forms.Label();
            this.numericUpDownWhitespaceCompoundCost = new System.Windows.Forms.NumericUpDown();
            this.labelPassCostThreshold = new System.Windows.Forms.Label();
            this.labelDeleteCost = new System.Windows.Forms.Label();
            this.labelReplaceCost = new System.Windows.Forms.Label();
            this.labelMaxStates = new System.Windows.Forms.Label();
            this.numericUpDownLowerCost = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownFirstUpperCost = new System.Windows.Forms.NumericUpDown();
            this.labelTransposeCost = new System.Windows.Forms.Label();
            this.labelIdentityCost = new System.Windows.Forms.Label();
            this.labelInsertCost = new System.Windows.Forms.Label();
            this.numericUpDownWhitespaceCost = new System.Windows.Forms.NumericUpDown();
            this.labelWhitespaceCost = new System.Windows.Forms.Label();
            this.numericUpDownTransposeCost = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownReplaceCost = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownCostThreshold = new System.Windows.Forms.NumericUpDown();
            this.labelFirstUpperCost = new System.Windows.Forms.Label();
            this.labelPhoneticCost = new System.Windows.Forms.Label();
            this.labelLowerCost = new System.Windows.Forms.Label();
            this.numericUpDownDeleteCost = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownIdentityCost = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownMaxStates = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownPhoneticCost = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownInsertCost = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownIdentitySpellCost = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBoxOpt = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFreqWeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownUncorrectedScore)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxSuggTotal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMinScore)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxSuggPerWord)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMinWordLength)).BeginInit();
            this.tabControl.SuspendLayout();
            this.tabSuggestions.SuspendLayout();
            this.tabOperations.SuspendLayout();
            this.tabCosts.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownWhitespaceCompoundCost)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLowerCost)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFirstUpperCost)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownWhitespaceCost)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTransposeCost)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownReplaceCost)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCostThreshold)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDeleteCost)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownIdentityCost)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxStates)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPhoneticCost)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownInsertCost)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownIdentitySpellCost)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(26, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(157, 13);
            this.label1.TabIndex = 90;
            this.label1.Text = "Sample pronunciations scheme:";
            // 
            // buttonOpenSchemePhon
            // 
            this.buttonOpenSchemePhon.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOpenSchemePhon.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonOpenSchemePhon.Location = new System.Drawing.Point(380, 69);
            this.buttonOpenSchemePhon.Name = "buttonOpenSchemePhon";
            this.buttonOpenSchemePhon.Size = new System.Drawing.Size(70, 23);
            this.buttonOpenSchemePhon.TabIndex = 1;
            this.buttonOpenSchemePhon.Text = "Edit...";
            this.buttonOpenSchemePhon.UseVisualStyleBackColor = true;
            this.buttonOpenSchemePhon.Click += new System.EventHandler(this.buttonOpenSchemePhon_Click);
            // 
            // numericUpDownFreqWeight
            // 
            this.numericUpDownFreqWeight.DecimalPlaces = 2;
            this.numericUpDownFreqWeight.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numericUpDownFreqWeight.Location = new System.Drawing.Point(320, 148);
            this.numericUpDownFreqWeight.Name = "numericUpDownFreqWeight";
            this.numericUpDownFreqWeight.Size = new System.Drawing.Size(70, 20);
            this.numericUpDownFreqWeight.TabIndex = 106;
            this.numericUpDownFreqWeight.ValueChanged += new System.EventHandler(this.numericUpDownFreqWeight_ValueChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(14, 152);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(157, 13);
            this.label3.TabIndex = 87;
            this.label3.Text = "Weight for frequency in scoring:";
            // 
            // numericUpDownUncorrectedScore
            // 
            this.numericUpDownUncorrectedScore.DecimalPlaces = 2;
            this.numericUpDownUncorrectedScore.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numericUpDownUncorrectedScore.Location = new System.Drawing.Point(320, 123);
            this.numericUpDownUncorrectedScore.Name = "numericUpDownUncorrectedScore";
            this.numericUpDownUncorrectedScore.Size = new System.Drawing.Size(70, 20);
            this.numericUpDownUncorrectedScore.TabIndex = 105;
            this.numericUpDownUncorrectedScore.ValueChanged += new System.EventHandler(this.numericUpDownUncorrectedScore_ValueChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(14, 127);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(126, 13);
            this.label8.TabIndex = 85;
            this.label8.Text = "Score for unknown word:";
            // 
            // numericUpDownMaxSuggTotal
            // 
            this.numericUpDownMaxSuggTotal.Location = new System.Drawing.Point(320, 48);
            this.numericUpDownMaxSuggTotal.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDownMaxSuggTotal.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownMaxSuggTotal.Name = "numericUpDownMaxSuggTotal";
            this.numericUpDownMaxSuggTotal.Size = new System.Drawing.Size(70, 20);
            this.numericUpDownMaxSuggTotal.TabIndex = 102;
            this.numericUpDownMaxSuggTotal.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownMaxSuggTotal.ValueChanged += new System.EventHandler(this.numericUpDownMaxSuggTotal_ValueChanged);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(14, 52);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(162, 13);
            this.label13.TabIndex = 78;
            this.label13.Text = "Max number of suggestions total:";
            // 
            // numericUpDownMinScore
            // 
            this.numericUpDownMinScore.DecimalPlaces = 2;
            this.numericUpDownMinScore.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numericUpDownMinScore.Location = new System.Drawing.Point(320, 98);
            this.numericUpDownMinScore.Name = "numericUpDownMinScore";
            this.numericUpDownMinScore.Size = new System.Drawing.Size(70, 20);
            this.numericUpDownMinScore.TabIndex = 104;
            this.numericUpDownMinScore.ValueChanged += new System.EventHandler(this.numericUpDownMinScore_ValueChanged);
            // 
            // checkBoxCorrectNumWords
            // 
            this.checkBoxCorrectNumWords.AutoSize = true;
            this.checkBoxCorrectNumWords.Checked = true;
            this.checkBoxCorrectNumWords.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxCorrectNumWords.Location = new System.Drawing.Point(17, 177);
            this.checkBoxCorrectNumWords.Name = "checkBoxCorrectNumWords";
            this.checkBoxCorrectNumWords.Size = new System.Drawing.Size(237, 17);
            this.checkBoxCorrectNumWords.TabIndex = 107;
            this.checkBoxCorrectNumWords.Text = "Make suggestions for words containing digits";
            this.checkBoxCorrectNumWords.UseVisualStyleBackColor = true;
            this.checkBoxCorrectNumWords.CheckedChanged += new System.EventHandler(this.checkBoxAcceptNumWords_CheckedChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(14, 102);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(187, 13);
            this.label6.TabIndex = 80;
            this.label6.Text = "Discard suggestions with score below:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(14, 77);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(282, 13);
            this.label5.TabIndex = 82;
            this.label5.Text = "Do not make suggestions for words with this length or less:";
            // 
            // numericUpDownMaxSuggPerWord
            // 
            this.numericUpDownMaxSuggPerWord.Location = new System.Drawing.Point(320, 23);
            this.numericUpDownMaxSuggPerWord.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDownMaxSuggPerWord.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownMaxSuggPerWord.Name = "numericUpDownMaxSuggPerWord";
            this.numericUpDownMaxSuggPerWord.Size = new System.Drawing.Size(70, 20);
            this.numericUpDownMaxSuggPerWord.TabIndex = 101;
            this.numericUpDownMaxSuggPerWord.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownMaxSuggPerWord.ValueChanged += new System.EventHandler(this.numericUpDownMaxSuggPerWord_ValueChanged);
            // 
            // numericUpDownMinWordLength
            // 
            this.numericUpDownMinWordLength.Location = new System.Drawing.Point(320, 73);
            this.numericUpDownMinWordLength.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDownMinWordLength.Name = "numericUpDownMinWordLength";
            this.numericUpDownMinWordLength.Size = new System.Drawing.Size(70, 20);
            this.numericUpDownMinWordLength.TabIndex = 103;
            this.numericUpDownMinWordLength.ValueChanged += new System.EventHandler(this.numericUpDownMinWordLength_ValueChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(14, 27);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(183, 13);
            this.label7.TabIndex = 76;
            this.label7.Text = "Max number of suggestions per word:";
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.Location = new System.Drawing.Point(374, 553);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 401;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.OnClickButtonCancel);
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.Location = new System.Drawing.Point(293, 553);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 400;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.OnClickButtonOK);
            // 
            // comboBoxSchemePhon
            // 
            this.comboBoxSchemePhon.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxSchemePhon.AutoShowTooltip = true;
            this.comboBoxSchemePhon.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSchemePhon.Enabled = false;
            this.comboBoxSchemePhon.FormattingEnabled = true;
            this.comboBoxSchemePhon.Location = new System.Drawing.Point(29, 42);
            this.comboBoxSchemePhon.Name = "comboBoxSchemePhon";
            this.comboBoxSchemePhon.ReadOnly = false;
            this.comboBoxSchemePhon.Size = new System.Drawing.Size(421, 21);
            this.comboBoxSchemePhon.Sorted = true;
            this.comboBoxSchemePhon.TabIndex = 0;
            this.comboBoxSchemePhon.SelectedIndexChanged += new System.EventHandler(this.comboBoxSchemePhon_SelectedIndexChanged);
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabSuggestions);
            this.tabControl.Controls.Add(this.tabOperations);
            this.tabControl.Controls.Add(this.tabCosts);
            this.tabControl.Location = new System.Drawing.Point(29, 141);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(420, 397);
            this.tabControl.TabIndex = 3;
            // 
            // tabSuggestions
            // 
            this.tabSuggestions.Controls.Add(this.label7);
            this.tabSuggestions.Controls.Add(this.numericUpDownMinWordLength);
            this.tabSuggestions.Controls.Add(this.numericUpDownMaxSuggPerWord);
            this.tabSuggestions.Controls.Add(this.label5);
            this.tabSuggestions.Controls.Add(this.label6);
            this.tabSuggestions.Controls.Add(this.checkBoxCorrectNumWords);
            this.tabSuggestions.Controls.Add(this.numericUpDownFreqWeight);
            this.tabSuggestions.Controls.Add(this.numericUpDownMinScore);
            this.tabSuggestions.Controls.Add(this.label3);
            this.tabSuggestions.Controls.Add(this.label13);
            this.tabSuggestions.Controls.Add(this.numericUpDownUncorrectedScore);
            this.tabSuggestions.Controls.Add(this.numericUpDownMaxSuggTotal);
            this.tabSuggestions.Controls.Add(this.label8);
            this.tabSuggestions.Location = new System.Drawing.Point(4, 22);
            this.tabSuggestions.Name = "tabSuggestions";
            this.tabSuggestions.Padding = new System.Windows.Forms.Padding(3);
            this.tabSuggestions.Size = new System.Drawing.Size(412, 371);
            this.tabSuggestions.TabIndex = 0;
            this.tabSuggestions.Text = "Suggestions";
            this.tabSuggestions.UseVisualStyleBackColor = true;
            // 
            // tabOperations
            // 
            this.tabOperations.Controls.Add(this.checkBoxDoDelete);
            this.tabOperations.Controls.Add(this.checkBoxDoReplace);
            this.tabOperations.Controls.Add(this.checkBoxDoWhitespaceInsertCompound);
            this.tabOperations.Controls.Add(this.checkBoxDoInsert);
            this.tabOperations.Controls.Add(this.checkBoxDoTranspose);
            this.tabOperations.Controls.Add(this.checkBoxDoWhitespaceInsert);
            this.tabOperations.Controls.Add(this.checkBoxDoPhonetic);
            this.tabOperations.Location = new System.Drawing.Point(4, 22);
            this.tabOperations.Name = "tabOperations";
            this.tabOperations.Padding = new System.Windows.Forms.Padding(3);
            this.tabOperations.Size = new System.Drawing.Size(412, 371);
            this.tabOperations.TabIndex = 1;
            this.tabOperations.Text = "Operations";
            this.tabOperations.UseVisualStyleBackColor = true;
            // 
            // checkBoxDoDelete
            // 
            this.checkBoxDoDelete.AutoSize = true;
            this.checkBoxDoDelete.Location = new System.Drawing.Point(16, 83);
            this.checkBoxDoDelete.Name = "checkBoxDoDelete";
            this.checkBoxDoDelete.Size = new System.Drawing.Size(91, 17);
            this.checkBoxDoDelete.TabIndex = 204;
            this.checkBoxDoDelete.Text = "Allow deletion";
            this.checkBoxDoDelete.UseVisualStyleBackColor = true;
            this.checkBoxDoDelete.CheckedChanged += new System.EventHandler(this.checkBoxDoDelete_OnCheckChanged);
            // 
            // checkBoxDoReplace
            // 
            this.checkBoxDoReplace.AutoSize = true;
            this.checkBoxDoReplace.Location = new System.Drawing.Point(16, 112);
            this.checkBoxDoReplace.Name = "checkBoxDoReplace";
            this.checkBoxDoReplace.Size = new System.Drawing.Size(112, 17);
            this.checkBoxDoReplace.TabIndex = 205;
            this.checkBoxDoReplace.Text = "Allow replacement";
            this.checkBoxDoReplace.UseVisualStyleBackColor = true;
            this.checkBoxDoReplace.CheckedChanged += new System.EventHandler(this.checkBoxDoReplace_OnCheckChanged);
            // 
            // checkBoxDoWhitespaceInsertCompound
            // 
            this.checkBoxDoWhitespaceInsertCompound.AutoSize = true;
            this.checkBoxDoWhitespaceInsertCompound.Location = new System.Drawing.Point(16, 199);
            this.checkBoxDoWhitespaceInsertCompound.Name = "checkBoxDoWhitespaceInsertCompound";
            this.checkBoxDoWhitespaceInsertCompound.Size = new System.Drawing.Size(203, 17);
            this.checkBoxDoWhitespaceInsertCompound.TabIndex = 208;
            this.checkBoxDoWhitespaceInsertCompound.Text = "Allow compound whitespace insertion";
            this.checkBoxDoWhitespaceInsertCompound.UseVisualStyleBackColor = true;
            this.checkBoxDoWhitespaceInsertCompound.CheckedChanged += new System.EventHandler(this.checkBoxDoWhitespaceCompoundInsert_OnCheckChanged);
            // 
            // checkBoxDoInsert
            // 
            this.checkBoxDoInsert.AutoSize = true;
            this.checkBoxDoInsert.Location = new System.Drawing.Point(16, 54);
            this.checkBoxDoInsert.Name = "checkBoxDoInsert";
            this.checkBoxDoInsert.Size = new System.Drawing.Size(93, 17);
            this.checkBoxDoInsert.TabIndex = 203;
            this.checkBoxDoInsert.Text = "Allow insertion";
            this.checkBoxDoInsert.UseVisualStyleBackColor = true;
            this.checkBoxDoInsert.CheckedChanged += new System.EventHandler(this.checkBoxDoInsert_OnCheckChanged);
            // 
            // checkBoxDoTranspose
            // 
            this.checkBoxDoTranspose.AutoSize = true;
            this.checkBoxDoTranspose.Location = new System.Drawing.Point(16, 141);
            this.checkBoxDoTranspose.Name = "checkBoxDoTranspose";
            this.checkBoxDoTranspose.Size = new System.Drawing.Size(113, 17);
            this.checkBoxDoTranspose.TabIndex = 206;
            this.checkBoxDoTranspose.Text = "Allow transposition";
            this.checkBoxDoTranspose.UseVisualStyleBackColor = true;
            this.checkBoxDoTranspose.CheckedChanged += new System.EventHandler(this.checkBoxDoTranspose_OnCheckChanged);
            // 
            // checkBoxDoWhitespaceInsert
            // 
            this.checkBoxDoWhitespaceInsert.AutoSize = true;
            this.checkBoxDoWhitespaceInsert.Location = new System.Drawing.Point(16, 170);
            this.checkBoxDoWhitespaceInsert.Name = "checkBoxDoWhitespaceInsert";
            this.checkBoxDoWhitespaceInsert.Size = new System.Drawing.Size(150, 17);
            this.checkBoxDoWhitespaceInsert.TabIndex = 207;
            this.checkBoxDoWhitespaceInsert.Text = "Allow whitespace insertion";
            this.checkBoxDoWhitespaceInsert.UseVisualStyleBackColor = true;
            this.checkBoxDoWhitespaceInsert.CheckedChanged += new System.EventHandler(this.checkBoxDoWhitespaceInsert_OnCheckChanged);
            // 
            // checkBoxDoPhonetic
            // 
            this.checkBoxDoPhonetic.AutoSize = true;
            this.checkBoxDoPhonetic.Location = new System.Drawing.Point(16, 25);
            this.checkBoxDoPhonetic.Name = "checkBoxDoPhonetic";
            this.checkBoxDoPhonetic.Size = new System.Drawing.Size(161, 17);
            this.checkBoxDoPhonetic.TabIndex = 202;
            this.checkBoxDoPhonetic.Text = "Allow phonetic equivalences";
            this.checkBoxDoPhonetic.UseVisualStyleBackColor = true;
            this.checkBoxDoPhonetic.CheckedChanged += new System.EventHandler(this.checkBoxDoPhonetic_OnCheckChanged);
            // 
            // tabCosts
            // 
            this.tabCosts.Controls.Add(this.labelWhitespaceCompoundCost);
            this.tabCosts.Controls.Add(this.labelIdentitySpellCost);
            this.tabCosts.Controls.Add(this.numericUpDownWhitespaceCompoundCost);
            this.tabCosts.Controls.Add(this.labelPassCostThreshold);
            this.tabCosts.Controls.Add(this.labelDeleteCost);
            this.tabCosts.Controls.Add(this.labelReplaceCost);
            this.tabCosts.Controls.Add(this.labelMaxStates);
            this.tabCosts.Controls.Add(this.numericUpDownLowerCost);
            this.tabCosts.Controls.Add(this.numericUpDownFirstUpperCost);
            this.tabCosts.Controls.Add(this.labelTransposeCost);
            this.tabCosts.Controls.Add(this.labelIdentityCost);
            this.tabCosts.Controls.Add(this.labelInsertCost);
            this.tabCosts.Controls.Add(this.numericUpDownWhitespaceCost);
            this.tabCosts.Controls.Add(this.labelWhitespaceCost);
            this.tabCosts.Controls.Add(this.numericUpDownTransposeCost);
            this.tabCosts.Controls.Add(this.numericUpDownReplaceCost);
            this.tabCosts.Controls.Add(this.numericUpDownCostThreshold);
            this.tabCosts.Controls.Add(this.labelFirstUpperCost);
            this.tabCosts.Controls.Add(this.labelPhoneticCost);
            this.tabCosts.Controls.Add(this.labelLowerCost);
            this.tabCosts.Controls.Add(this.numericUpDownDeleteCost);
            this.tabCosts.Controls.Add(this.numericUpDownIdentityCost);
            this.tabCosts.Controls.Add(this.numericUpDownMaxStates);
            this.tabCosts.Controls.Add(this.numericUpDownPhoneticCost);
            this.tabCosts.Controls.Add(this.numericUpDownInsertCost);
            this.tabCosts.Controls.Add(this.numericUpDownIdentitySpellCost);
            this.tabCosts.Location = new System.Drawing.Point(4, 22);
            this.tabCosts.Name = "tabCosts";
            this.tabCosts.Padding = new System.Windows.Forms.Padding(3);
            this.tabCosts.Size = new System.Drawing.Size(412, 371);
            this.tabCosts.TabIndex = 2;
            this.tabCosts.Text = "Costs";
            this.tabCosts.UseVisualStyleBackColor = true;
            // 
            // labelWhitespaceCompoundCost
            // 
            this.labelWhitespaceCompoundCost.AutoSize = true;
            this.labelWhitespaceCompoundCost.Location = new System.Drawing.Point(17, 224);
            this.labelWhitespaceCompoundCost.Name = "labelWhitespaceCompoundCost";
            this.labelWhitespaceCompoundCost.Size = new System.Drawing.Size(183, 13);
            this.labelWhitespaceCompoundCost.TabIndex = 189;
            this.labelWhitespaceCompoundCost.Text = "Compound whitespace insertion cost:";
            // 
            // labelIdentitySpellCost
            // 
            this.labelIdentitySpellCost.AutoSize = true;
            this.labelIdentitySpellCost.Location = new System.Drawing.Point(17, 74);
            this.labelIdentitySpellCost.Name = "labelIdentitySpellCost";
            this.labelIdentitySpellCost.Size = new System.Drawing.Size(152, 13);
            this.labelIdentitySpellCost.TabIndex = 179;
            this.labelIdentitySpellCost.Text = "Phonetic/spelling conflict cost:";
            // 
            // numericUpDownWhitespaceCompoundCost
            // 
            this.numericUpDownWhitespaceCompoundCost.DecimalPlaces = 2;
            this.numericUpDownWhitespaceCompoundCost.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numericUpDownWhitespaceCompoundCost.Location = new System.Drawing.Point(224, 220);
            this.numericUpDownWhitespaceCompoundCost.Maximum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numericUpDownWhitespaceCompoundCost.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            -2147483648});
            this.numericUpDownWhitespaceCompoundCost.Name = "numericUpDownWhitespaceCompoundCost";
            this.numericUpDownWhitespaceCompoundCost.Size = new System.Drawing.Size(71, 20);
            this.numericUpDownWhitespaceCompoundCost.TabIndex = 309;
            this.numericUpDownWhitespaceCompoundCost.ValueChanged += new System.EventHandler(this.numericUpDownWhitespaceCompoundCost_ValueChanged);
            // 
            // labelPassCostThreshold
            // 
            this.labelPassCostThreshold.AutoSize = true;
            this.labelPassCostThreshold.Location = new System.Drawing.Point(17, 324);
            this.labelPassCostThreshold.Name = "labelPassCostThreshold";
            this.labelPassCostThreshold.Size = new System.Drawing.Size(77, 13);
            this.labelPassCostThreshold.TabIndex = 188;
            this.labelPassCostThreshold.Text = "Cost threshold:";
            // 
            // labelDeleteCost
            // 
            this.labelDeleteCost.AutoSize = true;
            this.labelDeleteCost.Location = new System.Drawing.Point(17, 124);
            this.labelDeleteCost.Name = "labelDeleteCost";
            this.labelDeleteCost.Size = new System.Drawing.Size(72, 13);
            this.labelDeleteCost.TabIndex = 181;
            this.labelDeleteCost.Text = "Deletion cost:";
            // 
            // labelReplaceCost
            // 
            this.labelReplaceCost.AutoSize = true;
            this.labelReplaceCost.Location = new System.Drawing.Point(17, 149);
            this.labelReplaceCost.Name = "labelReplaceCost";
            this.labelReplaceCost.Size = new System.Drawing.Size(96, 13);
            this.labelReplaceCost.TabIndex = 182;
            this.labelReplaceCost.Text = "Replacement cost:";
            // 
            // labelMaxStates
            // 
            this.labelMaxStates.AutoSize = true;
            this.labelMaxStates.Location = new System.Drawing.Point(17, 299);
            this.labelMaxStates.Name = "labelMaxStates";
            this.labelMaxStates.Size = new System.Drawing.Size(111, 13);
            this.labelMaxStates.TabIndex = 187;
            this.labelMaxStates.Text = "Max number of states:";
            // 
            // numericUpDownLowerCost
            // 
            this.numericUpDownLowerCost.DecimalPlaces = 2;
            this.numericUpDownLowerCost.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numericUpDownLowerCost.Location = new System.Drawing.Point(224, 270);
            this.numericUpDownLowerCost.Maximum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numericUpDownLowerCost.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            -2147483648});
            this.numericUpDownLowerCost.Name = "numericUpDownLowerCost";
            this.numericUpDownLowerCost.Size = new System.Drawing.Size(71, 20);
            this.numericUpDownLowerCost.TabIndex = 311;
            this.numericUpDownLowerCost.ValueChanged += new System.EventHandler(this.numericUpDownLowerCost_ValueChanged);
            // 
            // numericUpDownFirstUpperCost
            // 
            this.numericUpDownFirstUpperCost.DecimalPlaces = 2;
            this.numericUpDownFirstUpperCost.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numericUpDownFirstUpperCost.Location = new System.Drawing.Point(224, 245);
            this.numericUpDownFirstUpperCost.Maximum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numericUpDownFirstUpperCost.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            -2147483648});
            this.numericUpDownFirstUpperCost.Name = "numericUpDownFirstUpperCost";
            this.numericUpDownFirstUpperCost.Size = new System.Drawing.Size(71, 20);
            this.numericUpDownFirstUpperCost.TabIndex = 310;
            this.numericUpDownFirstUpperCost.ValueChanged += new System.EventHandler(this.numericUpDownFirstUpperCost_ValueChanged);
            // 
            // labelTransposeCost
            // 
            this.labelTransposeCost.AutoSize = true;
            this.labelTransposeCost.Location = new System.Drawing.Point(17, 174);
            this.labelTransposeCost.Name = "labelTransposeCost";
            this.labelTransposeCost.Size = new System.Drawing.Size(96, 13);
            this.labelTransposeCost.TabIndex = 183;
            this.labelTransposeCost.Text = "Transposition cost:";
            // 
            // labelIdentityCost
            // 
            this.labelIdentityCost.AutoSize = true;
            this.labelIdentityCost.Enabled = false;
            this.labelIdentityCost.Location = new System.Drawing.Point(17, 24);
            this.labelIdentityCost.Name = "labelIdentityCost";
            this.labelIdentityCost.Size = new System.Drawing.Size(114, 13);
            this.labelIdentityCost.TabIndex = 177;
            this.labelIdentityCost.Text = "Identity operation cost:";
            // 
            // labelInsertCost
            // 
            this.labelInsertCost.AutoSize = true;
            this.labelInsertCost.Location = new System.Drawing.Point(17, 99);
            this.labelInsertCost.Name = "labelInsertCost";
            this.labelInsertCost.Size = new System.Drawing.Size(73, 13);
            this.labelInsertCost.TabIndex = 180;
            this.labelInsertCost.Text = "Insertion cost:";
            // 
            // numericUpDownWhitespaceCost
            // 
            this.numericUpDownWhitespaceCost.DecimalPlaces = 2;
            this.numericUpDownWhitespaceCost.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numericUpDownWhitespaceCost.Location = new System.Drawing.Point(224, 195);
            this.numericUpDownWhitespaceCost.Maximum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numericUpDownWhitespaceCost.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            -2147483648});
            this.numericUpDownWhitespaceCost.Name = "numericUpDownWhitespaceCost";
            this.numericUpDownWhitespaceCost.Size = new System.Drawing.Size(71, 20);
            this.numericUpDownWhitespaceCost.TabIndex = 308;
            this.numericUpDownWhitespaceCost.ValueChanged += new System.EventHandler(this.numericUpDownWhitespaceCost_ValueChanged);
            // 
            // labelWhitespaceCost
            // 
            this.labelWhitespaceCost.AutoSize = true;
            this.labelWhitespaceCost.Location = new System.Drawing.Point(17, 199);
            this.labelWhitespaceCost.Name = "labelWhitespaceCost";
            this.labelWhitespaceCost.Size = new System.Drawing.Size(132, 13);
            this.labelWhitespaceCost.TabIndex = 184;
            this.labelWhitespaceCost.Text = "Whitespace insertion cost:";
            // 
            // numericUpDownTransposeCost
            // 
            this.numericUpDownTransposeCost.DecimalPlaces = 2;
            this.numericUpDownTransposeCost.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numericUpDownTransposeCost.Location = new System.Drawing.Point(224, 172);
            this.numericUpDownTransposeCost.Maximum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numericUpDownTransposeCost.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            -2147483648});
            this.numericUpDownTransposeCost.Name = "numericUpDownTransposeCost";
            this.numericUpDownTransposeCost.Size = new System.Drawing.Size(71, 20);
            this.numericUpDownTransposeCost.TabIndex = 307;
            this.numericUpDownTransposeCost.ValueChanged += new System.EventHandler(this.numericUpDownTransposeCost_ValueChanged);
            // 
            // numericUpDownReplaceCost
            // 
            this.numericUpDownReplaceCost.DecimalPlaces = 2;
            this.numericUpDownReplaceCost.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numericUpDownReplaceCost.Location = new System.Drawing.Point(224, 145);
            this.numericUpDownReplaceCost.Maximum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numericUpDownReplaceCost.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            -2147483648});
            this.numericUpDownReplaceCost.Name = "numericUpDownReplaceCost";
            this.numericUpDownReplaceCost.Size = new System.Drawing.Size(71, 20);
            this.numericUpDownReplaceCost.TabIndex = 306;
            this.numericUpDownReplaceCost.ValueChanged += new System.EventHandler(this.numericUpDownReplaceCost_ValueChanged);
            // 
            // numericUpDownCostThreshold
            // 
            this.numericUpDownCostThreshold.DecimalPlaces = 2;
            this.numericUpDownCostThreshold.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numericUpDownCostThreshold.Location = new System.Drawing.Point(224, 320);
            this.numericUpDownCostThreshold.Maximum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numericUpDownCostThreshold.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            -2147483648});
            this.numericUpDownCostThreshold.Name = "numericUpDownCostThreshold";
            this.numericUpDownCostThreshold.Size = new System.Drawing.Size(70, 20);
            this.numericUpDownCostThreshold.TabIndex = 313;
            this.numericUpDownCostThreshold.ValueChanged += new System.EventHandler(this.numericUpDownPassThreshold_ValueChanged);
            // 
            // labelFirstUpperCost
            // 
            this.labelFirstUpperCost.AutoSize = true;
            this.labelFirstUpperCost.Location = new System.Drawing.Point(17, 249);
            this.labelFirstUpperCost.Name = "labelFirstUpperCost";
            this.labelFirstUpperCost.Size = new System.Drawing.Size(139, 13);
            this.labelFirstUpperCost.TabIndex = 185;
            this.labelFirstUpperCost.Text = "First letter uppercasing cost:";
            // 
            // labelPhoneticCost
            // 
            this.labelPhoneticCost.AutoSize = true;
            this.labelPhoneticCost.Location = new System.Drawing.Point(17, 49);
            this.labelPhoneticCost.Name = "labelPhoneticCost";
            this.labelPhoneticCost.Size = new System.Drawing.Size(136, 13);
            this.labelPhoneticCost.TabIndex = 178;
            this.labelPhoneticCost.Text = "Phonetic equivalence cost:";
            // 
            // labelLowerCost
            // 
            this.labelLowerCost.AutoSize = true;
            this.labelLowerCost.Location = new System.Drawing.Point(17, 274);
            this.labelLowerCost.Name = "labelLowerCost";
            this.labelLowerCost.Size = new System.Drawing.Size(93, 13);
            this.labelLowerCost.TabIndex = 186;
            this.labelLowerCost.Text = "Lowercasing cost:";
            // 
            // numericUpDownDeleteCost
            // 
            this.numericUpDownDeleteCost.DecimalPlaces = 2;
            this.numericUpDownDeleteCost.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numericUpDownDeleteCost.Location = new System.Drawing.Point(224, 120);
            this.numericUpDownDeleteCost.Maximum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numericUpDownDeleteCost.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            -2147483648});
            this.numericUpDownDeleteCost.Name = "numericUpDownDeleteCost";
            this.numericUpDownDeleteCost.Size = new System.Drawing.Size(71, 20);
            this.numericUpDownDeleteCost.TabIndex = 305;
            this.numericUpDownDeleteCost.ValueChanged += new System.EventHandler(this.numericUpDownDeleteCost_ValueChanged);
            // 
            // numericUpDownIdentityCost
            // 
            this.numericUpDownIdentityCost.DecimalPlaces = 2;
            this.numericUpDownIdentityCost.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numericUpDownIdentityCost.Location = new System.Drawing.Point(224, 20);
            this.numericUpDownIdentityCost.Maximum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numericUpDownIdentityCost.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            -2147483648});
            this.numericUpDownIdentityCost.Name = "numericUpDownIdentityCost";
            this.numericUpDownIdentityCost.Size = new System.Drawing.Size(71, 20);
            this.numericUpDownIdentityCost.TabIndex = 301;
            this.numericUpDownIdentityCost.ValueChanged += new System.EventHandler(this.numericUpDownIdentityCost_ValueChanged);
            // 
            // numericUpDownMaxStates
            // 
            this.numericUpDownMaxStates.Increment = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDownMaxStates.Location = new System.Drawing.Point(224, 295);
            this.numericUpDownMaxStates.Maximum = new decimal(new int[] {
            20000,
            0,
            0,
            0});
            this.numericUpDownMaxStates.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDownMaxStates.Name = "numericUpDownMaxStates";
            this.numericUpDownMaxStates.Size = new System.Drawing.Size(70, 20);
            this.numericUpDownMaxStates.TabIndex = 312;
            this.numericUpDownMaxStates.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDownMaxStates.ValueChanged += new System.EventHandler(this.numericUpDownMaxStates_ValueChanged);
            // 
            // numericUpDownPhoneticCost
            // 
            this.numericUpDownPhoneticCost.DecimalPlaces = 2;
            this.numericUpDownPhoneticCost.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numericUpDownPhoneticCost.Location = new System.Drawing.Point(224, 45);
            this.numericUpDownPhoneticCost.Maximum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numericUpDownPhoneticCost.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            -2147483648});
            this.numericUpDownPhoneticCost.Name = "numericUpDownPhoneticCost";
            this.numericUpDownPhoneticCost.Size = new System.Drawing.Size(71, 20);
            this.numericUpDownPhoneticCost.TabIndex = 302;
            this.numericUpDownPhoneticCost.ValueChanged += new System.EventHandler(this.numericUpDownIdentityPhonCost_ValueChanged);
            // 
            // numericUpDownInsertCost
            // 
            this.numericUpDownInsertCost.DecimalPlaces = 2;
            this.numericUpDownInsertCost.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numericUpDownInsertCost.Location = new System.Drawing.Point(224, 95);
            this.numericUpDownInsertCost.Maximum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numericUpDownInsertCost.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            -2147483648});
            this.numericUpDownInsertCost.Name = "numericUpDownInsertCost";
            this.numericUpDownInsertCost.Size = new System.Drawing.Size(71, 20);
            this.numericUpDownInsertCost.TabIndex = 304;
            this.numericUpDownInsertCost.ValueChanged += new System.EventHandler(this.numericUpDownInsertCost_ValueChanged);
            // 
            // numericUpDownIdentitySpellCost
            // 
            this.numericUpDownIdentitySpellCost.DecimalPlaces = 2;
            this.numericUpDownIdentitySpellCost.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numericUpDownIdentitySpellCost.Location = new System.Drawing.Point(224, 70);
            this.numericUpDownIdentitySpellCost.Maximum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numericUpDownIdentitySpellCost.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            -2147483648});
            this.numericUpDownIdentitySpellCost.Name = "numericUpDownIdentitySpellCost";
            this.numericUpDownIdentitySpellCost.Size = new System.Drawing.Size(71, 20);
            this.numericUpDownIdentitySpellCost.TabIndex = 303;
            this.numericUpDownIdentitySpellCost.ValueChanged += new System.EventHandler(this.numericUpDownIdentitySpellCost_ValueChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(26, 98);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(48, 13);
            this.label2.TabIndex = 92;
            this.label2.Text = "Settings:";
            // 
            // comboBoxOpt
            // 
            this.comboBoxOpt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxOpt.FormattingEnabled = true;
            this.comboBoxOpt.Location = new System.Drawing.Point(29, 114);
            this.comboBoxOpt.Name = "comboBoxOpt";
            this.comboBoxOpt.Size = new System.Drawing.Size(121, 21);
            this.comboBoxOpt.TabIndex = 2;
            this.comboBoxOpt.SelectedIndexChanged += new System.EventHandler(this.comboBoxOpt_SelectedIndexChanged);
            // 
            // SpellerParamsAdvancedForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(484, 616);
            this.Controls.Add(this.comboBoxOpt);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.comboBoxSchemePhon);
            this.Controls.Add(this.buttonOpenSchemePhon);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SpellerParamsAdvancedForm";
            this.Padding = new System.Windows.Forms.Padding(0, 10, 0, 10);
            this.Text = "Fuzziness";
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFreqWeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownUncorrectedScore)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxSuggTotal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMinScore)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxSuggPerWord)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMinWordLength)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.tabSuggestions.ResumeLayout(false);
            this.tabSuggestions.PerformLayout();
            this.tabOperations.ResumeLayout(false);
            this.tabOperations.PerformLayout();
            this.tabCosts.ResumeLayout(false);
            this.tabCosts.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownWhitespaceCompoundCost)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLowerCost)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFirstUpperCost)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownWhitespaceCost)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTransposeCost)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownReplaceCost)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCostThreshold)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDeleteCost)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownIdentityCost)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxStates)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPhoneticCost)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownInsertCost)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownIdentitySpellCost)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        /// <summary>
        /// Designer-owned control fields. Handlers and the load and save methods refer to them by
        /// name, so a rename must cover InitializeComponent and every method that reads them.
        /// </summary>
        private Label label1;
        private Controls.ComboBoxEx comboBoxSchemePhon;
        private Button buttonOpenSchemePhon;
        private NumericUpDown numericUpDownFreqWeight;
        private Label label3;
        private NumericUpDown numericUpDownUncorrectedScore;
        private Label label8;
        private NumericUpDown numericUpDownMaxSuggTotal;
        private Label label13;
        private NumericUpDown numericUpDownMinScore;
        private CheckBox checkBoxCorrectNumWords;
        private Label label6;
        private Label label5;
        private NumericUpDown numericUpDownMaxSuggPerWord;
        private NumericUpDown numericUpDownMinWordLength;
        private Label label7;
        private Button buttonCancel;
        private Button buttonOK;
        private TabControl tabControl;
        private TabPage tabSuggestions;
        private TabPage tabOperations;
        private CheckBox checkBoxDoDelete;
        private CheckBox checkBoxDoReplace;
        private CheckBox checkBoxDoWhitespaceInsertCompound;
        private CheckBox checkBoxDoInsert;
        private CheckBox checkBoxDoTranspose;
        private CheckBox checkBoxDoWhitespaceInsert;
        private CheckBox checkBoxDoPhonetic;
        private TabPage tabCosts;
        private Label labelWhitespaceCompoundCost;
        private Label labelIdentitySpellCost;
        private NumericUpDown numericUpDownWhitespaceCompoundCost;
        private Label labelPassCostThreshold;
        private Label labelDeleteCost;
        private Label labelReplaceCost;
        private Label labelMaxStates;
        private NumericUpDown numericUpDownLowerCost;
        private NumericUpDown numericUpDownFirstUpperCost;
        private Label labelTransposeCost;
        private Label labelIdentityCost;
        private Label labelInsertCost;
        private NumericUpDown numericUpDownWhitespaceCost;
        private Label labelWhitespaceCost;
        private NumericUpDown numericUpDownTransposeCost;
        private NumericUpDown numericUpDownReplaceCost;
        private NumericUpDown numericUpDownCostThreshold;
        private Label labelFirstUpperCost;
        private Label labelPhoneticCost;
        private Label labelLowerCost;
        private NumericUpDown numericUpDownDeleteCost;
        private NumericUpDown numericUpDownIdentityCost;
        private NumericUpDown numericUpDownMaxStates;
        private NumericUpDown numericUpDownPhoneticCost;
        private NumericUpDown numericUpDownInsertCost;
        private NumericUpDown numericUpDownIdentitySpellCost;
        #endregion

        /// <summary>
        /// The preset combo and its caption are declared outside the designer region but are still
        /// created and laid out in InitializeComponent.
        /// </summary>
        private Label label2;
        private ComboBox comboBoxOpt;
    }
}
