// Stands in for the Unity.DotNetCurVerLib library, which the program names only in a using line;
// written for this program (CustMan).
namespace Unity.DotNetCurVerLib
{
	internal static class NamespaceAnchor
	{
	}
}
