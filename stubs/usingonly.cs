// Stands in for the assets that the files name only in `using` lines (a convex hull library, a
// triangulation library, a glTF importer, a crypto helper): nothing of them is used.
// A namespace is only seen by another assembly through a type in it, hence one empty placeholder each.
namespace MIConvexHull { class Placeholder { } }
namespace TriangleNet.Geometry { class Placeholder { } }
namespace TriangleNet.Meshing { class Placeholder { } }
namespace Siccity.GLTFUtility { class Placeholder { } }
namespace crypto { class Placeholder { } }
