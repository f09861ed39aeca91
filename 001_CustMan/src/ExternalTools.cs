using System;
using System.Diagnostics;
using System.IO;
using FendeVel.Unity.DotNetCurVer;
using FendeVel.Windows.Forms;

namespace FendeVel.CustMan
{
	/// <summary>
	/// Starts the other programs of the product (library editors, merge tool, difference viewer, converters).
	/// Each program's path is the CUSTOMIZE setting of the platform configuration named like the tool.
	/// </summary>
	public class ExternalTools
	{
		public enum ToolApplication
		{
			ParseDefinitionQuickEditor,
			MergeTool,
			DiffViewer,
			GrammarEditor,
			VocabularyEditor,
			RegexLibEditor,
			PhoneticsEditor,
			ChopTableEditor,
			SchemeBuilderEditor,
			Dfv40Convert
		}

		/// <summary>
		/// Raised, on a worker thread, when a program that was started exits, or when it could not be started.
		/// </summary>
		public event EventHandler ApplicationFinished = null;

		public static ToolApplication GetApplicationByExtension(string path)
		{
			switch (Path.GetExtension(path).ToLower())
			{
				case ".chp": return ToolApplication.ChopTableEditor;
				case ".gmr": return ToolApplication.GrammarEditor;
				case ".phx": return ToolApplication.PhoneticsEditor;
				case ".rgx": return ToolApplication.RegexLibEditor;
				case ".sch": return ToolApplication.SchemeBuilderEditor;
				case ".vcb": return ToolApplication.VocabularyEditor;
			}
			throw new ArgumentException("No editor for " + path);
		}

		/// <summary>
		/// Starts the program; null when it is not configured or cannot be started, after telling the user.
		/// </summary>
		private Process Start(ToolApplication app, string args)
		{
			// The setting is looked up by the enum member's name, so renaming a member changes
			// which setting is read.
			string program = DFCurVer.ReadSystemConfigSetting("CUSTOMIZE", app.ToString());
			if (program.Length == 0 || !File.Exists(program))
			{
				PopupMessageBox.Warning(string.Format(Properties.Resources.LanuchApplication_CheckPath, app, program));
				Finished();
				return null;
			}
			try
			{
				Process process = new Process();
				process.StartInfo = new ProcessStartInfo(program, args);
				process.StartInfo.UseShellExecute = false;
				// Without this, Exited is never raised. The handler is attached before Start so
				// that a program which exits at once is still reported.
				process.EnableRaisingEvents = true;
				process.Exited += delegate(object sender, EventArgs e)
				{
					Finished();
				};
				process.Start();
				return process;
			}
			catch (Exception ex)
			{
				PopupMessageBox.Error(string.Format(Properties.Resources.LaunchApplication_InvalidOperation, app, program), ex);
				Finished();
				return null;
			}
		}

		private void Finished()
		{
			// Copied so that an unsubscribe between the test and the call cannot leave a null
			// handler.
			EventHandler finished = this.ApplicationFinished;
			if (finished != null)
			{
				// Handlers run on a pool thread, once per Start, failures included, so UI work in
				// them must be marshalled.
				System.Threading.ThreadPool.QueueUserWorkItem(delegate { finished(this, EventArgs.Empty); });
			}
		}

		public void LaunchToolApplication(ToolApplication app, string args)
		{
			Start(app, args);
		}

		/// <summary>
		/// With a QKB loaded, the program is also given the QKB folder to open.
		/// </summary>
		public void LaunchToolApplication(ToolApplication app, string args, bool qkbLoaded)
		{
			if (qkbLoaded)
			{
				// The path is quoted to keep spaces. Trim drops the leading space when args is
				// empty, giving -qkb "path".
				args = (args + " -qkb \"" + BlueFusionPP.Qkb.Instance(false).GetPath() + "\"").Trim();
			}
			Start(app, args);
		}

		/// <summary>
		/// Runs the program to its end: its exit code, or -1 when it could not be started.
		/// </summary>
		public int LaunchToolApplicationSynch(ToolApplication app, string args)
		{
			Process process = Start(app, args);
			if (process == null)
			{
				return -1;
			}
			// Blocks the calling thread until the program ends.
			process.WaitForExit();
			return process.ExitCode;
		}
	}
}
