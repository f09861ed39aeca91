// Stands in for FlagIcons of the FendeVel.Windows.Forms library (flag images of the locales);
// written for this program (CustMan).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace FendeVel.Windows.Forms
{
	// One 16x16 image per known language (2-letter ISO name, two upright bands) and country
	// (3-letter ISO code, three level bands), with colours worked out from the code. A locale "LLCCC"
	// takes the image of its country, "LL" the image of its language; unknown names get image 0 (grey).
	public class FlagIcons
	{
		static readonly string[] Codes = {
			"AF", "AR", "BG", "CA", "CS", "DA", "DE", "EL", "EN", "ES", "ET", "FI", "FR", "HE", "HI", "HR", "HU", "ID", "IS", "IT",
			"JA", "KO", "LT", "LV", "MS", "NL", "NO", "PL", "PT", "RO", "RU", "SK", "SL", "SR", "SV", "TH", "TR", "UK", "VI", "ZH",
			"ARE", "ARG", "AUS", "AUT", "BEL", "BGR", "BRA", "CAN", "CHE", "CHL", "CHN", "COL", "CZE", "DEU", "DNK", "EGY", "ESP", "EST", "FIN", "FRA",
			"GBR", "GRC", "HKG", "HRV", "HUN", "IDN", "IND", "IRL", "ISL", "ISR", "ITA", "JPN", "KOR", "LTU", "LUX", "LVA", "MAR", "MEX", "MYS", "NLD",
			"NOR", "NZL", "PER", "PHL", "POL", "PRT", "ROU", "RUS", "SAU", "SGP", "SRB", "SVK", "SVN", "SWE", "THA", "TUR", "TWN", "UKR", "USA", "VEN",
			"VNM", "ZAF"
		};
		static readonly Dictionary<string, int> index = BuildIndex();

		ImageList images;

		static Dictionary<string, int> BuildIndex()
		{
			Dictionary<string, int> d = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
			for (int i = 0; i < Codes.Length; i++) d[Codes[i]] = i + 1;
			return d;
		}

		public static int GetFlagIndex(string isoLocaleName)
		{
			if (string.IsNullOrEmpty(isoLocaleName)) return 0;
			string name = isoLocaleName.Trim();
			int i;
			if (name.Length > 3 && index.TryGetValue(name.Substring(name.Length - 3), out i)) return i;
			if (name.Length >= 2 && index.TryGetValue(name.Substring(0, 2), out i)) return i;
			return 0;
		}

		public ImageList GetFlagImages()
		{
			if (images != null) return images;
			images = new ImageList { ImageSize = new Size(16, 16), ColorDepth = ColorDepth.Depth24Bit };
			images.Images.Add(Draw(null));
			foreach (string code in Codes) images.Images.Add(Draw(code));
			return images;
		}

		static Bitmap Draw(string code)
		{
			Bitmap b = new Bitmap(16, 16);
			using (Graphics g = Graphics.FromImage(b))
			{
				g.Clear(Color.Transparent);
				if (code == null)
				{
					using (Brush br = new SolidBrush(Color.Silver)) g.FillRectangle(br, 1, 3, 14, 10);
				}
				else
				{
					uint h = 2166136261;
					foreach (char c in code) h = (h ^ char.ToUpperInvariant(c)) * 16777619;
					int bands = code.Length == 2 ? 2 : 3;
					for (int k = 0; k < bands; k++)
					{
						uint v = h >> (k * 8);
						Color col = Color.FromArgb(64 + (int)(v & 0xBF), 64 + (int)((v >> 3) & 0xBF), 64 + (int)((v >> 6) & 0xBF));
						using (Brush br = new SolidBrush(col))
						{
							if (bands == 2) g.FillRectangle(br, 1 + k * 7, 3, 7, 10);
							else g.FillRectangle(br, 1, 3 + k * 10 / 3, 14, k == 2 ? 10 - 2 * (10 / 3) : 10 / 3);
						}
					}
				}
				g.DrawRectangle(Pens.DimGray, 1, 3, 13, 9);
			}
			return b;
		}
	}
}
