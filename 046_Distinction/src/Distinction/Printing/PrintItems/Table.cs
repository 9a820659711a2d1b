using System;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Drawing;
using System.Windows.Forms.Design;
using System.Resources;
using Distinction.Printing;
using Distinction.Printing.PrintItems;

namespace Distinction.Printing.PrintItems
{
    /// <summary>
    /// A table which will print itself on the document. A table is a group of data in rows and columns
    /// </summary>
    /// <remarks>If the rows of the table cannot fit within the space left on the page then the table will spill
    /// over on the next page.</remarks>
    public class Table : PrintItemBase
    {
        #region Private variables

        int iRowsPrinted = 0;

        Font fontHeader = null;

        ColumnDescription[] aColumns = null;

        string[][] aRows = null;

        bool bIsPercentage = false;

        #endregion

        #region Properties

        internal int RowPrinted 
        { 
            get { return iRowsPrinted; }
            set { iRowsPrinted = value;}
        }
        /// <summary>
        /// Font for header
        /// </summary>
        public Font HeaderFont
        {
            get { return fontHeader;}
            set{ fontHeader = value;}
        }

        /// <summary>
        /// The columns of the table
        /// </summary>
        public ColumnDescription[] Columns 
        {
            get {return aColumns;}
            set {aColumns = value;}
        }

        /// <summary>
        /// The rows of the table. The first row will be the header.
        /// </summary>
        public string[][] Rows 
        {
            get {return aRows;}
            set {aRows= value;}
        }

        /// <summary>
        /// Set to TRUE if the width of the table is a percentage of the page in which it gets printed
        /// </summary>
        public bool IsPercentage
        { 
            get { return bIsPercentage;} 
            set{ bIsPercentage = value;} 
        }

        #endregion

        internal Table(DocumentPrinter printer)
            : base(printer)
        {
            fontHeader = Font;
        }

        internal override void Print(Graphics gr, RectangleF spaceToDraw, PrintPageEventArgs e)
        {
            float fPageWidth = Width;
            if (IsPercentage)   //The column widths are relative shares of the width of the table
            {
                float fTotalWidth = 0;
                for (int i = 0; i < Columns.Length; ++i)
                    fTotalWidth += Columns[i].Width;
                // Each share is Width / total * table width; e.g. widths 1 and 3 on a 400-wide
                // table give 100 and 300. A total of zero divides by zero.
                for (int i = 0; i < Columns.Length; ++i)
                    Columns[i].ActualWidth = (float)((Columns[i].Width / (fTotalWidth / 100d)) * fPageWidth / 100d);
            }
            else
            {
                for (int i = 0; i < Columns.Length; ++i)
                    Columns[i].ActualWidth = Columns[i].Width;
            }

            //Check if the calculated width of the column is large enough for the content of that column
            for (int j = 0; j < Columns.Length; ++j)
            {
                // A column is skipped only when both its body and its header are fixed; otherwise
                // the rows to measure are narrowed below.
                if (!Columns[j].IsFix || !Columns[j].IsHeaderFix) //Fix width field don't need recalculation
                {
                    // Rows[0] is the header, so by default only the header row is measured; a
                    // non-fixed body extends the search to every row and a non-fixed header starts
                    // it at row 0.
                    int nFirst = 1;         //Row where to start searching for the item
                    int nLast = 1;          //Row where to stop searching for the item
                    if (!Columns[j].IsFix)
                        nLast = Rows.Length;
                    if (!Columns[j].IsHeaderFix)
                        nFirst = 0;
                    for (int i = nFirst; i < nLast; ++i)
                    {
                        SizeF s = gr.MeasureString(Rows[i][j],
                            i == 0 ? this.HeaderFont : this.Font, int.MaxValue);

                        if (Columns[j].ActualWidth < s.Width)
                        {
                            // One unit is added after rounding so the widened column ends up
                            // strictly wider than the measured text.
                            int nDifference = (int)Math.Round((s.Width - Columns[j].ActualWidth), 0, MidpointRounding.ToEven) + 1;
                            //wile we increase with the difference, we have to lower the other columns 
                            float fColumnsPercentage = 0f; //sum of the decrease percentages of the other columns
                            foreach (ColumnDescription column in Columns)
                                if (column != Columns[j])
                                    fColumnsPercentage += column.DecreasePercentage;
                            float fTotalDecrease = 0;
                            foreach (ColumnDescription column in Columns)
                                if (column != Columns[j])
                                {
                                    // The shortfall is split over the other columns in proportion
                                    // to DecreasePercentage, each share truncated then raised by
                                    // one, so the total taken is at least the shortfall. E.g. a
                                    // shortfall of 10 over two columns at 30 and 70 takes 4 and 8,
                                    // so this column grows by 12. If every other
                                    // DecreasePercentage is zero, no column gives up anything.
                                    int nDecrease = fColumnsPercentage == 0 ? 0 : (int)(column.DecreasePercentage * nDifference / 100d / (fColumnsPercentage / 100d)) + 1;
                                    column.ActualWidth = column.ActualWidth - nDecrease;
                                    fTotalDecrease += nDecrease;
                                }
                            // The column grows by exactly what the others lost, so the sum of the
                            // widths stays the same.
                            Columns[j].ActualWidth = Columns[j].ActualWidth + fTotalDecrease;
                        }
                    }
                }
            }

            //Now print the rows of the table
            int nTotalHigh = 0; //Total height of the table already printed
            // Starts at RowPrinted so that a table that ran out of space continues on the next
            // page with the first row not yet drawn.
            for (int i = RowPrinted; i < Rows.Length; ++i)
            {
                //Check if the rows fits in the rectangle to draw
                float fRowHeight = GetRowHeight(gr, Columns, i, Rows[i],
                    i == 0 ? this.HeaderFont : this.Font);
                // The row must fit strictly; a row as tall as the remaining space goes to the next
                // page.
                if (spaceToDraw.Height - nTotalHigh > fRowHeight)
                {
                    nTotalHigh += DrawTableRow(gr, new PointF(spaceToDraw.X, spaceToDraw.Y + nTotalHigh), Columns, 
                        i, Rows[i], i == 0 ? this.HeaderFont : this.Font);
                    RowPrinted++;
                }
                else
                {
                    // HeightRequired tells the caller how much space the next row needs before the
                    // table can continue.
                    HeightUsed = nTotalHigh;
                    HeightRequired = fRowHeight;
                    return;
                }
            }
            // RowPrinted goes back to zero so that a later print starts again from the header.
            PrintingFinished = true;
            RowPrinted = 0;
            HeightUsed = nTotalHigh;
        }

