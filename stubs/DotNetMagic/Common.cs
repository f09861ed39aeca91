// Stand-in for Crownwood DotNetMagic (Common), written for this program.
// The visual style is only remembered: every control draws with the plain WinForms look.
namespace Crownwood.DotNetMagic.Common
{
	public enum VisualStyle { Plain, Office2003, IDE2005 }
}
