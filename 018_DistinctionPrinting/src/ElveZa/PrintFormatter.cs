/*
 * Specialises DocumentPrinter with a ready-made header and footer and helpers that add text
 * paragraphs and two-dimensional arrays as tables to the body. The title constructor builds a logo
 * with the title centred beside it and a ruled line underneath, and a footer with a timestamp and
 * an overlapping page number; the parameterless constructor leaves both bands empty with heights
 * of 0. Strings come from a reflected GetString call and the logo from a manifest resource of
 * another assembly.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using ElveZa;
using Distinction.Printing;
using Distinction.Printing.PrintItems;

namespace ElveZa
{
    /// <summary>
    /// Formats documents with a standard header and footer for printing in ACQUITY.
    /// </summary>
    public class PrintFormatter : DocumentPrinter
    {
        /// <summary>
        /// Widths for fixed table columns by index; columns past the end of the array get 30.
        /// </summary>
        private float[] fixedColumnWidths = new float[] { 30.0f };

        public PrintFormatter()
        {
        }

        public PrintFormatter(string title)
        {
            // Define header and footer.
            DefineHeader(title);
        }
        /// <summary>
        /// Band heights are set first; the title and the page number use SpaceBefore -1 so
        /// DocumentPrinter draws each on the previous item's line, the title centred across the
        /// logo's height and the page number at the right of the footer text.
        /// </summary>
        private void DefineHeader(string title)
        {
            // Print an image and a title in the header.
            FooterHeight = 30;
            HeaderHeight = 110;
            Bitmap image = LoadBitmap("ElveZa.Images.AboutTalrelor-Logo.gif");
            ImageItem i = CreateImage(image);
            // A quarter inch tall: ImageItem turns 0.25 into 25 units, or 150 pixels on a 600 DPI
            // bitmap.
            i.HeightInInches = .25f;
            i.Color = Color.DarkGray;

            AddHeader(i);

            Paragraph par = CreateParagraph(title);
            par.Font = new Font("Arial", 16, FontStyle.Regular);
            par.Color = Color.DarkGray;
            par.SpaceBefore = -1;
            par.Alignment = ContentAlignment.MiddleCenter;
            AddHeader(par);

            // A single space in a 4 point font with a bottom border acts as a thin rule under the
            // logo line.
            par = CreateParagraph(" ");
            par.Font = new Font("Arial", 4, FontStyle.Regular);
            par.Color = Color.DarkGray;
            par.BorderStyle = PrintBorderStyle.Bottom;

            AddHeader(par);

            CultureInfo culture = System.Globalization.CultureInfo.CurrentUICulture;
            // When the UI culture is the neutral English one, the thread's formatting culture
            // becomes en-US; this stays in effect after the constructor and also shapes the number
            // text in AddTable.
            if (culture.Name == "en")
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
            }
            // The timestamp is taken here, at construction, not when pages print; the resource
            // string is the format pattern with it as argument 0.
            string footerText = string.Format(GetString("PrintDocument_Footer"), DateTime.Now.ToString("G", System.Globalization.CultureInfo.CurrentCulture));

            par = CreateParagraph(footerText);
            par.Alignment = ContentAlignment.BottomLeft;
            par.Font = new Font("Arial", 12, FontStyle.Italic);

            AddFooter(par);

            PageNumberParagraph p = new PageNumberParagraph(this);
            p.SpaceBefore = -1;
            p.Format = GetString("PrintFormatter_PageNumber");
            p.Alignment = ContentAlignment.BottomRight;
            p.Font = new Font("Arial", 12, FontStyle.Italic);
            p.BorderStyle = PrintBorderStyle.Top;

            AddFooter(p);
        }

        /// <summary>
        /// Every AddText overload goes through this one, so the paragraph is already in the body
        /// when its spacing is set; that works because spacing is read only at print time.
        /// </summary>
        public Paragraph AddText(string text, Font f)
        {
            Paragraph p = CreateParagraph(text);
            p.Font = f;

            Add(p);
            return p;
        }

        public Paragraph AddText(float spaceBefore, string text, Font f)
        {
            Paragraph p = AddText(text, f);
            p.SpaceBefore = spaceBefore;
            return p;
        }

        public Paragraph AddText(string text, Font f, float spaceAfter)
        {
            Paragraph p = AddText(text, f);
            p.SpaceAfter = spaceAfter;
            return p;
        }

        public Paragraph AddText(float spaceBefore, string text, Font f, float spaceAfter)
        {
            Paragraph p = AddText(text, f);
            p.SpaceBefore = spaceBefore;
            p.SpaceAfter = spaceAfter;
            return p;
        }

        /// <summary>
        /// Defaults by overload: no rows given means the whole array, no isFix means fixed columns,
        /// and headers are bold except in the row-range overload.
        /// </summary>
        public Table AddTable(Array data, bool isFix)
        {
            return AddTable(data, isFix, true);
        }

        public Table AddTable(Array data, bool isFix, bool boldHeaders)
        {
            return AddTable(data, -1, -1, isFix, boldHeaders);
        }

        public Table AddTable(Array data, int fromRow, int toRow)
        {
            return AddTable(data, fromRow, toRow, true, false);
        }

        /// <summary>
        /// The array is read as [column, row], and row fromRow becomes the table header. Example: a
        /// 3 by 5 array with both bounds -1 gives fromRow 0, toRow 4, RowNo 5 and ColumnNo 3.
        /// Header cells must be strings or null, since they are cast to string.
        /// </summary>
        public Table AddTable(Array data, int fromRow, int toRow, bool isFix, bool boldHeaders)
        {
            Table t = CreateTable();
            t.Font = new Font("Arial", 9, FontStyle.Regular);
            t.HeaderFont = new Font(t.Font, boldHeaders ? FontStyle.Bold : FontStyle.Regular);
            t.IsPercentage = true;
            // Width 0 lets DocumentPrinter widen the table to the margin width when it first
            // prints.
            t.Width = 0;
            if (fromRow < 0) fromRow = 0;
            if (toRow < 0) toRow = data.GetUpperBound(1);
            int RowNo = 1 + toRow - fromRow;
            int ColumnNo = 1 + data.GetUpperBound(0);
            t.Columns = new ColumnDescription[ColumnNo];
            t.Rows = new string[RowNo][];
            List<string> headerRow = new List<string>();
            for (int i = 0; i < ColumnNo; i++)
            {
                string s = (string)data.GetValue(i, fromRow);
                if (s == null)
                    s = string.Empty;
                // Only header cells have the two characters backslash and n turned into line
                // breaks.
                s = s.Replace("\\n", "\n");

                headerRow.Add(s);

                if (isFix)
                {
                    // Fixed columns get their width from FixedColumnWidths; other columns all get
                    // 30 with both fix flags off and a decrease percentage of 50 instead of 100.
                    float fixedWidth = (i < fixedColumnWidths.Length) ? fixedColumnWidths[i] : 30f;

                    t.Columns[i] = new Distinction.Printing.PrintItems.ColumnDescription(
                        fixedWidth,
                        true,
                        true,
                        100,
                        StringAlignment.Near,
                        StringAlignment.Near);
                }
                else
                {
                    t.Columns[i] = new Distinction.Printing.PrintItems.ColumnDescription(
                        30,
                        false,
                        false,
                        50,
                        StringAlignment.Near,
                        StringAlignment.Near);

                }
            }

            t.Rows[0] = headerRow.ToArray();

            // Data rows follow the header, so t.Rows[i] holds array row fromRow + i.
            for (int i = 1; i < RowNo; i++)
            {
                try 
                {
                    List<string> temprow = new List<string>();
                    for (int j = 0; j < ColumnNo; j++)
                    {
                        // Non-string cells are converted to text. GetValue throws past the array
                        // bounds, which ends the copy, leaving the remaining rows null.
                        object cell = data.GetValue(j, fromRow + i);
                        temprow.Add(cell == null ? null : Convert.ToString(cell, CultureInfo.CurrentCulture));
                    }
                    t.Rows[i] = temprow.ToArray();
                }
                catch (Exception)
                { break; }
            }
            t.SpaceAfter = 15;
            Add(t);
            return t;
        }

        public Table AddTable(Array data)
        {
            return AddTable(data, true);
        }

        /// <summary>
        /// Calls the method named GetString on the ElveZa.Utilities type in the assembly containing
        /// Utilities, with no target object and resourceName as argument; a non-string result
        /// becomes null.
        /// </summary>
        private string GetString(string resourceName)
        {
            Type x = typeof(Utilities);
            string s = x.Assembly.FullName.ToString();
            Type t = x.Assembly.GetType("ElveZa.Utilities");

            object[] param = new object[1];
            param[0] = resourceName;

            return t.InvokeMember("GetString",
                System.Reflection.BindingFlags.InvokeMethod,
                null, null, param) as string;
        }

        /// <summary>
        /// Uses the assembly found by LoadWithPartialName, or else loads it from bytes embedded in
        /// the entry assembly; returns null if the image resource is missing.
        /// </summary>
        private Bitmap LoadBitmap(string imageName)
        {
            Assembly a = AcquitySettings.LoadWithPartialName("ElveZa.CommonForms");
            if (a == null)
            {
                Stream reader = Assembly.GetEntryAssembly().GetManifestResourceStream("ElveZa.Resources.ElveZa.CommonForms.dll");
                byte[] bytes = new byte[reader.Length];
                reader.Read(bytes, 0, bytes.Length);

                a = Assembly.Load(bytes);
            }

            if (a != null)
            {
                Stream s = a.GetManifestResourceStream(imageName);
                if (s != null)
                {
                    Bitmap b = new Bitmap(s);
                    // The top-left pixel's colour is made transparent across the image, treating
                    // it as the background.
                    Color c = b.GetPixel(0, 0);
                    b.MakeTransparent(c);

                    return b;
                }
            }
            return null;
        }

        /// <summary>
        /// Gets or sets the widths used for fixed columns.
        /// </summary>
        public float[] FixedColumnWidths
        {
            // Read by AddTable calls made after this is set; the array is kept by reference, not
            // copied.
            get { return fixedColumnWidths; }
            set { fixedColumnWidths = value; }
        }
    }
}
