// Stands in for the helper functions of the FendeVel.Platform library;
// written for this program (CustMan).
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Globalization;

namespace FendeVel.Platform
{
	public static class DFHelpers
	{
		public static bool DFIsFontInstalled(string fontName)
		{
			if (string.IsNullOrEmpty(fontName)) return false;
			using (InstalledFontCollection fonts = new InstalledFontCollection())
			{
				foreach (FontFamily family in fonts.Families)
					if (string.Equals(family.Name, fontName, StringComparison.OrdinalIgnoreCase)) return true;
			}
			return false;
		}

		// Seconds since 1970-01-01 UTC, as text, to local time; throws for text that is not a number.
		public static DateTime SecondsToDateTime(string seconds)
		{
			long value = long.Parse(seconds.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture);
			return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(value).ToLocalTime();
		}
	}
}
