/*
 * Lays out and prints a bordered text table that can span several pages. Each Print call first
 * derives every column's ActualWidth from Width. It then widens columns whose text does not fit by
 * taking width from the other columns. Finally it draws rows from RowPrinted onward until the page
 * space runs out. RowPrinted carries the resume point between calls and returns to zero when the
 * last row is drawn or on ResetItem.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;

namespace Distinction.Printing.PrintItems
{
	/// <summary>
	/// Represents how a table should be printed. You can define the width and alignment of each column, 
	/// width the column width can be an absolute value or a percentage of the available width.
	/// </summary>
    public class Table : PrintItemBase
    {
        #region Private fields
        /// <summary>
        /// Index of the next row to draw; it survives between Print calls so a table cut off at a
        /// page end resumes at that row.
        /// </summary>
        internal int RowPrinted { get; set; }
        #endregion

        #region Properties
        public Font HeaderFont { get; set; }
        public ColumnDescription[] Columns { get; set; }
        /// <summary>
        /// Cell text indexed as Rows[row][column], with row 0 as the header drawn in HeaderFont.
        /// Each row is expected to hold one entry per column, since cells and columns are indexed
        /// by the same position.
        /// </summary>
        public string[][] Rows { get; set; }
        /// <summary>
        /// When true, column Width values are relative weights scaled to the item's Width rather
        /// than absolute sizes.
        /// </summary>
        public bool IsPercentage { get; set; }
        #endregion

        internal Table(DocumentPrinter printer)
			: base(printer)
		{
            // Header text takes the body font as it is at construction; assigning Font later does
            // not change HeaderFont.
            HeaderFont = this.Font;
		}

        #region Override methods

        internal override void Print(Graphics gr, RectangleF spaceToDraw, PrintPageEventArgs e)
        {
            float totalWidth = this.Width;

            if (IsPercentage)
            {
                float widths = 0;
                for (int j = 0; j < this.Columns.Length; j++)
                {
                    widths += this.Columns[j].Width;
                }

                for (int j = 0; j < this.Columns.Length; j++)
                {
                    // Each weight is normalized against the sum and scaled to the item's width:
                    // weights 1, 1 and 2 with Width 400 give a sum of 4, so the last column gets 2
                    // / 0.04 * 400 / 100 = 200 and the others 100 each.
                    this.Columns[j].ActualWidth = (float)(this.Columns[j].Width / (widths / 100d) * totalWidth / 100.0d);
                }
            }
            else
            {
                for (int j = 0; j < this.Columns.Length; j++)
                {
                    // ActualWidth is rebuilt from Width on every call, so width moved between
                    // columns below never builds up across pages.
                    this.Columns[j].ActualWidth = this.Columns[j].Width;
                }
            }

            for (int j = 0; j < this.Columns.Length; j++)
            {
                // A column is checked for overflow unless both IsFix and IsHeaderFix are set.
                // IsFix limits the check to the header row and IsHeaderFix skips the header, so
                // IsFix alone checks only row 0 and IsHeaderFix alone checks only body rows.
                if (!Columns[j].IsFix || !this.Columns[j].IsHeaderFix)
                {
                    int i = 1;
                    int rowCount = 1;
                    if (!Columns[j].IsFix)
                    {
                        rowCount = Rows.Length;
                    }

                    if (!this.Columns[j].IsHeaderFix)
                    {
                        i = 0;
                    }

                    for (; i < rowCount; i++)
                    {
                        // Measured with an unbounded width, so this is the single-line width of
                        // the text.
                        SizeF meatSize = gr.MeasureString(Rows[i][j], i == 0 ? HeaderFont : Font, int.MaxValue);
                        if (this.Columns[j].ActualWidth < meatSize.Width)
                        {
                            // Shortfall rounded and padded by one unit: text 130.4 wide in a
                            // 100-wide column gives 30 + 1 = 31.
                            int extraWidth = (int)(Math.Round(meatSize.Width - this.Columns[j].ActualWidth, 0, MidpointRounding.ToEven)) + 1;

                            float decreasePercentages = 0;
                            foreach (ColumnDescription columnDescription in Columns)
                            {
                                if (columnDescription != this.Columns[j])
                                {
                                    decreasePercentages += columnDescription.DecreasePercentage;
                                }
                            }

                            float totalDecreasedWidth = 0;
                            foreach (ColumnDescription columnDescription in Columns)
                            {
                                if (columnDescription != this.Columns[j])
                                {
                                    // Each other column gives up its DecreasePercentage share of
                                    // the shortfall, plus one unit; if all those percentages are
                                    // zero no column gives up anything.
                                    int decreasedWidth = decreasePercentages == 0 ? 0 : (int)(columnDescription.DecreasePercentage * extraWidth / 100d / (decreasePercentages / 100d)) + 1;
                                    // With a shortfall of 31 and two other columns at 20 and 60
                                    // percent (sum 80), they give up 7.75 -> 7 + 1 = 8 and 23.25
                                    // -> 23 + 1 = 24, 32 in total.
                                    columnDescription.ActualWidth -= decreasedWidth;
                                    totalDecreasedWidth += decreasedWidth;
                                }
                            }

                            // The overflowing column gains exactly what the others lost, so the
                            // total width is unchanged; a later overflow in another column may
                            // take some of it back.
                            Columns[j].ActualWidth += totalDecreasedWidth;
                        }
                    }
                }
            }

            int totalHeight = 0;
            // Starting at RowPrinted means a continuation page draws only the remaining rows; the
            // header row is drawn only when printing starts at row 0.
            for (int i = this.RowPrinted; i < Rows.Length; i++)
            {
                float height = GetRowHeight(gr, Columns, i, Rows[i], i == 0 ? HeaderFont : Font);
                // A row is drawn only if it fits strictly inside the remaining height; a row is
                // never split across pages.
                if (spaceToDraw.Height - totalHeight > height)
                {
                    totalHeight += DrawTableRow(gr, new PointF(spaceToDraw.X, spaceToDraw.Y + totalHeight), Columns, i, Rows[i], i == 0 ? HeaderFont : Font);
                    RowPrinted++;
                }
                else
                {
                    // Returns without setting PrintingFinished and reports the height drawn and
                    // the height of the row that did not fit, so the caller can continue on a new
                    // page.
                    this.HeightUsed = totalHeight;
                    this.HeightRequired = height;
                    return;
                }
            }

            // All rows are drawn, so RowPrinted goes back to zero and the table can be printed
            // again from the start.
            this.PrintingFinished = true;
            this.RowPrinted = 0;
            this.HeightUsed = totalHeight;
        }

        private int DrawTableRow(Graphics g, PointF position, ColumnDescription[] columns, int row, string[] cells, Font font)
        {
            // Draws one row of cell borders and text at position and returns the row height
            // truncated to an integer, which Print adds to its running height. In pixel units the
            // pen width is scaled by DpiY / 100.
            float scaleFactor = 1.0f;
            if (g.PageUnit == GraphicsUnit.Pixel)
            {
                // Scaling purposes, values in MM coordinates
                scaleFactor *= g.DpiY / 100.0f;
            }

            StringFormat format = new StringFormat();
            // Text is centred vertically in each cell.
            format.LineAlignment = StringAlignment.Center;
            float maxHeight = 0;
            for (int i = 0; i < cells.Length; i++)
            {
                // Uses the same measurement as GetRowHeight, so the tallest wrapped cell sets the
                // row height checked in Print.
                SizeF cellSize = g.MeasureString(cells[i], font, (int)(columns[i].ActualWidth + 1));
                if (cellSize.Height > maxHeight)
                {
                    maxHeight = cellSize.Height;
                }
            }
            RectangleF cell = new RectangleF(position.X, position.Y, 0, (int)maxHeight);
            for (int i = 0; i < cells.Length; i++)
            {
                cell.Width = columns[i].ActualWidth;
                g.DrawRectangle(new Pen(this.Color, 1.0f * scaleFactor), new Rectangle((int)cell.X, (int)cell.Y, (int)cell.Width, (int)cell.Height));

                if (row == 0)
                {
                    format.Alignment = columns[i].HeaderVerticalAlignment;
                }
                else
                {
                    format.Alignment = columns[i].VerticalAlignment;
                }
                string content = cells[i];
                if (content != null)
                {
                    // The {instance} placeholder is replaced with the printer's CurrentInstance;
                    // null cells are drawn as they are.
                    content = content.Replace("{instance}", this.DocumentPrinter.CurrentInstance.ToString());
                }
                g.DrawString(content, font, Brushes.Black, cell, format);

                // Cells are laid left to right, each starting where the previous one ended.
                cell.X += cell.Width;
            }

            return (int)maxHeight;
        }

        /// <summary>
        /// Returns the height of the tallest cell wrapped to its column's ActualWidth plus one
        /// unit, without drawing anything.
        /// </summary>
        private float GetRowHeight(Graphics g, ColumnDescription[] columns, int row, string[] cells, Font font)
        {
            float maxHeight = 0;
            for (int i = 0; i < cells.Length; i++)
            {
                SizeF cellSize = g.MeasureString(cells[i], font, (int)(columns[i].ActualWidth + 1));
                if (cellSize.Height > maxHeight)
                {
                    maxHeight = cellSize.Height;
                }
            }

            return maxHeight;
        }

        internal override void ResetItem()
        {
            // Clearing RowPrinted makes a restarted print begin at the header row again.
            this.RowPrinted = 0;
            base.ResetItem();
        }
        #endregion
    }
}
