using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using FendeVel.BlueFusionPP;
using FendeVel.CustMan;

namespace CustMan.Tests
{
	// MainForm behind the licence check, started as a test or a try starts it: the settings say to open the last QKB,
	// a copy of the sample QKB, with its locale ENUSA; the user's settings live in a folder of the test's own.
	public class Gui : IDisposable
	{
		public readonly SampleQkb Sample = new SampleQkb();
		public readonly MainForm Form;
		private readonly System.Windows.Forms.Timer answerer = new System.Windows.Forms.Timer();
		private DialogResult answer = DialogResult.None;

		/// <summary>
		/// This runs once per process, before any settings path is read. The folder carries the
		/// process id, so runs in parallel processes do not share settings.
		/// </summary>
		static Gui()
		{
			string home = Path.Combine(Path.GetTempPath(), "custman-tests-" + Process.GetCurrentProcess().Id);
			Environment.SetEnvironmentVariable("HOME", home);
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(home, ".config"));
		}

		public Gui()
		{
			// The main window's background work reports back through the WinForms context of the test's thread.
			SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
			// Each start begins with the default docking of the windows.
			string docking = Path.Combine(Environment.GetEnvironmentVariable("HOME"), ".config/FendeVel/Customize/docking.xml");
			// Each start begins with no docking file, so windows are in default docking.
			if (File.Exists(docking))
				File.Delete(docking);
			// These are written before MainForm is built, because its startup reads them.
			SettingDictionary.WriteRegistry(SettingDictionary.Section.Application, SettingDictionary.SettingKey.LoadOnStartup, "last");
			SettingDictionary.WriteRegistry(SettingDictionary.Section.Application, SettingDictionary.SettingKey.LastQKBPath, Sample.Path);
			SettingDictionary.WriteRegistry(SettingDictionary.Section.Application, SettingDictionary.SettingKey.Locales, "ENUSA");
			answerer.Interval = 100;
			answerer.Tick += delegate { Answer(); };
			answerer.Start();
			Form = new MainForm(string.Empty);
			Form.Show();
			// Pump gives up after 20 seconds without failing, so the load is checked again below.
			Pump(() => Qkb.InstanceExists() && Qkb.Instance(false).HasLoadedLocales() && Field<DTDFormView>("dtdview").Controls.Count > 0 && !Field<System.Windows.Forms.Timer>("timerStartup").Enabled);
			if (!Qkb.Instance(false).HasLoadedLocales())
			{
				string log = ViewJobTests.Get<TextBox>(Field<ErrorLogFormView>("errorlogview"), "textBoxLog").Text;
				// The constructor throws, so no caller gets the object to dispose it.
				Dispose();
				throw new Exception("MainForm did not load the sample QKB: " + log);
			}
		}

		// Lets the form work until the condition holds (or 20 seconds pass).
		public static void Pump(Func<bool> until)
		{
			Stopwatch watch = Stopwatch.StartNew();
			// do-while: one round of messages always runs, so Pump(() => true) handles what is
			// queued.
			do
			{
				Application.DoEvents();
				Thread.Sleep(10);
			}
			while (!until() && watch.ElapsedMilliseconds < 20000);
		}

		public T Field<T>(string name)
		{
			// Only fields declared on MainForm itself are found.
			return (T)typeof(MainForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
		}

		// Clicks a menu item or button of the main window, answering the dialogs it opens with the given result.
		public void Click(string item, DialogResult dialogs = DialogResult.Cancel)
		{
			answer = dialogs;
			Field<ToolStripItem>(item).PerformClick();
			Pump(() => true);
			// After the click, dialogs are again left to the 5-second cancel.
			answer = DialogResult.None;
		}

		// Answers the modal dialog that is open, if any; one that no test answers is cancelled after 5 seconds.
		private void Answer()
		{
			Form open = null;
			// If several modal forms are open, the last one in OpenForms is answered.
			foreach (Form f in Application.OpenForms)
				if (f.Modal && f != Form)
					open = f;
			// The 5 seconds count again whenever a different dialog becomes the open one.
			if (open != stray)
				strayWatch.Restart();
			stray = open;
			if (open != null && (answer != DialogResult.None || strayWatch.ElapsedMilliseconds > 5000))
				open.DialogResult = answer != DialogResult.None ? answer : DialogResult.Cancel;
		}

		private Form stray;
		private readonly Stopwatch strayWatch = new Stopwatch();

		// The main window's background work ends before it closes; what the test left behind is finalized before the next start.
		public void Dispose()
		{
			Pump(() => !Field<System.Windows.Forms.Timer>("timerStartup").Enabled && !Field<PropertiesFormView>("propertiesview").IsBusyLoading() && !Vault.Instance().monitorthread.IsBusy);
			// Any question that closing asks, such as about unsaved changes, gets No.
			answer = DialogResult.No;
			Form.Close();
			Form.Dispose();
			answerer.Dispose();
			Sample.Dispose();
			// Runs the finalizers of this test before the next one starts.
			GC.Collect();
			GC.WaitForPendingFinalizers();
		}
	}
}
