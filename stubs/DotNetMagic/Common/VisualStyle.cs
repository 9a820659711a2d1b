// Stand-in for the outside UI library's Common namespace (no registry serves the library).
// Written from how the parts use it: the drawing style and the layout direction of menus and tool bars.
namespace Crownwood.DotNetMagic.Common
{
    /// <summary>Drawing style of a menu, tool bar or tab control.</summary>
    public enum VisualStyle
    {
        IDE,
        Office2003,
        System
    }

    /// <summary>Direction in which a menu bar or tool bar lays out its commands.</summary>
    public enum Direction
    {
        Horizontal,
        Vertical
    }
}
