// Stands in for DataGridViewEx of the FendeVel.Controls library; the program uses only what DataGridView has.
// Written for this program (CustMan).
using System.Windows.Forms;

namespace FendeVel.Controls
{
	public class DataGridViewEx : DataGridView
	{
	}
}
