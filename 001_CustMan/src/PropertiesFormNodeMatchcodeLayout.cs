/*
 * Builds a properties page that spreads a matchcode layout node's token position ranges over ten
 * tabs, one per five-point sensitivity band, and writes edited ranges back. LoadProperties reads
 * the node's position map, plus a display length and a numeric flag from the registry. It places
 * one panel per start/end pair on the tab whose low/high bounds that pair matches exactly.
 * ApplyProperties walks every tab and panel, pushes each panel's range into the StartEndPair kept
 * in its Tag, rebuilds the sensitivityranges table, and runs the overlap check before raising the
 * object-changed event. SetReadOnly has to be called before LoadProperties, because panels take
 * their read-only state from the field when they are created.
 */
using System;
using System.Collections.Specialized;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Text;

using FendeVel.Utilities;
using FendeVel.BlueFusionPP;

namespace FendeVel.CustMan
{
	public class PropertiesFormNodeMatchcodeLayout : PropertiesFormBase
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TabControl tabControl1;

		private DefNodeMatchcodeLayout node = null;
		/// <summary>
		/// Set only by SetReadOnly and read by AddPanel as each panel is built; nothing resets it,
		/// so once true it stays true for the life of the form.
		/// </summary>
		private bool isreadonly = false;

		#region Destructor
		protected override void Dispose( bool disposing )
		{
			if(disposing && components != null)
				components.Dispose();
			
			base.Dispose(disposing);
		}
		#endregion

