/*
 * Declares managed counterparts of Win32 owner-draw and custom-draw types: the DRAWITEMSTRUCT
 * layout and the CDIS, CDDS and CDRF flag values used in paint notifications.
 */
using System;
using System.Windows.Forms;

namespace ElveZa
{
	/// <summary>
	/// C# structs lay out sequentially by default, so the field order here must match the native
	/// structure.
	/// </summary>
	public struct DRAWITEMSTRUCT
	{
		public Int32 ctrlType;
		public Int32 ctrlID;
		public Int32 itemID;
		public Int32 itemAction;
		public Int32 itemState;
		public IntPtr hwnd;
		public IntPtr hdc;
		public RECT rcItem;
		public IntPtr itemData;
	}

	public enum CDIS : int
	{
		CDIS_SELECTED     = 0x0001,
		CDIS_DEFAULT      = 0x0020,	
	}

	public enum CDDS : int
	{
		CDDS_PREPAINT           = 0x00000001,
		CDDS_POSTPAINT          = 0x00000002,
		CDDS_PREERASE           = 0x00000003,
		CDDS_POSTERASE          = 0x00000004,
		CDDS_ITEM               = 0x00010000,
		/// <summary>
		/// Item stages combine the item bit with a base stage: CDDS_ITEMPREPAINT is 0x00010000 |
		/// 0x1 = 0x00010001.
		/// </summary>
		CDDS_ITEMPREPAINT       = (CDDS_ITEM | CDDS_PREPAINT),
		CDDS_ITEMPOSTPAINT      = (CDDS_ITEM | CDDS_POSTPAINT),
		CDDS_ITEMPREERASE       = (CDDS_ITEM | CDDS_PREERASE),
		CDDS_ITEMPOSTERASE      = (CDDS_ITEM | CDDS_POSTERASE),
		CDDS_SUBITEM            = 0x00020000
	}

	 public enum CDRF : int
	{
		CDRF_DODEFAULT          = 0x00000000,
		CDRF_NEWFONT            = 0x00000002,
		CDRF_SKIPDEFAULT        = 0x00000004,
		CDRF_NOTIFYPOSTPAINT    = 0x00000010,
		CDRF_NOTIFYITEMDRAW     = 0x00000020
	}
}
