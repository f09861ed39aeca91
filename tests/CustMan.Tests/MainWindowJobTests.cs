/*
 * Drives the main window through its menu items, buttons and dialogs and checks what each job
 * leaves behind: the loaded QKB, the settings, files written and the arguments external programs
 * receive. Jobs holds the shared helpers: reflection access to private members, a timer that
 * answers modal windows, a QKB copier, and a config that sends every external tool to one script
 * logging to the file named by CUSTMAN_EXTERNALTOOL_LOG. MainWindowStartJobTests starts Program or
 * a MainForm itself. MainWindowJobTests gets a running window from Gui for each test, saves the
 * user settings first and puts them back on Dispose.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Controls;
using FendeVel.BlueFusionPP;
using FendeVel.CustMan;
using FendeVel.Unity.DotNetCurVer;
using Xunit;

namespace CustMan.Tests
{
	// Shared helpers of the main-window job tests: private fields, the external-tool configuration, modal windows.
	internal static class Jobs
	{
		public static readonly string Root;
		/// <summary>
		/// Every ToolApplication name, each written below as a key of the system config.
		/// </summary>
		public static readonly string[] Tools = Enum.GetNames(typeof(ExternalTools.ToolApplication));

		static Jobs()
		{
			string dir = AppDomain.CurrentDomain.BaseDirectory;
			while (!Directory.Exists(Path.Combine(dir, "001_CustMan")))
				dir = Directory.GetParent(dir).FullName;
			Root = dir;
			// Running Gui's static constructor sets HOME and XDG_CONFIG_HOME to the per-process
			// folder before any test here touches settings, even a test that never builds a Gui.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Gui).TypeHandle); // the private settings folder
		}

		// Every external program of ExternalTools is the stand-in program, which logs its arguments.
		public static void ConfigureTools()
		{
			// Overwrites the whole system config with a [CUSTOMIZE] section that maps each tool to
			// the same script under Root, so any tool a job starts appends to the same log.
			File.WriteAllLines(DFCurVer.SystemConfigFile, new[] { "[CUSTOMIZE]" }.Concat(Tools.Select(t => t + "=" + Path.Combine(Root, "stubs", "ExternalTool", "externaltool.sh"))));
		}

		// The user settings as they are, to be put back once a test has changed them (zoom, grid, options).
		public static string Settings()
		{
			// Null stands for "no settings file", so Restore deletes a file that a test created.
			return File.Exists(FendeVel.Platform.DFRegistryAccess.SettingsFile) ? File.ReadAllText(FendeVel.Platform.DFRegistryAccess.SettingsFile) : null;
		}

		public static void Restore(string settings)
		{
			if (settings == null) File.Delete(FendeVel.Platform.DFRegistryAccess.SettingsFile);
			else File.WriteAllText(FendeVel.Platform.DFRegistryAccess.SettingsFile, settings);
		}

		public static T Get<T>(object o, string name)
		{
			// The walk goes up through the base types because GetField does not return private
			// fields declared on a base class; the match nearest the object's own type wins.
			for (Type t = o.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
				if (f != null)
					return (T)f.GetValue(o);
			}
			throw new MissingFieldException(o.GetType().Name, name);
		}

		public static object Call(object o, string method, params object[] args)
		{
			// Arguments must not be null: the overload is chosen by each argument's runtime type,
			// so the single string "GridSize" selects a method taking one string.
			return o.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance, null, args.Select(a => a.GetType()).ToArray(), null).Invoke(o, args);
		}

		// The text of a message box (Mono's MessageBoxForm keeps it in msgbox_text), else the window's title.
		public static string Text(Form f)
		{
			FieldInfo fi = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
			return fi != null ? (string)fi.GetValue(f) : f.Text;
		}

		// Hands each modal window that opens while the action runs, once, to the answer.
		public static void Run(Action action, Action<Form> answer, Form main = null)
		{
			// Seen keeps each window answered once, although the timer meets it on every tick
			// until it closes.
			HashSet<Form> seen = new HashSet<Form>();
			Exception failure = null;
			System.Windows.Forms.Timer t = new System.Windows.Forms.Timer { Interval = 100 };
			t.Tick += delegate
			{
				// Windows are scanned newest first, and only one is handled per tick; the return
				// leaves the others for the next tick, 100 ms later.
				foreach (Form f in Application.OpenForms.Cast<Form>().Reverse().ToList())
					if (f.Modal && f != main && seen.Add(f))
					{
						// answered outside the timer's tick, so that the windows it opens in turn are answered too
						f.BeginInvoke((Action)delegate
						{
							// Only the first exception is kept; it is rethrown after the action,
							// so it fails the test instead of being lost inside the message loop.
							try { answer(f); }
							catch (Exception ex) { failure = failure ?? ex; }
							if (f.DialogResult == DialogResult.None)
								f.DialogResult = DialogResult.Cancel; // never leave a window open
						});
						return;
					}
			};
			t.Start();
			// A click that opens a modal window returns only once that window closes, since
			// ShowDialog runs its own loop in which the timer keeps ticking; the Pump then gives
			// queued answers one more round of events.
			try { action(); Gui.Pump(() => true); }
			finally { t.Dispose(); }
			if (failure != null)
				throw new Exception("Answering a window failed", failure);
		}

		public static string CopyQkb(string from)
		{
			// A GUID in the folder name keeps the copies of different tests apart.
			string to = Path.Combine(Path.GetTempPath(), "qkb" + Guid.NewGuid().ToString("N"));
			foreach (string dir in Directory.GetDirectories(from, "*", SearchOption.AllDirectories))
				Directory.CreateDirectory(dir.Replace(from, to));
			// GetDirectories lists only subfolders, so the root of the copy is created here; every
			// path is mapped by replacing the source prefix with the target.
			Directory.CreateDirectory(to);
			foreach (string file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
				File.Copy(file, file.Replace(from, to));
			return to;
		}

		public static TreeControlEx Tree(MainForm form)
		{
			return Get<TreeControlEx>(Get<DTDFormView>(form, "dtdview"), "treeControl1");
		}

		public static bool Loaded(MainForm form)
		{
			// A QKB counts as loaded only once the engine has locales, the Data Types tree has
			// nodes and the startup timer has stopped; tests pump on this after every job that
			// reloads.
			return Qkb.InstanceExists() && Qkb.Instance(false).HasLoadedLocales() && Tree(form).Nodes.Count > 0 && !Get<System.Windows.Forms.Timer>(form, "timerStartup").Enabled;
		}

		// A stand-in page for the shell's "Open": an executable that logs its own path.
		public static void LoggingPage(string path)
		{
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			// The script appends its own path ($0) to the log, so a test can see which file the
			// shell opened.
			File.WriteAllText(path, "#!/bin/sh\necho \"$0\" >> \"$CUSTMAN_EXTERNALTOOL_LOG\"\n");
			// Waiting for chmod to exit makes sure the file is executable before any job opens it.
			Process.Start("chmod", "+x \"" + path + "\"").WaitForExit();
		}
	}

	// The start of the main window: these tests start the program themselves, before any MainForm.
	public class MainWindowStartJobTests
	{
		[Fact]
		public void StartRefusesWithoutLicenceAndOpensNoMainForm()
		{
			// While Program.Main runs, the timer records and closes any MainForm that appears and
			// keeps the text of a modal window before answering it OK.
			string shown = null;
			bool mainform = false;
			System.Windows.Forms.Timer t = new System.Windows.Forms.Timer { Interval = 100 };
			t.Tick += delegate
			{
				foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
					if (f is MainForm) { mainform = true; f.Close(); }
					else if (f.Modal) { shown = Jobs.Text(f); f.DialogResult = DialogResult.OK; }
			};
			t.Start();
			Program.Main(new string[0]);
			t.Dispose();
			// Without a licence, the refusal message is what the modal window showed, and no
			// MainForm was ever seen.
			Assert.Contains(FendeVel.Platform.Licensing.RefusalMessage, shown);
			Assert.False(mainform);
		}

		[Fact]
		public void StartupModeActiveOpensTheConfiguredQkb()
		{
			string qkb = Jobs.CopyQkb(Path.Combine(Jobs.Root, "001_CustMan", "SampleQKB")), config = DFCurVer.UserAppConfigFile;
			Directory.CreateDirectory(Path.GetDirectoryName(config));
			// The user config and the settings are both saved first and put back in finally,
			// because the test writes to each.
			string before = File.Exists(config) ? File.ReadAllText(config) : null, settings = Jobs.Settings();
			// The [QKB] Path entry is the QKB that the startup mode "active" should open;
			// LastQKBPath is emptied so that this entry is the only place the path can come from.
			File.AppendAllText(config, "\n[QKB]\nPath=" + qkb + "\n");
			SettingDictionary.WriteRegistry(SettingDictionary.Section.Application, SettingDictionary.SettingKey.LoadOnStartup, "active");
			SettingDictionary.WriteRegistry(SettingDictionary.Section.Application, SettingDictionary.SettingKey.LastQKBPath, "");
			SettingDictionary.WriteRegistry(SettingDictionary.Section.Application, SettingDictionary.SettingKey.Locales, "ENUSA");
			MainForm form = new MainForm(string.Empty);
			try
			{
				form.Show();
				Gui.Pump(() => Jobs.Loaded(form));
				Assert.Equal(qkb, Qkb.Instance(false).GetPath());
				Assert.Equal("English (United States)", Jobs.Tree(form).Nodes[0].Text);
			}
			finally
			{
				form.Close();
				form.Dispose();
				if (before == null) File.Delete(config); else File.WriteAllText(config, before);
				Jobs.Restore(settings);
				Directory.Delete(qkb, true);
			}
		}
	}

	// The jobs of the main window, each from its own menu item or button, on a copy of the sample QKB.
	public class MainWindowJobTests : IDisposable
	{
		/// <summary>
		/// Field initializers run in order, so the settings are read before Gui writes its own, and
		/// Dispose restores the state from before the test.
		/// </summary>
		private readonly string settings = Jobs.Settings();
		private readonly Gui gui = new Gui();
		/// <summary>
		/// The tool script's log; the constructor points CUSTMAN_EXTERNALTOOL_LOG at it.
		/// </summary>
		private readonly string log = Path.GetTempFileName();
		private readonly string work = Path.Combine(Path.GetTempPath(), "custman-work-" + Guid.NewGuid().ToString("N"));
		private readonly List<string> messages = new List<string>();

		public MainWindowJobTests()
		{
			Environment.SetEnvironmentVariable("CUSTMAN_EXTERNALTOOL_LOG", log);
			Directory.CreateDirectory(work);
			Jobs.ConfigureTools();
		}

		public void Dispose()
		{
			// The window is disposed before the settings are put back, so the restore is the last
			// write to them.
			gui.Dispose();
			Jobs.Restore(settings);
			File.Delete(log);
			Directory.Delete(work, true);
		}

		// Clicks the menu item; the windows it opens go to the answer, message boxes are answered with the result.
		private void Click(string item, DialogResult reply, Action<Form> answer = null)
		{
			Jobs.Run(() => gui.Field<ToolStripItem>(item).PerformClick(), f =>
			{
				// Message boxes, whether the platform's MessageBoxForm or a form nested in
				// PopupMessageBox, never go to the answer: their text is added to messages and
				// they get the reply. Other windows go to the answer when one is given, or else
				// are treated in the same way.
				if (answer != null && !(f.GetType().Name == "MessageBoxForm" || f.GetType().DeclaringType == typeof(FendeVel.Windows.Forms.PopupMessageBox)))
					answer(f);
				else
				{
					messages.Add(Jobs.Text(f));
					f.DialogResult = reply;
				}
			}, gui.Form);
		}

		private string[] Log(int lines)
		{
			// The script can append after the job has returned, so the log is polled until it has
			// the expected number of lines or Pump's 20 seconds pass.
			Gui.Pump(() => File.ReadAllLines(log).Length >= lines);
			return File.ReadAllLines(log);
		}

		private Node DataType(string name)
		{
			TreeControlEx tree = Jobs.Tree(gui.Form);
			// Data types are the children of the first (locale) node; trailing spaces and * are
			// ignored in the comparison.
			return tree.Nodes.Count == 0 ? null : tree.Nodes[0].Nodes.Cast<Node>().FirstOrDefault(n => n.Text.TrimEnd(' ', '*') == name);
		}

		// An unsaved change through the program: the Data Types view copies the data type "Name".
		private void CopyNameDatatype()
		{
			Jobs.Tree(gui.Form).SelectedNode = DataType("Name");
			// The copy button's question is answered Yes, and the new data type must then appear
			// as "Copy of Name".
			Jobs.Run(() => Jobs.Get<ToolStripButton>(gui.Field<DTDFormView>("dtdview"), "toolStripButtonCreateCopy").PerformClick(), f => f.DialogResult = DialogResult.Yes, gui.Form);
			Assert.NotNull(DataType("Copy of Name"));
		}

		private static void Press(Control wizard, string button)
		{
			// The wizard's buttons live inside its WizardControlField, not on the form itself.
			Jobs.Get<Button>(Jobs.Get<WizardControl>(wizard, "WizardControlField"), button).PerformClick();
		}

		// File > Export of the data type "Name" to the file; the temporary package it made on the way.
		private string Export(string file)
		{
			// The results object is read from the wizard after Finish, and its TempZipName is the
			// package built on the way to the file.
			object results = null;
			Click("exportToolStripMenuItem", DialogResult.OK, f =>
			{
				TreeControl items = Jobs.Get<TreeControl>(f, "treeViewItems");
				// Checks the data type Name under the first item of the export tree.
				items.Nodes[0].Nodes.Cast<Node>().First(n => n.Text == "Name").Checked = true;
				Press(f, "nextButton");
				Jobs.Get<TextBox>(f, "textBoxDescription").Text = "names for test";
				Jobs.Get<TextBox>(f, "textBoxFilename").Text = file;
				Press(f, "nextButton");
				Press(f, "finishButton");
				results = Jobs.Get<object>(f, "results");
			});
			return (string)results.GetType().GetField("TempZipName").GetValue(results);
		}

		[Fact]
		public void OpenLoadsTheQkbChosenInOpenQkbForm()
		{
			// A second copy gives Open a path that differs from the loaded one, so a changed
			// GetPath shows the load really happened.
			string other = Jobs.CopyQkb(gui.Sample.Path);
			try
			{
				Click("openToolStripMenuItem", DialogResult.OK, f =>
				{
					Jobs.Get<TextBox>(f, "textBoxPath").Text = other;
					Jobs.Get<Button>(f, "buttonOK").PerformClick();
				});
				Gui.Pump(() => Jobs.Loaded(gui.Form) && Qkb.Instance(false).GetPath() == other);
				Assert.Equal(other, Qkb.Instance(false).GetPath());
				Assert.Equal(other, SettingDictionary.ReadRegistry(SettingDictionary.Section.Application, SettingDictionary.SettingKey.LastQKBPath));
				Assert.Equal("English (United States)", Jobs.Tree(gui.Form).Nodes[0].Text);
			}
			finally
			{
				Vault.Instance().Release();
				Directory.Delete(other, true);
			}
		}

		[Fact]
		public void SaveWritesTheChangeToQkbXml()
		{
			CopyNameDatatype();
			// A trailing * in the title shows the unsaved change; once Save is answered Yes it
			// must be gone.
			Assert.EndsWith("*", gui.Form.Text);
			Click("saveToolStripMenuItem", DialogResult.Yes);
			Assert.Contains("name=\"Copy of Name\"", File.ReadAllText(Path.Combine(gui.Sample.Path, "qkb.xml")));
			Assert.False(gui.Form.Text.EndsWith("*"));
		}

		[Fact]
		public void ReloadDropsUnsavedChanges()
		{
			CopyNameDatatype();
			// The reload's question is answered No, and after the reload only the data types on
			// disk are left.
			Click("reloadToolStripMenuItem", DialogResult.No);
			Gui.Pump(() => Jobs.Loaded(gui.Form) && DataType("Name") != null);
			Assert.NotNull(DataType("Name"));
			Assert.Null(DataType("Copy of Name"));
		}

		[Fact]
		public void ImportAddsTheDataTypesOfAQkx()
		{
			string file = Path.Combine(work, "names.qkx");
			// Export writes the package that the import then reads.
			Export(file);
			string[] libraries = null;
			string broken = Path.Combine(work, "broken.qkx"), folder = Directory.GetCurrentDirectory(), after = null;
			File.WriteAllText(broken, "not a package");
			Click("importToolStripMenuItem", DialogResult.Yes, f =>
			{
				Jobs.Get<TextBox>(f, "textBoxFilename").Text = broken; // its warning, then the current folder as it was
				// Read right after the broken file's warning: the current folder must be the one
				// from before.
				after = Directory.GetCurrentDirectory();
				Jobs.Get<TextBox>(f, "textBoxFilename").Text = file;
				Press(f, "nextButton");
				// The library files listed by the wizard are read before Finish closes it.
				libraries = Jobs.Get<ListView>(f, "listViewLibraryFiles").Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
				Press(f, "finishButton");
			});
			// The tree is polled until the imported data type shows.
			Gui.Pump(() => DataType("Copy of Name") != null);
			Assert.NotNull(DataType("Copy of Name"));
			Assert.Contains("en.chp", libraries); // the library files of the package, which the QKB holds already
			Assert.Equal(folder, after);
			Assert.EndsWith("*", gui.Form.Text);
		}

		[Fact]
		public void ExportWritesAQkxWithMetadata()
		{
			string file = Path.Combine(work, "names.qkx");
			Assert.StartsWith(Path.GetTempPath(), Export(file)); // no working folder is set: the user's temp folder
			// The .qkx is a zip whose metadata.xml holds the description typed in the wizard and
			// whose qkb.xml holds the exported data type.
			using (Ionic.Zip.ZipFile zip = Ionic.Zip.ZipFile.Read(file))
			{
				MemoryStream metadata = new MemoryStream();
				zip.Entries.First(e => e.FileName.EndsWith("metadata.xml")).Extract(metadata);
				Assert.Contains("<Description>names for test</Description>", System.Text.Encoding.UTF8.GetString(metadata.ToArray()));
				MemoryStream qkb = new MemoryStream();
				zip.Entries.First(e => e.FileName.EndsWith("qkb.xml")).Extract(qkb);
				Assert.Contains("name=\"Name\"", System.Text.Encoding.UTF8.GetString(qkb.ToArray()));
			}
		}

		[Fact]
		public void ExitAsksAboutUnsavedChangesAndCancelKeepsTheWindow()
		{
			CopyNameDatatype();
			// Cancel in the unsaved-changes question keeps the window open; that question is the
			// only message, and it names the locale.
			Click("exitToolStripMenuItem", DialogResult.Cancel);
			Assert.Contains("English (United States)", Assert.Single(messages));
			Assert.True(gui.Form.Visible);
		}

		[Fact]
		public void ViewMenuHidesAndShowsEachDockedWindow()
		{
			// Each row pairs a View menu item with the docking content field it toggles.
			string[,] windows = { { "dataTypesWindowToolStripMenuItem", "dtdcontent" }, { "errorLogWindowToolStripMenuItem", "errorlogcontent" }, { "filesWindowToolStripMenuItem", "filescontent" },
				{ "notesWindowToolStripMenuItem", "notescontent" }, { "propertiesWindowToolStripMenuItem", "propertiescontent" }, { "testWindowToolStripMenuItem", "testcontent" } };
			for (int i = 0; i < windows.GetLength(0); i++)
			{
				Crownwood.DotNetMagic.Docking.Content content = gui.Field<Crownwood.DotNetMagic.Docking.Content>(windows[i, 1]);
				// The first click hides the window and unchecks the item, the second shows and
				// checks it again.
				gui.Click(windows[i, 0]);
				Assert.False(content.Visible, windows[i, 1]);
				Assert.False(gui.Field<ToolStripMenuItem>(windows[i, 0]).Checked);
				gui.Click(windows[i, 0]);
				Assert.True(content.Visible, windows[i, 1]);
				Assert.True(gui.Field<ToolStripMenuItem>(windows[i, 0]).Checked);
			}
		}

		[Fact]
		public void ReturnToDefaultDockingShowsEveryWindowAgain()
		{
			gui.Click("filesWindowToolStripMenuItem");
			gui.Click("testWindowToolStripMenuItem");
			// The reset's question is answered Yes.
			Click("returnToDefaultToolStripMenuItem", DialogResult.Yes);
			foreach (string content in new[] { "dtdcontent", "errorlogcontent", "filescontent", "notescontent", "propertiescontent", "testcontent" })
				Assert.True(gui.Field<Crownwood.DotNetMagic.Docking.Content>(content).Visible, content);
			Assert.True(gui.Field<ToolStripMenuItem>("filesWindowToolStripMenuItem").Checked);
			Assert.Equal("English (United States)", Jobs.Tree(gui.Form).Nodes[0].Text); // the Data Types window, shown alone on the way, keeps its tree
		}

		[Fact]
		public void ZoomInAndOutChangeTheDiagramZoom()
		{
			// The diagram control and the inner control it wraps are private; ZoomFactor is read
			// by reflection before and after.
			object dia = Jobs.Get<object>(gui.Field<DiagramFormView>("diagramview"), "diaCtrlEx1");
			Control ax = Jobs.Get<Control>(dia, "axDIACtrl1");
			double start = (double)dia.GetType().GetProperty("ZoomFactor").GetValue(dia);
			ax.Focus();
			TreeAndDiagramJobTests.Key(ax, Keys.Control | Keys.Oemplus); // the menu's shortcut, typed while the diagram has focus
			Gui.Pump(() => true);
			Assert.True((double)dia.GetType().GetProperty("ZoomFactor").GetValue(dia) > start);
			// One zoom out by menu brings the factor back exactly to the start, one step each way.
			gui.Click("zoomOutToolStripMenuItem");
			Assert.Equal(start, (double)dia.GetType().GetProperty("ZoomFactor").GetValue(dia));
		}

		[Fact]
		public void GridOptionsSetTheDiagramGrid()
		{
			Click("gridOptionsToolStripMenuItem", DialogResult.OK, f =>
			{
				Jobs.Get<CheckBox>(f, "checkBoxDisplay").Checked = true;
				Jobs.Get<CheckBox>(f, "checkBoxSnap").Checked = true;
				// Spacing 25 and the style at index 3 come back from the diagram control as
				// GridSize 25 and style Cross.
				Jobs.Get<ComboBox>(f, "comboBoxSpacing").SelectedItem = 25;
				Jobs.Get<ComboBox>(f, "comboBoxStyle").SelectedIndex = 3;
				Jobs.Get<Button>(f, "buttonOK").PerformClick();
			});
			object ax = Jobs.Get<object>(Jobs.Get<object>(gui.Field<DiagramFormView>("diagramview"), "diaCtrlEx1"), "axDIACtrl1");
			// The returned value is boxed, and Assert.Equal compares it with 25 as a boxed int.
			Assert.Equal(25, Jobs.Call(ax, "GetValue", "GridSize"));
			Assert.Equal("Cross", Jobs.Call(ax, "GetStyle", "Grid"));
			Assert.Equal(true, Jobs.Call(ax, "GetVisible", "Grid"));
			Assert.Equal(true, Jobs.Call(ax, "GetEnabled", "Grid"));
		}

		[Fact]
		public void ParseDefinitionQuickEditorGetsTheCredentialsAndTheQkbComesBack()
		{
			// The credentials set on the form reach the editor encrypted, after -ASUSER and
			// -ASPWD, as the only line the script logs.
			gui.Form.AuthServerUserID = "user";
			gui.Form.AuthServerPassword = "secret";
			Click("parseDefinitionQuickEditorToolStripMenuItem", DialogResult.No);
			Assert.Equal("-ASUSER " + FendeVel.Unity.DotNetBaseCpp.DfUtil.EncryptString("user") + " -ASPWD " + FendeVel.Unity.DotNetBaseCpp.DfUtil.EncryptString("secret"), Log(1)[0]);
			// While the editor runs, the QKB is unloaded; the window then loads it again.
			Assert.False(Qkb.Instance(false).HasLoadedLocales());
			Gui.Pump(() => Jobs.Loaded(gui.Form));
			Assert.NotNull(DataType("Name"));
			CopyNameDatatype();
			Click("parseDefinitionQuickEditorToolStripMenuItem", DialogResult.Cancel); // Cancel in the unsaved-changes question
			Assert.NotNull(DataType("Copy of Name"));
			// After Cancel no editor starts, so the log still holds one line.
			Assert.Single(Log(1));
		}

		[Fact]
		public void EachLibraryEditorStartsOnTheLoadedQkb()
		{
			// Each editor gets "-qkb" and the sample path, giving one log line per item, in click
			// order.
			string[] items = { "chopTableEditorToolStripMenuItem", "grammarEditorToolStripMenuItem", "phoneticsEditorToolStripMenuItem",
				"regexLibraryEditorToolStripMenuItem", "schemeBuilderToolStripMenuItem", "vocabulToolStripMenuItem" };
			foreach (string item in items)
				gui.Click(item);
			Assert.Equal(Enumerable.Repeat("-qkb " + gui.Sample.Path, items.Length), Log(items.Length));
		}

		[Fact]
		public void MergeToolGetsTheQkbAndTheQkbComesBack()
		{
			Click("mergeToolToolStripMenuItem", DialogResult.No);
			Assert.Equal(gui.Sample.Path, Log(1)[0]);
			Gui.Pump(() => Jobs.Loaded(gui.Form));
			Assert.NotNull(DataType("Name"));
			File.WriteAllText(DFCurVer.SystemConfigFile, "[CUSTOMIZE]\n"); // no program for the merge tool: the warning, then the QKB comes back
			Click("mergeToolToolStripMenuItem", DialogResult.OK);
			Assert.Contains(messages, m => m.Contains("MergeTool"));
			Gui.Pump(() => Jobs.Loaded(gui.Form));
			Assert.NotNull(DataType("Name"));
		}

		[Fact]
		public void DifferenceViewerStarts()
		{
			gui.Click("diffViewerToolStripMenuItem");
			// The viewer starts with no arguments, which logs a single empty line.
			Assert.Equal(new[] { "" }, Log(1));
		}

		[Fact]
		public void OptionsFormWritesItsSettings()
		{
			// The three controls come back as the LoadOnStartup, MatchcodeDisplayLength and
			// AbbrevDisplay settings checked below.
			Click("optionsToolStripMenuItem", DialogResult.OK, f =>
			{
				Jobs.Get<RadioButton>(f, "radioButtonLoadNone").Checked = true;
				Jobs.Get<NumericUpDown>(f, "numericUpDown1").Value = 100;
				Jobs.Get<CheckBox>(f, "checkBoxShowDescriptions").Checked = true;
				Jobs.Get<Button>(f, "buttonOK").PerformClick();
			});
			Assert.Equal("none", SettingDictionary.ReadRegistry(SettingDictionary.Section.Application, SettingDictionary.SettingKey.LoadOnStartup));
			Assert.Equal("100", SettingDictionary.ReadRegistry(SettingDictionary.Section.Application, SettingDictionary.SettingKey.MatchcodeDisplayLength));
			Assert.Equal("LongFormat", SettingDictionary.ReadRegistry(SettingDictionary.Section.Application, SettingDictionary.SettingKey.AbbrevDisplay));
		}

		[Fact]
		public void HelpTopicsOpensTheProductHelpPage()
		{
			string text = null;
			// The help window's only TextBox holds the page text; no message box may appear.
			Click("toolStripButtonHelp", DialogResult.OK, f => text = f.Controls.OfType<TextBox>().Single().Text);
			Assert.StartsWith("Customize", text);
			Assert.Empty(messages);
		}

		[Fact]
		public void QkbHelpOpensThePageThatInstMetaNames()
		{
			// The page file is made executable and logs its path, so the shell opening it shows up
			// in the log.
			string page = Path.Combine(gui.Sample.Path, "help", "qltykb1000.html");
			Jobs.LoggingPage(page);
			Click("qKBHelpToolStripMenuItem", DialogResult.OK);
			Assert.Equal(page, Log(1)[0]);
		}

		[Fact]
		public void AboutShowsTheProductAndTheEngineVersion()
		{
			string product = null, engine = null;
			Click("aboutToolStripMenuItem", DialogResult.OK, f =>
			{
				product = Jobs.Get<Label>(f, "labelProduct").Text;
				engine = Jobs.Get<Label>(f, "labelEngineVersionValue").Text;
				f.Close();
			});
			// The window title begins with the product label's text, and the engine version is the
			// assembly version of Qkb's assembly.
			Assert.StartsWith(product, gui.Form.Text);
			Assert.Equal(typeof(Qkb).Assembly.GetName().Version.ToString(), engine);
		}

		[Fact]
		public void ChangedLibraryFileListsTheDefinitionsThatUseIt()
		{
			string file = Path.Combine(gui.Sample.Path, "scheme", "enusa_case.sch");
			// Appending a line to a library file of the loaded QKB makes FindForm open on its own;
			// one of its rows must name "Proper (Name)" in SubItems[3].
			File.AppendAllText(file, "\n");
			Gui.Pump(() => Application.OpenForms.OfType<FindForm>().Any());
			FindForm find = Application.OpenForms.OfType<FindForm>().Single();
			Assert.Contains(Jobs.Get<ListView>(find, "listViewUsers").Items.Cast<ListViewItem>(), i => i.SubItems[3].Text == "Proper (Name)");
			find.Close();
		}

		[Fact]
		public void Version40QkbIsUpgradedOnLoad()
		{
			string qkb = gui.Sample.Path;
			// A qltykb.xml in the folder makes the reload start the converter with -s, -t and -l,
			// and upgrade.40 then records version=40.
			File.WriteAllText(Path.Combine(qkb, "qltykb.xml"), "<qkb/>");
			Click("reloadToolStripMenuItem", DialogResult.Yes);
			Gui.Pump(() => Jobs.Loaded(gui.Form));
			Assert.Equal("-s " + Path.Combine(qkb, "qltykb.xml") + " -t " + qkb + " -l " + Path.Combine(qkb, "convert.log"), Log(1)[0]);
			Assert.Equal("version=40", File.ReadAllText(Path.Combine(qkb, "upgrade.40")).Trim());
		}
	}
}