		#region InitializeComponent
		private void InitializeComponent()
		{
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.SuspendLayout();
			// 
			// tabControl1
			// 
			this.tabControl1.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
			this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl1.Location = new System.Drawing.Point(0, 0);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(242, 368);
			this.tabControl1.TabIndex = 6;
			// 
			// PropertiesFormNodeMatchcodeLayout
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.AutoScrollMinSize = new System.Drawing.Size(101, 361);
			this.ClientSize = new System.Drawing.Size(242, 368);
			this.Controls.Add(this.tabControl1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "PropertiesFormNodeMatchcodeLayout";
			this.Text = "Matchcode Layout";
			this.ResumeLayout(false);

		}
		#endregion

		public override object GetObject()
		{
			return node;
		}

		/// <summary>
		/// Rebuilt from scratch on each ApplyProperties: one entry per tab text, each holding the
		/// first range seen for every token on that tab, and read by CheckRanges right afterwards.
		/// </summary>
		private SensitivityRangeList sensitivityranges = new SensitivityRangeList();

		#region Constructor
		public PropertiesFormNodeMatchcodeLayout(DefNodeMatchcodeLayout n)
		{
			InitializeComponent();

			node = n;
		}
		#endregion

		#region LoadProperties
		public override void LoadProperties(bool isreadonly)
		{
			this.SuspendLayout();

			// Represents 95 - 100
			TabPage tp1 = new TabPage ( "100-95" );
			tabControl1.TabPages.Add(tp1);
			TableLayoutPanel tlp1 = new TableLayoutPanel ();
			tlp1.AutoScroll = true;
			tlp1.Dock = DockStyle.Fill;
			tp1.Controls.Add(tlp1);

			// Represents 90 - 95
			TabPage tp2 = new TabPage ( "94-90" );
			tabControl1.TabPages.Add(tp2);
			TableLayoutPanel tlp2 = new TableLayoutPanel ();
			tlp2.AutoScroll = true;
			tlp2.Dock = DockStyle.Fill;
			tp2.Controls.Add(tlp2);


			// Represents 85 - 90
			TabPage tp3 = new TabPage ( "89-85" );
			tabControl1.TabPages.Add(tp3);
			TableLayoutPanel tlp3 = new TableLayoutPanel ();
			tlp3.AutoScroll = true;
			tlp3.Dock = DockStyle.Fill;
			tp3.Controls.Add(tlp3);

			// Represents 80 - 85
			TabPage tp4 = new TabPage ( "84-80" );
			tabControl1.TabPages.Add(tp4);
			TableLayoutPanel tlp4 = new TableLayoutPanel ();
			tlp4.AutoScroll = true;
			tlp4.Dock = DockStyle.Fill;
			tp4.Controls.Add(tlp4);

			// Represents 75 - 80
			TabPage tp5 = new TabPage ( "79-75" );
			tabControl1.TabPages.Add(tp5);
			TableLayoutPanel tlp5 = new TableLayoutPanel ();
			tlp5.AutoScroll = true;
			tlp5.Dock = DockStyle.Fill;
			tp5.Controls.Add(tlp5);

			// Represents 70 - 75
			TabPage tp6 = new TabPage ( "74-70" );
			tabControl1.TabPages.Add(tp6);
			TableLayoutPanel tlp6 = new TableLayoutPanel ();
			tlp6.AutoScroll = true;
			tlp6.Dock = DockStyle.Fill;
			tp6.Controls.Add(tlp6);

			// Represents 65 - 70
			TabPage tp7 = new TabPage ( "69-65" );
			tabControl1.TabPages.Add(tp7);
			TableLayoutPanel tlp7 = new TableLayoutPanel ();
			tlp7.AutoScroll = true;
			tlp7.Dock = DockStyle.Fill;
			tp7.Controls.Add(tlp7);

			// Represents 60 - 65
			TabPage tp8 = new TabPage ( "64-60" );
			tabControl1.TabPages.Add(tp8);
			TableLayoutPanel tlp8 = new TableLayoutPanel ();
			tlp8.AutoScroll = true;
			tlp8.Dock = DockStyle.Fill;
			tp8.Controls.Add(tlp8);

			// Represents 55 - 60
			TabPage tp9 = new TabPage ( "59-55" );
			tabControl1.TabPages.Add(tp9);
			TableLayoutPanel tlp9 = new TableLayoutPanel ();
			tlp9.AutoScroll = true;
			tlp9.Dock = DockStyle.Fill;
			tp9.Controls.Add(tlp9);

			// Represents 50 - 55
			TabPage tp10 = new TabPage ( "54-50" );
			tabControl1.TabPages.Add(tp10);
			TableLayoutPanel tlp10 = new TableLayoutPanel ();
			tlp10.AutoScroll = true;
			tlp10.Dock = DockStyle.Fill;
			tp10.Controls.Add(tlp10);

			// The 89-85 band is the tab shown first when the page opens.
			tabControl1.SelectedTab = tp3;
			
			Dictionary<string, List<StartEndPair>> posmap = node.Positions();

			// Use a prefernce for what to display in the show only colum
			uint lengthmax = (uint)SettingDictionary.ReadRegistryInt(SettingDictionary.Section.Application, SettingDictionary.SettingKey.MatchcodeDisplayLength );
			// The registry value is cast to uint first, so a negative setting wraps and is caught
			// here too: -1 becomes 4294967295, which exceeds 255, and 0 fails the lower bound;
			// both fall back to 255.
			if ( lengthmax < 1 || lengthmax > 255 )
			{
				lengthmax = 255;
			}

			// If some end position exceeds it, then use what's in the file instead!
			foreach ( KeyValuePair<string, List<StartEndPair>> kvp in posmap )
			{
				foreach ( StartEndPair sep in kvp.Value )
				{
					// The limit only grows: with a setting of 40 and one pair ending at 60, every
					// panel is built with length 60, so no stored range is cut off.
					if ( lengthmax < sep.GetEnd() )
					{
						lengthmax = sep.GetEnd();
					}
				}
			}

			bool shownumeric = SettingDictionary.ReadRegistryBool(SettingDictionary.Section.Application, SettingDictionary.SettingKey.MatchcodeShowNumeric );
			foreach ( KeyValuePair<string, List<StartEndPair>> kvp in posmap )
			{
				foreach ( StartEndPair sep in kvp.Value )
				{
					uint low = sep.GetLow();
					uint high = sep.GetHigh();
					// Only exact band bounds are recognised; a pair with any other low/high, for
					// example 92 and 97, gets no panel and is therefore also left untouched by
					// ApplyProperties.
					if ( low == 95 && high == 100)			AddPanel ( kvp.Key, sep, tlp1, lengthmax, shownumeric );
					else if ( low == 90 && high == 95)		AddPanel ( kvp.Key, sep, tlp2, lengthmax, shownumeric );
					else if ( low == 85 && high == 90)		AddPanel ( kvp.Key, sep, tlp3, lengthmax, shownumeric );
					else if ( low == 80 && high == 85)		AddPanel ( kvp.Key, sep, tlp4, lengthmax, shownumeric );
					else if ( low == 75 && high == 80)		AddPanel ( kvp.Key, sep, tlp5, lengthmax, shownumeric );
					else if ( low == 70 && high == 75)		AddPanel ( kvp.Key, sep, tlp6, lengthmax, shownumeric );
					else if ( low == 65 && high == 70)		AddPanel ( kvp.Key, sep, tlp7, lengthmax, shownumeric );
					else if ( low == 60 && high == 65)		AddPanel ( kvp.Key, sep, tlp8, lengthmax, shownumeric );
					else if ( low == 55 && high == 60)		AddPanel ( kvp.Key, sep, tlp9, lengthmax, shownumeric );
					else if ( low == 50 && high == 55)		AddPanel ( kvp.Key, sep, tlp10, lengthmax, shownumeric );
				}
			}
			this.ResumeLayout();
		}
		#endregion
		#region SetReadOnly
		/// <summary>
		/// Panels already built keep their state; only panels created afterwards by AddPanel pick
		/// this flag up.
		/// </summary>
		public override void SetReadOnly()
		{
			this.isreadonly = true;
		}
		#endregion

		#region ValidateChanges
		/// <summary>
		/// Always signals success; no check is made here, and overlaps are only examined on apply.
		/// </summary>
		public override void ValidateChanges()
		{
            OnValidationSuccess();
        }
		#endregion
		#region ApplyProperties
		/// <summary>
		/// The tab text ("100-95" and so on) becomes the sensitivity key, so ranges are grouped per
		/// band for the overlap check.
		/// </summary>
		public override void ApplyProperties()
		{
			sensitivityranges.Clear();
			// tabControl1.Controls yields the tab pages. Each page must hold its TableLayoutPanel
			// as the first child, with only AddPanel panels inside it, or the casts throw
			// InvalidCastException.
			foreach ( TabPage tp in tabControl1.Controls )
			{
				TableLayoutPanel tlp = (TableLayoutPanel)tp.Controls[0];
				foreach ( PropertiesFormNodeMatchcodeLayoutPanel panel in tlp.Controls )
				{
					StartEndPair pos_pair = (StartEndPair)panel.Tag;
					
					uint min = 0;
					uint max = 0;
					panel.GetRange( ref min, ref max);
					// Writes the edited bounds into the StartEndPair stored in the panel's Tag at
					// load time, the same object handed over by node.Positions().
					pos_pair.Set(min,max);

					AddRange (tp.Text, panel.Token, max, min );
				}
			}
			CheckRanges();
			OnObjectChanged(node);
		}
		#endregion

		#region AddPanel
		/// <summary>
		/// Hosts a panel form as a child control. TopLevel must be false before a form can be added
		/// to another control's Controls, and the pair is kept in Tag so ApplyProperties can find
		/// it.
		/// </summary>
		private void AddPanel(string token, StartEndPair sep, TableLayoutPanel tlp, uint length, bool shownumeric )
		{
			PropertiesFormNodeMatchcodeLayoutPanel p = new PropertiesFormNodeMatchcodeLayoutPanel ( token, sep.GetStart(), sep.GetEnd(), length, shownumeric, isreadonly );
			p.TopLevel = false;
			p.Dock = DockStyle.Fill;
			p.Show();
			p.Tag = sep;
			p.RangeChanged += new EventHandler(this.OnRangeChanged);
			tlp.Controls.Add(p);
		}
		#endregion
		private void OnRangeChanged(object sender, EventArgs e)
		{
			ValidateChanges();
		}

		/// <summary>
		/// Finds or creates the band entry, then adds the token only if it is not yet listed. If
		/// the same token has two panels on one tab, only the first panel's range is kept and
		/// checked.
		/// </summary>
		private void AddRange(string sensitivity, string token, uint max, uint min)
		{
			SensitivityRange sr = sensitivityranges.GetSensitivity(sensitivity);
			if ( null == sr )
			{
				sr = new SensitivityRange (sensitivity, new PropertiesFormNodeMatchcodeLayout.TokenRangeList() );
				sensitivityranges.Add (sr);
			}
			TokenRange tr = sr.TokenRanges.GetToken( token );
			if ( null == tr )
			{
				tr = new TokenRange( token, min, max );
				sr.TokenRanges.Add (tr);
			}
		}

		// code here checks overlapping ranges
		private void CheckRanges()
		{
			// Returns early when the user has chosen not to see the warning; the stored setting is
			// then left as it is.
			bool dontWarn = SettingDictionary.ReadRegistryBool(SettingDictionary.Section.Application, SettingDictionary.SettingKey.DontWarnOverlappingMatchcodes );
			if ( true == dontWarn )
			{
				return;
			}

			StringCollection strcol = new StringCollection();
			int limit = 10;
			foreach ( SensitivityRange sr in sensitivityranges )
			{
				foreach ( TokenRange tr in sr.TokenRanges )
				{
					foreach ( TokenRange tr2 in sr.TokenRanges )
					{
						// Tokens are compared within one band only, and every ordered pair is
						// visited, so an overlap is usually reported twice.
						if ( tr.Token != tr2.Token )
						{
							// Tests whether either end of tr lies inside tr2; the reverse visit
							// catches tr2 lying wholly inside tr. Example: A 1-10 and B 5-15 give
							// two entries: A's max 10 lies in 5-15, and on the reverse visit B's
							// min 5 lies in 1-10.
							if ( (tr.Min >= tr2.Min && tr.Min <= tr2.Max) ||
								(tr.Max >= tr2.Min && tr.Max <= tr2.Max))
							{
								// At most ten entries are listed across all bands; any further
								// overlaps are left out of the message.
								if ( limit > 0 )
								{
									strcol.Add ( string.Format(Properties.Resources.Matchcode_Entry, sr.Sensitivity, tr.Token, tr.Min, tr.Max, tr2.Token, tr2.Min, tr2.Max));
									--limit;
								}
							}
						}
					}
				}
			}
			if ( strcol.Count > 0 )
			{
				StringBuilder sb = new StringBuilder();
				sb.Append(Properties.Resources.Matchcode_OverlapWarning);
				foreach ( string str in strcol )
				{
					sb.Append (str);
					sb.Append ("\r\n");
				}
                // dontWarn is passed by reference, so the message box can switch it on when the
                // user asks not to be warned again.
                Windows.Forms.PopupMessageBox.InfoDontShow(sb.ToString(), ref dontWarn);
			}

			// Reached whether or not anything overlapped, so the stored setting is rewritten with
			// the current value every time the check runs.
			SettingDictionary.WriteRegistryBool(SettingDictionary.Section.Application, SettingDictionary.SettingKey.DontWarnOverlappingMatchcodes, dontWarn );
		}

		/// <summary>
		/// Linear lookup returning the first entry with an equal token, or null when none matches;
		/// the list itself does not prevent duplicates.
		/// </summary>
		public class TokenRangeList : List<TokenRange>
		{
			public TokenRange GetToken(string token)
			{
				foreach ( TokenRange tr in this )
				{
					if ( tr.Token == token )
					{
						return tr;
					}
				}
				return null;
			}
		}
		/// <summary>
		/// Immutable record of one token's bounds within a band, created by AddRange.
		/// </summary>
		public class TokenRange
		{
			private string token = string.Empty;
			private uint minimum = 0;
			private uint maximum = 0;

			public string Token { get { return token; } }
			public uint Min { get { return minimum; } }
			public uint Max { get { return maximum; } }

			public TokenRange(string t, uint min, uint max)
			{
				token = t;
				minimum = min;
				maximum = max;
			}
		}
		public class SensitivityRangeList : List<SensitivityRange>
		{
			/// <summary>
			/// Same first-match lookup as TokenRangeList, keyed by the tab text.
			/// </summary>
			public SensitivityRange GetSensitivity(string sensitivity)
			{
				foreach ( SensitivityRange sr in this )
				{
					if ( sr.Sensitivity == sensitivity )
					{
						return sr;
					}
				}
				return null;
			}
		}
		public class SensitivityRange
		{
			private string sensitivity = string.Empty;
			public string Sensitivity { get { return sensitivity; } }
			/// <summary>
			/// This initial list is replaced by the one passed to the constructor, so TokenRanges
			/// is the caller's list object.
			/// </summary>
			private TokenRangeList tokenranges = new TokenRangeList ();
			public TokenRangeList TokenRanges { get { return tokenranges; } }

			public SensitivityRange(string sens, TokenRangeList trl)
			{
				sensitivity = sens;
				tokenranges = trl;
			}
		}
	}
}
