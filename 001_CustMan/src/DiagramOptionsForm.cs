/*
 * Lets the user edit four diagram grid settings (visibility, snapping, spacing and line style) and
 * hands the results back through read-only properties. The constructor stores the caller's values
 * in private fields, OnFormLoad copies them into the controls, and only OnClickButtonOK writes the
 * controls back into those fields. After Cancel or a plain close, the properties still return the
 * constructor's values. Spacing is limited to six fixed sizes, and style is kept as one of five
 * fixed keys that the style list shows as localized text. Window state is restored in the
 * constructor and saved on every close.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using FendeVel.Controls;
using FendeVel.Windows.Forms;
using FendeVel.Utilities.Managers;
using FendeVel.Utilities.Operations;
using FendeVel.QltyKB;

namespace FendeVel.CustMan
{
  /// <summary>
  /// Dialog for editing the diagram grid options.
  /// </summary>
  public class DiagramOptionsForm : FendeVel.Windows.Forms.FormEx
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components;

    private System.Windows.Forms.CheckBox checkBoxDisplay;
    private System.Windows.Forms.CheckBox checkBoxSnap;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.ComboBox comboBoxSpacing;
    private System.Windows.Forms.ComboBox comboBoxStyle;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Button buttonCancel;
    private System.Windows.Forms.Button buttonOK;
    private LineUserControl horizontalLineUserControl1;

    /// <summary>
    /// These hold the caller's values until OK is pressed, then the user's choices; the public
    /// properties below only read them.
    /// </summary>
    private bool gridsnap;
    private int gridsize;
    private bool gridvisible;
    private string gridstyle;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing && (components != null) )
      {
        components.Dispose();
      }
      base.Dispose( disposing );
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DiagramOptionsForm));
			this.checkBoxDisplay = new System.Windows.Forms.CheckBox();
			this.checkBoxSnap = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.comboBoxSpacing = new System.Windows.Forms.ComboBox();
			this.comboBoxStyle = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.horizontalLineUserControl1 = new FendeVel.Controls.LineUserControl();
			this.SuspendLayout();
			// 
			// checkBoxDisplay
			// 
			this.checkBoxDisplay.AutoSize = true;
			this.checkBoxDisplay.Location = new System.Drawing.Point(12, 12);
			this.checkBoxDisplay.Name = "checkBoxDisplay";
			this.checkBoxDisplay.Size = new System.Drawing.Size(82, 17);
			this.checkBoxDisplay.TabIndex = 0;
			this.checkBoxDisplay.Text = "Display Grid";
			this.checkBoxDisplay.UseVisualStyleBackColor = true;
			this.checkBoxDisplay.CheckedChanged += new System.EventHandler(this.OnCheckedChangedDisplay);
			// 
			// checkBoxSnap
			// 
			this.checkBoxSnap.AutoSize = true;
			this.checkBoxSnap.Location = new System.Drawing.Point(11, 92);
			this.checkBoxSnap.Name = "checkBoxSnap";
			this.checkBoxSnap.Size = new System.Drawing.Size(83, 17);
			this.checkBoxSnap.TabIndex = 5;
			this.checkBoxSnap.Text = "Snap to grid";
			this.checkBoxSnap.UseVisualStyleBackColor = true;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(30, 38);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(49, 13);
			this.label1.TabIndex = 1;
			this.label1.Text = "Spacing:";
			// 
			// comboBoxSpacing
			// 
			this.comboBoxSpacing.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxSpacing.FormattingEnabled = true;
			this.comboBoxSpacing.Location = new System.Drawing.Point(85, 34);
			this.comboBoxSpacing.Name = "comboBoxSpacing";
			this.comboBoxSpacing.Size = new System.Drawing.Size(107, 21);
			this.comboBoxSpacing.TabIndex = 2;
			// 
			// comboBoxStyle
			// 
			this.comboBoxStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxStyle.FormattingEnabled = true;
			this.comboBoxStyle.Location = new System.Drawing.Point(85, 61);
			this.comboBoxStyle.Name = "comboBoxStyle";
			this.comboBoxStyle.Size = new System.Drawing.Size(107, 21);
			this.comboBoxStyle.TabIndex = 4;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(30, 65);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(33, 13);
			this.label2.TabIndex = 3;
			this.label2.Text = "Style:";
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(118, 137);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 8;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new System.EventHandler(this.OnClickButtonCancel);
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(37, 137);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 7;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.OnClickButtonOK);
			// 
			// horizontalLineUserControl1
			// 
			this.horizontalLineUserControl1.Location = new System.Drawing.Point(12, 123);
			this.horizontalLineUserControl1.Name = "horizontalLineUserControl1";
			this.horizontalLineUserControl1.Size = new System.Drawing.Size(181, 10);
			this.horizontalLineUserControl1.TabIndex = 6;
			this.horizontalLineUserControl1.TabStop = false;
			// 
			// DiagramOptionsForm
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(204, 171);
			this.Controls.Add(this.horizontalLineUserControl1);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.comboBoxStyle);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.comboBoxSpacing);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.checkBoxSnap);
			this.Controls.Add(this.checkBoxDisplay);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "DiagramOptionsForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Diagram Options";
			this.Load += new System.EventHandler(this.OnFormLoad);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
			this.ResumeLayout(false);
			this.PerformLayout();

    }
    #endregion

    public bool GridSnap
    {
    	get { return gridsnap; }
    }

    public int GridSize
    {
    	get { return gridsize; }
    }
    
    public bool GridVisible
    {
    	get { return gridvisible; }
    }
    
    public string GridStyle
    {
    	get { return gridstyle; }
    }
    
    protected override string HelpFile()
    {
      return "dfU_Cstm_11000.html";
    }

    public DiagramOptionsForm( bool gsp, int gsz, bool gv, string gst )
    {
      InitializeComponent();

      // The title is the resource prefix followed by the application's product name.
      this.Text = Properties.Resources.DiagramOptionsForm_Title + Application.ProductName;

      // Change form display position.
      LoadState();

      gridsnap = gsp;
      gridsize = gsz;
      gridvisible = gv;
      gridstyle = gst;
    }

    private void OnFormLoad( object sender, EventArgs e )
    {
      // The spacing and style combos are enabled only while the grid is displayed. Setting Checked
      // also raises OnCheckedChangedDisplay when the value changes, which applies the same rule.
      if ( gridvisible )
      {
        checkBoxDisplay.Checked = true;
      	comboBoxSpacing.Enabled = true;
      	comboBoxStyle.Enabled = true;
      }
      else
      {
      	checkBoxDisplay.Checked = false;
      	comboBoxSpacing.Enabled = false;
      	comboBoxStyle.Enabled = false;
      }
      if ( gridsnap )
      {
        checkBoxSnap.Checked = true;
      }
      else
      {
      	checkBoxSnap.Checked = false;
      }

      // selIndex starts at 0, so a size not in the list (for example 20) falls back to the first
      // item, spacing 1.
      int idx = 0;
      int selIndex = 0;

      // Setup grid size combo
      idx = comboBoxSpacing.Items.Add(1);
      // Items are added as boxed ints, which OnClickButtonOK relies on when it casts SelectedItem
      // back to int; Add returns the new item's index.
      if ( gridsize == 1 )
      {
        selIndex = idx;
      }
      idx = comboBoxSpacing.Items.Add(5);
      if ( gridsize == 5 )
      {
        selIndex = idx;
      }
      idx = comboBoxSpacing.Items.Add(10);
      if ( gridsize == 10 )
      {
        selIndex = idx;
      }
      idx = comboBoxSpacing.Items.Add(25);
      if ( gridsize == 25 )
      {
        selIndex = idx;
      }
      idx = comboBoxSpacing.Items.Add(50);
      if ( gridsize == 50 )
      {
        selIndex = idx;
      }
      idx = comboBoxSpacing.Items.Add(100);
      if ( gridsize == 100 )
      {
        selIndex = idx;
      }
      // SelectedIndex is always set and the list is drop-down only, so SelectedItem is never null
      // when OK is pressed.
      comboBoxSpacing.SelectedIndex = selIndex;

      // Reset so that a style key matching none of the five, such as "Solid", falls back to index
      // 0, the solid line.
      selIndex = 0;

      // Setup grid style combo
      idx = comboBoxStyle.Items.Add( Properties.Resources.GridLineStyle_SolidLine );
      // The comparisons use the fixed style keys, while the items shown are localized resource
      // texts; OnClickButtonOK maps the text back to a key.
      if ( gridstyle == "SolidLine")
      {
      	selIndex = idx;
      }
      idx = comboBoxStyle.Items.Add( Properties.Resources.GridLineStyle_DottedLine );
      if ( gridstyle == "DotLine")
      {
      	selIndex = idx;
      }
      idx = comboBoxStyle.Items.Add( Properties.Resources.GridLineStyle_DashedLine ); 
      if ( gridstyle == "DashLine")
      {
      	selIndex = idx;
      }
      idx = comboBoxStyle.Items.Add( Properties.Resources.GridLineStyle_Cross);
      if ( gridstyle == "Cross")
      {
      	selIndex = idx;
      }
      idx = comboBoxStyle.Items.Add( Properties.Resources.GridLineStyle_Dotted);
      if ( gridstyle == "Dot")
      {
      	selIndex = idx;
      }
      comboBoxStyle.SelectedIndex = selIndex;
    }

    private void OnClickButtonCancel( object sender, EventArgs e )
    {
      // The designer already gives this button a Cancel result; closing here leaves all four
      // fields untouched.
      DialogResult = DialogResult.Cancel;
      Close();
    }

    private void OnClickButtonOK( object sender, EventArgs e )
    {
      gridvisible = checkBoxDisplay.Checked;
      gridsnap = checkBoxSnap.Checked;
      // Unboxes the int added in OnFormLoad; an item of any other type would throw
      // InvalidCastException here.
      gridsize = (int) comboBoxSpacing.SelectedItem;
      // The key starts as "SolidLine", so the solid-line item and any text matching no later
      // branch both give "SolidLine". The selected text is compared with each localized resource
      // in turn; for example, selecting the dashed-line text gives "DashLine".
      string gs = "SolidLine";
      if ( (string) comboBoxStyle.SelectedItem == Properties.Resources.GridLineStyle_DottedLine)
      {
      	gs = "DotLine";
      }
      else if ( (string) comboBoxStyle.SelectedItem == Properties.Resources.GridLineStyle_DashedLine)
      {
      	gs = "DashLine";
      }
      else if ( (string) comboBoxStyle.SelectedItem == Properties.Resources.GridLineStyle_Cross)
      {
      	gs = "Cross";
      }
      else if ( (string) comboBoxStyle.SelectedItem == Properties.Resources.GridLineStyle_Dotted)
      {
      	gs = "Dot";
      }
      gridstyle = gs;
      // buttonOK has no DialogResult set in the designer, so the OK result is set here before
      // closing.
      DialogResult = DialogResult.OK;
      Close();
    }

    private void OnCheckedChangedDisplay(object sender, EventArgs e)
    {
      // The snap checkbox stays enabled either way; only spacing and style depend on the grid
      // being shown.
      if (checkBoxDisplay.Checked)
      {
        comboBoxSpacing.Enabled = true;
        comboBoxStyle.Enabled = true;
      }
      else
      {
        comboBoxSpacing.Enabled = false;
        comboBoxStyle.Enabled = false;
      }
    }

    private void OnFormClosing( object sender, System.Windows.Forms.FormClosingEventArgs e )
    {
      // Runs for OK, Cancel and any other way of closing, so window state is saved whatever the
      // result.
      SaveState();
    }

  }
}
