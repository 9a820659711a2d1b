/*
 * Builds a report-style document on top of DocumentPrinter. The title constructor sets up a header
 * with a logo, a title centered over it and a rule below, plus a footer with a timestamp line and
 * the page number on the same line; the default constructor adds neither. AddText and AddTable
 * create body items with preset fonts and spacing and add them in call order. The footer texts
 * come from resources looked up by name through reflection.
 */
using System;
using System.Collections.Generic;
using Distinction.Printing;
using System.Drawing;
using ElveZa;
using Distinction.Printing.PrintItems;
using System.IO;
using System.Globalization;
using System.Threading;
using System.Reflection;


namespace ElveZa
{
    public class PrintFormatter : DocumentPrinter
    {
        float[] fixedColumnWidths = new float[] { 30F };


        public PrintFormatter()
            : base()
        {

        }
        public PrintFormatter(string title)
            : base()
        {
            DefineHeader(title);
        }



        void DefineHeader(string title)
        {
            // header & footer are optional

            this.FooterHeight = 30;
            // Heights in hundredths of an inch: 1.1 inches for the header band and 0.3 inch for
            // the footer.
            this.HeaderHeight = 110;

            Image Talrelor = CompanyBrand.AboutBoxLogo;


            Distinction.Printing.PrintItems.ImageItem ii = CreateImage(Talrelor);
            // 0.25 inch tall, so the logo uses 25 of the 110 header units.
            ii.HeightInInches = .25F;
            ii.Color = Color.DarkGray;

            AddHeader(ii);
            Paragraph p1 = CreateParagraph(title);
            p1.Font = new Font("Arial", 16, FontStyle.Regular);
            p1.Color = Color.DarkGray;
            // SpaceBefore -1 overlays the title on the logo; with MiddleCenter the title is
            // centered vertically within the logo's height.
            p1.SpaceBefore = -1;
            p1.Alignment = ContentAlignment.MiddleCenter;
            AddHeader(p1);

            // A blank line in a 4 point font whose bottom border draws the rule under the header.
            p1 = CreateParagraph(" ");
            p1.Font = new Font("Arial", 4, FontStyle.Regular);
            p1.Color = Color.DarkGray;
            p1.BorderStyle = PrintBorderStyle.Bottom;
            AddHeader(p1);


            string language = CultureInfo.CurrentUICulture.Name;

            // Only the neutral name "en" matches. The thread culture then becomes en-US, which
            // sets the date format below and the number formatting in AddTable.
            if (language == "en")
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            }


            // The timestamp is taken when the formatter is built, not when the pages print.
            string footerText = string.Format(GetString("PrintDocument_Footer"), System.DateTime.Now.ToString("G",CultureInfo.CurrentCulture));
            Paragraph footer = CreateParagraph(footerText);
            footer.Alignment = ContentAlignment.BottomLeft;
            footer.Font = new Font("Arial", 12, FontStyle.Italic);
            AddFooter(footer);

