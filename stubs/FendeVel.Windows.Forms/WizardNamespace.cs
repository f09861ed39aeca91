// Stands in for the FendeVel.Windows.Forms.Wizard namespace, which the program names only in a using line
// (the import wizard itself is in FendeVel.Controls.Wizard); written for this program (CustMan).
namespace FendeVel.Windows.Forms.Wizard
{
	internal static class NamespaceAnchor
	{
	}
}
