using System;
using System.Drawing;
using System.Windows.Forms;

namespace FendeVel.CustMan
{
    /// <summary>
    /// A dialog that lets the user choose the fill and border colors of a diagram node.
    /// </summary>
    public partial class NodeColorForm : Form
    {
        #region Fields

        /// <summary>
        /// Kept apart from the dialog's result: the color pickers write straight into these fields,
        /// so after Cancel the properties still return the last picked colors.
        /// </summary>
        private Color fillColor;
        private Color borderColor;
        private Color defaultFillColor;
        private Color defaultBorderColor;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="fill">The current fill color.</param>
        /// <param name="border">The current border color.</param>
        /// <param name="defaultFill">The fill color that "Default" restores.</param>
        /// <param name="defaultBorder">The border color that "Default" restores.</param>
        public NodeColorForm(Color fill, Color border, Color defaultFill, Color defaultBorder)
        {
            InitializeComponent();

            this.Text = Properties.Resources.NodeColorForm_Title;
            this.fillColor = fill;
            this.borderColor = border;
            this.defaultFillColor = defaultFill;
            this.defaultBorderColor = defaultBorder;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The chosen fill color.
        /// </summary>
        public Color FillColor
        {
            get { return this.fillColor; }
        }

        /// <summary>
        /// The chosen border color.
        /// </summary>
        public Color BorderColor
        {
            get { return this.borderColor; }
        }

        #endregion

        #region Methods: Private

        /// <summary>
        /// Asks the user for a color, starting from the given one.
        /// </summary>
        /// <param name="color">The color the dialog starts with; the chosen color if the user pressed OK.</param>
        /// <returns>True if the user chose a color.</returns>
        private bool ChooseColor(ref Color color)
        {
            // The picker opens on the current color; the field is written only on OK, so
            // cancelling the picker leaves it unchanged.
            this.colorDialog.Color = color;
            if (DialogResult.OK != this.colorDialog.ShowDialog(this))
            {
                return false;
            }
            color = this.colorDialog.Color;
            return true;
        }

        #endregion

        #region Event handlers

        private void OnClickButtonFill(object sender, EventArgs e)
        {
            // The field is passed by ref, so a picked color is stored at once. The preview is
            // repainted only when something was picked.
            if (ChooseColor(ref this.fillColor))
            {
                this.panelPreview.Invalidate();
            }
        }

        private void OnClickButtonBorder(object sender, EventArgs e)
        {
            if (ChooseColor(ref this.borderColor))
            {
                this.panelPreview.Invalidate();
            }
        }

        private void OnClickButtonDefault(object sender, EventArgs e)
        {
            // Restores both colors together, even when only one was changed.
            this.fillColor = this.defaultFillColor;
            this.borderColor = this.defaultBorderColor;
            this.panelPreview.Invalidate();
        }

        private void OnPaintPreview(object sender, PaintEventArgs e)
        {
            // Insets the node 20 px left and right and 15 px top and bottom. For example, a
            // 200x100 client area gives the rectangle (20, 15, 160, 70).
            Rectangle node = new Rectangle(20, 15, this.panelPreview.ClientSize.Width - 40, this.panelPreview.ClientSize.Height - 30);
            // Alpha is forced to 255 for the preview only, so a translucent stored color still
            // shows as solid. The stored value keeps its own alpha.
            using (SolidBrush brush = new SolidBrush(Color.FromArgb(255, this.fillColor)))
            {
                e.Graphics.FillRectangle(brush, node);
            }
            // A 2 px pen is centred on the rectangle's edge, so half of it overlaps the fill.
            using (Pen pen = new Pen(Color.FromArgb(255, this.borderColor), 2))
            {
                e.Graphics.DrawRectangle(pen, node);
            }
        }

        #endregion
    }
}
