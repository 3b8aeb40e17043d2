// Stand-in for the host CAD system's .NET API: namespaces that src/ imports but takes nothing from.
namespace Autodesk.AdvanceSteel.Connection { public static class Placeholder { } }
namespace Autodesk.AdvanceSteel.DotNetRoots.Location { public static class Placeholder { } }
namespace Autodesk.AdvanceSteel.DrawingDesign { public static class Placeholder { } }
namespace Autodesk.AdvanceSteel.Geometry { public static class Placeholder { } }
namespace Autodesk.AdvanceSteel.Topology { public static class Placeholder { } }
namespace Autodesk.AutoCAD.Internal { public static class Placeholder { } }
