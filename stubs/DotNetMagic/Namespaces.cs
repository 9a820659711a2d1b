// Stand-in for the outside UI library (no registry serves the library).
// The parts import these namespaces (docking windows, forms) without using any of their types, so they only
// need to exist: each holds one internal marker type.
namespace Crownwood.DotNetMagic.Docking
{
    internal static class NamespaceMarker
    {
    }
}

namespace Crownwood.DotNetMagic.Forms
{
    internal static class NamespaceMarker
    {
    }
}
