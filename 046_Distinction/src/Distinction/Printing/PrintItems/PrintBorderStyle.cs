using System.Windows.Forms;
using System.Drawing.Printing;
using System.Windows.Forms.Design;
using System.Resources;

namespace Distinction.Printing.PrintItems
{
	/// <summary>
	/// The style of border being printed around the printitem
	/// </summary>
	public enum PrintBorderStyle
	{
		/// <summary>
		/// No border
		/// </summary>
		None = 0,
		/// <summary>
		/// Border on top
		/// </summary>
		Top = 1,
		/// <summary>
		/// Border on bottom
		/// </summary>
		Bottom = 2,
		/// <summary>
		/// Border on the left
		/// </summary>
		Left = 4,
		/// <summary>
		/// Border on the right
		/// </summary>
		Right = 8,
	}

}