        private int DrawTableRow(Graphics g, PointF position, ColumnDescription[] columns, int row, string[] cells, Font font)
        {
            float fSizefactor = 1;
            if (g.PageUnit == GraphicsUnit.Pixel)
                fSizefactor *= g.DpiY / 100;
            StringFormat format = new StringFormat();

            //Calculate the height of the row
            format.LineAlignment = StringAlignment.Center;
            float fHigh = 0;
            int nCell = 0;
            for (nCell = 0; nCell < cells.Length; ++nCell)
            {
                // Text is measured against the column width plus one so that wrapping matches the
                // cell in which it is drawn.
                SizeF s = g.MeasureString(cells[nCell], font, (int)columns[nCell].ActualWidth + 1);
                if (s.Height > fHigh)
                    fHigh = s.Height;
            }
            // The height is cut to whole units to match the integer height that is returned and
            // added to the running total.
            RectangleF cellRect = new RectangleF(position.X, position.Y, 0, (int)(fHigh));
            for (int i = 0; i < cells.Length; ++i)
            {
                cellRect.Width = columns[i].ActualWidth;
                //Draw the content rectangle
                g.DrawRectangle(new Pen(Color, 1 * fSizefactor), new Rectangle((int)cellRect.X, (int)cellRect.Y, (int)cellRect.Width, (int)cellRect.Height));
                //Get the alignment
                if (row == 0)
                    format.Alignment = columns[i].HeaderVerticalAlignment;
                else
                    format.Alignment = columns[i].VerticalAlignment;
                //Replace some pre-defined strings
                string txt = cells[i];
                if (txt != null)
                    txt = txt.Replace(@"{instance}", this.DocumentPrinter.CurrentInstance.ToString());
                g.DrawString(txt, font, Brushes.Black, cellRect, format);
                // Cells are placed one after another from the row's left edge, each as wide as its
                // ActualWidth.
                cellRect.X += cellRect.Width;
            }
            return (int)fHigh;
        }

        private float GetRowHeight(Graphics g, ColumnDescription[] columns, int row, string[] cells, Font font)
        {
            //Calculate the height of the row
            float fHigh = 0;
            for (int i = 0; i < cells.Length; ++i)
            {
                // This must measure the same way as DrawTableRow, or the fit check will disagree
                // with the height that is drawn.
                SizeF s = g.MeasureString(cells[i], font, (int)columns[i].ActualWidth + 1);
                if (s.Height > fHigh)
                    fHigh = s.Height;
            }
            return fHigh;
        }

        /// <summary>
        /// Resets the value for a fresh print. You normaly don't use this methode since it's being called by the 
        /// DocumentPrinter when calling PrintDocument.Print()
        /// </summary>
        internal override void ResetItem()
        {
            RowPrinted = 0;
            base.ResetItem();
        }
    }
}