            PageNumberParagraph pp = new PageNumberParagraph(this);
            // Overlaid on the footer line. Both use the same 12 point italic Arial, so the page
            // number fits in the height the footer used; overlay items that do not fit make
            // DocumentPrinter throw.
            pp.SpaceBefore = -1;
            pp.Format = GetString("PrintFormatter_PageNumber");
            pp.Alignment = ContentAlignment.BottomRight;
            pp.Font = new Font("Arial", 12, FontStyle.Italic);
            pp.BorderStyle = PrintBorderStyle.Top;
            AddFooter(pp);
        }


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
        /// AddTable(data) and AddTable(data, isFix) use bold headers; AddTable(data, fromRow,
        /// toRow) uses fixed columns with regular headers.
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
        /// data is indexed [column, row], and the counts assume zero lower bounds. Row fromRow is
        /// the header, and the rows after it up to toRow form the body; -1 means the first or last
        /// row. Example: a 3 by 10 array with -1, -1 gives fromRow 0, toRow 9, 3 columns and 10
        /// rows, with Rows[0] as the header.
        /// </summary>
        public Table AddTable(Array data, int fromRow, int toRow, bool isFix, bool boldHeaders)
        {
            Table t = CreateTable();
            t.Font = new Font("Arial", 9, FontStyle.Regular);
            t.HeaderFont = new Font(t.Font, boldHeaders ? FontStyle.Bold : FontStyle.Regular);
            t.IsPercentage = true;
            // Width 0 makes DocumentPrinter use the full margin width.
            t.Width = 0;
            if (fromRow < 0) fromRow = 0;
            if (toRow < 0) toRow = data.GetUpperBound(1);
            int rows = 1 + toRow - fromRow;
            int cols = 1 + data.GetUpperBound(0);
            t.Columns = new Distinction.Printing.PrintItems.ColumnDescription[cols];
            t.Rows = new string[rows][];
            List<string> header = new List<string>();
            for (int col = 0; col < cols; col++)
            {
                // Header cells are cast to string, so a non-string header throws
                // InvalidCastException; a backslash followed by n becomes a line break.
                string columnHeader = (string)(data.GetValue(col, fromRow));
                if (columnHeader == null) columnHeader = string.Empty;
                columnHeader = columnHeader.Replace("\\n", "\n");
                header.Add(columnHeader);
                if (isFix)
                {
                    // Fixed columns take their width from FixedColumnWidths by index, or 30 past
                    // its end; free columns get 30 with DecreasePercentage 50.
                    float width = col < fixedColumnWidths.Length ? fixedColumnWidths[col] : 30;
                    t.Columns[col] = new Distinction.Printing.PrintItems.ColumnDescription(width, true, true, 100, StringAlignment.Near, StringAlignment.Near);
                }
                else
                {
                    t.Columns[col] = new ColumnDescription(30F, false, false, 50F, StringAlignment.Near, StringAlignment.Near);
                }
            }
            t.Rows[0] = header.ToArray();
            for (int row = 1; row < rows; row++)
            {
                // Non-string cells are converted to text. Reading a cell stops at the first
                // failure, and the rows not reached are left null.
                try
                {
                    List<string> line = new List<string>();
                    for (int col = 0; col < cols; col++)
                    {
                        object cell = data.GetValue(col, fromRow + row);
                        line.Add(cell == null ? null : Convert.ToString(cell, CultureInfo.CurrentCulture));
                    }
                    t.Rows[row] = line.ToArray();
                }
                catch (Exception)
                {
                    break;
                }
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
        /// Calls the static GetString of ElveZa.Utilities by reflection and returns null when the
        /// result is not a string.
        /// </summary>
        private string GetString(string resourceName)
        {
            Type utilitiesType = typeof(ElveZa.Utilities);
            string name = utilitiesType.Assembly.FullName.ToString();
            Assembly assembly = utilitiesType.Assembly;


            Type t = assembly.GetType("ElveZa.Utilities");
            object o = t.InvokeMember("GetString", BindingFlags.InvokeMethod, null, null, new object[] { resourceName });

            return o as string;
        }


        /// <summary>
        /// Loads the named embedded image from the CommonForms assembly, falling back to the copy
        /// embedded in the entry assembly when the load by name returns null. The color of the
        /// top-left pixel is made transparent. Returns null when the image resource is missing.
        /// </summary>
        private Bitmap LoadBitmap(string imageName)
        {
            Assembly assemblyCommonForms = AcquitySettings.LoadWithPartialName(CompanyBrand.AssemblyPrefix + "CommonForms");
            if (assemblyCommonForms == null)
            {
                Assembly assembly = Assembly.GetEntryAssembly();

                Stream st = assembly.GetManifestResourceStream("ElveZa.Resources.ElveZa.CommonForms.dll");
                Byte[] b = new Byte[st.Length];
                st.Read(b, 0, b.Length);
                assemblyCommonForms = Assembly.Load(b);
            }
            if (assemblyCommonForms != null)
            {
                Stream stream = assemblyCommonForms.GetManifestResourceStream(imageName);
                if (stream != null)
                {
                    Bitmap bitMap = new Bitmap(stream);
                    Color colorTransparent = bitMap.GetPixel(0, 0);
                    bitMap.MakeTransparent(colorTransparent);
                    return bitMap;
                }
            }
            return null;
        }

        /// <summary>
        /// Widths for fixed-width tables, one per column from the left; AddTable reads them as each
        /// table is built.
        /// </summary>
        public float[] FixedColumnWidths
        {
            get { return fixedColumnWidths; }
            set { fixedColumnWidths = value; }
        }
    }

}
