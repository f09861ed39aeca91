/*
 * Runs the main window of a desktop editor for a knowledge base. It builds a docked layout of
 * views around a central diagram, loads a knowledge base and its locales, and routes selection and
 * edit events between the views. Loading happens in three steps: LoadQKBandVault prepares the
 * vault and Qkb objects on the UI thread, a BackgroundWorker activates the locales listed in the
 * registry, and OnCompletedThreadedQKBLoad fills the views back on the UI thread. Several entry
 * points read the knowledge base path from the LastQKBPath registry setting rather than from a
 * parameter, so that setting must be written before a load starts. Before any action that replaces
 * loaded data, CheckForUnsavedChanges lets the user save or cancel. Some external editors unload
 * everything first and trigger a reload when their process ends.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Docking;
using FendeVel.Windows.Forms;

namespace FendeVel.CustMan
{
	partial class MainForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Its item tree is searched recursively by SearchMenusForShortcut on every key press
		/// handled in OnKeyDown.
		/// </summary>
		private MenuStrip menuStrip1;
		private ToolStripMenuItem fileToolStripMenuItem;
		private ToolStripMenuItem helpToolStripMenuItem;
		private StatusStrip statusStrip1;
		private ToolStrip toolStrip1;
		private ToolStripButton toolStripButtonReload;
		private ToolStripButton toolStripButtonSave;
		private ToolStripContainer toolStripContainer2;
		private ToolStripStatusLabel toolStripStatusLabel2;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripSeparator toolStripSeparator6;
		private ToolStripMenuItem toolsToolStripMenuItem;
		private ToolStripMenuItem optionsToolStripMenuItem;
		private ToolStripButton toolStripButtonHelp;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStripMenuItem saveToolStripMenuItem;
		private ToolStripMenuItem reloadToolStripMenuItem;
		private ToolStripMenuItem importToolStripMenuItem;	
		private ToolStripMenuItem exportToolStripMenuItem;	
		private ToolStripMenuItem exitToolStripMenuItem;	
		private ToolStripMenuItem externalToolsToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator4;
		private ToolStripMenuItem helpTopicsToolStripMenuItem;
        private ToolStripMenuItem qKBHelpToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator5;
		private ToolStripMenuItem aboutToolStripMenuItem;
		#region Menu: View
		private ToolStripMenuItem viewToolStripMenuItem;
		private ToolStripMenuItem dataTypesWindowToolStripMenuItem;
		private ToolStripMenuItem filesWindowToolStripMenuItem;		
		private ToolStripMenuItem propertiesWindowToolStripMenuItem;
		private ToolStripMenuItem testWindowToolStripMenuItem;
		private ToolStripMenuItem returnToDefaultToolStripMenuItem;
		/// <summary>
		/// Ticks every 1000 ms while a load or a files-list refresh runs; each tick advances
		/// toolStripProgressBar1, which is visible only during that time.
		/// </summary>
		private Timer timerStartup;
		private ToolStripMenuItem gridOptionsToolStripMenuItem;
		#endregion
		private ToolStripMenuItem parseDefinitionQuickEditorToolStripMenuItem;
		private ToolStripMenuItem grammarEditorToolStripMenuItem;
		private ToolStripMenuItem vocabulToolStripMenuItem;
		private ToolStripMenuItem regexLibraryEditorToolStripMenuItem;
		private ToolStripMenuItem phoneticsEditorToolStripMenuItem;
		private ToolStripMenuItem chopTableEditorToolStripMenuItem;
		private ToolStripMenuItem schemeBuilderToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator7;
		private ToolStripMenuItem notesWindowToolStripMenuItem;
		private ToolStripButton toolStripButtonOpen;
		private ToolStripMenuItem openToolStripMenuItem;
		private ToolStripProgressBar toolStripProgressBar1;
		private ToolStripSeparator toolStripSeparator8;
        private ToolStripMenuItem errorLogWindowToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem diffViewerToolStripMenuItem;
        private ToolStripMenuItem mergeToolToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStripMenuItem zoomInToolStripMenuItem;
        private ToolStripMenuItem zoomOutToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator9;

        #region Docking Variables
		/// <summary>
		/// Recreated on every LoadDefaultArrangement call, which also re-adds each Content below;
		/// the views those contents wrap are created once and reused.
		/// </summary>
		private Crownwood.DotNetMagic.Docking.DockingManager dockingmanager = null;
		private Crownwood.DotNetMagic.Docking.Content propertiescontent = null;
		private Crownwood.DotNetMagic.Docking.Content testcontent = null;
		private Crownwood.DotNetMagic.Docking.Content dtdcontent = null;
		private Crownwood.DotNetMagic.Docking.Content filescontent = null;
		private Crownwood.DotNetMagic.Docking.Content notescontent = null;
        private Crownwood.DotNetMagic.Docking.Content errorlogcontent = null;
		#endregion
		#region Docking View Variables
		/// <summary>
		/// Created on the first LoadDefaultArrangement call and kept for the life of the form; many
		/// handlers use them without null checks, so they must exist before the first event
		/// arrives.
		/// </summary>
		private PropertiesFormView propertiesview = null;
		private TestingFormView testview = null;
		private DTDFormView dtdview = null;
		private FilesFormView filesview = null;
		private DiagramFormView diagramview = null;
		private NotesFormView notesview = null;
        private ErrorLogFormView errorlogview = null;
		#endregion

		/// <summary>
		/// An empty value means no command-line path; a non-empty one makes startup open that path
		/// through QkbOpen instead of following the registry startup mode.
		/// </summary>
		private string cliQkbPath = "";
		/// <summary>
		/// A single shared launcher; its ApplicationFinished event is how
		/// UnloadBeforeExternalToolLaunch learns that a launched editor has ended.
		/// </summary>
		private ExternalTools externaltools = new ExternalTools();
		/// <summary>
		/// Written by the background locale load and read by OnCompletedThreadedQKBLoad;
		/// loaderrorcount counts failing locales, not individual messages.
		/// </summary>
		private string loaderrorstring = string.Empty;
		private int loaderrorcount = 0;
		
		/// <summary>
		/// Shared with the DTD view and the export wizard.
		/// </summary>
		private FendeVel.Windows.Forms.FlagIcons fi = new FendeVel.Windows.Forms.FlagIcons();
		/// <summary>
		/// Set from the DISABLE_FILE_NOTIFICATIONS system setting; when true, the vault change
		/// handler is never attached.
		/// </summary>
		private bool disableFileNotifications = false;

		/// <summary>
		/// Stores the command-line path for OnFormLoad and GetStartupQKB; path must not be null,
		/// because both read its Length.
		/// </summary>
		public MainForm(string path)
		{
			cliQkbPath = path;

			try
			{
				// Initializes the components in this object
				this.InitializeComponent();
				// Forces the window handle to exist now; Control.Invoke, used by SetStatus and by
				// the vault and external-tool handlers, needs one.
				this.CreateHandle();

				#region Load and load and return preference variables
				this.LoadState();
				#endregion
			}
			catch (Exception ex)
			{
				// A failure is reported but does not abort construction, so the form can still
				// open.
				PopupMessageBox.Error(Properties.Resources.Failed_StartingApp, ex);
			}
		}

		/// <summary>
		/// These credentials can be set from outside but read only inside this class, where the
		/// parse definition editor launch encrypts them and passes them on.
		/// </summary>
		public string AuthServerUserID { private get; set; }

		public string AuthServerPassword { private get; set; }

		/// <summary>
		/// Completes the loading process of this object.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnFormLoad(object sender, EventArgs e)
		{
			try
			{
				#region Settings and configuration
                // A non-empty value is parsed as an unsigned number: "0" leaves notifications on,
                // any other number turns them off, and non-numeric text throws into the catch
                // below, which leaves the rest of the load undone.
                string fileChanges = Unity.DotNetCurVer.DFCurVer.ReadSystemConfigSetting("CUSTOMIZE", "DISABLE_FILE_NOTIFICATIONS");
                if (fileChanges.Length > 0 && Convert.ToUInt32(fileChanges) != 0)
                {
                    disableFileNotifications = true;
                }
                else
                {
                    disableFileNotifications = false;
                }

				// Starts with Save disabled and no trailing '*' in the title.
				ChangesToSave(false);
				this.Text = Application.ProductName;
				// Order matters: the docking manager and the views are created here, and the next
				// two calls use them; LoadUserSettings dereferences the test, DTD and diagram
				// views directly.
				LoadDefaultArrangement();
				LoadDockingConfig();
				LoadUserSettings();
				#endregion

				#region QKB Startup
				// GetStartupQKB returns true only after writing a path to LastQKBPath, which
				// LoadQKBandVault reads back.
				bool loadQKB = GetStartupQKB();

				if (loadQKB == false)
				{
					// With nothing to load, the completion handler runs directly to put the views
					// and toolbar into their empty state; it never reads its event argument, so
					// null is fine.
					this.OnCompletedThreadedQKBLoad(this, null);

					if (cliQkbPath.Length > 0)
					{
						// The command-line path opens after the empty state is shown; QkbOpen
						// skips its dialog only when locales are already stored for that path.
						QkbOpen(cliQkbPath);
					}

					return;
				}

				// A true result means locale loading is running in the background, and the
				// worker's completion handler finishes the UI later.
				if (!LoadQKBandVault())
				{
					this.OnCompletedThreadedQKBLoad(this, null);

					return;
				}
				#endregion
			}
			catch (FendeVel.BlueFusionPP.BFExceptionSingle bexc)
			{
				PopupMessageBox.Error(Properties.Resources.Failed_StartingApp, bexc);
			}
			catch (Exception ex)
			{
				PopupMessageBox.Error(Properties.Resources.Failed_StartingApp, ex);
			}
		}

		/// <summary>
		/// Hides any diagram tooltip when the main window loses activation.
		/// </summary>
		private void OnFocusDeactivate(object sender, EventArgs e)
		{
			if (diagramview != null)
			{
				diagramview.HideTooltip();
			}
		}

		private void OnFormClosing(object sender, FormClosingEventArgs e)
		{
			// Closing is cancelled when the user cancels the unsaved-changes prompt or a chosen
			// save does not succeed.
			bool result = CheckForUnsavedChanges(CheckUnsavedReason.Close);

			if (!result)
			{
				e.Cancel = true;
				return;
			}

			// Shutdown order: the views are emptied before the vault and Qkb are released,
			// licensing is shut down next, and only then are the view settings, docking layout and
			// window state written.
			ClearViews();
			UnloadQKBandVault();

			FendeVel.Platform.Licensing lic = new FendeVel.Platform.Licensing();
			lic.ShutDown();

			SaveUserSettings();
			SaveDockingConfig();

			// Save off the current window state
			this.SaveState();
		}

		/// <summary>
		/// Selects which prompt CheckForUnsavedChanges shows; each value maps to its own resource
		/// string.
		/// </summary>
		private enum CheckUnsavedReason
		{
			PDQE,
			Open,
			Close,
			Reload,
			Import
		}

		/// <summary>
		/// Returns true when the caller may go on. Pending edits in the properties or notes view
		/// block first, returning false. Otherwise the dirty loaded locales are listed by
		/// description, and the user picks Yes (save), No (discard) or Cancel.
		/// </summary>
		private bool CheckForUnsavedChanges(CheckUnsavedReason reason)
		{
			try
			{
				// A true result from either view means that view still holds an edit, which stops
				// the action outright.
				if (propertiesview.CheckUnsavedChanges() || notesview.CheckUnsavedChanges())
				{
					return false;
				}
			}
			catch (Exception ex)
			{
				PopupMessageBox.Error(Properties.Resources.Failed_During_Exec, ex);
				return false;
			}
		

			FendeVel.BlueFusionPP.Qkb qkb = FendeVel.BlueFusionPP.Qkb.Instance(false);

			bool protect = false;
			StringCollection dirtyLocales = new StringCollection();
            List<FendeVel.BlueFusionPP.Locale> loadLocalesList = qkb.GetLoadedLocales(true);

			foreach (FendeVel.BlueFusionPP.Locale lc in loadLocalesList)
			{
				string desc = lc.GetDescription();

				// Locales that share a description are listed once; two dirty locales both
				// described as "X" produce a single "X" line.
				if (lc.GetDirty() && !dirtyLocales.Contains(desc))
				{
					protect = true;
					dirtyLocales.Add(desc);
				}
			}

			StringBuilder dirty = new StringBuilder();
			foreach (string desc in dirtyLocales)
			{
				dirty.Append(desc);
				dirty.Append(Environment.NewLine);
			}

			// With no dirty locale there is nothing to ask.
			if (!protect)
			{
				return true;
			}

			string message = string.Empty;

			switch(reason)
			{
				case CheckUnsavedReason.PDQE:
					message = Properties.Resources.QKB_DirtyLocalesUnloadForPDQE;
					break;

				case CheckUnsavedReason.Close:
					message = Properties.Resources.QKB_DirtyLocalesClosing;
					break;

				case CheckUnsavedReason.Reload:
					message = Properties.Resources.QKB_DirtyLocalesReloading;
					break;

				case CheckUnsavedReason.Open:
					message = Properties.Resources.QKB_DirtyLocalesOpen;
					break;

				case CheckUnsavedReason.Import:
					message = Properties.Resources.QKB_DirtyLocalesImport;
					break;
			}

			// The resource text is expected to contain a {0} placeholder, which receives the
			// newline-separated list of dirty locale descriptions.
			DialogResult saveAnswer = PopupMessageBox.YesNoCancelQuestion(
				string.Format(message, dirty.ToString()));
			
			if (saveAnswer == DialogResult.Cancel)
			{
				return false;
			}
			else if (saveAnswer == DialogResult.No)
			{
				return true;
			}

			// Yes saves through the same handler as the toolbar button. A successful save calls
			// ChangesToSave(false), which disables the button, so a button that is still enabled
			// means the save stopped or failed and the caller must not proceed.
			toolStripButtonSave.PerformClick();
			return !toolStripButtonSave.Enabled;
		}

		/// <summary>
		/// Keeps the Save button, the Save menu item and the title's trailing '*' in step. All
		/// trailing stars are trimmed before one is added, so repeated calls never stack them:
		/// "Name**" becomes "Name*" with true and "Name" with false.
		/// </summary>
		private void ChangesToSave(bool notifyuser)
		{
			if (notifyuser == true)
			{
				toolStripButtonSave.Enabled = true;
				this.saveToolStripMenuItem.Enabled = true;
				string text = this.Text.TrimEnd(new char[] { '*' });
				text += '*';
				this.Text = text;
			}
			else
			{
				toolStripButtonSave.Enabled = false;
				this.saveToolStripMenuItem.Enabled = false;
				string text = this.Text.TrimEnd(new char[] { '*' });
				this.Text = text;
			}
		}

		/// <summary>
		/// Collects every parse definition, across all loaded locales and their data types, that
		/// fails its validity check. Returns true if any failed; definitions then holds one line
		/// per failure in the form "Data Type = T   Definition = D : reason".
		/// </summary>
		private bool CheckForInvalid(out string definitions)
		{
			definitions = string.Empty;
			bool error = false;

			FendeVel.BlueFusionPP.Qkb qkb = FendeVel.BlueFusionPP.Qkb.Instance(false);
            List<FendeVel.BlueFusionPP.Locale> loadLocalesList = qkb.GetLoadedLocales(true);

			foreach (FendeVel.BlueFusionPP.Locale lc in loadLocalesList)
			{
				// Use the locale to get the datatype objects...
                List<FendeVel.BlueFusionPP.Datatype> types = lc.GetDatatypes(true);

				foreach (FendeVel.BlueFusionPP.Datatype type in types)
				{
                    List<FendeVel.BlueFusionPP.Definition> defs = lc.GetDefinitions(type, FendeVel.BlueFusionPP.DefinitionType.DEFINITION_PARSE, false);

					foreach (FendeVel.BlueFusionPP.Definition de in defs)
					{
						string reason = string.Empty;
						if (!de.GetValid(ref reason))
						{
							string name = string.Format("Data Type = {0}   Definition = {1} : {2}\r\n",
								type.GetName(), de.GetName(), reason);
							definitions += name;
							error = true;
						}
					}
				}
			}

			return error;
		}

		/// <summary>
		/// Runs a one-time metadata conversion on a knowledge base folder. An upgrade.40 marker
		/// file means the conversion is done. Without the marker, qltykb.db is the source, or
		/// qltykb.xml when the .db is absent; with neither file there is nothing to convert.
		/// </summary>
		private void CheckForVault40Upgrade(string qkb)
		{
			string val = qkb.TrimEnd(new char[] { '\\' });
			string u40 = Path.Combine(val, "upgrade.40");
			if (File.Exists(u40))
			{
				return;
			}

			string v40 = Path.Combine(val, "qltykb.db");
			if (!File.Exists(v40))
			{
				v40 = Path.Combine(val, "qltykb.xml");
				if (!File.Exists(v40))
				{
					return;
				}
			}

			// ask user
			DialogResult result = PopupMessageBox.YesNoQuestion("The meta data for this Quality Knowledge Base needs to be upgraded\r\nto the latest version. This process may take several minutes.\r\nDo you want to upgrade the meta data now?");
			if (result != DialogResult.Yes)
			{
				return;
			}

			// For folder D:\kb with a .db source this gives: -s "D:\kb\qltykb.db" -t "D:\kb" -l
			// "D:\kb\convert.log".
			string args = string.Format("-s \"{0}\" -t \"{1}\" -l \"{2}\"", v40, val, Path.Combine(val, "convert.log"));
			ExternalTools launch = new ExternalTools();
			// Runs synchronously, so the UI waits until the converter exits; exit code 0 counts as
			// success.
			int ret = launch.LaunchToolApplicationSynch(FendeVel.CustMan.ExternalTools.ToolApplication.Dfv40Convert, args);

			if (ret == 0)
			{
				// The marker makes later loads skip the question; after a failure no marker is
				// written, so the user is asked again next time.
				TextWriter tw = new StreamWriter(u40);
				tw.WriteLine("version=40");
				tw.Close();
				PopupMessageBox.Info("Meta data conversion completed successfully");
			}
			else
			{
                PopupMessageBox.Warning("An error occurred during the meta data conversion.\r\nSee " + Path.Combine(val, "convert.log") + " for details.");
			}
		}

		/// <summary>
		/// Builds the docking layout from scratch: any previous manager is disposed and a new one
		/// is attached to the container's content panel. Views are created and wired only on the
		/// first call and reused afterwards. Their Content wrappers are re-added on every call,
		/// because they must belong to the new manager.
		/// </summary>
		private void LoadDefaultArrangement()
		{
			if (null != dockingmanager)
			{
				dockingmanager.Dispose();
			}

			dockingmanager = new Crownwood.DotNetMagic.Docking.DockingManager(toolStripContainer2.ContentPanel, Crownwood.DotNetMagic.Common.VisualStyle.Office2003);

			dockingmanager.ResizeBarColor = Color.FromKnownColor(KnownColor.ActiveBorder);
			// These handlers keep the View menu check marks in step with windows the user closes
			// or reopens through the docking UI.
			dockingmanager.ContentHidden += new Crownwood.DotNetMagic.Docking.DockingManager.ContentHandler(OnDockingContentHidden);
			dockingmanager.ContentShown += new Crownwood.DotNetMagic.Docking.DockingManager.ContentHandler(OnDockingContentShown);

			#region Content: Diagram

			if (diagramview == null)
			{
				diagramview = new DiagramFormView();
				diagramview.toolStripButtonLayout.Click += new EventHandler(RearrangeDiagramView);
				// Diagram edits and DTD edits both end in OnPropertiesObjectDirty, which marks the
				// knowledge base as needing a save.
				diagramview.SelectionChanged += new SelectedEventHandler(OnSelectionChangedDiagramView);
				diagramview.DefinitionChanged += new ObjectChangedEventHandler(OnPropertiesObjectDirty);
				diagramview.FindUsageSearchInvalid += new EventHandler(OnDiagramViewFindUsageSearchInvalid);
				diagramview.ShowProperties += new EventHandler(OnShowProperties);
                diagramview.ZoomFactorChanged += new EventHandler(OnZoomFactorChanged);

				// The diagram is a form hosted as a child control, so it must stop being top-level
				// before it is added to the panel.
				diagramview.TopLevel = false;
				diagramview.Dock = DockStyle.Fill;
				diagramview.KeyPreview = true;
				diagramview.Show();

				toolStripContainer2.ContentPanel.Controls.Add(diagramview);
			}

			// Sets what forms goes inside of the Document area, which should always be the diagram.  Put this up here
			// so that it is close to the top.  It shows up on top in the overview plus it is needed for sizing the 
			// controls on the panel.
			dockingmanager.InnerControl = diagramview;

			#endregion Content: Diagram

			#region Content: Testing
			if (testview == null)
			{
				testview = new TestingFormView();
			}

			// The test view is docked on its own along the bottom.
			testcontent = dockingmanager.Contents.Add(testview, Properties.Resources.TestView_Title);
			testcontent.FloatingSize = new Size(220, 300);
			dockingmanager.AddContentWithState(testcontent, Crownwood.DotNetMagic.Docking.State.DockBottom);
            #endregion
			
			#region Content: DTD View
			if (dtdview == null)
			{
				dtdview = new DTDFormView(fi);
				dtdview.SelectionChanged += new SelectedEventHandler(OnSelectionChangedDTDView);
				// A DTD selection change can be vetoed by OnBeforeSelectionChangedDTDView before
				// SelectionChanged fires.
				dtdview.BeforeSelectionChanged += new CancelSelectedEventHandler(OnBeforeSelectionChangedDTDView);
				dtdview.ObjectChanged += new ObjectChangedEventHandler(OnPropertiesObjectDirty);
				dtdview.ShowProperties += new EventHandler(OnShowProperties);
			}
			dtdcontent = dockingmanager.Contents.Add(dtdview, Properties.Resources.DTDView_Title);
			dtdcontent.FloatingSize = new Size(220, 300);
			// The returned window is the left-docked group; the files, properties, notes and error
			// log contents below are added into it instead of being docked separately.
			WindowContent wc = dockingmanager.AddContentWithState(dtdcontent, Crownwood.DotNetMagic.Docking.State.DockLeft);
			#endregion
			
			#region Content: Files
			if (filesview == null)
			{
				filesview = new FilesFormView();
				filesview.NavigateToNode += new ObjectChangedEventHandler(OnFilesViewNavigateToNode);
			}
			filescontent = dockingmanager.Contents.Add(filesview, Properties.Resources.FilesView_Title);
			filescontent.FloatingSize = new Size(220, 300);
			dockingmanager.AddContentToWindowContent(filescontent, wc);
			#endregion
			
			#region Content: Properties
			if (propertiesview == null)
			{
				propertiesview = new PropertiesFormView();
				propertiesview.ObjectChanged += new ObjectChangedEventHandler(OnObjectChangedPropertiesView);
				propertiesview.DefinitionReload += new ObjectChangedEventHandler(OnDefinitionReloadPropertiesView);
				propertiesview.AllowParsedInputChanged += new EventHandler(OnPropertiesAllowParsedInputChanged);
				propertiesview.ObjectDirty += new ObjectChangedEventHandler(OnPropertiesObjectDirty);
				propertiesview.EditDefinition += new SelectedEventHandler(OnEditDefinition);
			}
			propertiescontent = dockingmanager.Contents.Add(propertiesview, Properties.Resources.PropertiesView_Title);
			propertiescontent.FloatingSize = new Size(220, 300);
			dockingmanager.AddContentToWindowContent(propertiescontent, wc);
			#endregion
			
			#region Content: Notes
			if (notesview == null)
			{
				notesview = new NotesFormView();
				notesview.ObjectChanged += new ObjectChangedEventHandler(OnObjectChangedNotesView);
			}
			notescontent = dockingmanager.Contents.Add(notesview, Properties.Resources.NotesView_Title);
			notescontent.FloatingSize = new Size(220, 300);
			dockingmanager.AddContentToWindowContent(notescontent, wc);
			#endregion

			#region Content: Error Log
			if ( errorlogview == null )
			{
				errorlogview = new ErrorLogFormView();
			}
			errorlogcontent = dockingmanager.Contents.Add( errorlogview, Properties.Resources.ErrorLogView_Title);
			errorlogcontent.FloatingSize = new Size( 220, 300 );
			dockingmanager.AddContentToWindowContent( errorlogcontent, wc );
			#endregion
		}

		/// <summary>
		/// Sets a View menu check when its window appears. Matching uses Contains on the full
		/// title, so a title set through the Update...DockingWindowTitle methods must still contain
		/// the resource title to be recognised; one title can match several checks.
		/// </summary>
		private void OnDockingContentShown(Content c, EventArgs cea)
		{
			if (c.FullTitle.Contains(Properties.Resources.TestView_Title))
			{
				this.testWindowToolStripMenuItem.Checked = true;
			}

			if (c.FullTitle.Contains(Properties.Resources.DTDView_Title))
			{
				this.dataTypesWindowToolStripMenuItem.Checked = true;
			}

			if (c.FullTitle.Contains(Properties.Resources.FilesView_Title))
			{
				this.filesWindowToolStripMenuItem.Checked = true;
			}

			if (c.FullTitle.Contains(Properties.Resources.PropertiesView_Title))
			{
				this.propertiesWindowToolStripMenuItem.Checked = true;
			}

			if (c.FullTitle.Contains(Properties.Resources.NotesView_Title))
			{
				this.notesWindowToolStripMenuItem.Checked = true;
			}
			if (c.FullTitle.Contains(Properties.Resources.ErrorLogView_Title))
			{
				this.errorLogWindowToolStripMenuItem.Checked = true;
			}
		}

		/// <summary>
		/// The reverse of OnDockingContentShown: clears the check marks whose resource title the
		/// hidden content's title contains.
		/// </summary>
		private void OnDockingContentHidden(Content c, EventArgs cea) 
		{
			if (c.FullTitle.Contains(Properties.Resources.TestView_Title))
			{
				this.testWindowToolStripMenuItem.Checked = false;
			}

			if (c.FullTitle.Contains(Properties.Resources.DTDView_Title))
			{
				this.dataTypesWindowToolStripMenuItem.Checked = false;
			}

			if (c.FullTitle.Contains(Properties.Resources.FilesView_Title))
			{
				this.filesWindowToolStripMenuItem.Checked = false;
			}

			if (c.FullTitle.Contains(Properties.Resources.PropertiesView_Title))
			{
				this.propertiesWindowToolStripMenuItem.Checked = false;
			}

			if (c.FullTitle.Contains(Properties.Resources.NotesView_Title))
			{
				this.notesWindowToolStripMenuItem.Checked = false;
			}
			if (c.FullTitle.Contains(Properties.Resources.ErrorLogView_Title))
			{
				this.errorLogWindowToolStripMenuItem.Checked = false;
			}
		}

		/// <summary>
		/// Resyncs every View check from the actual visibility of its Content; every Content field
		/// must already be set, so LoadDefaultArrangement must run first.
		/// </summary>
		private void UpdateViewMenu()
		{
			this.testWindowToolStripMenuItem.Checked = testcontent.Visible;
			this.dataTypesWindowToolStripMenuItem.Checked = dtdcontent.Visible;
			this.filesWindowToolStripMenuItem.Checked = filescontent.Visible;
			this.propertiesWindowToolStripMenuItem.Checked = propertiescontent.Visible;
			this.notesWindowToolStripMenuItem.Checked = notescontent.Visible;
			this.errorLogWindowToolStripMenuItem.Checked = errorlogcontent.Visible;
		}

		/// <summary>
		/// Restores the user's saved layout over the default one. Returns false only when no saved
		/// file exists. A file that fails to load is reported and deleted, so the next start falls
		/// back to the defaults, and the method still returns true.
		/// </summary>
		private bool LoadDockingConfig()
		{	
			// The path is plain concatenation of APPDATA and two resource strings, so those
			// strings must carry their own separators; SaveDockingConfig and
			// ReturnToDefaultDocking build the same path the same way.
			string docking_config = Environment.GetEnvironmentVariable(Properties.Resources.Environment_Var_APPDATA);
			docking_config += Properties.Resources.Docking_Config_Path;
			docking_config += Properties.Resources.Docking_Config_File;
		
			if (!File.Exists(docking_config))
			{
				return false;
			}

			try
			{
				if (null != dockingmanager)
				{
					dockingmanager.LoadConfigFromFile(docking_config);
                }
			}
			catch (Exception ex)
			{
                PopupMessageBox.Warning("The last used docking arrangement cannot be loaded and the defautls will now be used.\n\n" + ex.Message);
				try
				{
					File.Delete(docking_config);
				}
				catch { }
			}
			UpdateViewMenu();

			return true;
		}

		/// <summary>
		/// Writes the current layout to the file that LoadDockingConfig reads, creating the folder
		/// first.
		/// </summary>
		private void SaveDockingConfig()
		{
			if (null == dockingmanager)
			{
				return;
			}

			string docking_config = Environment.GetEnvironmentVariable(Properties.Resources.Environment_Var_APPDATA);
			docking_config += Properties.Resources.Docking_Config_Path;

			// Check to see if the folder exists, create it if not
			Directory.CreateDirectory(docking_config);

			docking_config += Properties.Resources.Docking_Config_File;

			bool ok = false;
			int tries = 0;
			System.Timers.Timer timer = new System.Timers.Timer();
			timer.Interval = 500.0;
			timer.AutoReset = false;
			timer.Elapsed += delegate(Object o, System.Timers.ElapsedEventArgs uh)
			{
				TrySaveDockingConfig(docking_config, (tries > 3), out ok);
			};

			TrySaveDockingConfig(docking_config, false, out ok);
			while (!ok && tries < 3)
			{
				tries++;
				timer.Start();
			}
		}

		/// <summary>
		/// Attempts one write. An IOException is swallowed and reported as ok=false, unless dothrow
		/// is set, in which case it is rethrown; other exception types pass straight through.
		/// </summary>
		private void TrySaveDockingConfig(string docking_config, bool dothrow, out bool ok)
		{
			ok = true;
			try
			{
				dockingmanager.SaveConfigToFile(docking_config);
			}
			catch (System.IO.IOException)
			{
				ok = false;
				if (dothrow)
				{
					throw;
				}
			}
		}

		/// <summary>
		/// Asks first, then deletes the saved layout file so it cannot be restored, then rebuilds
		/// the default arrangement. Contents are hidden before the manager is replaced and shown
		/// again on the new one.
		/// </summary>
		private void ReturnToDefaultDocking()
		{
			if (null == dockingmanager) {return;}

			System.Windows.Forms.DialogResult dlgresult = PopupMessageBox.YesNoQuestion(Properties.Resources.Prompt_ReturnToDefaultDocking);
			if (dlgresult == System.Windows.Forms.DialogResult.No) { return; }

			// Only kill off any saved configuration, will build a new default one at window exit
			string docking_config = Environment.GetEnvironmentVariable(Properties.Resources.Environment_Var_APPDATA);
			docking_config += Properties.Resources.Docking_Config_Path;
			docking_config += Properties.Resources.Docking_Config_File;

			if (File.Exists(docking_config))
			{
				File.Delete(docking_config);
			}

			dockingmanager.HideAllContents();
			LoadDefaultArrangement();
			dockingmanager.ShowAllContents();
		}

		/// <summary>
		/// A new title must keep the resource title text, or the View menu stops tracking this
		/// window; see OnDockingContentShown.
		/// </summary>
		public void UpdatePropertiesDockingWindowTitle(string title)
		{
			propertiescontent.FullTitle = title;
		}

		public void UpdateTestingDockingWindowTitle(string title)
		{
			testcontent.FullTitle = title;
		}

		public void UpdateNotesDockingWindowTitle(string title)
		{
			notescontent.FullTitle = title;
		}

		public void UpdateErrorLogDockingWindowTitle(string title)
		{
			errorlogcontent.FullTitle = title;
		}

		/// <summary>
		/// Decides whether startup loads a knowledge base and records which one in LastQKBPath. A
		/// command-line path is stored but returns false, because OnFormLoad opens it through
		/// QkbOpen instead. Otherwise the LoadOnStartup mode applies: "none" loads nothing; "last"
		/// or an unset mode prefers the last path and falls back to the user, then the system,
		/// configured path; "active" uses only the configured paths; any other value loads nothing.
		/// </summary>
		private bool GetStartupQKB()
		{
			if (cliQkbPath.Length > 0)
			{
				SettingDictionary.WriteRegistry(SettingDictionary.Section.Application, SettingDictionary.SettingKey.LastQKBPath, cliQkbPath);
				return false;
			}

			string startmode = string.Empty;
			string path = string.Empty;

			// Determine startup QKB mode
			startmode = SettingDictionary.ReadRegistry(SettingDictionary.Section.Application, SettingDictionary.SettingKey.LoadOnStartup);
			if (startmode == SettingDictionary.StartupMode.none.ToString())
			{
				return false;
			}
			else if (startmode == SettingDictionary.StartupMode.last.ToString() || startmode.Length == 0)
			{
				path = SettingDictionary.ReadRegistry(SettingDictionary.Section.Application, SettingDictionary.SettingKey.LastQKBPath);

				if (path.Length == 0)
				{
					// Retrieve registry value
					path = FendeVel.Unity.DotNetCurVer.DFCurVer.ReadUserAppConfigSetting("QKB", "Path");
					if (path.Length == 0)
					{
						path = FendeVel.Unity.DotNetCurVer.DFCurVer.ReadSystemAppConfigSetting("QKB", "Path");

						if (path.Length == 0)
						{
							// Do nothing but return
							return false;
						}
					}
				}
				SettingDictionary.WriteRegistry(SettingDictionary.Section.Application, SettingDictionary.SettingKey.LastQKBPath, path);
				return true;
			}
			else if (startmode == SettingDictionary.StartupMode.active.ToString())
			{
				// Retrieve registry value
                path = FendeVel.Unity.DotNetCurVer.DFCurVer.ReadUserAppConfigSetting("QKB", "Path");
				if (path.Length == 0)
				{
                    path = FendeVel.Unity.DotNetCurVer.DFCurVer.ReadSystemAppConfigSetting("QKB", "Path");

					if (path.Length == 0)
					{
						// Do nothing but return
						return false;
					}
				}
				SettingDictionary.WriteRegistry(SettingDictionary.Section.Application, SettingDictionary.SettingKey.LastQKBPath, path);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Empties every view that exists, resets the title, and disables Save, open, reload,
		/// import and export until OnCompletedThreadedQKBLoad enables them again; the null checks
		/// let it run whether or not the views have been created.
		/// </summary>
		private void ClearViews()
		{
			if (dtdview != null)
			{
				dtdview.Clear();
			}

			if (filesview != null)
			{
				filesview.Clear();
			}

			if (diagramview != null)
			{
				diagramview.Fill(null);
			}

			if (propertiesview != null)
			{
				propertiesview.Fill(null, false);
			}

			if (testview != null)
			{
				testview.Fill(null);
			}

			if (notesview != null)
			{
				notesview.Fill(null);
			}

			if (errorlogview != null)
			{
				errorlogview.Fill(string.Empty);
			}

			SetToolStripMenusAndButtons(false);
			this.Text = Application.ProductName;
		}

		/// <summary>
		/// Starts loading the knowledge base named by LastQKBPath. The vault and Qkb are prepared
		/// here on the UI thread, locale activation runs on a BackgroundWorker, and
		/// OnCompletedThreadedQKBLoad refills the views when it ends. Returns false, after
		/// reporting the error and resetting the UI, when preparation fails.
		/// </summary>
		private bool LoadQKBandVault()
		{
			ClearViews();

			// Give some on-screen busy indication during load...
			this.Cursor = Cursors.AppStarting; 
			diagramview.SetCursor(Cursors.AppStarting);
		
			string qkbpath = SettingDictionary.ReadRegistry(SettingDictionary.Section.Application, SettingDictionary.SettingKey.LastQKBPath);
			FendeVel.BlueFusionPP.Vault vault;
			FendeVel.BlueFusionPP.Qkb qkb;

			#region initializations before we read the qkb: related to 'vault'
			try
			{
				// May run an external converter and wait for it before the vault opens the folder.
				CheckForVault40Upgrade(qkbpath);

				string workingpath = SettingDictionary.ReadRegistry(SettingDictionary.Section.Environment, SettingDictionary.SettingKey.WorkingPath);

				vault = FendeVel.BlueFusionPP.Vault.Instance();
				// Change notifications stay off during the load; OnCompletedThreadedQKBLoad turns
				// them back on.
				vault.ChangedEventEnabled = false;
				vault.Create(qkbpath, workingpath);
				// The handler is attached only while none is present, so repeated loads do not add
				// duplicates; the DISABLE_FILE_NOTIFICATIONS setting suppresses it entirely.
				if (vault.Changed == null && !disableFileNotifications)
				{
					vault.Changed +=new FendeVel.BlueFusionPP.VaultFileEventHandler(OnVaultFileChanged);
				}

                // Any existing Qkb instance is released before the instance is fetched again and
                // pointed at the new path.
                if (FendeVel.BlueFusionPP.Qkb.InstanceExists())
                {
                    qkb = FendeVel.BlueFusionPP.Qkb.Instance(false);
                    qkb.Release();
                }

				qkb = FendeVel.BlueFusionPP.Qkb.Instance(false);
				// Parsed like DISABLE_FILE_NOTIFICATIONS: a non-zero number enables experimental
				// features, while empty or "0" disables them.
				string experimental = Unity.DotNetCurVer.DFCurVer.ReadSystemConfigSetting("CUSTOMIZE", "ENABLE_EXPERIMENTAL");
				if (experimental.Length > 0 && Convert.ToUInt32(experimental) != 0)
				{
					qkb.EnableExperimental(true);
				}
				else
				{
					qkb.EnableExperimental(false);
				}
				qkb.SetPath(qkbpath);

				SettingDictionary.WriteRegistry(SettingDictionary.Section.Application, SettingDictionary.SettingKey.LastQKBPath, qkbpath);
			}
			catch (FendeVel.BlueFusionPP.BFExceptionSingle bexc)
			{
				PopupMessageBox.Error(string.Format(Properties.Resources.Failed_SetQKBPath, qkbpath), bexc);
				this.OnCompletedThreadedQKBLoad(this, null);

				return false;
			}
			catch (Exception ex)
			{
				PopupMessageBox.Error(string.Format(Properties.Resources.Failed_SetQKBPath, qkbpath), ex);
				this.OnCompletedThreadedQKBLoad(this, null);

				return false;
			}
			#endregion

			// The startup timer animates the progress bar until the worker finishes.
			SetStatus(Properties.Resources.Splash_InitQKB);
            timerStartup.Enabled = true;
            toolStripProgressBar1.Visible = true;

			// The worker is created on the UI thread, so RunWorkerCompleted is raised back on it
			// and the completion handler can touch controls.
			BackgroundWorker bw = new BackgroundWorker();
			bw.DoWork += new DoWorkEventHandler(OnBeginThreadedQKBLoad);
			bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OnCompletedThreadedQKBLoad);

			bw.RunWorkerAsync();
			return true;
		}

		/// <summary>
		/// Assists with threading issues associated with BackgroundWorker object.  In summary:
		/// 1) The time it takes to open the QKB is way quicker then actually drawing the .NET objects
		///    therefore this portion must occur in the main thread (DrawDiagram() for example).
		/// 2) The filesview.Load() method loads the Treelist .NET object, therefore it too must 
		///    must occur after the arguments to this method are both known and occur in the main thread.
		/// </summary>
		private void OnBeginThreadedQKBLoad(object sender, DoWorkEventArgs e)
		{
			try
			{
				// Runs on the worker thread. SetStatus marshals to the UI thread with Invoke, and
				// the files view loads through its thread-safe method here and is filled later on
				// the UI thread. A failure here is reported but does not stop locale loading.
				SetStatus(Properties.Resources.Splash_LoadingFiles);
				string qkbpath = SettingDictionary.ReadRegistry(SettingDictionary.Section.Application, SettingDictionary.SettingKey.LastQKBPath);
				filesview.ThreadSafeLoad(qkbpath);
			}
			catch (Exception ex)
			{
				PopupMessageBox.Error(Properties.Resources.Failed_LoadingFilesView, ex);
			}

			FendeVel.BlueFusionPP.Qkb qkb = FendeVel.BlueFusionPP.Qkb.Instance(false);
			// Starts with no active locales, then activates the ones stored in the Locales
			// setting.
			qkb.ClearLoadedLocales();
            List<FendeVel.BlueFusionPP.LocalePair> localelist = qkb.AvailableLocales();
			StringBuilder loaderrorsb = new StringBuilder();

			loaderrorcount = 0;
			string locs = SettingDictionary.ReadRegistry(SettingDictionary.Section.Application, SettingDictionary.SettingKey.Locales);
			// The setting is a '|'-separated list; entries shorter than five characters, such as
			// the empty piece at the end of "AAAAA|BBBBB|", are skipped.
			string[] lcs = locs.Split('|');
			foreach (string lc in lcs)
			{
				if (lc.Length >= 5)
				{
                    // The code itself serves as the description when no available locale has that
                    // ISO name.
                    string ldesc = lc;

					foreach(FendeVel.BlueFusionPP.LocalePair lp in localelist)
					{
                        if (lp.GetISOName() == lc)
						{
                            ldesc = lp.GetDescription();
							break;
						
						}
					}
					try
					{
                        SetStatus(string.Format(Properties.Resources.Splash_LoadingLocale, ldesc));
						// Errors are collected per locale and the loop goes on; each failing
						// locale adds one to loaderrorcount, however many messages it produced.
						FendeVel.BlueFusionPP.Locale lcobj = qkb.ActivateLocale(lc);

						FendeVel.BlueFusionPP.BFExceptionMultiple errs = lcobj.GetLoadErrors();
						string warn = Properties.Resources.LoadingLocaleErrorWarn;
						// When every problem is only a warning, the milder heading is used; the
						// heading's second slot is left empty because the messages follow, one per
						// line.
						if (errs.OnlyWarnings())
						{
							warn = Properties.Resources.LoadingLocaleOnlyWarn;
						}

                        System.Collections.Specialized.StringCollection errlist = errs.GetErrors();
						if (errlist.Count > 0)
						{
							loaderrorsb.AppendFormat(warn, lc, string.Empty);
							loaderrorcount++;
                            foreach (string err in errlist)
							{
								loaderrorsb.AppendFormat("{0}{1}", err, System.Environment.NewLine);
							}
						}
					}
					catch (FendeVel.BlueFusionPP.BFExceptionSingle bexc)
					{
						loaderrorsb.AppendFormat(Properties.Resources.LoadingLocaleErrorWarn, lc, bexc.GetMessage());
						loaderrorcount++;
					}
					catch (FendeVel.BlueFusionPP.BFExceptionMultiple mexc)
					{
                        // A multiple-error exception with an empty list falls back to its Message
                        // text; it counts as one failure either way.
                        System.Collections.Specialized.StringCollection errlist = mexc.GetErrors();
						string warn = Properties.Resources.LoadingLocaleErrorWarn;

						if (mexc.OnlyWarnings())
						{
							warn = Properties.Resources.LoadingLocaleOnlyWarn;
						}

						if (errlist.Count > 0)
						{
							loaderrorsb.AppendFormat(warn, lc, string.Empty);
                            foreach (string err in errlist)
							{
								loaderrorsb.AppendFormat("{0}{1}", err, System.Environment.NewLine);
							}
						}
						else
						{
							loaderrorsb.AppendFormat(warn, lc, mexc.Message);
						}

						loaderrorcount++;
					}
					catch (Exception ex)
					{
						loaderrorsb.AppendFormat(Properties.Resources.LoadingLocaleErrorWarn, lc, ex.Message);
						loaderrorcount++;
					}
				}
			}
			// Passed to OnCompletedThreadedQKBLoad through the field.
			loaderrorstring = loaderrorsb.ToString();

			// Have to clear any data on the BG thread
            List<FendeVel.BlueFusionPP.Locale> localeList = qkb.GetLoadedLocales(true);
			{
				// Clearing dirty flags after activation means a freshly loaded knowledge base
				// gives CheckForUnsavedChanges nothing to report.
				foreach (FendeVel.BlueFusionPP.Locale lcobj in localeList)
				{
					lcobj.ClearDirtyFlags();
				}
			}
			return;
		}

		/// <summary>
		/// Finishes a load on the UI thread and also serves as the reset step after a failed or
		/// skipped load; it never reads its arguments, so callers pass null. It re-enables vault
		/// notifications, fills the files and DTD views, restores the saved tree state and
		/// selection, and reports locale errors.
		/// </summary>
		private void OnCompletedThreadedQKBLoad(object sender, RunWorkerCompletedEventArgs e)
		{
            timerStartup.Enabled = false;
            toolStripProgressBar1.Visible = false;
            SetStatus(Properties.Resources.Splash_Ready);

            FendeVel.BlueFusionPP.Vault vault = FendeVel.BlueFusionPP.Vault.Instance();
            vault.ChangedEventEnabled = true;
			this.Cursor = Cursors.WaitCursor; 
			diagramview.SetCursor(Cursors.WaitCursor); 
		
			#region VIEW: Set up the load
			diagramview.Fill(null);

			// The title shows the knowledge base name when the files view found one, as in "Name -
			// KB", and the bare name otherwise.
			filesview.Fill();
			if (filesview.QKBName.Length > 0)
			{
				this.Text = Application.ProductName + " - " + filesview.QKBName;
			}
			else
			{
                this.Text = Application.ProductName;
			}
		
			dtdview.Fill();
			// These restore the state that ReloadQKB saved before unloading.
			dtdview.RestoreTreeState();
			dtdview.ReturnSelection();
			#endregion

			#region VIEW: Set up The selection state
			// The properties, test and notes views are refilled only when a saved diagram
			// selection is found and still yields a node.
			if (diagramview.SetSelectedNodeBySavedContext())
			{
				FendeVel.BlueFusionPP.DefNode dn = diagramview.GetCurrentSelectedNode();
				if (null != dn)
				{
					propertiesview.Fill(dn, false);
					testview.Fill(dn);
					notesview.Fill(dn);
				}
			}
			#endregion

			// Enables every command; the next lines then turn reload, import and export back off
			// when no locale is loaded, while open stays enabled.
			SetToolStripMenusAndButtons(true);

			FendeVel.BlueFusionPP.Qkb qkb = FendeVel.BlueFusionPP.Qkb.Instance(false);
			this.toolStripButtonReload.Enabled = (qkb.LoadedLocaleCount() != 0 ? true : false);
			this.reloadToolStripMenuItem.Enabled = (qkb.LoadedLocaleCount() != 0 ? true : false);
            this.exportToolStripMenuItem.Enabled = (qkb.LoadedLocaleCount() != 0 ? true : false);
            this.importToolStripMenuItem.Enabled = (qkb.LoadedLocaleCount() != 0 ? true : false);

			// Errors take precedence: the log is filled, its window shown if hidden and brought
			// forward, and a warning popped up. With no errors, the log shows a success text only
			// if a locale loaded, and is blanked otherwise.
			if (loaderrorcount > 0)
			{
                errorlogview.Fill(loaderrorstring);
				if (false == this.errorLogWindowToolStripMenuItem.Checked)  
				{
					dockingmanager.ShowContent(errorlogcontent);
				}

				errorlogcontent.BringToFront();
				PopupMessageBox.Warning(Properties.Resources.QKB_LoadErrors);
			}
			else if (qkb.LoadedLocaleCount() > 0)
			{
                errorlogview.Fill(Properties.Resources.QKB_OpenSuccess);
			}
			else
			{
				errorlogview.Fill(string.Empty);
			}

            this.Cursor = Cursors.Default;
			diagramview.SetCursor(Cursors.Default);
		}

		/// <summary>
		/// Releases the vault and then the Qkb in separate try blocks, so a failure releasing one
		/// still lets the other be released.
		/// </summary>
		private void UnloadQKBandVault()
		{
			// Destroys the Vault
			try
			{
				FendeVel.BlueFusionPP.Vault vault = FendeVel.BlueFusionPP.Vault.Instance();
				vault.Release();
				
				if (!disableFileNotifications)
				{
					// Detaching with a new delegate for the same method removes the earlier
					// subscription made in LoadQKBandVault.
					vault.Changed -= new FendeVel.BlueFusionPP.VaultFileEventHandler(OnVaultFileChanged);
				}
			}
			catch (Exception ex)
			{
				PopupMessageBox.Error(Properties.Resources.Failed_ReleasingVault, ex);
			}
			
			// Destroys the Qkb
			try
			{
				if (FendeVel.BlueFusionPP.Qkb.InstanceExists())
				{
					FendeVel.BlueFusionPP.Qkb qkb = FendeVel.BlueFusionPP.Qkb.Instance(false);
					qkb.Release();
				}
			}
			catch (FendeVel.BlueFusionPP.BFExceptionSingle bexc)
			{
				PopupMessageBox.Error(Properties.Resources.Failed_ReleasingQKB, bexc);
			}
			catch (Exception ex)
			{
				PopupMessageBox.Error(Properties.Resources.Failed_ReleasingQKB, ex);
			}
		}

		/// <summary>
		/// Blocks the caller until the properties view finishes loading. It polls every 200 ms and
		/// pumps messages with DoEvents so the window keeps repainting, which means other event
		/// handlers can run in between.
		/// </summary>
		public void WaitWhileBusyLoading()
		{
			this.Cursor = Cursors.WaitCursor;
			while (propertiesview.IsBusyLoading())
			{
				System.Threading.Thread.Sleep(200);
				System.Windows.Forms.Application.DoEvents();
			}
			this.Cursor = Cursors.Default;
		}

        /// <summary>
        /// This method will be called once every second. It is used only when file-loading
        /// is taking a long time, so that the user gets some visual display of work-in-progress.
        /// </summary>
        private void OnTickTimerStartup(object sender, EventArgs e)
        {
            // The bar keeps its defaults (Minimum 0, Maximum 100, Step 10), so each one-second
            // tick adds 10 and the bar wraps back to empty after ten ticks.
            this.toolStripProgressBar1.PerformStep();
            if (this.toolStripProgressBar1.Value >= this.toolStripProgressBar1.Maximum)
            {
                this.toolStripProgressBar1.Value = this.toolStripProgressBar1.Minimum;
            }
        }

		#region Status Bar Methods
        /// <summary>
        /// This method retrieves the current text of the main window status bar.
        /// </summary>
		private string GetStatus()
		{
			return toolStripStatusLabel2.Text;
		}

		private delegate void SetStatusCallback(string status);

		/// <summary>
        /// This method is meant to be called by all threads.  It may be safely called
        /// from any thread and will cause the main thread to display the string argument 
        /// on the status bar.
		/// </summary>
		/// <param name="status">An arbitrary string that will be displayed in the status bar</param>
		private void SetStatus(string status)
		{
            // Invoke blocks the calling thread until the UI thread has set the text.
            if (InvokeRequired)
            {
                this.Invoke(new SetStatusCallback(SetStatus), status);
                return;
            }

			this.toolStripStatusLabel2.Text = status;
		}
		#endregion Main form status bar methods

		/// <summary>
		/// Vetoes a DTD tree selection change while the properties or notes view holds an unsaved
		/// edit.
		/// </summary>
		private void OnBeforeSelectionChangedDTDView(object o, CancelEventArgs e)
		{
			if (propertiesview.CheckUnsavedChanges() || notesview.CheckUnsavedChanges())
			{
				e.Cancel = true;
			}
		}

		/// <summary>
		/// A new data type or definition selection is pushed to the diagram, properties, test and
		/// notes views, in that order.
		/// </summary>
		private void OnSelectionChangedDTDView(object o)
		{
			this.Cursor = Cursors.WaitCursor;

			try
			{
				diagramview.Fill(o);
				propertiesview.Fill(o, false);
				testview.Fill(o);
				notesview.Fill(o);
			}
			catch (Exception ex)
			{
				PopupMessageBox.Error(Properties.Resources.Failed_During_Exec, ex);
			}

			this.Cursor = Cursors.Default;
		}

		/// <summary>
		/// Relays the diagram toolbar's layout button. With pending edits, the previous selection
		/// is restored and nothing is rearranged; otherwise the other views are refilled for
		/// whatever node is selected after the layout.
		/// </summary>
		private void RearrangeDiagramView(object o, EventArgs e)
		{
			this.Cursor = Cursors.WaitCursor;
			
			if (propertiesview.CheckUnsavedChanges() || notesview.CheckUnsavedChanges())
			{
				diagramview.SetSelection(diagramview.GetLastSelectedNode());
				this.Cursor = Cursors.Default;
				return;
			}

			diagramview.OnClickToolbarLayout(o, e);

            FendeVel.BlueFusionPP.DefNode node = diagramview.GetCurrentSelectedNode();
			propertiesview.Fill(node, false);
			testview.Fill(node);
			notesview.Fill(node);

			this.Cursor = Cursors.Default;
		}

		/// <summary>
		/// Handles a diagram selection. Pending edits undo it, a null object hands the selection
		/// back to the DTD view, and a node is shown in the other views only if SetSelection
		/// accepts it.
		/// </summary>
		private void OnSelectionChangedDiagramView(object o)
		{
			this.Cursor = Cursors.WaitCursor;

			try
			{
				if (propertiesview.CheckUnsavedChanges() || notesview.CheckUnsavedChanges())
				{
					diagramview.SetSelection(diagramview.GetLastSelectedNode());
					this.Cursor = Cursors.Default;
					return;
				}

				if (o == null)
				{
					dtdview.SaveOffSelection();
					dtdview.ReturnSelection();
					this.Cursor = Cursors.Default;
					return;
				}

                FendeVel.BlueFusionPP.DefNode node = diagramview.GetCurrentSelectedNode();

				if (node != null)
				{
					if (diagramview.SetSelection(node))
					{
						propertiesview.Fill(node, false);
						testview.Fill(node);
						notesview.Fill(node);
					}
				}
			}
			catch (Exception ex)
			{
				PopupMessageBox.Error(Properties.Resources.Failed_During_Exec, ex);
			}
			this.Cursor = Cursors.Default;
		}
		
		private void OnObjectChangedPropertiesView(object o)
		{
			this.Cursor = Cursors.WaitCursor;
			#region Elements' Gender Code Special Case 
			// BaseType looks only one level up, so only types derived directly from DefNode take
			// this path.
			if (o.GetType().BaseType.Equals(typeof(FendeVel.BlueFusionPP.DefNode)))
			{
				FendeVel.BlueFusionPP.Group group;
				FendeVel.BlueFusionPP.DefNode dn = (FendeVel.BlueFusionPP.DefNode)o;

				group = dn.GetGroup();
				if (null != group)
				{								
					// Climbs to the outermost group. If that root group is exactly a gender group,
					// the parent definition is refreshed and the diagram refilled with it, instead
					// of just being redrawn.
					while (null != group.GetGroup())
					{
						group = group.GetGroup();
					}
				
					if (group.GetType().Equals(typeof(FendeVel.BlueFusionPP.GroupTokenGender)))
					{
						FendeVel.BlueFusionPP.Definition prdef = dn.GetDefinition();
						dtdview.RefreshObject(prdef);
						propertiesview.Fill(o, false);
						testview.Fill(o);
						diagramview.Fill(prdef);
						this.Cursor = Cursors.Default;
						return;
					}
				}
			}
			#endregion
			dtdview.RefreshObject(o);
			propertiesview.Fill(o, false);
			testview.Fill(o);
			diagramview.Redraw();
			this.Cursor = Cursors.Default;
		}

		/// <summary>
		/// Edits reported by the diagram, DTD or properties view end here: the DTD view refreshes
		/// that object and Save becomes available.
		/// </summary>
		private void OnPropertiesObjectDirty(object o)
		{
			dtdview.RefreshObject(o);
			ChangesToSave(true);
		}
		
		/// <summary>
		/// After a definition reload, the diagram is refilled and the selection recovered in two
		/// tries: first the node the diagram reports as selected, then the node at the index saved
		/// beforehand. If neither is accepted, the properties and test views show the reloaded
		/// object itself and the notes view is emptied. The user is then offered a refresh of any
		/// find-usage results.
		/// </summary>
		private void OnDefinitionReloadPropertiesView(object o)
		{
			this.Cursor = Cursors.WaitCursor;
			
			diagramview.SaveIndexOfSelectedNode();
			diagramview.Fill(o);

            FendeVel.BlueFusionPP.DefNode node = diagramview.GetCurrentSelectedNode();
			if (node != null && diagramview.SetSelection(node))
			{
				OnSelectionChangedDiagramView(node);
			}
			else
			{
				diagramview.SetSelectedNodeAtSavedIndex();
				node = diagramview.GetCurrentSelectedNode();
				if (node != null && diagramview.SetSelection(node))
				{
					OnSelectionChangedDiagramView(node);
				}
				else
				{
					propertiesview.Fill(o, false);	
					testview.Fill(o);
					notesview.Fill(null);
				}
			}

			this.Cursor = Cursors.Default;
			OnDiagramViewFindUsageSearchInvalid(null, null);
		}

		private void OnPropertiesAllowParsedInputChanged(object sender, EventArgs e)
		{
			testview.UpdateParsedInputTabDisplay();
		}

		private void OnObjectChangedNotesView(object o)
		{
			diagramview.Redraw();
			ChangesToSave(true);
		}

		private void OnDiagramViewFindUsageSearchInvalid(object sender, EventArgs e)
		{
			// The user is asked only while a find-usage search is active; Yes reruns that search.
			if (filesview.IsFindUsageActive())
			{
				DialogResult dr = FendeVel.Windows.Forms.PopupMessageBox.YesNoQuestion(Properties.Resources.Prompt_ResultsChanged);
				if (dr == DialogResult.No)
				{
					return;
				}
				filesview.ReloadFindUsage();
			}
		}

		/// <summary>
		/// Navigation from the files view must first find the definition in the DTD tree and then
		/// the node in the diagram; a miss at either step shows a warning and stops.
		/// </summary>
		private void OnFilesViewNavigateToNode(object o)
		{		
			FendeVel.BlueFusionPP.UserOfFileLoaded defToFind = (FendeVel.BlueFusionPP.UserOfFileLoaded)o;
			
			dtdview.EnsureAncestorsShown();
			if (!dtdview.SelectDefinition(defToFind))
			{
				PopupMessageBox.Warning(Properties.Resources.Failed_OpenDefinition);
				return;
			}

            FendeVel.BlueFusionPP.DefNode viewableNode = diagramview.SelectNode(defToFind);
			if (null == viewableNode)
			{
				PopupMessageBox.Warning(Properties.Resources.Failed_OpenNode);
				return;
			}
			OnSelectionChangedDiagramView(viewableNode);
		}

		/// <summary>
		/// Shows the properties window if the View menu marks it hidden, then brings it forward.
		/// </summary>
		private void OnShowProperties(object sender, EventArgs e)
		{
			if (false == propertiesWindowToolStripMenuItem.Checked)
			{
				dockingmanager.ShowContent(propertiescontent);
			}
			propertiescontent.BringToFront();
		}

		private void OnEditDefinition(object o)
		{
            PropertiesFormBase.EditDefinitionArgs args = (PropertiesFormBase.EditDefinitionArgs)o;
            
            dtdview.EnsureAncestorsShown();
			// Only the DTD tree selection is changed here; a miss shows a warning.
			if (!dtdview.SelectDefinition(args.DefinitionName, args.DefinitionType, args.BaseLocale))
			{
				PopupMessageBox.Warning(Properties.Resources.Failed_EditDefinition);
			}
		}

        /// <summary>
        /// Keeps the zoom menu items enabled only while the diagram can zoom further in that
        /// direction.
        /// </summary>
        private void OnZoomFactorChanged(object sender, EventArgs e)
        {
            zoomInToolStripMenuItem.Enabled = diagramview.CanZoomIn();
            zoomOutToolStripMenuItem.Enabled = diagramview.CanZoomOut();
        }

		#region Menu click events
		private void OnClickMenuFileExit(object sender, EventArgs e)
		{
			//Exit the current session
			this.Close();
		}

		/// <summary>
		/// Each View window item flips its own check mark first, then shows or hides the matching
		/// content to agree with it; the other window items below follow the same pattern.
		/// </summary>
		private void OnClickMenuViewDataTypesWindow(object sender, EventArgs e)
		{
            if (null == dockingmanager)
			{
				return;
			}

			dataTypesWindowToolStripMenuItem.Checked = !dataTypesWindowToolStripMenuItem.Checked;
			
			if (dataTypesWindowToolStripMenuItem.Checked)
			{
				dockingmanager.ShowContent(dtdcontent);
			}
			else
			{
				dockingmanager.HideContent(dtdcontent);
			}
		}

		private void OnClickMenuViewFilesWindow(object sender, EventArgs e)
		{
			if (null == dockingmanager)
			{
				return;
			}

			filesWindowToolStripMenuItem.Checked = !filesWindowToolStripMenuItem.Checked;
			
			if (filesWindowToolStripMenuItem.Checked)
			{
				dockingmanager.ShowContent(filescontent);
			}
			else
			{
				dockingmanager.HideContent(filescontent);
			}
		}

		private void OnClickMenuViewPropertiesWindow(object sender, EventArgs e)
		{
			if (null == dockingmanager)
			{
				return;
			}

			propertiesWindowToolStripMenuItem.Checked = !propertiesWindowToolStripMenuItem.Checked;
			
			if (propertiesWindowToolStripMenuItem.Checked)
			{
				dockingmanager.ShowContent(propertiescontent);
			}
			else
			{
				dockingmanager.HideContent(propertiescontent);
			}
		}

		private void OnClickMenuViewTestWindow(object sender, EventArgs e)
		{
			if (null == dockingmanager)
			{
				return;
			}

			testWindowToolStripMenuItem.Checked = !testWindowToolStripMenuItem.Checked;
			
			if (testWindowToolStripMenuItem.Checked)
			{
				dockingmanager.ShowContent(testcontent);
			}
			else
			{
				dockingmanager.HideContent(testcontent);
			}
		}

		private void OnClickMenuViewNotesWindow(object sender, EventArgs e)
		{
			if (null == dockingmanager)
			{
				return;
			}

			notesWindowToolStripMenuItem.Checked = !notesWindowToolStripMenuItem.Checked;
			
			if (notesWindowToolStripMenuItem.Checked)
			{
				dockingmanager.ShowContent(notescontent);
			}
			else
			{
				dockingmanager.HideContent(notescontent);
			}
		}

		private void OnClickMenuViewErrorLogWindow(object sender, EventArgs e)
		{
			if (null == dockingmanager)
			{
				return;
			}

			errorLogWindowToolStripMenuItem.Checked = !errorLogWindowToolStripMenuItem.Checked;

			if (errorLogWindowToolStripMenuItem.Checked)
			{
				dockingmanager.ShowContent(errorlogcontent);
			}
			else
			{
				dockingmanager.HideContent(errorlogcontent);
			}
		}

		private void OnClickMenuViewReturnDefault(object sender, EventArgs e)
		{
			ReturnToDefaultDocking();
		}

		private void OnClickMenuViewGridOptions(object sender, EventArgs e)
		{
			if (null == diagramview)
			{
				return;
			}
			diagramview.SetOptions();
		}

		/// <summary>
		/// After the options dialog closes with OK, the properties view (with its second argument
		/// true) and the test view are refilled for the current diagram node.
		/// </summary>
		private void OnClickMenuToolsOptions(object sender, EventArgs e)
		{
			OptionsForm form = new OptionsForm();

			DialogResult dlr = form.ShowDialog(this);

			if(DialogResult.OK != dlr)
			{
				return;
			}

			this.Cursor = Cursors.WaitCursor;

			FendeVel.BlueFusionPP.DefNode node = diagramview.GetCurrentSelectedNode();
			propertiesview.Fill(node, true);
			testview.Fill(node);

			this.Cursor = Cursors.Default;
		}

		private void OnClickMenuHelpAbout(object sender, EventArgs e)
		{
			AboutForm form = new AboutForm();
			form.ShowDialog(this);
		}

		/// <summary>
		/// Opens the knowledge base's own help page. The folder comes from LastQKBPath, else from
		/// the user, then the system, configured path. If inst.meta exists it must name a
		/// HELP_LOCATION, or a warning ends the attempt; without inst.meta, two fixed locations are
		/// tried in turn.
		/// </summary>
		private void OnClickMenuHelpQKB(object sender, EventArgs e)
		{
            string qkbpath = SettingDictionary.ReadRegistry(SettingDictionary.Section.Application, SettingDictionary.SettingKey.LastQKBPath);
			if (qkbpath.Length == 0)
			{
				// attempt to get default path
				qkbpath = Unity.DotNetCurVer.DFCurVer.ReadUserAppConfigSetting("QKB", "Path");
				if (qkbpath.Length == 0)
				{
					qkbpath = Unity.DotNetCurVer.DFCurVer.ReadSystemAppConfigSetting("QKB", "Path");
					if (qkbpath.Length == 0)
					{
						PopupMessageBox.Warning(Properties.Resources.Failed_RetrievingPath);
						return;
					}
				}
			}
			qkbpath = qkbpath.TrimEnd(new char[] { '\\', '/' });
			string htmlfile = "";
			string htmlname = "qltykb1000.html";

			string metapath = Path.Combine(qkbpath, "inst.meta");
			if (File.Exists(metapath))
			{
				try
				{
					using (StreamReader sr = new StreamReader(metapath))
					{
						string line;
						while ((line = sr.ReadLine()) != null)
						{
							// Keys are matched by prefix and without regard to case; a later
							// matching line overrides an earlier one.
							if (line.StartsWith("HELP_LOCATION", StringComparison.CurrentCultureIgnoreCase))
							{
								int eqat = line.IndexOf('=');
								if (eqat != -1)
								{
									// Everything after the first '=' is the value, so
									// "HELP_LOCATION = doc\html\" gives "doc\html".
									htmlfile = line.Substring(eqat + 1);
									htmlfile = htmlfile.Trim();
									htmlfile = htmlfile.TrimEnd(new char[] { '\\', '/' });
								}
							}
							else if (line.StartsWith("HELP_NAME", StringComparison.CurrentCultureIgnoreCase))
							{
								int eqat = line.IndexOf('=');
								if (eqat != -1)
								{
	                                htmlname = line.Substring(eqat + 1);
	                                htmlname = htmlname.Trim();
								}
							}
						}
						if (!string.IsNullOrEmpty(htmlfile))
						{
							// With folder D:\kb, location doc\html and the default name, this
							// gives D:\kb\doc\html\qltykb1000.html.
							htmlfile = Path.Combine(qkbpath, htmlfile, htmlname);
						}
					}
				}
				catch (Exception) { }
				// A read failure or a missing HELP_LOCATION leaves htmlfile empty and ends here
				// with a warning, without trying the fixed locations below.
				if (string.IsNullOrEmpty(htmlfile))
				{
					PopupMessageBox.Warning(Properties.Resources.Failed_HTMLFile_Loc);
					return;
				}
			}
			
			if (string.IsNullOrEmpty(htmlfile))
			{
				htmlfile = Path.Combine(qkbpath, "doc", "html", "qltykb1000.html");
				if (!File.Exists(htmlfile))
				{
					htmlfile = Path.Combine(qkbpath, "Help", "QKB", "qltykb1000.html");
					if (!File.Exists(htmlfile))
					{
						string failedhtm = string.Format(Properties.Resources.Failed_HTMLFile,htmlfile);
						PopupMessageBox.Warning(failedhtm);
						return;
					}
				}
			}
			
			try
			{
				// Starting the HTML file with the Open verb hands it to whatever program the
				// system associates with that file type.
				Process process = new Process();
				process.StartInfo.FileName = htmlfile;
				process.StartInfo.Verb = "Open";
				process.Start(); 
			}
			catch (Win32Exception wexc)
			{
				// Native codes 2 and 5 are the Win32 file-not-found and access-denied errors, and
				// each gets its own message.
				if (wexc.NativeErrorCode == 2)
				{
					PopupMessageBox.Error(Properties.Resources.Failed_LaunchingViewerPath, wexc);
				}
				else if (wexc.NativeErrorCode == 5)
				{
					PopupMessageBox.Error(Properties.Resources.Failed_LaunchingViewerPermissions, wexc);
				}
			}
		}

		/// <summary>
		/// Runs the import wizard after the unsaved-changes check. If the import did not complete
		/// and the user agrees, the files the wizard created are deleted and the knowledge base
		/// reloaded; if the user declines, the method carries on as after a completed import.
		/// </summary>
		private void OnClickMenuFileImport(object sender, EventArgs e)
		{
			bool proceed = CheckForUnsavedChanges(CheckUnsavedReason.Import);
			if (!proceed)
			{
				return;
			}

			this.Cursor = Cursors.WaitCursor;
			FendeVel.CustMan.Wizard.ImportWizardForm iwform = new FendeVel.CustMan.Wizard.ImportWizardForm(FendeVel.BlueFusionPP.Qkb.Instance(false));
			iwform.ShowDialog(this);
			this.Cursor = Cursors.Default;
			if (!iwform.ImportCompleted)
			{
				DialogResult retst = PopupMessageBox.YesNoQuestion(Properties.Resources.Import_Error);
				if (retst == DialogResult.Yes)
				{
					// remove created files
					if (null != iwform.Files)
					{
						// The wizard's Files list can be null when it created nothing.
						foreach (string file in iwform.Files)
						{
							File.Delete(file);
						}
					}

					// Reload the QKB
					ReloadQKB();

					this.Cursor = Cursors.Default;
					return;
				}
			}

			//Reload the filesview object
			string qkbpath = SettingDictionary.ReadRegistry(SettingDictionary.Section.Application, SettingDictionary.SettingKey.LastQKBPath);
			// Reloads the files list on this thread and reruns the completion step to refill the
			// views; the imported data then counts as unsaved.
			filesview.ThreadSafeLoad(qkbpath);
			OnCompletedThreadedQKBLoad(null, null);

			// Let the user know that changes must be saved to make them permanent
			ChangesToSave(true);

			this.Cursor = Cursors.Default;
		}

		/// <summary>
		/// Export needs no unsaved-changes check; the wizard receives the current Qkb and the flag
		/// icons.
		/// </summary>
		private void OnClickMenuFileExport(object sender, EventArgs e)
		{
			this.Cursor = Cursors.WaitCursor;
			FendeVel.CustMan.Wizard.ExportWizardForm ewform = new FendeVel.CustMan.Wizard.ExportWizardForm(FendeVel.BlueFusionPP.Qkb.Instance(false), fi);
			ewform.ShowDialog(this);
			this.Cursor = Cursors.Default;
		}

        private void OnClickMenuZoomIn(object sender, EventArgs e)
        {
            this.diagramview.ZoomIn();
        }

        private void OnClickMenuZoomOut(object sender, EventArgs e)
        {
            this.diagramview.ZoomOut();
        }
		#endregion
	
		#region Load/Save forms user settings
		/// <summary>
		/// The views must already exist; LoadDefaultArrangement creates them.
		/// </summary>
		private void LoadUserSettings()
		{
			testview.LoadUserSettings();
			dtdview.LoadUserSettings();
			diagramview.LoadUserSettings();

            zoomInToolStripMenuItem.Enabled = diagramview.CanZoomIn();
            zoomOutToolStripMenuItem.Enabled = diagramview.CanZoomOut();
        }

		/// <summary>
		/// The null checks let this run at close even if the views were never created.
		/// </summary>
		private void SaveUserSettings()
		{
			if (testview != null)
			{
				testview.SaveUserSettings();
			}

			if (dtdview != null)
			{
				dtdview.SaveUserSettings();
			}

			if (diagramview != null)
			{
				diagramview.SaveUserSettings();
			}
		}
		#endregion

		#region ToolStrip Button Handlers
		private void OnClickToolbarButtonOpen(object sender, EventArgs e)
		{
			// Passing null makes QkbOpen start from the last path and show the open dialog every
			// time.
			QkbOpen(null);
		}

		/// <summary>
		/// Picks a knowledge base and its locales, then loads them. A path that already has locales
		/// stored for it loads directly. Otherwise the open dialog is shown, prefilled with the
		/// last path and the stored or last-used locales. The choice is written to the registry
		/// before LoadQKBandVault, which reads it from there.
		/// </summary>
		private void QkbOpen(string path)
		{
			this.Cursor = Cursors.WaitCursor;

			#region init
			string qkbpath = path;
			if (path == null)
			{
				qkbpath = SettingDictionary.ReadRegistry(SettingDictionary.Section.Application, SettingDictionary.SettingKey.LastQKBPath);
			}
			string locales = SettingDictionary.GetLocalesPerQkb(path);
			if (locales == null)
			{
				locales = "";
			}
			// show is true for a null or empty path, or when no locales are stored for the path.
			bool show = ((path == null) || (path.Length == 0) || (locales == null) || (locales.Length == 0));
			#endregion

			#region ask user, if needed
			if (show)
			{
				if (locales.Length == 0)
				{
					locales = SettingDictionary.ReadRegistry(SettingDictionary.Section.Application, SettingDictionary.SettingKey.Locales);
				}
				OpenQKBForm open = new OpenQKBForm(Application.ProductName, Properties.Resources.CustMan, qkbpath, locales, false);
				open.ShowLocked = true;
				DialogResult diares = open.ShowDialog(this);
				this.Cursor = Cursors.Default;

				// A null path, null locales or a close other than OK leaves everything as it was.
				if ((open.OpenPath == null) || (open.OpenLocales == null) || (DialogResult.OK != diares))
				{
					return;
				}

				// The unsaved-changes check comes after the dialog, so cancelling the dialog never
				// triggers a prompt.
				if (!CheckForUnsavedChanges(CheckUnsavedReason.Open))
				{
					return;
				}

				qkbpath = open.OpenPath;
				locales = open.OpenLocales;
			}
			#endregion

			SettingDictionary.WriteRegistry(SettingDictionary.Section.Application, SettingDictionary.SettingKey.LastQKBPath, qkbpath);
			SettingDictionary.WriteRegistry(SettingDictionary.Section.Application, SettingDictionary.SettingKey.Locales, locales);
			// Remembers the locale list per knowledge base, so a later open of the same path can
			// skip the dialog.
			SettingDictionary.UpdateLocalesPerQkb(qkbpath, locales);
			LoadQKBandVault();
		}
		
		/// <summary>
		/// Saves the whole knowledge base. Pending edits in the properties or notes view stop the
		/// save. If the Qkb reports that it must convert on save, the user confirms first, and the
		/// knowledge base is reloaded after the converting save.
		/// </summary>
		private void OnClickToolbarButtonSave(object sender, EventArgs e)
		{
			try
			{
				if (propertiesview.CheckUnsavedChanges() || notesview.CheckUnsavedChanges())
				{
					return;
				}

				FendeVel.BlueFusionPP.Qkb qkb = FendeVel.BlueFusionPP.Qkb.Instance(false);
				bool aboutToBeConverted = qkb.MustConvertOnSave();
				if (aboutToBeConverted)
				{
					if(System.Windows.Forms.DialogResult.No == FendeVel.Windows.Forms.PopupMessageBox.YesNoQuestion(Properties.Resources.ConvertOnSave))
					{
						return;
					}
				}
				this.Cursor = Cursors.WaitCursor;
				// Order: save, clear dirty flags and DTD indicators, then disable Save. A throw
				// from Save skips the rest and leaves Save enabled, which CheckForUnsavedChanges
				// reads as a failed save.
				qkb.Save();
				qkb.ClearDirtyFlags();
                dtdview.ClearIndicators();
				ChangesToSave(false);
				this.Cursor = Cursors.Default;
				if (aboutToBeConverted)
				{
					OnClicktoolbarButtonReload(sender, e);
				}
			}
			catch (FendeVel.BlueFusionPP.BFExceptionSingle bexc)
			{
				PopupMessageBox.Error(Properties.Resources.Failed_Saving_QKB, bexc);
				this.Cursor = Cursors.Default;
				return;
			}
			catch (Exception ex)
			{
				PopupMessageBox.Error(Properties.Resources.Failed_Saving_QKB, ex);
				this.Cursor = Cursors.Default;
				return;
			}

			this.Cursor = Cursors.Default;
		}

		private void OnClicktoolbarButtonReload(object sender, EventArgs e)
		{
			// Does nothing when no locales are loaded; otherwise asks about unsaved changes and
			// then reloads.
			FendeVel.BlueFusionPP.Qkb qkb = FendeVel.BlueFusionPP.Qkb.Instance(false);
			if (!qkb.HasLoadedLocales())
			{
				return;
			}

			bool proceed = CheckForUnsavedChanges(CheckUnsavedReason.Reload);
			if (!proceed)
			{
				return;
			}

			ReloadQKB();
		}

		/// <summary>
		/// Tree state, DTD selection and diagram node context are saved before unloading, so
		/// OnCompletedThreadedQKBLoad can restore them after the reload.
		/// </summary>
		private void ReloadQKB()
		{
			dtdview.SaveTreeState();
			dtdview.SaveOffSelection();
			diagramview.SaveSelectedNodeContext();
			UnloadQKBandVault();
			LoadQKBandVault();
		}

		private void OnClickToolbarButtonHelp(object sender, EventArgs e)
		{
            // OnKeyDown withholds F1 from the base handler, so a pressed F1 reaches the base once:
            // through the Help Topics shortcut and this call.
            base.OnKeyDown(new KeyEventArgs(Keys.F1));
		}
		#endregion
		#region ToolStrip Utility
		/// <summary>
		/// false also clears the Save state, while true leaves Save as it is.
		/// </summary>
		private void SetToolStripMenusAndButtons(bool enabled)
		{
			if (false == enabled)
			{
				ChangesToSave(false);
			}
			this.toolStripButtonOpen.Enabled = enabled;
			this.openToolStripMenuItem.Enabled = enabled;
			this.toolStripButtonReload.Enabled = enabled;
			this.reloadToolStripMenuItem.Enabled = enabled;
            this.exportToolStripMenuItem.Enabled = enabled;
            this.importToolStripMenuItem.Enabled = enabled;
		}
		#endregion

		#region External/utilities
		/// <summary>
		/// Launches the parse definition editor only after the unsaved-changes check, unloading
		/// everything first; the knowledge base is reloaded when the editor ends. When a user ID is
		/// set, the credentials are passed encrypted as -ASUSER "…" -ASPWD "…".
		/// </summary>
		private void OnClickPDQEMenuItem(object sender, EventArgs e)
		{
			if (!this.CheckForUnsavedChanges(CheckUnsavedReason.PDQE))
			{
				return;
			}
			UnloadBeforeExternalToolLaunch();

			// Pass the authentication server credentials on to the launched editor
            string authinfo = string.Empty;
            if (!string.IsNullOrEmpty(AuthServerUserID))
            {
                StringBuilder sb = new StringBuilder("-ASUSER \"");
                sb.Append(FendeVel.Unity.DotNetBaseCpp.DfUtil.EncryptString(AuthServerUserID));
                sb.Append("\" -ASPWD \"");
                sb.Append(FendeVel.Unity.DotNetBaseCpp.DfUtil.EncryptString(AuthServerPassword));
                sb.Append("\"");
                authinfo = sb.ToString();
            }

			externaltools.LaunchToolApplication(ExternalTools.ToolApplication.ParseDefinitionQuickEditor, authinfo);
		}

		/// <summary>
		/// The merge tool also unloads first and receives the knowledge base path as its argument.
		/// </summary>
		private void OnClickMergeToolMenuItem(object sender, EventArgs e)
		{
			UnloadBeforeExternalToolLaunch();

			string qkb = SettingDictionary.ReadRegistry(SettingDictionary.Section.Application, SettingDictionary.SettingKey.LastQKBPath);
			externaltools.LaunchToolApplication(ExternalTools.ToolApplication.MergeTool, qkb);
		}

		/// <summary>
		/// The difference viewer runs without unloading and without a path.
		/// </summary>
		private void OnClickDiffViewerMenuItem(object sender, EventArgs e)
		{
			externaltools.LaunchToolApplication(ExternalTools.ToolApplication.DiffViewer, string.Empty);
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			base.OnKeyPress(e);
		}

		/// <summary>
		/// Depth-first search of the menu tree for a shortcut: the first item whose ShortcutKeys
		/// match is clicked and true returned. Only exact ToolStripMenuItem instances are examined,
		/// so separators are skipped, and an item that does not match still has its drop-down
		/// searched.
		/// </summary>
		private bool SearchMenusForShortcut(ToolStripItemCollection menus, Keys input)
		{
			foreach (ToolStripItem item in menus)
			{
				if (item.GetType().Equals(typeof(ToolStripMenuItem)))
				{
					ToolStripMenuItem menu = (ToolStripMenuItem)item;
					if (menu.ShortcutKeys == input)
					{
						item.PerformClick();
						return true;
					}
					else if(SearchMenusForShortcut(menu.DropDownItems, input))
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Every key goes through the menu search; for example, Ctrl+S clicks Save and sets
		/// Handled. F1 is kept from the base handler because the Help Topics item already passes it
		/// on.
		/// </summary>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			e.Handled = SearchMenusForShortcut(this.menuStrip1.Items, e.KeyData);
			if (e.KeyData != Keys.F1)
			{
				base.OnKeyDown(e);
			}
		}

		/// <summary>
		/// Each of these editors gets an empty argument plus whether any locale is loaded; unlike
		/// the parse definition editor and the merge tool, nothing is unloaded first.
		/// </summary>
		private void OnClickGrammarEditorMenuItem(object sender, EventArgs e)
		{
			FendeVel.BlueFusionPP.Qkb qkb = FendeVel.BlueFusionPP.Qkb.Instance(false);
			externaltools.LaunchToolApplication(ExternalTools.ToolApplication.GrammarEditor, String.Empty, qkb.HasLoadedLocales());
		}

		private void OnClickVocabularyMenuItem(object sender, EventArgs e)
		{
			FendeVel.BlueFusionPP.Qkb qkb = FendeVel.BlueFusionPP.Qkb.Instance(false);
			externaltools.LaunchToolApplication(ExternalTools.ToolApplication.VocabularyEditor, String.Empty, qkb.HasLoadedLocales());
		}

		private void OnClickRegexLibEditorMenuItem(object sender, EventArgs e)
		{
			FendeVel.BlueFusionPP.Qkb qkb = FendeVel.BlueFusionPP.Qkb.Instance(false);
			externaltools.LaunchToolApplication(ExternalTools.ToolApplication.RegexLibEditor, String.Empty, qkb.HasLoadedLocales());
		}

		private void OnClickPhoneticsEditorMenuItem(object sender, EventArgs e)
		{
			FendeVel.BlueFusionPP.Qkb qkb = FendeVel.BlueFusionPP.Qkb.Instance(false);
			externaltools.LaunchToolApplication(ExternalTools.ToolApplication.PhoneticsEditor, String.Empty, qkb.HasLoadedLocales());
		}

		private void OnClickChopTableEditorMenuItem(object sender, EventArgs e)
		{
			FendeVel.BlueFusionPP.Qkb qkb = FendeVel.BlueFusionPP.Qkb.Instance(false);
			externaltools.LaunchToolApplication(ExternalTools.ToolApplication.ChopTableEditor, String.Empty, qkb.HasLoadedLocales());
		}

		private void OnClickSchemeBuilderMenuItem(object sender, EventArgs e)
		{
            FendeVel.BlueFusionPP.Qkb qkb = FendeVel.BlueFusionPP.Qkb.Instance(false);
			externaltools.LaunchToolApplication(ExternalTools.ToolApplication.SchemeBuilderEditor, String.Empty, qkb.HasLoadedLocales());
		}

		/// <summary>
		/// With no locales loaded, LastQKBPath is blanked, so the restore step only resets the
		/// views instead of reloading. The finish handler is attached after unloading.
		/// </summary>
		private void UnloadBeforeExternalToolLaunch()
		{
			ClearViews();

			FendeVel.BlueFusionPP.Qkb qkb = FendeVel.BlueFusionPP.Qkb.Instance(false);
			if (!qkb.HasLoadedLocales())
			{
                SettingDictionary.WriteRegistry(SettingDictionary.Section.Application, SettingDictionary.SettingKey.LastQKBPath, string.Empty);
			}

			// Don't disturb these lines (we need to restore the QKB just as it was).
			UnloadQKBandVault();
			externaltools.ApplicationFinished += new EventHandler(RestoreAfterExternalToolLaunchMainThreaded);
		}
		
        /// <summary>
        /// Raised when the launched tool ends: the handler detaches itself, waits four seconds on
        /// the raising thread, then Invokes the reload onto the UI thread.
        /// </summary>
        private void RestoreAfterExternalToolLaunchMainThreaded(object sender, EventArgs e)
		{
			externaltools.ApplicationFinished -= new EventHandler(RestoreAfterExternalToolLaunchMainThreaded);
			System.Threading.Thread.Sleep(4000);

			base.Invoke(new EventHandler(RestoreAfterExternalToolLaunchMain), 
				new object[] { this, new EventArgs() });
		}
		
		/// <summary>
		/// Reloads whatever LastQKBPath names, or only resets the views when it is empty.
		/// </summary>
		private void RestoreAfterExternalToolLaunchMain(object sender, EventArgs e)
		{
			externaltools.ApplicationFinished -= new EventHandler(RestoreAfterExternalToolLaunchMain);
			FendeVel.BlueFusionPP.Qkb qkb = FendeVel.BlueFusionPP.Qkb.Instance(true);
			string qkbpath = SettingDictionary.ReadRegistry(SettingDictionary.Section.Application, SettingDictionary.SettingKey.LastQKBPath);

			// Check if the user as selected a loadable locale, if not skip right to the bottom
			if (qkbpath == string.Empty)
			{
				this.OnCompletedThreadedQKBLoad(this, null);
				return;
			}

			LoadQKBandVault();
		}

		/// <summary>
		/// Vault change handler: the begin and complete steps are Invoked onto the UI thread, and
		/// the files-list reload runs on the calling thread between them. The completion step
		/// receives the current time instead of the event's time.
		/// </summary>
		private void OnVaultFileChanged(FendeVel.BlueFusionPP.VaultFile vf, System.IO.WatcherChangeTypes wct, DateTime dt)
		{
			// Return control to main thread
            base.Invoke(new System.EventHandler(VaultFileUpdateBegin), new object[] { this, new EventArgs() });

			// Reload the files list in thread
			string qkbpath = SettingDictionary.ReadRegistry(SettingDictionary.Section.Application, SettingDictionary.SettingKey.LastQKBPath);
			filesview.ThreadSafeLoad(qkbpath);

			// Reload the QKB files list in main thread
            base.Invoke(new FendeVel.BlueFusionPP.VaultFileEventHandler(VaultFileUpdateComplete), new object[] { vf, wct, DateTime.Now });
		}

		private void VaultFileUpdateBegin(object sender, EventArgs e)
		{
            timerStartup.Enabled = true;
            toolStripProgressBar1.Visible = true;
            SetStatus(Properties.Resources.Splash_LoadingFiles);
		}

		/// <summary>
		/// Refreshes the files-related views, then reacts by change type. A created file needs
		/// nothing more. A deletion or rename shows a modeless notice, and a content change opens
		/// the find-usage form, in each case only when the Qkb reports that file's library as
		/// loaded.
		/// </summary>
		private void VaultFileUpdateComplete(FendeVel.BlueFusionPP.VaultFile vf, System.IO.WatcherChangeTypes wct, DateTime dt)
		{
			try
			{
				filesview.Fill();
				
				diagramview.Redraw();
				dtdview.UpdateIcons();
				propertiesview.RefreshFiles();

                timerStartup.Enabled = false;
                toolStripProgressBar1.Visible = false;
                SetStatus(Properties.Resources.Splash_Ready);	

				if (wct == System.IO.WatcherChangeTypes.Created)
				{
					// created file has no effect on anything, will wait for it to be changed, but notify if in-use
					return; // added for easy visual
				}
				
				FendeVel.BlueFusionPP.Qkb qkb = FendeVel.BlueFusionPP.Qkb.Instance(false);

				if (wct == System.IO.WatcherChangeTypes.Deleted)
				{
					if (qkb.LibraryIsLoaded(vf.ShortFile)) // if not in-use, do nothing
					{
						PopupMessageBox.InfoModeless(string.Format(Properties.Resources.FileMonitor_FileDeleted, vf.ShortFile));
					}
					return; // added for easy visual
				}

				if (wct == System.IO.WatcherChangeTypes.Renamed)
				{
					if (qkb.LibraryIsLoaded(vf.ShortFile)) // if not in-use, do nothing
					{
						PopupMessageBox.InfoModeless(string.Format(Properties.Resources.FileMonitor_FileChanged, vf.ShortFile));
					}
	
					return; // added for easy visual
				}

				if (wct == System.IO.WatcherChangeTypes.Changed)
				{
					if (qkb.LibraryIsLoaded(vf.ShortFile)) // if not in-use, do nothing
					{		
						filesview.OpenFindUsageForm(vf, FendeVel.CustMan.FindForm.FindOperation.Changed);
					}
					return; // added for easy visual
				}
			}
			catch (FendeVel.BlueFusionPP.BFExceptionSingle bexc)
			{
				PopupMessageBox.Error("Failure during import", bexc);
			}
			catch (Exception ex)
			{
				PopupMessageBox.Error("Failure during import", ex);
			}
		}
		#endregion

	}
}
