/*
 * Backs the property-editor forms. It provides do-nothing virtual hooks for subclasses to
 * override, plus a set of events whose add/remove accessors store handlers in private delegate
 * fields and whose On* methods raise them. LoadLibs fills a combo box with vault files off the UI
 * thread: the BackgroundWorker runs the vault query while holding a static mutex shared by every
 * instance, then OnCompletedThreadedLibraryLoad fills the combo, picks the default entry, runs
 * ValidateChanges for editable combos and raises ThreadedLoadComplete. The remaining helpers each
 * come as a Load/GetSelected pair that maps an enum or value to resource strings in a combo and
 * back again.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using FendeVel.BlueFusionPP;
using FendeVel.Controls;

namespace FendeVel.CustMan
{
	/// <summary>
	/// Carries the object a form reports; reused for the DefinitionReload event.
	/// </summary>
	public delegate void ObjectChangedEventHandler(object o);
	/// <summary>
	/// Also the handler type for ValidationWarning; the string is the message to show.
	/// </summary>
	public delegate void ValidationFailedEventHandler(string text);
	public delegate void ValidationSuccessEventHandler();

	public class PropertiesFormBase : FendeVel.Windows.Forms.FormEx
	{
		public PropertiesFormBase()
		{ }

		#region Custom Traits
		/// <summary>
		/// The base returns null; subclasses override this to expose the object they edit.
		/// </summary>
		public virtual object GetObject()
		{
			return null;
		}

		public virtual void LoadProperties(bool isreadonly)
		{
		}

		/// <summary>
		/// The base returns true, so nothing blocks applying unless a subclass overrides this.
		/// </summary>
		public virtual bool CheckBeforeApplyProperties()
		{
			return true;
		}

		public virtual void ApplyProperties()
		{
		}

		/// <summary>
		/// In this class the only caller is OnCompletedThreadedLibraryLoad, once an editable
		/// library combo has been filled.
		/// </summary>
		public virtual void ValidateChanges()
		{
		}

		public virtual void SetReadOnly()
		{
		}

		public virtual void ClickOKButton()
		{
		}

		public virtual void ClickCancelButton()
		{
		}

		public virtual void RefreshFiles()
		{
		}

		/// <summary>
		/// Returns the help page name for the base FormEx; subclasses may override it again.
		/// </summary>
		protected override string HelpFile()
		{
			return "dfU_Cstm_11000.html";
		}
		#endregion

		#region Private Fields
		/// <summary>
		/// Backing stores for the events below; each stays null until a handler is added, and the
		/// On* methods check for null before invoking.
		/// </summary>
		private ObjectChangedEventHandler objectchanged = null;
		private ObjectChangedEventHandler definitionchanged = null;
		private EventHandler parsedinputchanged = null;
		private ValidationFailedEventHandler validationfailed = null;
		private ValidationFailedEventHandler validationwarning = null;
		private ValidationSuccessEventHandler validationsuccess = null;
		private EventHandler completedthreadload = null;
		private SelectedEventHandler selectionchanged = null;
		private SelectedEventHandler editdefinition = null;

		/// <summary>
		/// Unnamed and static, so it is local to the process and serialises vault queries across
		/// every open properties form, not just this instance.
		/// </summary>
		private static Mutex mut = new Mutex();
		/// <summary>
		/// Holds the workers started by LoadLibs that have not completed yet; the completion
		/// handler removes them and Dispose detaches whatever is left.
		/// </summary>
		private List<BackgroundWorker> workers = new List<BackgroundWorker>();
		#endregion

		#region Public Structs
		/// <summary>
		/// Chooses which vault query OnBeginThreadedLibraryLoad runs; values outside these six give
		/// a null file list.
		/// </summary>
		public enum VaultFileType
		{
			ChopTable = 0,
			Grammar = 1,
			Phonetics = 2,
			Regexlib = 3,
			Scheme = 4,
			Vocab = 5
		}

		public struct EditDefinitionArgs
		{
			public string DefinitionName;
			public DefinitionType DefinitionType;
			public Locale BaseLocale;
		};

		/// <summary>
		/// Passed boxed into the worker and returned through e.Result. Because it is a struct,
		/// LibArray and Selection filled on the worker thread reach the completion handler only
		/// through that result, not through the caller's copy.
		/// </summary>
		public struct LoadLibsArgs
		{
			public Locale Locale;
			public ComboBoxEx Combo;
			public string DefaultSelection;
			public VaultFileType Type;
			public VaultFile[] LibArray;
			public VaultFile Selection;
			public bool IsReadOnly;
			public bool AllowReselectNone;
		};
		#endregion

		#region Public Events
		public event ObjectChangedEventHandler ObjectChanged
		{
			add
			{
				objectchanged += value;
			}
			remove
			{
				objectchanged -= value;
			}
		}

		public event ObjectChangedEventHandler DefinitionReload
		{
			add
			{
				definitionchanged += value;
			}
			remove
			{
				definitionchanged -= value;
			}
		}

		public event EventHandler AllowParsedInputChanged
		{
			add
			{
				parsedinputchanged += value;
			}
			remove
			{
				parsedinputchanged -= value;
			}
		}

		public event ValidationFailedEventHandler ValidationFailed
		{
			add
			{
				validationfailed += value;
			}
			remove
			{
				validationfailed -= value;
			}
		}

		public event ValidationFailedEventHandler ValidationWarning
		{
			add
			{
				validationwarning += value;
			}
			remove
			{
				validationwarning -= value;
			}
		}

		public event ValidationSuccessEventHandler ValidationSuccess
		{
			add
			{
				validationsuccess += value;
			}
			remove
			{
				validationsuccess -= value;
			}
		}

		public event EventHandler ThreadedLoadComplete
		{
			add
			{
				completedthreadload += value;
			}
			remove
			{
				completedthreadload -= value;
			}
		}

		public event SelectedEventHandler SelectionChanged
		{
			add
			{
				selectionchanged += value;
			}
			remove
			{
				selectionchanged -= value;
			}
		}

		public event SelectedEventHandler EditDefinition
		{
			add
			{
				editdefinition += value;
			}
			remove
			{
				editdefinition -= value;
			}
		}
		#endregion

		#region Public Interfaces
		/// <summary>
		/// Detaches the load handlers from workers still running so their completion never touches
		/// this disposed form; the workers themselves are not cancelled.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			foreach (BackgroundWorker worker in workers)
			{
				worker.DoWork -= new DoWorkEventHandler(
					OnBeginThreadedLibraryLoad);
				worker.RunWorkerCompleted -= new
					RunWorkerCompletedEventHandler(OnCompletedThreadedLibraryLoad);
			}
			workers.Clear();
			base.Dispose(disposing);
		}

		public void OnObjectChanged(object o)
		{
			if (objectchanged != null)
			{
				objectchanged(o);
			}
		}

		public void OnDefinitionReload(object o)
		{
			if (definitionchanged != null)
			{
				definitionchanged(o);
			}
		}

		public void OnAllowParsedInputChanged(object sender, System.EventArgs e)
		{
			if (parsedinputchanged != null)
			{
				parsedinputchanged(sender, e);
			}
		}

		/// <summary>
		/// Signal FormUpdater of a failed validation attempt
		/// </summary>
		/// <param name="text">Reason for failed validation</param>
		public void OnValidationFailed(string text)
		{
			if (validationfailed != null)
			{
				validationfailed(text);
			}
		}

		/// <summary>
		/// Signal FormUpdater of a validation with a warning
		/// </summary>
		/// <param name="text">Reason for validation</param>
		public void OnValidationWarning(string text)
		{
			if (validationwarning != null)
			{
				validationwarning(text);
			}
		}

		/// <summary>
		/// Signal success of make change validation
		/// </summary>
		public void OnValidationSuccess()
		{
			if (validationsuccess != null)
			{
				validationsuccess();
			}
		}

		/// <summary>
		/// Signal completion of threaded loading
		/// </summary>
		public void OnThreadedLoadComplete(object sender, EventArgs e)
		{
			if (completedthreadload != null)
			{
				completedthreadload(sender, e);
			}
		}

		public void OnSelectionChanged(object selection)
		{
			if (selectionchanged != null)
			{
				selectionchanged(selection);
			}
		}

		public void OnEditDefinition(object definition)
		{
			if (editdefinition != null)
			{
				editdefinition(definition);
			}
		}
		#endregion

		#region Protected Functions
		/// <summary>
		/// Loads vault files into specified combo box
		/// </summary>
		/// <param name="locale">Localized locale</param>
		/// <param name="cb">Combo Box to Load</param>
		protected void LoadLibs(
			Locale locale,
			ComboBoxEx cb,
			string defaultsel,
			VaultFileType type,
			bool isreadonly)
		{
			// Same as the full overload with allowReselectNone false, so None is offered only when
			// no file matches defaultsel.
			LoadLibs(locale, cb, defaultsel, type, isreadonly, false);
		}

		/// <summary>
		/// Loads vault files into specified combo box
		/// </summary>
		/// <param name="locale">Localized locale</param>
		/// <param name="cb">Combo box to Load</param>
		/// <param name="defaultsel">Default selected value</param>
		/// <param name="type">What should be loaded</param>
		/// <param name="isreadonly">Whether or not file is readonly</param>
		/// <param name="allowReselectNone">Whether to allow reselecting none if loading libraries</param>
		protected void LoadLibs(
			Locale locale,
			ComboBoxEx cb,
			string defaultsel,
			VaultFileType type,
			bool isreadonly,
			bool allowReselectNone)
		{
			// The combo is disabled and switched to DropDown style so the loading text can sit in
			// its edit area until the worker finishes.
			cb.Enabled = false;
			cb.DropDownStyle = ComboBoxStyle.DropDown;
			cb.Text = Properties.Resources.Splash_LoadingFiles;

			//initialize the background worker and have it fill the multicombo
			BackgroundWorker worker = new BackgroundWorker();
			worker.DoWork += new DoWorkEventHandler(
				OnBeginThreadedLibraryLoad);
			worker.RunWorkerCompleted += new
				RunWorkerCompletedEventHandler(OnCompletedThreadedLibraryLoad);
			// Tracked so Dispose can detach it and GetWorkerCount reports it as pending.
			workers.Add(worker);
			LoadLibsArgs args = new LoadLibsArgs();
			args.Locale = locale;
			args.Combo = cb;
			args.DefaultSelection = defaultsel;
			args.Type = type;
			args.IsReadOnly = isreadonly;
			args.AllowReselectNone = allowReselectNone;

			// Returns at once; the combo is filled later in OnCompletedThreadedLibraryLoad.
			worker.RunWorkerAsync(args);
		}

		//multithreading library loading
		private void OnBeginThreadedLibraryLoad(object sender,
			DoWorkEventArgs e)
		{
			// Runs on a worker thread, so it reads no controls; the Combo reference is only
			// carried through to the completion handler.
			LoadLibsArgs args = (LoadLibsArgs)e.Argument;

			int filesfilter = SettingDictionary.ReadRegistryInt(
				SettingDictionary.Section.Application,
				SettingDictionary.SettingKey.QKBFilesFilter);
			// The registry integer is cast directly to the filter enum that is passed to every
			// vault query below.
			VaultFileFilter vff = (VaultFileFilter)filesfilter;

			// Blocks this worker, not the UI thread, until any other form's library query
			// finishes; the finally releases the mutex on the same thread that acquired it.
			PropertiesFormBase.mut.WaitOne();
			try
			{
			Vault vault = Vault.Instance();

			List<VaultFile> files = null;
			switch (args.Type)
			{
				case VaultFileType.ChopTable:
					files = vault.GetChopTables(args.Locale, vff);
					break;
				case VaultFileType.Grammar:
					files = vault.GetGrammars(args.Locale, vff);
					break;
				case VaultFileType.Phonetics:
					files = vault.GetPhonetx(args.Locale, vff);
					break;
				case VaultFileType.Regexlib:
					files = vault.GetRegexlibs(args.Locale, vff);
					break;
				case VaultFileType.Scheme:
					files = vault.GetSchemes(args.Locale, vff);
					break;
				case VaultFileType.Vocab:
					files = vault.GetVocabs(args.Locale, vff);
					break;
				default:
					files = null;
					break;
			}

			if (files != null)
			{
				// The list is copied into a fixed array, which both AddRange and the result use
				// later.
				args.LibArray = new VaultFile[files.Count];
				files.CopyTo(args.LibArray);
			}

			// An empty default selection skips matching, so Selection stays null and the None
			// entry is selected later.
			if (args.DefaultSelection.Length > 0)
			{
				foreach (VaultFile file in args.LibArray)
				{
					// Case-insensitive match on the short file name, and the first hit wins; for
					// example, a default of "abc" matches a file whose ShortFile is "ABC".
					if (string.Compare(file.ShortFile, args.DefaultSelection, true)
						== 0)
					{
						args.Selection = file;
						break;
					}
				}
			}
			
			e.Result = args;
			}
			finally
			{
				PropertiesFormBase.mut.ReleaseMutex();
			}
		}

		private void OnCompletedThreadedLibraryLoad(object sender,
			RunWorkerCompletedEventArgs e)
		{
			// Handlers are detached and the worker is dropped from the list before any other
			// check, so a failed load is still removed from the pending count.
			BackgroundWorker worker = (BackgroundWorker)sender;
			worker.DoWork -= new DoWorkEventHandler(
				OnBeginThreadedLibraryLoad);
			worker.RunWorkerCompleted -= new
				RunWorkerCompletedEventHandler(OnCompletedThreadedLibraryLoad);
			workers.Remove(worker);

			// If the worker threw or produced nothing, the method returns here and the combo keeps
			// its disabled, loading-text state.
			if (e.Error != null || e.Result == null)
			{
				return;
			}
			LoadLibsArgs argsto = (LoadLibsArgs)e.Result;
			if (argsto.IsReadOnly)
			{
				argsto.Combo.ReadOnly = true;
			}

			argsto.Combo.BeginUpdate();
			// DropDownList restricts the user to the loaded entries now that the loading text is
			// no longer needed.
			argsto.Combo.DropDownStyle = ComboBoxStyle.DropDownList;
			argsto.Combo.MaxDropDownItems = 20;
			argsto.Combo.Enabled = true;

			argsto.Combo.Items.Clear();
			// None is added when no file matched the default, or when the caller allows going back
			// to None. For example, a match with allowReselectNone false gives only the files,
			// with the match selected; no match gives None at index 0, selected.
			if (argsto.Selection == null ||
				argsto.AllowReselectNone)
			{
				argsto.Combo.Items.Add(Properties.Resources.TreeItem_None);
			}
			if (argsto.LibArray != null)
			{
				argsto.Combo.Items.AddRange(argsto.LibArray);
			}
			if (argsto.Selection == null)
			{
				argsto.Combo.SelectedIndex = 0;
			}
			else
			{
				argsto.Combo.SelectedItem = argsto.Selection;
			}
			
			// Read-only combos skip validation. Editable ones call ValidateChanges so the form
			// reacts to the selection just made.
			if (argsto.IsReadOnly)
			{
				argsto.Combo.ReadOnly = true;
			}
			else
			{
				ValidateChanges();
			}
			
			// Raised with the form as sender, not the worker, and before EndUpdate.
			OnThreadedLoadComplete(this, new EventArgs());
			argsto.Combo.EndUpdate();
		}

		/// <summary>
		/// Gets the currently selected item in the specified combo of libs
		/// </summary>
		/// <param name="cb">Selected Combo of Files</param>
		/// <returns>Selected File, if valid. Else empty string.</returns>
		protected string GetSelectedLibShortFile(ComboBox cb)
		{
			// The exact type check rejects the None string and any item whose type is not exactly
			// VaultFile, giving an empty string.
			if (cb.SelectedItem == null ||
				!cb.SelectedItem.GetType().Equals(typeof(VaultFile)))
			{
				return string.Empty;
			}
			VaultFile file = (VaultFile)cb.SelectedItem;

			return file.ShortFile;
		}

		/// <summary>
		/// Gets the currently selected item in the specified combo of libs
		/// </summary>
		/// <param name="cb">Selected Combo of Files</param>
		/// <returns>Path of the selected file, if valid. Else empty string.</returns>
		protected string GetSelectedLibPath(ComboBox cb)
		{
			if (cb.SelectedItem == null ||
				!cb.SelectedItem.GetType().Equals(typeof(VaultFile)))
			{
				return string.Empty;
			}
			VaultFile file = (VaultFile)cb.SelectedItem;

			return file.Path;
		}

		/// <summary>
		/// Checks the selected library in the combo box with the library
		/// the parent definition currently is using.
		/// </summary>
		protected void CheckSelectedLibLocale(ComboBox cb, DefNode node, string current)
		{
			// When the user has opted out of the warning, nothing else is checked.
			bool dontwarn = SettingDictionary.ReadRegistryBool(
			SettingDictionary.Section.Application,
			SettingDictionary.SettingKey.DontWarnLibFromOtherLocale);
			if (dontwarn)
			{
				return;
			}

			if (node == null || cb == null)
			{
				return;
			}
			if (cb.SelectedItem == null ||
				!cb.SelectedItem.GetType().Equals(typeof(VaultFile)))
			{
				return;
			}
			// A selection equal to the library already in use never warns, even if it comes from
			// another locale.
			if (((VaultFile)cb.SelectedItem).ShortFile == current)
			{
				return;
			}
			Definition def = node.GetDefinition();
			if (def == null)
			{
				return;
			}
			Locale loc = def.GetLocale();
			if (loc == null)
			{
				return;
			}

			string locale = ((VaultFile)cb.SelectedItem).LocaleISO;
			// Warns only when the selected file's locale is not among the definition's library
			// locales; the popup may flip dontwarn through its "don't show again" option.
			if (!loc.InLibraryLocales(locale))
			{
				FendeVel.Windows.Forms.PopupMessageBox.InfoDontShow(
					Properties.Resources.PropertiesView_LibFromOtherLocale,
					ref dontwarn);
			}

			// Runs on every path that gets this far, warning or not, storing the current value of
			// dontwarn.
			SettingDictionary.WriteRegistryBool(
				SettingDictionary.Section.Application,
				SettingDictionary.SettingKey.DontWarnLibFromOtherLocale,
				dontwarn);
		}

		/// <summary>
		/// Number of library loads started by LoadLibs whose completion handler has not run yet.
		/// </summary>
		public int GetWorkerCount()
		{
			return workers.Count;
		}

		/// <summary>
		/// Caches strings into a combobox
		/// </summary>
		/// <param name="cb">Combo box</param>
		/// <param name="strings">String collection</param>
		protected void LoadStringsCombo(
			ComboBox cb,
			string defaultsel,
			StringCollection strings,
			bool showunknown)
		{
			cb.Items.Clear();
			string[] items = new string[strings.Count];
			strings.CopyTo(items, 0);

			// None is added first and selected when requested or when there is no default. A
			// default found in the list then replaces that selection. For example, {"A","B"} with
			// default "B" and showunknown false gives A, B with B selected.
			if (showunknown || defaultsel.Length == 0)
			{
				int index = cb.Items.Add(Properties.Resources.TreeItem_None);
				cb.SelectedIndex = index;
			}

			cb.Items.AddRange(items);
			// A default that is absent from the collection leaves whatever selection was made
			// above; with no None entry, this method selects nothing.
			if (strings.Contains(defaultsel))
			{
				cb.SelectedItem = defaultsel;
			}
		}

		/// <summary>
		/// Gets selection from a strings combo
		/// </summary>
		/// <param name="cb">Combo box</param>
		/// <returns>Selected value</returns>
		protected string GetSelectedStringsCombo(ComboBox cb)
		{
			if (cb.SelectedItem == null)
			{
				return string.Empty;
			}
			// The None entry is reported as an empty string, matching the empty default that
			// causes it to be shown.
			if ((string)cb.SelectedItem == Properties.Resources.TreeItem_None)
			{
				return string.Empty;
			}
			return (string)cb.SelectedItem;
		}

		/// <summary>
		/// Caches Likelihoods into a given combo box
		/// </summary>
		/// <param name="cb">Combo box</param>
		/// <param name="likelihood">Currently selected likelihood</param>
		/// <param name="showunknown">Shows unknown value (N/A) if true</param>
		protected void LoadLikelihoodCombo(
			ComboBox cb,
			Likelihood likelihood,
			bool showunknown)
		{
			// The item index of each level depends on whether None was added. With None present,
			// VeryLow is at 1; without it, VeryLow is at 0. Each level is therefore selected by
			// comparing the enum as it is added, not by a fixed index.
			cb.Items.Clear();
			cb.BeginUpdate();
			int selection = 0;

			// A NONE likelihood always adds and selects None, so the combo can show it even when
			// showunknown is false.
			if (showunknown || likelihood == Likelihood.LIKELIHOOD_NONE)
			{
				selection = cb.Items.Add(Properties.Resources.TreeItem_None);
				cb.SelectedIndex = selection;
			}

			selection = cb.Items.Add(Properties.Resources.Likelihood_VeryLow);
			if (likelihood == Likelihood.LIKELIHOOD_VERY_LOW)
			{
				cb.SelectedIndex = selection;
			}
			selection = cb.Items.Add(Properties.Resources.Likelihood_Low);
			if (likelihood == Likelihood.LIKELIHOOD_LOW)
			{
				cb.SelectedIndex = selection;
			}
			selection = cb.Items.Add(Properties.Resources.Likelihood_Medium);
			if (likelihood == Likelihood.LIKELIHOOD_MEDIUM)
			{
				cb.SelectedIndex = selection;
			}
			selection = cb.Items.Add(Properties.Resources.Likelihood_High);
			if (likelihood == Likelihood.LIKELIHOOD_HIGH)
			{
				cb.SelectedIndex = selection;
			}
			selection = cb.Items.Add(Properties.Resources.Likelihood_VeryHigh);
			if (likelihood == Likelihood.LIKELIHOOD_VERY_HIGH)
			{
				cb.SelectedIndex = selection;
			}
			cb.EndUpdate();
		}

		/// <summary>
		/// Gets selection from a likelihood combo
		/// </summary>
		/// <param name="cb">Combo box</param>
		/// <returns>Selected value</returns>
		protected Likelihood GetSelectedLikelihoodCombo(ComboBox cb)
		{
			if (cb.SelectedItem == null)
			{
				return Likelihood.LIKELIHOOD_NONE;
			}
			// Mapping works by display text, so it does not depend on whether None was added;
			// unrecognised text falls through to NONE.
			string selectedlikelihood = (string)cb.SelectedItem;
			if (selectedlikelihood == Properties.Resources.TreeItem_None)
			{
				return Likelihood.LIKELIHOOD_NONE;
			}
			else if (selectedlikelihood == Properties.Resources.Likelihood_VeryLow)
			{
				return Likelihood.LIKELIHOOD_VERY_LOW;
			}
			else if (selectedlikelihood == Properties.Resources.Likelihood_Low)
			{
				return Likelihood.LIKELIHOOD_LOW;
			}
			else if (selectedlikelihood == Properties.Resources.Likelihood_Medium)
			{
				return Likelihood.LIKELIHOOD_MEDIUM;
			}
			else if (selectedlikelihood == Properties.Resources.Likelihood_High)
			{
				return Likelihood.LIKELIHOOD_HIGH;
			}
			else if (selectedlikelihood == Properties.Resources.Likelihood_VeryHigh)
			{
				return Likelihood.LIKELIHOOD_VERY_HIGH;
			}

			return Likelihood.LIKELIHOOD_NONE;
		}

		/// <summary>
		/// Caches Likelihoods into a given combo box
		/// </summary>
		/// <param name="cb">Combo box</param>
		/// <param name="likelihood">Currently selected likelihood</param>
		/// <param name="showunknown">Shows unknown value (N/A) if true</param>
		protected void LoadLanguageRegexLikelihoodCombo(
			ComboBox cb,
			LanguageRegexLikelihood likelihood,
			bool showunknown)
		{
			cb.Items.Clear();
			cb.BeginUpdate();
			int selection = 0;

			// Same layout as the likelihood combo, with an extra Never entry placed before
			// VeryLow.
			if (showunknown || likelihood == LanguageRegexLikelihood.LANGUAGE_LIKELIHOOD_NONE)
			{
				selection = cb.Items.Add(Properties.Resources.TreeItem_None);
				cb.SelectedIndex = selection;
			}

			selection = cb.Items.Add(Properties.Resources.Likelihood_Never);
			if (likelihood == LanguageRegexLikelihood.LANGUAGE_LIKELIHOOD_NEVER)
			{
				cb.SelectedIndex = selection;
			}
			selection = cb.Items.Add(Properties.Resources.Likelihood_VeryLow);
			if (likelihood == LanguageRegexLikelihood.LANGUAGE_LIKELIHOOD_VERY_LOW)
			{
				cb.SelectedIndex = selection;
			}
			selection = cb.Items.Add(Properties.Resources.Likelihood_Low);
			if (likelihood == LanguageRegexLikelihood.LANGUAGE_LIKELIHOOD_LOW)
			{
				cb.SelectedIndex = selection;
			}
			selection = cb.Items.Add(Properties.Resources.Likelihood_Medium);
			if (likelihood == LanguageRegexLikelihood.LANGUAGE_LIKELIHOOD_MEDIUM)
			{
				cb.SelectedIndex = selection;
			}
			selection = cb.Items.Add(Properties.Resources.Likelihood_High);
			if (likelihood == LanguageRegexLikelihood.LANGUAGE_LIKELIHOOD_HIGH)
			{
				cb.SelectedIndex = selection;
			}
			selection = cb.Items.Add(Properties.Resources.Likelihood_VeryHigh);
			if (likelihood == LanguageRegexLikelihood.LANGUAGE_LIKELIHOOD_VERY_HIGH)
			{
				cb.SelectedIndex = selection;
			}
			cb.EndUpdate();
		}

		/// <summary>
		/// Gets selection from a likelihood combo
		/// </summary>
		/// <param name="cb">Combo box</param>
		/// <returns>Selected value</returns>
		protected LanguageRegexLikelihood GetSelectedLanguageRegexLikelihoodCombo(ComboBox cb)
		{
			if (cb.SelectedItem == null)
			{
				return LanguageRegexLikelihood.LANGUAGE_LIKELIHOOD_NONE;
			}
			// Matches display text just as GetSelectedLikelihoodCombo does; unmatched text gives
			// NONE.
			string selectedlikelihood = (string)cb.SelectedItem;
			if (selectedlikelihood == Properties.Resources.TreeItem_None)
			{
				return LanguageRegexLikelihood.LANGUAGE_LIKELIHOOD_NONE;
			}
			else if (selectedlikelihood == Properties.Resources.Likelihood_Never)
			{
				return LanguageRegexLikelihood.LANGUAGE_LIKELIHOOD_NEVER;
			}
			else if (selectedlikelihood == Properties.Resources.Likelihood_VeryLow)
			{
				return LanguageRegexLikelihood.LANGUAGE_LIKELIHOOD_VERY_LOW;
			}
			else if (selectedlikelihood == Properties.Resources.Likelihood_Low)
			{
				return LanguageRegexLikelihood.LANGUAGE_LIKELIHOOD_LOW;
			}
			else if (selectedlikelihood == Properties.Resources.Likelihood_Medium)
			{
				return LanguageRegexLikelihood.LANGUAGE_LIKELIHOOD_MEDIUM;
			}
			else if (selectedlikelihood == Properties.Resources.Likelihood_High)
			{
				return LanguageRegexLikelihood.LANGUAGE_LIKELIHOOD_HIGH;
			}
			else if (selectedlikelihood == Properties.Resources.Likelihood_VeryHigh)
			{
				return LanguageRegexLikelihood.LANGUAGE_LIKELIHOOD_VERY_HIGH;
			}

			return LanguageRegexLikelihood.LANGUAGE_LIKELIHOOD_NONE;
		}

		/// <summary>
		/// Caches case types into a given combo box
		/// </summary>
		/// <param name="cb">Combo box</param>
		/// <param name="ct">Currently selected casetype</param>
		protected void LoadCaseTypeCombo(
			ComboBox cb,
			CaseType ct)
		{
			cb.Items.Clear();
			cb.BeginUpdate();
			// Case_None is always the first entry and is preselected; a matching case type below
			// overrides that selection.
			int selection = cb.Items.Add(Properties.Resources.Case_None);
			cb.SelectedIndex = selection;

			selection = cb.Items.Add(Properties.Resources.Case_Lowercase);
			if (ct == CaseType.CASE_LOWER)
			{
				cb.SelectedIndex = selection;
			}
			selection = cb.Items.Add(Properties.Resources.Case_Propercase);
			if (ct == CaseType.CASE_PROPER)
			{
				cb.SelectedIndex = selection;
			}
			selection = cb.Items.Add(Properties.Resources.Case_Uppercase);
			if (ct == CaseType.CASE_UPPER)
			{
				cb.SelectedIndex = selection;
			}
			cb.EndUpdate();
		}

		/// <summary>
		/// Retrieves case type selected from a given combo box
		/// </summary>
		/// <param name="cb">Combo box</param>
		/// <returns>Selected case type</returns>
		protected CaseType GetSelectedCaseTypeCombo(ComboBox cb)
		{
			if (cb.SelectedItem == null)
			{
				return CaseType.CASE_NONE;
			}
			// Case_None and any unmatched text both map to CASE_NONE.
			string selectedtype = (string)cb.SelectedItem;
			if (selectedtype == Properties.Resources.Case_Lowercase)
			{
				return CaseType.CASE_LOWER;
			}
			else if (selectedtype == Properties.Resources.Case_Propercase)
			{
				return CaseType.CASE_PROPER;
			}
			else if (selectedtype == Properties.Resources.Case_Uppercase)
			{
				return CaseType.CASE_UPPER;
			}

			return CaseType.CASE_NONE;
		}

		/// <summary>
		/// Caches dictionary abbreviations into a combo box, displayed in the
		/// format chosen in the application settings.
		/// </summary>
		protected void LoadDictionaryCombo(
			ComboBox cb,
			string defaultsel,
			AbbrevDescDictionary strings,
			bool shownoneonedit)
		{
			cb.Items.Clear();
			AbbrevDesc curabbrev = null;

			// An empty default, or one not found in the dictionary, forces the None entry. The
			// fallback SelectedIndex 0 then lands on None rather than on the first abbreviation.
			if (defaultsel.Length == 0)
			{
				shownoneonedit = true;
				curabbrev = null;
			}
			else
			{
				curabbrev = strings.GetAbbreviation(defaultsel);

				if (curabbrev == null)
				{
					shownoneonedit = true;
				}
			}

			cb.BeginUpdate();
			if (shownoneonedit)
			{
				cb.Items.Add(Properties.Resources.TreeItem_None);
			}
			AbbrevDesc[] abbrevs = strings.GetArray();
			cb.Items.AddRange(abbrevs);

			string display = SettingDictionary.ReadRegistry(
				SettingDictionary.Section.Application,
				SettingDictionary.SettingKey.AbbrevDisplay);
			// An empty setting or "LongFormat", in any case, shows long-format text; any other
			// stored value shows the bare abbreviation.
			if (display.Length == 0 ||
				string.Compare(display, "LongFormat", true) == 0)
			{
				cb.DisplayMember = "LongFormat";
			}
			else
			{
				cb.DisplayMember = "Abbreviation";
			}

			cb.EndUpdate();
			// A found abbreviation is selected whether or not None was added; otherwise index 0,
			// which is None here, is selected.
			if (curabbrev != null)
			{
				cb.SelectedItem = curabbrev;
			}
			else
			{
				cb.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// Gets selection from a dictionary/abbreviation combo
		/// </summary>
		/// <param name="cb">Combo box</param>
		/// <returns>Selected value</returns>
		protected AbbrevDesc GetSelectedDictionaryCombo(ComboBox cb)
		{
			if (cb.SelectedItem == null)
			{
				return null;
			}
			// A string item can only be the None entry, which maps to null just like no selection.
			if (cb.SelectedItem.GetType().Equals(typeof(string)))
			{
				return null;
			}
			return (AbbrevDesc)cb.SelectedItem;
		}

		/// <summary>
		/// Loads input length into combo box
		/// </summary>
		/// <param name="cb">Combo box</param>
		/// <param name="il">Input length</param>
		protected void LoadInputLengthCombo(
			ComboBox cb,
			InputLength il)
		{
			// Expects the combo to be populated already, with three items in the order short,
			// auto, long; any other input length selects index 2.
			if (il == InputLength.PARSE_INPUT_LENGTH_SHORT)
			{
				cb.SelectedIndex = 0;
			}
			else if (il == InputLength.PARSE_INPUT_LENGTH_AUTO)
			{
				cb.SelectedIndex = 1;
			}
			else
			{
				cb.SelectedIndex = 2;
			}
		}

		/// <summary>
		/// Gets selection from a input size combo
		/// </summary>
		/// <param name="cb">Combo box</param>
		/// <returns>Selected value</returns>
		protected InputLength GetSelectedInputLengthCombo(ComboBox cb)
		{
			// Index 0 is short and 1 is auto; every other index, including -1 for no selection,
			// gives LONG.
			if (cb.SelectedIndex == 0)
			{
				return InputLength.PARSE_INPUT_LENGTH_SHORT;
			}
			else if (cb.SelectedIndex == 1)
			{
				return InputLength.PARSE_INPUT_LENGTH_AUTO;
			}
			return InputLength.PARSE_INPUT_LENGTH_LONG;
		}
		#endregion
	}
}
