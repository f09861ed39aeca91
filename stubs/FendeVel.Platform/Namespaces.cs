// Stands in for FendeVel libraries that the program names only in using lines
// (Platform.Lib, Utilities and its parts, Foundation, Scripting, QltyKB, DataManagement); written for this program (CustMan).
namespace FendeVel.Platform.Lib { internal static class NamespaceAnchor { } }
namespace FendeVel.Utilities { internal static class NamespaceAnchor { } }
namespace FendeVel.Utilities.Threading { internal static class NamespaceAnchor { } }
namespace FendeVel.Utilities.Operations { internal static class NamespaceAnchor { } }
namespace FendeVel.Utilities.Managers { internal static class NamespaceAnchor { } }
namespace FendeVel.Foundation { internal static class NamespaceAnchor { } }
namespace FendeVel.Scripting { internal static class NamespaceAnchor { } }
namespace FendeVel.QltyKB { internal static class NamespaceAnchor { } }
namespace FendeVel.DataManagement { internal static class NamespaceAnchor { } }
