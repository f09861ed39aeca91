// Stands in for the licence check of the FendeVel.Platform library;
// written for this program (CustMan).
using System;

namespace FendeVel.Platform
{
	public enum Features
	{
		None
	}

	// The FendeVel licence service is not part of this build, so no licence can be granted:
	// CheckLicense always refuses, whatever the feature, key, setting, date, environment or start.
	public class Licensing
	{
		public const string RefusalMessage = "No FendeVel licence service is present in this build, so no licence can be granted.";

		bool initialized;

		public void Initialize() { initialized = true; }

		public bool CheckLicense(Features feature, ref string message)
		{
			message = initialized ? RefusalMessage : "The licence check was not initialized. " + RefusalMessage;
			return false;
		}

		// Nothing is ever checked out, so there is nothing to release; safe on any instance.
		public void ShutDown() { initialized = false; }
	}
}
