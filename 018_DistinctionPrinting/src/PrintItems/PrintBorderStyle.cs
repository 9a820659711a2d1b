/*
 * Power-of-two values let border sides be combined with bitwise OR.
 */
using System;

namespace Distinction.Printing.PrintItems
{
    [Serializable]
    public enum PrintBorderStyle
    {
        None = 0,
        Top = 1,
        Bottom = 2,
        Left = 4,
        Right = 8,
    }
}
