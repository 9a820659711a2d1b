namespace ElveZa
{
    /// <summary>
    /// OCM
    /// </summary>
    public enum OCM
    {
        /// <summary>
        /// OCM__BASE
        /// </summary>
        OCM__BASE = 0x2000,

        /// <summary>
        /// OCM_COMMAND
        /// </summary>
        OCM_COMMAND       = OCM__BASE + 273,  // WM_COMMAND

        /// <summary>
        /// OCM_CTLCOLORBTN
        /// </summary>
        OCM_CTLCOLORBTN   = OCM__BASE + 309,  // WM_CTLCOLORBTN

        /// <summary>
        /// OCM_CTLCOLOREDIT
        /// </summary>
        OCM_CTLCOLOREDIT  = OCM__BASE + 307,  // WM_CTLCOLOREDIT

        /// <summary>
        /// OCM_CTLCOLORDLG
        /// </summary>
        OCM_CTLCOLORDLG   = OCM__BASE + 310,  // WM_CTLCOLORDLG

        /// <summary>
        /// OCM_CTLCOLORLISTBOX
        /// </summary>
        OCM_CTLCOLORLISTBOX   = OCM__BASE + 308,  // WM_CTLCOLORLISTBOX

        /// <summary>
        /// OCM_CTLCOLORMSGBOX
        /// </summary>
        OCM_CTLCOLORMSGBOX    = OCM__BASE + 306,  // WM_CTLCOLORMSGBOX

        /// <summary>
        /// OCM_CTLCOLORSCROLLBAR
        /// </summary>
        OCM_CTLCOLORSCROLLBAR = OCM__BASE + 311,  // WM_CTLCOLORSCROLLBAR

        /// <summary>
        /// OCM_CTLCOLORSTATIC
        /// </summary>
        OCM_CTLCOLORSTATIC    = OCM__BASE + 312,  // WM_CTLCOLORSTATIC

        /// <summary>
        /// OCM_CTLCOLOR
        /// </summary>
        OCM_CTLCOLOR      = OCM__BASE + 25,

        /// <summary>
        /// OCM_DRAWITEM
        /// </summary>
        OCM_DRAWITEM      = OCM__BASE + 43,   // WM_DRAWITEM

        /// <summary>
        /// OCM_MEASUREITEM
        /// </summary>
        OCM_MEASUREITEM   = OCM__BASE + 44,  // WM_MEASUREITEM

        /// <summary>
        /// OCM_DELETEITEM
        /// </summary>
        OCM_DELETEITEM    = OCM__BASE + 45,   // WM_DELETEITEM

        /// <summary>
        /// OCM_VKEYTOITEM
        /// </summary>
        OCM_VKEYTOITEM    = OCM__BASE + 46,   // WM_VKEYTOITEM

        /// <summary>
        /// OCM_CHARTOITEM
        /// </summary>
        OCM_CHARTOITEM    = OCM__BASE + 47,   // WM_CHARTOITEM

        /// <summary>
        /// OCM_COMPAREITEM
        /// </summary>
        OCM_COMPAREITEM   = OCM__BASE + 57,  // WM_COMPAREITEM

        /// <summary>
        /// OCM_HSCROLL
        /// </summary>
        OCM_HSCROLL       = OCM__BASE + 276,   // WM_HSCROLL

        /// <summary>
        /// OCM_VSCROLL
        /// </summary>
        OCM_VSCROLL       = OCM__BASE + 277,   // WM_VSCROLL

        /// <summary>
        /// OCM_PARENTNOTIFY
        /// </summary>
        OCM_PARENTNOTIFY  = OCM__BASE + 528,  // WM_PARENTNOTIFY

        /// <summary>
        /// OCM_NOTIFY
        /// </summary>
        OCM_NOTIFY        = OCM__BASE + 78     // WM_NOTIFY
    }
}
