using System.Drawing;
using System.Runtime.InteropServices;

namespace ElveZa
{
	/// <summary>
	/// Header control messages (HDM_FIRST = 0x1200).
	/// </summary>
	public enum HDMessages
	{
		HDM_FIRST       = 0x1200,
		HDM_LAYOUT      = HDM_FIRST + 5,
		HDM_HITTEST     = HDM_FIRST + 6,
		HDM_GETITEMRECT = HDM_FIRST + 7
	}

	/// <summary>
	/// List view messages (LVM_FIRST = 0x1000).
	/// </summary>
	public enum LVMessages
	{
		LVM_FIRST     = 0x1000,
		LVM_GETHEADER = LVM_FIRST + 31
	}

	/// <summary>
	/// Window messages a list view header handles.
	/// </summary>
	public enum ListViewHeaderMsgs
	{
		WM_PAINT       = 0x000F,
		WM_ERASEBKGND  = 0x0014,
		WM_LBUTTONDOWN = 0x0201,
		WM_LBUTTONUP   = 0x0202
	}

	/// <summary>
	/// General window messages.
	/// </summary>
	public enum WindowMessages
	{
		WM_DRAWITEM = 0x002B,
		WM_SETFONT  = 0x0030
	}

	/// <summary>
	/// Owner-drawn control types (DRAWITEMSTRUCT.CtlType).
	/// </summary>
	public enum ListViewOwnerDrawItemMsgs
	{
		ODT_HEADER = 100
	}

	/// <summary>
	/// Where an HDM_HITTEST point lies (HDHITTESTINFO.flags).
	/// </summary>
	public enum HDHitTestInfoFlags
	{
		HHT_NOWHERE      = 0x0001,
		HHT_ONHEADER     = 0x0002,
		HHT_ONDIVIDER    = 0x0004,
		HHT_ONDIVOPEN    = 0x0008,
		HHT_ABOVE        = 0x0100,
		HHT_BELOW        = 0x0200,
		HHT_TORIGHT      = 0x0400,
		HHT_TOLEFT       = 0x0800
	}

	/// <summary>
	/// The HDM_HITTEST argument: the point to test in, the flags and item index out.
	/// </summary>
	[StructLayout( LayoutKind.Sequential )]
	public struct HDHITTESTINFO
	{
		public Point pt;
		public int flags;
		public int iItem;
	}
}
