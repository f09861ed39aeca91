/*
 * Hosts one property editor at a time for whichever model object is selected, so that object's
 * settings can be viewed and edited. Fill picks an editor form by the object's runtime type,
 * embeds it in the upper panel, loads it, and subscribes to its events; ClearForm reverses every
 * step before the next object is shown. The editor drives the bottom strip through its validation
 * events: the Apply button and red label show whether its input can be committed. Apply runs the
 * editor's checks, commits through ApplyProperties, then marks the owning definition, datatype and
 * locale dirty. Editor events are re-raised through this view's own public events.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using FendeVel.BlueFusionPP;
using FendeVel.Utilities;
using FendeVel.Windows.Forms;
using FendeVel.CustMan.Properties;

namespace FendeVel.CustMan
{
	/// <summary>
	/// A borderless form meant to sit inside a docking window. Its state is the single hosted
	/// editor plus the Apply button's Enabled flag, which other code here also reads as "there are
	/// uncommitted edits".
	/// </summary>
	public class PropertiesFormView : Form
	{
		/// <summary>
		/// Designer container; Dispose releases it together with the form.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Fills the area above the bottom strip and is the parent that Fill adds each editor form
		/// to.
		/// </summary>
		private System.Windows.Forms.Panel panel1;
		/// <summary>
		/// Enabled only after the hosted editor raises ValidationSuccess or ValidationWarning.
		/// CheckUnsavedChanges reads it as the pending-changes flag.
		/// </summary>
		private System.Windows.Forms.Button buttonApply;
		/// <summary>
		/// Shows validation and read-only messages. AutoEllipsis cuts long text to fit the
		/// fixed-size label.
		/// </summary>
		private System.Windows.Forms.Label labelError;
		private FendeVel.Controls.LineUserControl lineUserControl1;
		private System.Windows.Forms.Panel panel2;

		/// <summary>
		/// Private backing delegates for the public events below. Each is null until a subscriber
		/// is added, so every raise method tests for null first.
		/// </summary>
		private event ObjectChangedEventHandler ObjectChangedEvent = null;
		private event ObjectChangedEventHandler DefinitionReloadEvent = null;
		private event System.EventHandler AllowParsedInputChangedEvent = null;
		private event ObjectChangedEventHandler ObjectDirtyEvent = null;
		private event SelectedEventHandler SelectionChangedEvent = null;
		private event SelectedEventHandler EditDefinitionEvent = null;

		/// <summary>
		/// The editor currently embedded in panel1, or null when nothing is shown. Fill sets it,
		/// and ClearForm unhooks it, disposes it and nulls it.
		/// </summary>
		private PropertiesFormBase activepropform = null;

		/// <summary>
		/// Standard designer dispose: managed designer components are released only on an explicit
		/// dispose, not from the finalizer path.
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
		/// Designer-built layout. panel1 is added before panel2, so panel2 docks to the bottom
		/// first and panel1 fills the remaining 223x269 above it. KeyPreview lets the form see key
		/// presses before its child controls do.
		/// </summary>
		private void InitializeComponent()
		{
			this.panel1 = new System.Windows.Forms.Panel();
			this.buttonApply = new System.Windows.Forms.Button();
			this.labelError = new System.Windows.Forms.Label();
			this.lineUserControl1 = new FendeVel.Controls.LineUserControl();
			this.panel2 = new System.Windows.Forms.Panel();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(223, 269);
			this.panel1.TabIndex = 0;
			// 
			// buttonApply
			// 
			this.buttonApply.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.buttonApply.Location = new System.Drawing.Point(139, 32);
			this.buttonApply.Name = "buttonApply";
			this.buttonApply.Size = new System.Drawing.Size(75, 23);
			this.buttonApply.TabIndex = 3;
			this.buttonApply.Text = "&Apply";
			this.buttonApply.UseVisualStyleBackColor = true;
			this.buttonApply.Click += new System.EventHandler(this.OnClickButtonApply);
			// 
			// labelError
			// 
			this.labelError.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right);
			this.labelError.AutoEllipsis = true;
			this.labelError.ForeColor = System.Drawing.Color.Red;
			this.labelError.Location = new System.Drawing.Point(6, 29);
			this.labelError.Name = "labelError";
			this.labelError.Size = new System.Drawing.Size(127, 26);
			this.labelError.TabIndex = 2;
			// 
			// lineUserControl1
			// 
			this.lineUserControl1.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right);
			this.lineUserControl1.Location = new System.Drawing.Point(6, 15);
			this.lineUserControl1.Name = "lineUserControl1";
			this.lineUserControl1.Size = new System.Drawing.Size(208, 10);
			this.lineUserControl1.TabIndex = 1;
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.SystemColors.Control;
			this.panel2.CausesValidation = false;
			this.panel2.Controls.Add(this.lineUserControl1);
			this.panel2.Controls.Add(this.labelError);
			this.panel2.Controls.Add(this.buttonApply);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel2.Location = new System.Drawing.Point(0, 269);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(223, 72);
			this.panel2.TabIndex = 4;
			// 
			// PropertiesFormView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.AutoScrollMinSize = new System.Drawing.Size(103, 123);
			this.ClientSize = new System.Drawing.Size(223, 341);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panel2);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.KeyPreview = true;
			this.Name = "PropertiesFormView";
			this.Text = "ProperitesFormView";
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#region Public EventHandlers & Invokers
		/// <summary>
		/// Each public event forwards add and remove to its private backing delegate; the other
		/// five events below work the same way.
		/// </summary>
		public event ObjectChangedEventHandler ObjectChanged
		{
			add { ObjectChangedEvent += value; }
			remove { ObjectChangedEvent -= value; }
		}
		public event ObjectChangedEventHandler DefinitionReload
		{
			add { DefinitionReloadEvent += value; }
			remove { DefinitionReloadEvent -= value; }
		}
		public event System.EventHandler AllowParsedInputChanged
		{
			add { AllowParsedInputChangedEvent += value; }
			remove { AllowParsedInputChangedEvent -= value; }
		}
		public event ObjectChangedEventHandler ObjectDirty
		{
			add { ObjectDirtyEvent += value; }
			remove { ObjectDirtyEvent -= value; }
		}
		public event SelectedEventHandler SelectionChanged
		{
			add { SelectionChangedEvent += value; }
			remove { SelectionChangedEvent -= value; }
		}
		public event SelectedEventHandler EditDefinition
		{
			add { EditDefinitionEvent += value; }
			remove { EditDefinitionEvent -= value; }
		}
		#endregion

		/// <summary>
		/// ClearForm runs while activepropform is still null. It only resets the window title and
		/// disables Apply, then returns early.
		/// </summary>
		public PropertiesFormView()
		{
			InitializeComponent();
			ClearForm();
		}

		/// <summary>
		/// Shows the editor for o. When forcerefresh is true, the editor is rebuilt even if o is
		/// already shown. A null object, a null DefNode, an unmatched Group subtype or any other
		/// unlisted type leaves the panel empty. An unlisted DefNode subtype throws instead.
		/// </summary>
		public void Fill(object o, bool forcerefresh)
		{
			// Selecting nothing clears the panel and resets the title.
			if (o == null)
			{
				ClearForm();
				return;
			}

			// Same object and no forced refresh: the current editor and any edits typed into it
			// are kept. Reference equality is used, so an equal but distinct object still rebuilds
			// the editor.
			if (activepropform != null && activepropform.GetObject() == o && forcerefresh == false)
				return;

			// The old editor must be detached and disposed before a new one replaces
			// activepropform; otherwise its event subscriptions would stay alive.
			ClearForm();

			String title = String.Empty;
			bool is_readonly = false;
			Type t = o.GetType();
			// Locale, Datatype and Note are matched by exact type. Definition, DefNode and Group
			// are matched by immediate base type only, so a class two levels below them falls
			// through every branch.
			if (t.Equals(typeof(FendeVel.BlueFusionPP.Locale)))
			{
				this.activepropform = new PropertiesFormLocale((Locale)o);
				title = this.activepropform.Text;
				// is_readonly always comes from the owning Locale, here directly and in the other
				// branches through the Datatype, Definition or Note chain.
				is_readonly = ((Locale)(o)).GetIsReadOnly();
			}
			else if (t.Equals(typeof(FendeVel.BlueFusionPP.Datatype)))
			{
				this.activepropform = new PropertiesFormDatatype((Datatype)o);
				title = this.activepropform.Text;
				is_readonly = ((Datatype)(o)).GetLocale().GetIsReadOnly();
			}
			else if (t.BaseType.Equals(typeof(FendeVel.BlueFusionPP.Definition)))
			{
				this.activepropform = new PropertiesFormDef((Definition)o);
				title = this.activepropform.Text;
				is_readonly = ((Definition)(o)).GetLocale().GetIsReadOnly();
			}
			else if (t.Equals(typeof(FendeVel.BlueFusionPP.Note)))
			{
				this.activepropform = new PropertiesFormNote((Note)o);
				title = this.activepropform.Text;
				is_readonly = ((Note)o).GetDefinition().GetLocale().GetIsReadOnly();
			}
			else if (t.BaseType.Equals(typeof(FendeVel.BlueFusionPP.DefNode)))
			{
				// A null placeholder node gets no editor. It returns after ClearForm, so the panel
				// stays empty.
				if (((DefNode)o).GetNull() == true)
					return;

				// Each node type maps to exactly one editor class. An unlisted node type reaches
				// the final else and throws, with the type name formatted into the message.
				if (t.Equals(typeof(FendeVel.BlueFusionPP.DefNodeDefaultCategories)))
					this.activepropform = new PropertiesFormNodeDefaultCategories((DefNodeDefaultCategories)o);
				if (t.Equals(typeof(FendeVel.BlueFusionPP.DefNodeDefaultCasing)))
					this.activepropform = new PropertiesFormNodeDefaultCasing((DefNodeDefaultCasing)o);
				else if (t.Equals(typeof(FendeVel.BlueFusionPP.DefNodeDefaultCategories)))
					this.activepropform = new PropertiesFormNodeDefaultCategories((DefNodeDefaultCategories)o);
				else if (t.Equals(typeof(FendeVel.BlueFusionPP.DefNodeDefinitionAnalysis)))
					this.activepropform = new PropertiesFormNodeDefinitionAnalysis((DefNodeDefinitionAnalysis)o);
				else if (t.Equals(typeof(FendeVel.BlueFusionPP.DefNodeDefinitionCase)))
					this.activepropform = new PropertiesFormNodeDefinitionCase((DefNodeDefinitionCase)o);
				else if (t.Equals(typeof(FendeVel.BlueFusionPP.DefNodeDefinitionExtraction)))
					this.activepropform = new PropertiesFormNodeDefinitionExtraction((DefNodeDefinitionExtraction)o);
				else if (t.Equals(typeof(FendeVel.BlueFusionPP.DefNodeDefinitionGender)))
					this.activepropform = new PropertiesFormNodeDefinitionGender((DefNodeDefinitionGender)o);
				else if (t.Equals(typeof(FendeVel.BlueFusionPP.DefNodeDefinitionGuessLanguage)))
					this.activepropform = new PropertiesFormNodeDefinitionGuessLanguage((DefNodeDefinitionGuessLanguage)o);
				else if (t.Equals(typeof(FendeVel.BlueFusionPP.DefNodeDefinitionGuessLocale)))
					this.activepropform = new PropertiesFormNodeDefinitionGuessLocale((DefNodeDefinitionGuessLocale)o);
				else if (t.Equals(typeof(FendeVel.BlueFusionPP.DefNodeDefinitionIdentification)))
					this.activepropform = new PropertiesFormNodeDefinitionIdentification((DefNodeDefinitionIdentification)o);
				else if (t.Equals(typeof(FendeVel.BlueFusionPP.DefNodeDefinitionMatch)))
					this.activepropform = new PropertiesFormNodeDefinitionMatch((DefNodeDefinitionMatch)o);
				else if (t.Equals(typeof(FendeVel.BlueFusionPP.DefNodeDefinitionParse)))
					this.activepropform = new PropertiesFormNodeDefinitionParse((DefNodeDefinitionParse)o);
				else if (t.Equals(typeof(FendeVel.BlueFusionPP.DefNodeDefinitionStandardization)))
					this.activepropform = new PropertiesFormNodeDefinitionStandardization((DefNodeDefinitionStandardization)o);
				else if (t.Equals(typeof(FendeVel.BlueFusionPP.DefNodeEmbedDefinitionCase)))
					this.activepropform = new PropertiesFormNodeEmbedDefinitionCase((DefNodeEmbedDefinitionCase)o);
				else if (t.Equals(typeof(FendeVel.BlueFusionPP.DefNodeEmbedDefinitionGuessLanguage)))
					this.activepropform = new PropertiesFormNodeEmbedDefinitionGuessLanguage((DefNodeEmbedDefinitionGuessLanguage)o);
				else if (t.Equals(typeof(FendeVel.BlueFusionPP.DefNodeEmbedDefinitionTokenize)))
					this.activepropform = new PropertiesFormNodeEmbedDefinitionTokenize((DefNodeEmbedDefinitionTokenize)o);
				else if (t.Equals(typeof(FendeVel.BlueFusionPP.DefNodeCaseConcatenator)))
					this.activepropform = new PropertiesFormNodeCaseConcatenator((DefNodeCaseConcatenator)o);
				else if (t.Equals(typeof(FendeVel.BlueFusionPP.DefNodeEntityScoring)))
					this.activepropform = new PropertiesFormNodeEntityScoring((DefNodeEntityScoring)o);
				else if (t.Equals(typeof(FendeVel.BlueFusionPP.DefNodeGenderTokenOrder)))
					this.activepropform = new PropertiesFormNodeGenderTokenOrder((DefNodeGenderTokenOrder)o);
				else if (t.Equals(typeof(FendeVel.BlueFusionPP.DefNodeGuessScoring)))
					this.activepropform = new PropertiesFormNodeGuessScoring((DefNodeGuessScoring)o);
				else if (t.Equals(typeof(FendeVel.BlueFusionPP.DefNodeLibChop)))
					this.activepropform = new PropertiesFormNodeLibChop((DefNodeLibChop)o);
				else if (t.Equals(typeof(FendeVel.BlueFusionPP.DefNodeLibPhonetics)))
					this.activepropform = new PropertiesFormNodeLibPhonetics((DefNodeLibPhonetics)o);
				else if (t.Equals(typeof(FendeVel.BlueFusionPP.DefNodeLibRegexCategorization)))
					this.activepropform = new PropertiesFormNodeLibRegexCategorization((DefNodeLibRegexCategorization)o);
				else if (t.Equals(typeof(FendeVel.BlueFusionPP.DefNodeLibRegexGuess)))
					this.activepropform = new PropertiesFormNodeLibRegexGuess((DefNodeLibRegexGuess)o);
				else if (t.Equals(typeof(FendeVel.BlueFusionPP.DefNodeLibRegexKnownPattern)))
					this.activepropform = new PropertiesFormNodeLibRegexKnownPattern((DefNodeLibRegexKnownPattern)o);
				else if (t.Equals(typeof(FendeVel.BlueFusionPP.DefNodeLibRegexMatch)))
					this.activepropform = new PropertiesFormNodeLibRegexMatch((DefNodeLibRegexMatch)o);
				else if (t.Equals(typeof(FendeVel.BlueFusionPP.DefNodeLibRegexNormalization)))
					this.activepropform = new PropertiesFormNodeLibRegexNormalization((DefNodeLibRegexNormalization)o);
				else if (t.Equals(typeof(FendeVel.BlueFusionPP.DefNodeLibRegexPostprocessing)))
					this.activepropform = new PropertiesFormNodeLibRegexPostprocessing((DefNodeLibRegexPostprocessing)o);
				else if (t.Equals(typeof(FendeVel.BlueFusionPP.DefNodeLibRegexPreprocessing)))
					this.activepropform = new PropertiesFormNodeLibRegexPreprocessing((DefNodeLibRegexPreprocessing)o);
				else if (t.Equals(typeof(FendeVel.BlueFusionPP.DefNodeLibRegexTransform)))
					this.activepropform = new PropertiesFormNodeLibRegexTransform((DefNodeLibRegexTransform)o);
				else if (t.Equals(typeof(FendeVel.BlueFusionPP.DefNodeLibSchemeExtraction)))
					this.activepropform = new PropertiesFormNodeLibSchemeExtraction((DefNodeLibSchemeExtraction)o);
				else if (t.Equals(typeof(FendeVel.BlueFusionPP.DefNodeLibSchemeIdentification)))
					this.activepropform = new PropertiesFormNodeLibSchemeIdentification((DefNodeLibSchemeIdentification)o);
				else if (t.Equals(typeof(FendeVel.BlueFusionPP.DefNodeLibSchemeKnownWord)))
					this.activepropform = new PropertiesFormNodeLibSchemeKnownWord((DefNodeLibSchemeKnownWord)o);
				else if (t.Equals(typeof(FendeVel.BlueFusionPP.DefNodeLibSchemeLanguage)))
					this.activepropform = new PropertiesFormNodeLibSchemeLanguage((DefNodeLibSchemeLanguage)o);
				else if (t.Equals(typeof(FendeVel.BlueFusionPP.DefNodeLibSchemeMatch)))
					this.activepropform = new PropertiesFormNodeLibSchemeMatch((DefNodeLibSchemeMatch)o);
				else if (t.Equals(typeof(FendeVel.BlueFusionPP.DefNodeLibSchemePreprocessing)))
					this.activepropform = new PropertiesFormNodeLibSchemePreprocessing((DefNodeLibSchemePreprocessing)o);
				else if (t.Equals(typeof(FendeVel.BlueFusionPP.DefNodeSpeller)))
					this.activepropform = new PropertiesFormNodeSpeller((DefNodeSpeller)o);
				else if (t.Equals(typeof(FendeVel.BlueFusionPP.DefNodeLibVocab)))
					this.activepropform = new PropertiesFormNodeLibVocab((DefNodeLibVocab)o);
				else if (t.Equals(typeof(FendeVel.BlueFusionPP.DefNodeLibVocabNoise)))
					this.activepropform = new PropertiesFormNodeLibVocabNoise((DefNodeLibVocabNoise)o);
				else if (t.Equals(typeof(FendeVel.BlueFusionPP.DefNodeMatchEncoding)))
					this.activepropform = new PropertiesFormNodeMatchEncoding((DefNodeMatchEncoding)o);
				else if (t.Equals(typeof(FendeVel.BlueFusionPP.DefNodeMatchcodeLayout)))
					this.activepropform = new PropertiesFormNodeMatchcodeLayout((DefNodeMatchcodeLayout)o);
				else if (t.Equals(typeof(FendeVel.BlueFusionPP.DefNodeMatchScoreThreshold)))
					this.activepropform = new PropertiesFormNodeMatchScoreThreshold((DefNodeMatchScoreThreshold)o);
				else if (t.Equals(typeof(FendeVel.BlueFusionPP.DefNodeNumberCheck)))
					this.activepropform = new PropertiesFormNodeNumberCheck((DefNodeNumberCheck)o);
				else if (t.Equals(typeof(FendeVel.BlueFusionPP.DefNodePatternExtraction)))
					this.activepropform = new PropertiesFormNodePatternExtraction((DefNodePatternExtraction)o);
				else if (t.Equals(typeof(FendeVel.BlueFusionPP.DefNodePatternExtractionSummary)))
					this.activepropform = new PropertiesFormNodePatternExtractionSummary((DefNodePatternExtractionSummary)o);
				else if (t.Equals(typeof(FendeVel.BlueFusionPP.DefNodePatternGuessLocale)))
					this.activepropform = new PropertiesFormNodePatternGuessLocale((DefNodePatternGuessLocale)o);
				else if (t.Equals(typeof(FendeVel.BlueFusionPP.DefNodePatternIdentification)))
					this.activepropform = new PropertiesFormNodePatternIdentification((DefNodePatternIdentification)o);
				else if (t.Equals(typeof(FendeVel.BlueFusionPP.DefNodePatternParse)))
					this.activepropform = new PropertiesFormNodePatternParse((DefNodePatternParse)o);
				else if (t.Equals(typeof(FendeVel.BlueFusionPP.DefNodeTokenCombRule)))
					this.activepropform = new PropertiesFormNodeTokenCombRule((DefNodeTokenCombRule)o);
				else if (t.Equals(typeof(FendeVel.BlueFusionPP.DefNodeTokenConcatenator)))
					this.activepropform = new PropertiesFormNodeTokenConcatenator((DefNodeTokenConcatenator)o);
				else if (t.Equals(typeof(FendeVel.BlueFusionPP.DefNodeTokenMappingExtraction)))
					this.activepropform = new PropertiesFormNodeTokenMappingsExtraction((DefNodeTokenMappingExtraction)o);
				else if (t.Equals(typeof(FendeVel.BlueFusionPP.DefNodeTokenMappingParse)))
					this.activepropform = new PropertiesFormNodeTokenMappingsParse((DefNodeTokenMappingParse)o);
				else if (t.Equals(typeof(FendeVel.BlueFusionPP.DefNodeNormalizationTrim)))
					this.activepropform = new PropertiesFormNodeNormalizationTrim((DefNodeNormalizationTrim)o);
				else if (t.Equals(typeof(FendeVel.BlueFusionPP.DefNodeNormalizationUppercase)))
					this.activepropform = new PropertiesFormNodeNormalizationUppercase((DefNodeNormalizationUppercase)o);
				else if (t.Equals(typeof(FendeVel.BlueFusionPP.DefNodeNormalizationUppercaseMatch)))
					this.activepropform = new PropertiesFormNodeNormalizationUppercaseMatch((DefNodeNormalizationUppercaseMatch)o);
				else
					throw new Exception(String.Format(Resources.PropertiesView_UnknownType, t.Name));

				// For nodes and groups, the title comes from the model object itself rather than
				// from the editor form's Text.
				title = ((DefNode)o).GetTitle();
				is_readonly = ((DefNode)o).GetDefinition().GetLocale().GetIsReadOnly();
			}
			else if (t.BaseType.Equals(typeof(FendeVel.BlueFusionPP.Group)))
			{
				// Unlike the node chain, this chain has no final else. An unmatched Group subtype
				// leaves activepropform null, and the check below then returns.
				if (t.Equals(typeof(FendeVel.BlueFusionPP.GroupCategorization)))
					this.activepropform = new PropertiesFormGroupCategorization((GroupCategorization)o);
				else if (t.Equals(typeof(FendeVel.BlueFusionPP.GroupExtraction)))
					this.activepropform = new PropertiesFormGroupExtraction((GroupExtraction)o);
				else if (t.Equals(typeof(FendeVel.BlueFusionPP.GroupNormalization)))
					this.activepropform = new PropertiesFormGroupNormalization((GroupNormalization)o);
				else if (t.Equals(typeof(FendeVel.BlueFusionPP.GroupNormalizationMatch)))
					this.activepropform = new PropertiesFormGroupNormalizationMatch((GroupNormalizationMatch)o);
				else if (t.Equals(typeof(FendeVel.BlueFusionPP.GroupNormalizationStandardization)))
					this.activepropform = new PropertiesFormGroupNormalizationStandardization((GroupNormalizationStandardization)o);
				else if (t.Equals(typeof(FendeVel.BlueFusionPP.GroupLibPhonetics)))
					this.activepropform = new PropertiesFormGroupLibPhonetics((GroupLibPhonetics)o);
				else if (t.Equals(typeof(FendeVel.BlueFusionPP.GroupLibRegexCategorization)))
					this.activepropform = new PropertiesFormGroupLibRegexCategorization((GroupLibRegexCategorization)o);
				else if (t.Equals(typeof(FendeVel.BlueFusionPP.GroupLibRegexMatch)))
					this.activepropform = new PropertiesFormGroupLibRegexMatch((GroupLibRegexMatch)o);
				else if (t.Equals(typeof(FendeVel.BlueFusionPP.GroupLibRegexNormalization)))
					this.activepropform = new PropertiesFormGroupLibRegexNormalization((GroupLibRegexNormalization)o);
				else if (t.Equals(typeof(FendeVel.BlueFusionPP.GroupLibRegexPostprocessing)))
					this.activepropform = new PropertiesFormGroupLibRegexPostprocessing((GroupLibRegexPostprocessing)o);
				else if (t.Equals(typeof(FendeVel.BlueFusionPP.GroupLibRegexPreprocessing)))
					this.activepropform = new PropertiesFormGroupLibRegexPreprocessing((GroupLibRegexPreprocessing)o);
				else if (t.Equals(typeof(FendeVel.BlueFusionPP.GroupLibRegexGuess)))
					this.activepropform = new PropertiesFormGroupLibRegexGuess((GroupLibRegexGuess)o);
				else if (t.Equals(typeof(FendeVel.BlueFusionPP.GroupLibRegexKnownPattern)))
					this.activepropform = new PropertiesFormGroupLibRegexKnownPattern((GroupLibRegexKnownPattern)o);
				else if (t.Equals(typeof(FendeVel.BlueFusionPP.GroupLibRegexTransform)))
					this.activepropform = new PropertiesFormGroupLibRegexTransform((GroupLibRegexTransform)o);
				else if (t.Equals(typeof(FendeVel.BlueFusionPP.GroupLibSchemeExtraction)))
					this.activepropform = new PropertiesFormGroupLibSchemeExtraction((GroupLibSchemeExtraction)o);
				else if (t.Equals(typeof(FendeVel.BlueFusionPP.GroupLibSchemeIdentification)))
					this.activepropform = new PropertiesFormGroupLibSchemeIdentification((GroupLibSchemeIdentification)o);
				else if (t.Equals(typeof(FendeVel.BlueFusionPP.GroupLibSchemeKnownWord)))
					this.activepropform = new PropertiesFormGroupLibSchemeKnownWord((GroupLibSchemeKnownWord)o);
				else if (t.Equals(typeof(FendeVel.BlueFusionPP.GroupLibSchemeLanguage)))
					this.activepropform = new PropertiesFormGroupLibSchemeLanguage((GroupLibSchemeLanguage)o);
				else if (t.Equals(typeof(FendeVel.BlueFusionPP.GroupLibSchemeMatch)))
					this.activepropform = new PropertiesFormGroupLibSchemeMatch((GroupLibSchemeMatch)o);
				else if (t.Equals(typeof(FendeVel.BlueFusionPP.GroupLibSchemePreprocessing)))
					this.activepropform = new PropertiesFormGroupLibSchemePreprocessing((GroupLibSchemePreprocessing)o);
				else if (t.Equals(typeof(FendeVel.BlueFusionPP.GroupSpeller)))
					this.activepropform = new PropertiesFormGroupSpeller((GroupSpeller)o);
				else if (t.Equals(typeof(FendeVel.BlueFusionPP.GroupLibChop)))
					this.activepropform = new PropertiesFormGroupLibChop((GroupLibChop)o);
				else if (t.Equals(typeof(FendeVel.BlueFusionPP.GroupLibVocab)))
					this.activepropform = new PropertiesFormGroupLibVocab((GroupLibVocab)o);
				else if (t.Equals(typeof(FendeVel.BlueFusionPP.GroupLibVocabNoise)))
					this.activepropform = new PropertiesFormGroupLibVocabNoise((GroupLibVocabNoise)o);
				else if (t.Equals(typeof(FendeVel.BlueFusionPP.GroupPatternExtraction)))
					this.activepropform = new PropertiesFormGroupPatternExtraction((GroupPatternExtraction)o);
				else if (t.Equals(typeof(FendeVel.BlueFusionPP.GroupPatternGuessLocale)))
					this.activepropform = new PropertiesFormGroupPatternGuessLocale((GroupPatternGuessLocale)o);
				else if (t.Equals(typeof(FendeVel.BlueFusionPP.GroupPatternIdentification)))
					this.activepropform = new PropertiesFormGroupPatternIdentification((GroupPatternIdentification)o);
				else if (t.Equals(typeof(FendeVel.BlueFusionPP.GroupPatternParse)))
					this.activepropform = new PropertiesFormGroupPatternParse((GroupPatternParse)o);
				else if (t.Equals(typeof(FendeVel.BlueFusionPP.GroupTokenCombRule)))
					this.activepropform = new PropertiesFormGroupTokenCombRule((GroupTokenCombRule)o);
				else if (t.Equals(typeof(FendeVel.BlueFusionPP.GroupTokenMatch)))
					this.activepropform = new PropertiesFormGroupTokenMatch((GroupTokenMatch)o);
				else if (t.Equals(typeof(FendeVel.BlueFusionPP.GroupTokenMatchCat)))
					this.activepropform = new PropertiesFormGroupTokenMatchCat((GroupTokenMatchCat)o);
				else if (t.Equals(typeof(FendeVel.BlueFusionPP.GroupTokenStandardization)))
					this.activepropform = new PropertiesFormGroupTokenStandardization((GroupTokenStandardization)o);
				else if (t.Equals(typeof(FendeVel.BlueFusionPP.GroupTokenGender)))
					this.activepropform = new PropertiesFormGroupTokenGender((GroupTokenGender)o);
				else if (t.Equals(typeof(FendeVel.BlueFusionPP.GroupWordAnalysis)))
					this.activepropform = new PropertiesFormGroupWordAnalysis((GroupWordAnalysis)o);

				title = ((FendeVel.BlueFusionPP.Group)(o)).GetTitle();
				is_readonly = ((FendeVel.BlueFusionPP.Group)(o)).GetDefinition().GetLocale().GetIsReadOnly();
			}

			// Covers every path that created no editor; the title and Apply state are left as
			// ClearForm set them.
			if (this.activepropform == null)
				return;

			// Modify parsed form for appropriate control on the docking window: change to top level control, docking fill
			this.activepropform.TopLevel = false;
			// A Form must have TopLevel set to false before it can be added as a child control;
			// WinForms rejects a top-level control as a child.
			this.activepropform.Dock = DockStyle.Fill;
			this.panel1.Controls.Add(this.activepropform);
			this.activepropform.Show();

			// Load properties for the parsed form and hook events
			try {
				// If loading fails, the error is shown, Apply is disabled and the method returns
				// before any handlers are attached. The half-loaded editor stays in the panel
				// until the next ClearForm.
				this.activepropform.LoadProperties(is_readonly);
			}
			catch (BFExceptionSingle e)
			{
				PopupMessageBox.Error(Resources.PropertiesView_FailedLoadingProperties, e);
				this.BaseValidationFailed(string.Empty);
				return;
			}
			catch (Exception e)
			{
				PopupMessageBox.Error(Resources.PropertiesView_FailedLoadingProperties, e);
				this.BaseValidationFailed(string.Empty);
				return;
			}

			// Handlers are attached only after a successful load. ClearForm detaches exactly these
			// eight, so any handler added here must also be removed there.
			this.activepropform.ObjectChanged += new ObjectChangedEventHandler(this.BaseObjectChanged);
			this.activepropform.DefinitionReload += new ObjectChangedEventHandler(this.BaseDefinitionReload);
			this.activepropform.AllowParsedInputChanged += new System.EventHandler(this.BaseAllowParsedInputChanged);
			this.activepropform.ValidationFailed += new ValidationFailedEventHandler(this.BaseValidationFailed);
			this.activepropform.ValidationWarning += new ValidationFailedEventHandler(this.BaseValidationWarning);
			this.activepropform.ValidationSuccess += new ValidationSuccessEventHandler(this.BaseValidationSuccess);
			this.activepropform.ThreadedLoadComplete += new EventHandler(this.BaseThreadedLoadComplete);
			this.activepropform.EditDefinition += new SelectedEventHandler(this.BaseEditDefinition);

			// For example, a node titled "Trim" yields the resource title, then " - ", then
			// "Trim".
			this.UpdateWindowTitle(Resources.PropertiesView_Title + " - " + title);

			// Both paths leave Apply disabled. It becomes enabled only when the editor later
			// reports success or a warning, and in read-only mode the message stays until such an
			// event replaces it.
			if (is_readonly)
			{
				this.activepropform.SetReadOnly();
				this.BaseValidationFailed("The QKB is opened as read-only and cannot be edited");
			}
			else
				this.BaseValidationFailed(string.Empty);
		}

		/// <summary>
		/// Returns true only when the user cancels, meaning the caller should abort whatever would
		/// discard the editor. With no editor, or with Apply disabled, there is nothing pending and
		/// it returns false without asking.
		/// </summary>
		public bool CheckUnsavedChanges()
		{
			if (this.activepropform == null)
				return false;

			// Apply being disabled is taken to mean there are no uncommitted edits.
			if (this.buttonApply.Enabled == false)
				return false;

			object o = this.activepropform.GetObject();
			DialogResult dr = DialogResult.None;
			if (o != null)
			{
				// Most objects are named in the prompt by ToString; notes get a fixed generic name
				// instead.
				String objectname = o.ToString();
				if(o.GetType().Equals(typeof(Note)))
					objectname = "diagram note";

				String qtext = String.Format(Resources.PropertiesView_SaveChangesObject, objectname);
				dr = PopupMessageBox.YesNoCancelQuestion(qtext);
			}
			else
				dr = PopupMessageBox.YesNoCancelQuestion(Resources.PropertiesView_SaveChanges);

			// Yes commits through the same handler as a user click. It returns false even if that
			// apply is rejected or fails.
			if (dr == DialogResult.Yes)
			{
				this.buttonApply.PerformClick();
				return false;
			}
			else if (dr == DialogResult.No)
			{
				this.buttonApply.Enabled = false;
				// Disabling Apply first and forcing a refresh discards the edits. Without
				// forcerefresh, the same-object check in Fill would return early and keep them.
				this.Fill(o, true);
				return false;
			}

			return true;
		}

		/// <summary>
		/// Resets the title and disables Apply, then tears down any hosted editor. It is safe to
		/// call repeatedly because it returns early once activepropform is null.
		/// </summary>
		private void ClearForm()
		{
			this.UpdateWindowTitle(Resources.PropertiesView_Title);
			this.buttonApply.Enabled = false;

			if (this.activepropform == null)
				return;

			// Removing through a new delegate works because delegate equality compares target and
			// method. Removing a handler that was never attached (after a failed load) has no
			// effect.
			this.activepropform.ObjectChanged -= new ObjectChangedEventHandler(this.BaseObjectChanged);
			this.activepropform.DefinitionReload -= new ObjectChangedEventHandler(this.BaseDefinitionReload);
			this.activepropform.AllowParsedInputChanged -= new EventHandler(this.BaseAllowParsedInputChanged);
			this.activepropform.ValidationFailed -= new ValidationFailedEventHandler(this.BaseValidationFailed);
			this.activepropform.ValidationWarning -= new ValidationFailedEventHandler(this.BaseValidationWarning);
			this.activepropform.ValidationSuccess -= new ValidationSuccessEventHandler(this.BaseValidationSuccess);
			this.activepropform.ThreadedLoadComplete -= new EventHandler(this.BaseThreadedLoadComplete);
			this.activepropform.EditDefinition -= new SelectedEventHandler(this.BaseEditDefinition);

			this.activepropform.Hide();
			this.activepropform.Close();
			this.Controls.Remove(this.activepropform);
			this.activepropform.Dispose();
			this.activepropform = null;
			// Clears any message left behind by the editor that was just closed.
			this.BaseValidationFailed(string.Empty);
		}

		/// <summary>
		/// When docked, the parent is MainForm itself. When floating, the parent is the floating
		/// docking form and MainForm is reached through its Owner. With no parent, or any other
		/// parent type, the title is not updated.
		/// </summary>
		private void UpdateWindowTitle(String title)
		{
			if (this.ParentForm != null)
			{
				if (this.ParentForm.GetType().Equals(typeof(MainForm)))
					((MainForm)this.ParentForm).UpdatePropertiesDockingWindowTitle(title);
				else if (this.ParentForm.GetType().Equals(typeof(Crownwood.DotNetMagic.Docking.FloatingForm)))
					((MainForm)this.ParentForm.Owner).UpdatePropertiesDockingWindowTitle(title);
			}
		}

		/// <summary>
		/// Order matters: the editor's own checks, then the legacy-upgrade confirmation, then the
		/// commit, then dirty marking. Either check returning false stops everything before any
		/// data changes.
		/// </summary>
		private void OnClickButtonApply(object sender, EventArgs e)
		{
			if (this.activepropform == null)
			{
				this.BaseValidationFailed(string.Empty);
				return;
			}

			try
			{
				if (this.activepropform.CheckBeforeApplyProperties() == false) return;
				if (this.CheckLegacyUpgradeStatus() == false) return;
				// Clears the message and disables Apply before committing. After a successful
				// apply, Apply stays disabled until the editor validates again.
				this.BaseValidationFailed(string.Empty);
				this.activepropform.ApplyProperties();
				// Runs only after ApplyProperties returns normally, so a failed apply marks
				// nothing dirty.
				this.MarkDefinitionAsDirty();
				this.activepropform.Focus();
			}
			catch (BFExceptionSingle ex)
			{
				PopupMessageBox.Error(Resources.PropertiesView_FailedApplyingChanges, ex);
				// After a failed apply, the editor is reloaded from the model object, replacing
				// the rejected input with stored values. The reload is always editable, regardless
				// of the locale's read-only flag.
				this.activepropform.LoadProperties(false);
			}
			catch (Exception ex)
			{
				PopupMessageBox.Error(Resources.PropertiesView_FailedApplyingChanges, ex);
				this.activepropform.LoadProperties(false);
			}
		}

		/// <summary>
		/// Returns false only when the user declines the upgrade. Only DefNode objects can trigger
		/// the prompt; every other object type, a missing editor or a missing object returns true.
		/// </summary>
		private bool CheckLegacyUpgradeStatus()
		{
			if (this.activepropform == null) return true;

			object o = this.activepropform.GetObject();
			if (o == null) return true;

			Type t = o.GetType();

			Definition def = null;
			if (t.BaseType.Equals(typeof(DefNode)))
			{
				DefNode def_node = (DefNode)o;
				def = def_node.GetDefinition();
			}
			
			if (def == null) return true;

			// A legacy definition asks for confirmation before a node change is committed.
			// Answering Yes proceeds; nothing in this method upgrades the definition itself.
			if (def.GetLegacyVersion())
			{
				DialogResult dr = PopupMessageBox.YesNoQuestion("Making this change requires that the definition be upgraded to the current version and require additional configuration.  Would you like to continue?");
				if (dr == DialogResult.No) return false;
			}

			return true;
		}

		/// <summary>
		/// Propagates dirty state up the ownership chain. Each level is flagged and announced in
		/// the order definition, datatype, locale, so listeners see the innermost owner first. A
		/// bare Locale or a Note marks nothing.
		/// </summary>
		private void MarkDefinitionAsDirty()
		{
			if (this.activepropform == null) return;

			object o = this.activepropform.GetObject();

			if (o == null) return;

			Type t = o.GetType();

			// Nodes and groups both reach the chain through GetDefinition and then mark the same
			// three levels.
			if (t.BaseType.Equals(typeof(DefNode)))
			{
				DefNode def_node = (DefNode)(o);
				Definition def = def_node.GetDefinition();
				def.SetDirty(true);
				this.OnObjectDirty(def);
				Datatype dt = def.GetDatatype();
				dt.SetDirty(true);
				this.OnObjectDirty(dt);
				Locale locale = def.GetLocale();
				locale.SetDirty(true);
				this.OnObjectDirty(locale);
			}
			else if (t.BaseType.Equals(typeof(Group)))
			{
				Group g = (Group)(o);
				Definition def = g.GetDefinition();
				def.SetDirty(true);
				this.OnObjectDirty(def);
				Datatype dt = def.GetDatatype();
				dt.SetDirty(true);
				this.OnObjectDirty(dt);
				Locale locale = def.GetLocale();
				locale.SetDirty(true);
				this.OnObjectDirty(locale);
			}
			else if (t.BaseType.Equals(typeof(Definition)))
			{
				Definition def = (Definition)(o);
				def.SetDirty(true);
				this.OnObjectDirty(def);
				Datatype dt = def.GetDatatype();
				dt.SetDirty(true);
				this.OnObjectDirty(dt);
				Locale locale = def.GetLocale();
				locale.SetDirty(true);
				this.OnObjectDirty(locale);
			}
			else if (t.Equals(typeof(Datatype)))
			{
				Datatype dt = (Datatype)(o);
				dt.SetDirty(true);
				this.OnObjectDirty(dt);
				Locale locale = dt.GetLocale();
				locale.SetDirty(true);
				this.OnObjectDirty(locale);
			}
		}

		/// <summary>
		/// Forwards to the hosted editor; with nothing shown there is nothing to refresh.
		/// </summary>
		public void RefreshFiles()
		{
			if (this.activepropform == null) return;

			this.activepropform.RefreshFiles();
		}

		/// <summary>
		/// Busy means the hosted editor reports at least one running worker, for example a count of
		/// 2 returns true and 0 returns false. With no editor it is never busy.
		/// </summary>
		public bool IsBusyLoading()
		{
			return (this.activepropform != null && this.activepropform.GetWorkerCount() > 0);
		}

		/// <summary>
		/// Relays the editor's ObjectChanged to this view's subscribers, passing the same object
		/// on.
		/// </summary>
		public void BaseObjectChanged(Object o)
		{
			if (this.ObjectChangedEvent != null)
				this.ObjectChangedEvent(o);
		}

		/// <summary>
		/// Relays the editor's DefinitionReload to this view's subscribers.
		/// </summary>
		public void BaseDefinitionReload(Object o)
		{
			if (this.DefinitionReloadEvent != null)
				this.DefinitionReloadEvent(o);
		}

		/// <summary>
		/// A warning shows its text but still allows Apply, unlike BaseValidationFailed.
		/// </summary>
		public void BaseValidationWarning(String text)
		{
			this.labelError.Text = text;
			this.buttonApply.Enabled = true;
		}

		/// <summary>
		/// Shows the text and blocks Apply. Called with an empty string throughout this class as
		/// the "no message, nothing to apply" reset.
		/// </summary>
		public void BaseValidationFailed(String text)
		{
			this.labelError.Text = text;
			this.buttonApply.Enabled = false;
		}

		/// <summary>
		/// Clears any message and allows Apply.
		/// </summary>
		public void BaseValidationSuccess()
		{
			this.labelError.Text = String.Empty;
			this.buttonApply.Enabled = true;
		}

		/// <summary>
		/// Relays the editor's AllowParsedInputChanged, keeping the original sender and arguments.
		/// </summary>
		public void BaseAllowParsedInputChanged(object sender, EventArgs e)
		{
			if (this.AllowParsedInputChangedEvent != null)
				this.AllowParsedInputChangedEvent(sender, e);
		}

		/// <summary>
		/// When the editor's background load finishes, Apply is disabled, so loaded values do not
		/// count as user edits.
		/// </summary>
		public void BaseThreadedLoadComplete(object sender, EventArgs e)
		{
			this.buttonApply.Enabled = false;
		}

		/// <summary>
		/// Raised once per level by MarkDefinitionAsDirty; has no effect when nothing is
		/// subscribed.
		/// </summary>
		public void OnObjectDirty(object o)
		{
			if (this.ObjectDirtyEvent != null)
				this.ObjectDirtyEvent(o);
		}

		/// <summary>
		/// Relays a selection to SelectionChanged subscribers.
		/// </summary>
		public void BaseSelectionChanged(object o)
		{
			if (this.SelectionChangedEvent != null)
				this.SelectionChangedEvent(o);
		}

		/// <summary>
		/// Relays the editor's EditDefinition request, with its object, to this view's subscribers.
		/// </summary>
		public void BaseEditDefinition(object o)
		{
			if (this.EditDefinitionEvent != null)
				this.EditDefinitionEvent(o);
		}

	}
}
