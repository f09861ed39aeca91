/*
 * Shows one matchcode token's start and end positions as a range bar plus two numeric boxes, with
 * a check box that switches the token on or off. The constructor sizes the bar to 0..length and
 * sets the check state from the given positions. An edit in the bar or in a box is copied to the
 * other control and forwarded through RangeChanged, and GetRange reads the result back. A zero
 * position marks an unused token, and unchecking resets the bar and boxes to 0.
 */
using System;
using System.Windows.Forms;

namespace FendeVel.CustMan {
    /// <summary>
    /// A panel that allows the user to modify the start and end position of a 
    /// matchcode token.
    /// </summary>
    public class PropertiesFormNodeMatchcodeLayoutPanel : Form
    {
        private System.ComponentModel.IContainer components;
        private FendeVel.Controls.RangeBar rangeBar1;
        private FendeVel.Controls.LineUserControl horizontalLineUserControl1;
        private System.Windows.Forms.Label labelStart;
        private System.Windows.Forms.Label labelEnd;
        private FendeVel.Controls.NumericUpDownEx numericUpDownEnd;
        private FendeVel.Controls.NumericUpDownEx numericUpDownBegin;
        /// <summary>
        /// Backing delegate for RangeChanged; OnRangeChanged and both numeric-box handlers invoke
        /// it with this panel as sender.
        /// </summary>
        private EventHandler rangeChangedHandler;
        private bool isreadonly;
        private System.Windows.Forms.CheckBox checkBoxToken;
        private string token = String.Empty;

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.horizontalLineUserControl1 = new FendeVel.Controls.LineUserControl();
            this.rangeBar1 = new FendeVel.Controls.RangeBar();
            this.labelStart = new System.Windows.Forms.Label();
            this.labelEnd = new System.Windows.Forms.Label();
            this.numericUpDownEnd = new FendeVel.Controls.NumericUpDownEx();
            this.numericUpDownBegin = new FendeVel.Controls.NumericUpDownEx();
            this.checkBoxToken = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownEnd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBegin)).BeginInit();
            this.SuspendLayout();
            // 
            // horizontalLineUserControl1
            // 
            this.horizontalLineUserControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.horizontalLineUserControl1.Location = new System.Drawing.Point(37, 16);
            this.horizontalLineUserControl1.Name = "horizontalLineUserControl1";
            this.horizontalLineUserControl1.Size = new System.Drawing.Size(222, 10);
            this.horizontalLineUserControl1.TabIndex = 1;
            // 
            // rangeBar1
            // 
            this.rangeBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rangeBar1.DivisionNum = 10;
            this.rangeBar1.HeightOfBar = 7;
            this.rangeBar1.HeightOfMark = 10;
            this.rangeBar1.HeightOfTick = 3;
            this.rangeBar1.InnerColor = System.Drawing.Color.Gray;
            this.rangeBar1.Location = new System.Drawing.Point(4, 16);
            this.rangeBar1.Name = "rangeBar1";
            this.rangeBar1.Orientation = FendeVel.Controls.RangeBar.RangeBarOrientation.Horizontal;
            this.rangeBar1.RangeMaximum = 10;
            this.rangeBar1.RangeMinimum = 1;
            this.rangeBar1.ScaleOrientation = FendeVel.Controls.RangeBar.TopBottomOrientation.BottomLeft;
            this.rangeBar1.Size = new System.Drawing.Size(255, 44);
            this.rangeBar1.TabIndex = 2;
            this.rangeBar1.TotalMaximum = 30;
            this.rangeBar1.TotalMinimum = 1;
            this.rangeBar1.RangeChanged += new FendeVel.Controls.RangeBar.RangeChangedEventHandler(this.OnRangeChanged);
            this.rangeBar1.RangeChanging += new FendeVel.Controls.RangeBar.RangeChangedEventHandler(this.OnRangeChanging);
            // 
            // labelStart
            // 
            this.labelStart.Location = new System.Drawing.Point(12, 63);
            this.labelStart.Name = "labelStart";
            this.labelStart.Size = new System.Drawing.Size(103, 13);
            this.labelStart.TabIndex = 3;
            this.labelStart.Text = "Starting position:";
            // 
            // labelEnd
            // 
            this.labelEnd.Location = new System.Drawing.Point(12, 89);
            this.labelEnd.Name = "labelEnd";
            this.labelEnd.Size = new System.Drawing.Size(103, 13);
            this.labelEnd.TabIndex = 5;
            this.labelEnd.Text = "Ending position:";
            // 
            // numericUpDownEnd
            // 
            this.numericUpDownEnd.Location = new System.Drawing.Point(105, 87);
            this.numericUpDownEnd.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numericUpDownEnd.Name = "numericUpDownEnd";
            this.numericUpDownEnd.Size = new System.Drawing.Size(45, 20);
            this.numericUpDownEnd.TabIndex = 6;
            this.numericUpDownEnd.Value = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numericUpDownEnd.ValueChanged += new System.EventHandler(this.OnValueChangedEnd);
            // 
            // numericUpDownBegin
            // 
            this.numericUpDownBegin.Location = new System.Drawing.Point(105, 61);
            this.numericUpDownBegin.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numericUpDownBegin.Name = "numericUpDownBegin";
            this.numericUpDownBegin.Size = new System.Drawing.Size(45, 20);
            this.numericUpDownBegin.TabIndex = 4;
            this.numericUpDownBegin.Value = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numericUpDownBegin.ValueChanged += new System.EventHandler(this.OnValueChangedBegin);
            // 
            // checkBoxToken
            // 
            this.checkBoxToken.AutoSize = true;
            this.checkBoxToken.Location = new System.Drawing.Point(4, 9);
            this.checkBoxToken.Name = "checkBoxToken";
            this.checkBoxToken.Size = new System.Drawing.Size(60, 17);
            this.checkBoxToken.TabIndex = 7;
            this.checkBoxToken.Text = "Token:";
            this.checkBoxToken.UseVisualStyleBackColor = true;
            this.checkBoxToken.CheckedChanged += new System.EventHandler(this.OnCheckedChangedToken);
            // 
            // PropertiesFormNodeMatchcodeLayoutPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(264, 112);
            this.Controls.Add(this.checkBoxToken);
            this.Controls.Add(this.numericUpDownBegin);
            this.Controls.Add(this.numericUpDownEnd);
            this.Controls.Add(this.horizontalLineUserControl1);
            this.Controls.Add(this.rangeBar1);
            this.Controls.Add(this.labelEnd);
            this.Controls.Add(this.labelStart);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "PropertiesFormNodeMatchcodeLayoutPanel";
            this.Text = "PropertiesFormNodeMatchcodeLayoutPanel";
            this.Load += new System.EventHandler(this.OnFormLoad);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownEnd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBegin)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Raised when the bar finishes a change and when either numeric box changes; add and
        /// remove lock on the instance.
        /// </summary>
        public event EventHandler RangeChanged {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                rangeChangedHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                rangeChangedHandler -= value;
            }
        }

        public string Token {
            get {
                return this.token;
            }
        }

        public PropertiesFormNodeMatchcodeLayoutPanel(String tok, uint start, uint end, uint length, bool shownumeric, bool ro) {
            token = tok;
            isreadonly = ro;
            InitializeComponent();

            // The total span and the selected range both start at 0..length; UpdateTokenEnabled
            // below narrows the range.
            rangeBar1.TotalMaximum = (int)length;
            rangeBar1.TotalMinimum = 0;
            rangeBar1.RangeMaximum = (int) length;
            rangeBar1.RangeMinimum = 0;

            checkBoxToken.Text += " " + tok;
            if(!shownumeric) {
                numericUpDownBegin.Visible = false;
                numericUpDownEnd.Visible = false;
                labelStart.Visible = false;
                labelEnd.Visible = false;
                // Without the numeric row only the check box and bar remain, so the panel shrinks
                // to 65 pixels high.
                Height = 65;
            }

            // A zero start or end means the token is unused. Setting Checked to true fires
            // OnCheckedChangedToken, which sets a 1..1 range, and the call below then replaces it.
            // For example, start 3 and end 7 leave the bar and boxes at 3..7.
            if(start == 0 || end == 0)
                checkBoxToken.Checked = false;
            else
                checkBoxToken.Checked = true;
            UpdateTokenEnabled(start, end);
        }

        private void OnFormLoad(object sender, EventArgs e) {
            if(isreadonly) {
                checkBoxToken.AutoCheck = false;
                rangeBar1.Enabled = false;
                numericUpDownBegin.ReadOnlyEx = true;
                numericUpDownEnd.ReadOnlyEx = true;
            }

        }

        private void OnRangeChanging(object sender, EventArgs e) {
            // While the bar is dragged, the boxes mirror it; subscribers are told only in
            // OnRangeChanged.
            this.numericUpDownEnd.SafeValue = (uint) this.rangeBar1.RangeMaximum;
            this.numericUpDownBegin.SafeValue = (uint) this.rangeBar1.RangeMinimum;
        }

        private void OnRangeChanged(object sender, EventArgs e) {
            if(rangeChangedHandler != null) { rangeChangedHandler(this, e); }
        }


        private void OnValueChangedBegin(object sender, EventArgs e) {
            // Reading the bar's value back makes the box show what the bar actually holds if the
            // bar did not take the typed value as is.
            rangeBar1.RangeMinimum =  (int) this.numericUpDownBegin.SafeValue;
            this.numericUpDownBegin.SafeValue = (uint)this.rangeBar1.RangeMinimum;

            if(rangeChangedHandler != null) { rangeChangedHandler(this, e); }
        }

        private void OnValueChangedEnd(object sender, EventArgs e) {
            rangeBar1.RangeMaximum = (int) this.numericUpDownEnd.SafeValue;
            this.numericUpDownEnd.SafeValue = (uint)this.rangeBar1.RangeMaximum;
            if(rangeChangedHandler != null) { rangeChangedHandler(this, e); }
        }

        public void GetRange(ref uint min, ref uint max) {
            // The bar and boxes must agree, and a mismatch throws. For an unchecked token both
            // sides are 0, so min and max come out 0.
            if(numericUpDownEnd.SafeValue != rangeBar1.RangeMaximum)
                throw new Exception(Properties.Resources.PropertiesView_Matchcode_RangeMismatch);

            if(numericUpDownBegin.SafeValue != rangeBar1.RangeMinimum)
                throw new Exception(Properties.Resources.PropertiesView_Matchcode_RangeMismatch);

            max = (uint) rangeBar1.RangeMaximum;
            min = (uint) rangeBar1.RangeMinimum;
        }

        private void OnCheckedChangedToken(object sender, EventArgs e) {
            // Re-enabling starts from a 1..1 range, because the previous positions were zeroed
            // when the box was unchecked.
            UpdateTokenEnabled(1, 1);
        }

        private void UpdateTokenEnabled(uint start, uint end) {
            if(!checkBoxToken.Checked) {
                rangeBar1.Enabled = false;
                // TotalMinimum drops to 0 before the range is zeroed. In the else branch it rises
                // to 1 only after the range moves to start..end, so with a start of at least 1 the
                // range never sits below the total minimum.
                rangeBar1.TotalMinimum = 0;
                rangeBar1.RangeMaximum = 0;
                rangeBar1.RangeMinimum = 0;

                labelStart.Enabled = false;
                labelEnd.Enabled = false;
                numericUpDownBegin.Enabled = false;            
                numericUpDownEnd.Enabled = false;    
                numericUpDownBegin.SafeValue = 0;           
                numericUpDownEnd.SafeValue = 0;
            }
            else {
                rangeBar1.Enabled = true;
                rangeBar1.RangeMaximum = (int)end;
                rangeBar1.RangeMinimum = (int)start;
                rangeBar1.TotalMinimum = 1;
                

                labelStart.Enabled = true;
                labelEnd.Enabled = true;
                numericUpDownBegin.Enabled = true;            
                numericUpDownEnd.Enabled = true;        
                numericUpDownEnd.SafeValue = (uint)rangeBar1.RangeMaximum;           
                numericUpDownBegin.SafeValue = (uint)rangeBar1.RangeMinimum;
            }
        }
    }
}
