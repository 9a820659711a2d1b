using Northwoods.Go;

namespace ElveZa
{
    /// <summary>
    /// The side of a flow-diagram node at which a port's links leave or arrive (the link spots of
    /// MultiPortNode.AddPort).
    /// </summary>
    internal enum MagnetFlags
    {
        Top = GoObject.TopCenter,
        Right = GoObject.MiddleRight,
        Bottom = GoObject.BottomCenter,
        Left = GoObject.MiddleLeft
    }
}
