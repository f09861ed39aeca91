using System;
using System.Linq;
using System.Windows.Forms;
using FendeVel.BlueFusionPP;
using FendeVel.CustMan;
using Xunit;

namespace CustMan.Tests
{
	// The jobs of MainForm, each from its own menu item, button or view, on a copy of the sample QKB.
	public class StartTests : IDisposable
	{
		private readonly Gui gui = new Gui();

		public void Dispose()
		{
			gui.Dispose();
		}

		[Fact]
		public void OpensTheLastQkbWithItsLocaleInTheDataTypesTree()
		{
			// treeControl1 is private to DTDFormView, so it is read through reflection.
			Crownwood.DotNetMagic.Controls.TreeControlEx tree = (Crownwood.DotNetMagic.Controls.TreeControlEx)typeof(DTDFormView).GetField("treeControl1", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(gui.Field<DTDFormView>("dtdview"));
			// The first root node is the locale loaded at start; its data types are its children.
			Assert.Equal("English (United States)", tree.Nodes[0].Text);
			Assert.Contains(tree.Nodes[0].Nodes.Cast<Crownwood.DotNetMagic.Controls.Node>(), n => n.Text == "Name");
			Assert.StartsWith(Application.ProductName, gui.Form.Text);
		}
	}
}
