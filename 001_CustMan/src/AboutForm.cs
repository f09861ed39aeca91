using System.Windows.Forms;

namespace FendeVel.CustMan
{
	/// <summary>
	/// Help > About: the product name, its version and the version of the engine.
	/// </summary>
	public partial class AboutForm : Form
	{
		public AboutForm()
		{
			InitializeComponent();

			this.Text = Properties.Resources.AboutForm_Title;
			this.labelProduct.Text = Application.ProductName;
			this.labelVersionValue.Text = Application.ProductVersion;
			// The engine version is read from the assembly that defines Qkb, not from this
			// application.
			this.labelEngineVersionValue.Text = typeof(FendeVel.BlueFusionPP.Qkb).Assembly.GetName().Version.ToString();
		}
	}
}
