/*
 * Copies the sample QKB folder to a uniquely named temp folder and opens the copy through the
 * Vault and Qkb instances. Dispose releases both and deletes the copy. The assembly attribute runs
 * tests one at a time, as every SampleQkb works on the same Vault.Instance() and Qkb.Instance.
 */
using System;
using System.IO;
using FendeVel.BlueFusionPP;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CustMan.Tests
{
	// A copy of the sample QKB, opened as MainForm.LoadQKBandVault opens a QKB.
	public class SampleQkb : IDisposable
	{
		public readonly string Path;
		public Qkb Qkb;

		public SampleQkb()
		{
			// Walks up from the test binaries' folder until one holds "001_CustMan". If none does,
			// GetParent reaches null at the root and the loop throws.
			string dir = AppDomain.CurrentDomain.BaseDirectory;
			while (!Directory.Exists(System.IO.Path.Combine(dir, "001_CustMan")))
				dir = Directory.GetParent(dir).FullName;
			// Format "N" gives 32 hex digits without hyphens, so each instance gets its own
			// folder.
			Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "qkb" + Guid.NewGuid().ToString("N"));
			Copy(System.IO.Path.Combine(dir, "001_CustMan", "SampleQKB"), Path);
			Open();
		}

		/// <summary>
		/// Recursive copy of files and subfolders. File.Copy does not overwrite, which is fine
		/// because the target folder is new.
		/// </summary>
		private static void Copy(string from, string to)
		{
			Directory.CreateDirectory(to);
			foreach (string file in Directory.GetFiles(from))
				File.Copy(file, System.IO.Path.Combine(to, System.IO.Path.GetFileName(file)));
			foreach (string sub in Directory.GetDirectories(from))
				Copy(sub, System.IO.Path.Combine(to, System.IO.Path.GetFileName(sub)));
		}

		public void Open()
		{
			Vault.Instance().Create(Path, System.IO.Path.GetTempPath());
			// Releases a Qkb instance still open from an earlier test before taking a new one for
			// the copy.
			if (Qkb.InstanceExists())
				Qkb.Instance(false).Release();
			Qkb = Qkb.Instance(false);
			Qkb.SetPath(Path);
		}

		public Locale Enusa()
		{
			return Qkb.ActivateLocale("ENUSA");
		}

		public void Dispose()
		{
			Vault.Instance().Release();
			Qkb.Release();
			Directory.Delete(Path, true);
		}
	}
}
