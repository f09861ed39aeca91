// Stands in for the FendeVel.Unity.DotNetBaseCpp library (string encryption and platform identity);
// written for this program (CustMan).
using System;
using System.Text;

namespace FendeVel.Unity.DotNetBaseCpp
{
	public static class DfUtil
	{
		static readonly byte[] key = Encoding.ASCII.GetBytes("FendeVel.CustMan");

		// UTF-8 bytes mixed with a fixed key and written in Base64: safe inside a double-quoted argument.
		public static string EncryptString(string plain)
		{
			byte[] data = Encoding.UTF8.GetBytes(plain ?? "");
			Mix(data);
			return Convert.ToBase64String(data);
		}

		// Exact inverse of EncryptString; throws FormatException for text that it did not make.
		public static string DecryptString(string cipher)
		{
			byte[] data = Convert.FromBase64String(cipher ?? "");
			Mix(data);
			return Encoding.UTF8.GetString(data);
		}

		static void Mix(byte[] data)
		{
			for (int i = 0; i < data.Length; i++) data[i] ^= (byte)(key[i % key.Length] + i * 7);
		}
	}

	public interface IPlatformIdentity
	{
	}

	// The identity of the user on the authentication server; here held in the process only.
	public class PlatformIdentity : IPlatformIdentity
	{
		static PlatformIdentity current;

		public string UserName { get; private set; }

		// True when this call established the identity (and the caller must release it).
		public static bool EstablishIdentity(string user, string pwd, out IPlatformIdentity identity)
		{
			if (current != null) { identity = current; return false; }
			if (string.IsNullOrEmpty(user)) throw new ArgumentException("A user name is needed to establish an identity.", "user");
			current = new PlatformIdentity { UserName = user };
			identity = current;
			return true;
		}

		public static void ReleaseIdentity() { current = null; }
	}
}
