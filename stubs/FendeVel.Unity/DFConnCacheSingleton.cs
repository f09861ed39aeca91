// Stands in for the FendeVel.Unity.DataAccess library (database connection cache);
// written for this program (CustMan).
using System;
using System.Collections.Generic;
using System.Data;

namespace FendeVel.Unity.DataAccess
{
	// Keeps open connections by connection string between Startup and Shutdown; Shutdown closes them all.
	public static class DFConnCacheSingleton
	{
		static readonly object gate = new object();
		static Dictionary<string, IDbConnection> cache;

		public static bool IsStarted { get { lock (gate) return cache != null; } }

		public static void Startup()
		{
			lock (gate) { if (cache == null) cache = new Dictionary<string, IDbConnection>(StringComparer.Ordinal); }
		}

		// Gives the cached open connection for the string, or opens one with the factory and keeps it.
		public static IDbConnection GetConnection(string connectString, Func<string, IDbConnection> factory)
		{
			lock (gate)
			{
				IDbConnection conn;
				if (cache != null && cache.TryGetValue(connectString, out conn) && conn.State == ConnectionState.Open) return conn;
				conn = factory(connectString);
				if (conn.State != ConnectionState.Open) conn.Open();
				if (cache != null) cache[connectString] = conn;
				return conn;
			}
		}

		public static void Shutdown()
		{
			lock (gate)
			{
				if (cache == null) return;
				foreach (IDbConnection conn in cache.Values)
				{
					try { conn.Dispose(); }
					catch (Exception) { }
				}
				cache = null;
			}
		}
	}
}
