/*
 * Makes a read-only DataGrid column that draws each non-empty cell value as a link: an embedded
 * help icon if that resource is found, otherwise blue text underlined under the mouse. Mouse
 * handlers on the owning grid track the hovered row for the underline. When the mouse is released
 * over a cell of this column, they raise LinkColumnClicked with that cell's value.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using Crownwood.DotNetMagic.Common;

namespace ElveZa
{
	/// <summary>
	/// Data grid column that shows a clickable link for each row.
	/// </summary>
	public class DataGridLinkColumn : DataGridTextBoxColumn
	{
		private DataGrid dataGrid;
		/// <summary>
		/// Row under the mouse in this column, or -1 when the mouse is elsewhere; Paint underlines
		/// only this row.
		/// </summary>
		int currentRow = -1;

		public DataGridLinkColumn(DataGrid dataGrid)
		{
			this.dataGrid = dataGrid;

			this.dataGrid.MouseMove += new System.Windows.Forms.MouseEventHandler(this.dataGrid_MouseMove);
			this.dataGrid.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dataGrid_MouseUp);
		}

		protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight)  
		{
			g.FillRectangle(backBrush, bounds);
			// The value is read through the current row's DataView at rowNum, so rows follow that
			// view's sort and filter.
			String hyperlink = ((System.Data.DataRowView)(source.Current)).DataView[rowNum].Row[this.MappingName].ToString();
			if(!hyperlink.Equals(string.Empty))
			{
				System.Reflection.Assembly thisAssembly = this.GetType().Assembly;
				System.IO.Stream stream = thisAssembly.GetManifestResourceStream("ElveZa.Images.AlarmHelp.gif");
				if(stream != null)
				{
					Image image = Image.FromStream(stream);
					// The icon is a square inset into the cell: a 100 by 22 cell at (0,0) gives a
					// 12 by 12 image at (10,5).
					bounds.Height -= 10;
					bounds.Width = bounds.Height;
					bounds.X += 10;
					bounds.Y += 5;
					g.DrawImage(image, bounds);
					image.Dispose();
					stream.Dispose();
				}
				else
				{
					Font oldFont = this.DataGridTableStyle.DataGrid.Font;
					// Only the hovered row gets the underlined font.
					using (Font hoverFont = new Font(oldFont.FontFamily.Name, oldFont.Size, currentRow == rowNum ? FontStyle.Underline : FontStyle.Regular))
						g.DrawString(hyperlink, hoverFont, Brushes.Blue, bounds);  
				}
			}
		}  
		/// <summary>
		/// With Edit left empty, no edit box is ever shown for this column.
		/// </summary>
		protected override void Edit(System.Windows.Forms.CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible)  
		{  
			//this code is to enforce read-only.  
		}

		private void dataGrid_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e) 
		{
			try
			{
				if(dataGrid != null) 
				{
					// Reset first so that moving off the column clears the underline.
					currentRow = -1;
					DataGrid.HitTestInfo hti = dataGrid.HitTest(e.X, e.Y);
					if((hti.Type == DataGrid.HitTestType.Cell) && (this.MappingName == this.DataGridTableStyle.GridColumnStyles[hti.Column].MappingName))
						currentRow = hti.Row;

					// Raised on every move over the grid, not only over this column.
					if(LinkColumnMouseHover != null)
						LinkColumnMouseHover(sender, e);

					// Repaints so the underline follows the mouse.
					this.Invalidate();
				}
			}
			catch(Exception exp)
			{
				TraceLog.WriteException(exp);
			}
		}
		private void dataGrid_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e) 
		{
			try
			{
				if(dataGrid != null) 
				{
					DataGrid.HitTestInfo hti = dataGrid.HitTest(e.X, e.Y);
					if((hti.Type == DataGrid.HitTestType.Cell) && (this.MappingName == this.DataGridTableStyle.GridColumnStyles[hti.Column].MappingName))
					{
						// Reads the value through the grid's own binding, the same way Paint does,
						// using the row that was hit.
						CurrencyManager cm = (CurrencyManager)dataGrid.BindingContext[dataGrid.DataSource, dataGrid.DataMember];
						String hyperlink = ((System.Data.DataRowView)(cm.Current)).DataView[hti.Row].Row[this.MappingName].ToString();
						// Empty cells raise no click.
						if(!hyperlink.Equals("") && LinkColumnClicked != null)
							LinkColumnClicked(hyperlink);
					}
				}
			}
			catch(Exception exp)
			{
				TraceLog.WriteException(exp);
			}
		}

		public event LinkColumnClickedEventHandler	LinkColumnClicked;
		public event MouseEventHandler				LinkColumnMouseHover;

		/// <summary>
		/// Receives the text of the clicked cell.
		/// </summary>
		public delegate void LinkColumnClickedEventHandler(String hyperlink);
	}
}
