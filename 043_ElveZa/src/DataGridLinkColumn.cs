using System;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace ElveZa
{
	/// <summary>
	/// Custom DataGridTextBoxColumn that supports hyperlinks.
	/// </summary>
	public class DataGridLinkColumn: DataGridTextBoxColumn
	{
		#region Private vars

		private DataGrid dataGrid;
		private int currentRow = -1;

		#endregion

		#region Events/Delegates

		/// <summary>
		/// Defines a delegate used for firing the LinkColumnClicked event.
		/// </summary>
		public delegate void LinkColumnClickedEventHandler(string hyperlink);

		/// <summary>
		/// Occurs when a hyperlink in the grid column is clicked.
		/// </summary>
		public event LinkColumnClickedEventHandler LinkColumnClicked;

		/// <summary>
		/// Occurs when the user's mouse cursor hovers over a new row of the grid.
		/// </summary>
		public event MouseEventHandler LinkColumnMouseHover;

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes an instance of the DataGridLinkColumn class.
		/// </summary>
		/// <param name="dataGrid">A reference to the parent datagrid.</param>
		public DataGridLinkColumn(DataGrid dataGrid): base()
		{
			// Both grid handlers stay attached for as long as the grid exists. Every link column
			// on the grid receives every mouse event.
			this.dataGrid = dataGrid;
			// hook the dataGrid mouse events up to event handlers within this class
			this.dataGrid.MouseMove += new MouseEventHandler(OnGridMouseMove);
			this.dataGrid.MouseUp  += new MouseEventHandler(OnGridMouseUp);
		}
		#endregion

		#region Paint method

		/// <summary>
		/// Updates the column overriding the Paint method.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1502:AvoidExcessiveComplexity")]
		protected override void Paint(System.Drawing.Graphics g,
			System.Drawing.Rectangle bounds,
			System.Windows.Forms.CurrencyManager source,
			int rowNum,
			System.Drawing.Brush backBrush,
			System.Drawing.Brush foreBrush,
			bool alignToRight)
		{
            g.FillRectangle(backBrush, bounds);
            // The cell value is read by rowNum from the view behind the current row. An empty
            // value leaves the cell blank after the background fill.
            string text = (((DataRowView)source.Current).DataView)[rowNum].Row[this.MappingName].ToString();
            if (!text.Equals(string.Empty))
            {
                Assembly asm = this.GetType().Assembly;
                // If the embedded icon resource exists, the icon is drawn instead of the text.
                // Otherwise the text is drawn in blue and underlined on the hovered row.
                System.IO.Stream manifestStream = asm.GetManifestResourceStream("ElveZa.Images.AlarmHelp.gif");
                if (manifestStream != null)
                {
                    using (manifestStream)
                    using (Image image = Image.FromStream(manifestStream))
                    {
                        // The icon is a square 10 px shorter than the cell, offset 10 px right and 5
                        // px down. For example, a 30x100 cell gives a 20x20 icon.
                        bounds.Height -= 10;
                        bounds.Width = bounds.Height;
                        bounds.X += 10;
                        bounds.Y += 5;
                        g.DrawImage(image, bounds);
                    }
                }
                else
                {
                    Font tempFont = this.DataGridTableStyle.DataGrid.Font;
                    // A new font is built on every paint so the underline follows the hover row.
                    using (Font newFont = new Font(tempFont.FontFamily.Name, tempFont.Size, (currentRow == rowNum) ? FontStyle.Underline : FontStyle.Regular))
                        g.DrawString(text, newFont, System.Drawing.Brushes.Blue, bounds);
                }
            }
		}

		#endregion

		#region Edit method

		/// <summary>
		/// Edits the column overriding the base Edit method.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1801:ReviewUnusedParameters", MessageId = "cellIsVisible")]
		protected override void Edit(System.Windows.Forms.CurrencyManager source,
											  int rowNum,
											  System.Drawing.Rectangle bounds,
											  bool readOnly,
											  string instantText,
											  bool cellIsVisible)
		{
			// ignore - we are disabling editing
		}

		#endregion

		#region Event Handlers

		/// <summary>
		/// Handles the grid's MouseMove event.
		/// </summary>
		void OnGridMouseMove(System.Object sender,
															System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				if (this.dataGrid != null)
				{
					// This is reset on every move, so moving off this column clears the underline.
					currentRow = -1;
					DataGrid.HitTestInfo info = this.dataGrid.HitTest(e.X, e.Y);
					if (info.Type == DataGrid.HitTestType.Cell)
						if (this.MappingName == this.DataGridTableStyle.GridColumnStyles[info.Column].MappingName)
							currentRow = info.Row;
					if (LinkColumnMouseHover != null)
						LinkColumnMouseHover(sender, e);
					// The whole column is repainted so the underline can move from the old row to
					// the new one.
					this.Invalidate();
				}
			}
			catch (Exception x)
			{
				TraceLog.WriteException(x);
			}
		}

		/// <summary>
		/// Handles the grid's MouseUp event.
		/// </summary>
		void OnGridMouseUp(System.Object sender,
															System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				if (this.dataGrid != null)
				{
					DataGrid.HitTestInfo info = this.dataGrid.HitTest(e.X, e.Y);
					if (info.Type == DataGrid.HitTestType.Cell)
						if (this.MappingName == this.DataGridTableStyle.GridColumnStyles[info.Column].MappingName)
						{
							// The row is looked up through the grid's own binding, the same way
							// Paint reads it.
							CurrencyManager cm = (CurrencyManager)this.dataGrid.BindingContext[this.dataGrid.DataSource, this.dataGrid.DataMember];
							string text = (((DataRowView)cm.Current).DataView)[info.Row].Row[this.MappingName].ToString();

							// Empty cells show nothing, so clicking them raises no event.
							if (text != "" && LinkColumnClicked != null)
								LinkColumnClicked(text);
						}
				}
			}
			catch (Exception x)
			{
				TraceLog.WriteException(x);
			}
		}
		#endregion
	}
}
