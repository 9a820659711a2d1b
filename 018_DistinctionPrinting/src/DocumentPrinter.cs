/*
 * Lays out a document as a header band, a body and a footer band, with watermarks underneath, and
 * sends it either to a printer or to bitmaps through the same page handler. Callers build items
 * with the Create methods, which bind them to this printer, then register them with Add,
 * AddHeader, AddFooter or AddWaterMark; list order is drawing order. On each page the handler
 * draws watermarks, reprints every header and footer item in full, and resumes body items where
 * the previous page stopped, reading each item's PrintingFinished, PritingStarted, HeightUsed and
 * HeightRequired. When the body is done it starts another pass for each further copy counted by
 * Instance.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Drawing;
using Distinction.Printing.PrintItems;


namespace Distinction.Printing
{
    public class DocumentPrinter
    {
        #region Declares

        /// <summary>
        /// The print item list.
        /// </summary>
        private List<PrintItemBase> printItems = new List<PrintItemBase>();
        
        /// <summary>
        /// Footer items, laid out from FooterHeight above the bottom margin on every page; each
        /// must finish inside the band or the page throws.
        /// </summary>
        private List<PrintItemBase> footerItems = new List<PrintItemBase>();
        
        /// <summary>
        /// Header items, stacked down from the top margin on every page and reset after each draw
        /// so they print again on the next page.
        /// </summary>
        private List<PrintItemBase> headerItems = new List<PrintItemBase>();
        
        /// <summary>
        /// Drawn over the whole margin rectangle before anything else, so the bands and body paint
        /// over them.
        /// </summary>
        private List<WaterMark> waterMarks = new List<WaterMark>();
        
        /// <summary>
        /// Its PrintPage, BeginPrint and EndPrint events are wired to this class in the
        /// constructor; Print, PrintWithDialog and PrintOnImages all run through it.
        /// </summary>
        private ImagePrintDocument printDocument = new ImagePrintDocument();
        
        /// <summary>
        /// Its settings are exposed as DefaultPrinterSettings and are copied into printDocument
        /// only when the user confirms in PrintWithDialog.
        /// </summary>
        private PrintDialog pd = new PrintDialog();
        #endregion

        #region Constructors
        
        /// <summary>
        /// Default constructor for <see cref="DocumentPrinter"/>.
        /// </summary>
        public DocumentPrinter()
        {
            // Defaults must exist before any item is created, because each item's constructor
            // takes DefaultFont and DefaultColor; changing them later affects only items created
            // afterwards.
            DefaultFont = new Font("Times new Roman", 12);
            DefaultColor = Color.Black;
            printDocument.PrintPage += new PrintPageEventHandler(printDocument_PrintPage);
            printDocument.EndPrint += new PrintEventHandler(printDocument_EndPrint);
            printDocument.BeginPrint += new PrintEventHandler(printDocument_BeginPrint);
            CurrentPage = 0;
            CurrentInstance = 1;
            Instance = 1;
        }
        #endregion

        #region Events
        public event PrintEventHandler EndPrint;
        public event PrintEventHandler BeginPrint;

        /// <summary>
        /// Only body items are reset here; header and footer items are reset after every page they
        /// print on. Without this, a second print job would skip every body item still marked
        /// finished.
        /// </summary>
        private void printDocument_BeginPrint(object sender, PrintEventArgs e)
        {
            foreach (PrintItemBase p in printItems)
            {
                p.ResetItem();
            }
            CurrentPage = 0;
            CurrentInstance = 1;
            if (BeginPrint != null)
            {
                BeginPrint(sender, e);
            }
        }

        private void printDocument_EndPrint(object sender, PrintEventArgs e)
        {
            if (EndPrint != null)
            {
                EndPrint(sender, e);
            }
        }
        #endregion

        #region PrintPage

        /// <summary>
        /// Occurs when each page is printed.
        /// </summary>
        /// <param name="sender">The Object which sends the event.</param>
        /// <param name="e">A System.Drawing.Printing.PrintPageEventArgs that contains
        /// the event data.</param> 
        private void printDocument_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            // Find out the resolution ratio
            float resRatio = 1.0f;
            // The code treats sizes as hundredths of an inch; on a pixel surface, such as the
            // bitmaps from PrintOnImages, they are scaled by DPI/100. At 600 DPI resRatio is 6, so
            // a HeaderHeight of 110 becomes 660 pixels. Otherwise resRatio stays 1.
            if (e.Graphics.PageUnit == GraphicsUnit.Pixel)
            {
                resRatio *= e.Graphics.DpiY / 100f;
            }
            
            // Add the page number.
            CurrentPage++;
            
            // Print the watermark.
            foreach (WaterMark w in waterMarks)
            {
                w.Print(e.Graphics, new RectangleF(e.MarginBounds.X, e.MarginBounds.Y,
                    e.MarginBounds.Width, e.MarginBounds.Height), e);
            }

            // Print the header.
            float hy = e.MarginBounds.Top;
            // header_space is the budget left in the band: each item's SpaceBefore, HeightUsed and
            // SpaceAfter are subtracted, and the remainder is the height the next item may use.
            float header_space = HeaderHeight * resRatio;
            for (int i = 0; i < headerItems.Count; i++)
            {
                // A negative SpaceBefore on any item but the first puts it on the previous item's
                // line: it starts at that item's Y and gets only that item's HeightUsed as height.
                // Its own HeightUsed is still taken from header_space.
                if (headerItems[i].SpaceBefore < 0 && i > 0)
                {
                    hy = headerItems[i - 1].Y;
                }
                else
                {
                    hy += headerItems[i].SpaceBefore * resRatio;
                    header_space -= headerItems[i].SpaceBefore * resRatio;
                }

                if (headerItems[i].Width == 0)
                {
                    headerItems[i].Width = e.MarginBounds.Width;
                }

                headerItems[i].X = (float)(e.MarginBounds.X);
                headerItems[i].Y = hy;

                if (headerItems[i].SpaceBefore < 0 && i > 0)
                {
                    headerItems[i].Print(e.Graphics, new RectangleF((float)(e.MarginBounds.X), hy,
                        (float)(e.MarginBounds.Width), headerItems[i - 1].HeightUsed), e);
                }
                else
                {
                    headerItems[i].Print(e.Graphics, new RectangleF((float)(e.MarginBounds.X), hy,
                        (float)(e.MarginBounds.Width), header_space), e);
                }

                hy += headerItems[i].HeightUsed;
                header_space -= headerItems[i].HeightUsed;

                // A header item that does not finish has no later page to continue on, so
                // NotEnoughSpaceToPrintExceptoin is thrown; a finished one is reset for the next
                // page.
                if (headerItems[i].PrintingFinished)
                {
                    hy += headerItems[i].SpaceAfter * resRatio;
                    header_space -= headerItems[i].SpaceAfter * resRatio;
                    headerItems[i].ResetItem();
                }
                else
                {
                    throw new NotEnoughSpaceToPrintExceptoin();
                }
            }

            // Print the body.
            float y = e.MarginBounds.Top + HeaderHeight * resRatio;
            // Body height is the margin height minus both bands; spaceOld keeps this full value.
            // Example at resRatio 1: margin height 1000, header 110 and footer 30 give 860.
            float space = e.MarginBounds.Height - HeaderHeight * resRatio - FooterHeight * resRatio;
            float spaceOld = space;
            // Local flag, separate from the items' property: stays true unless some body item is
            // left unfinished on this page.
            bool PrintingFinished = true;

            foreach (PrintItemBase p in printItems)
            {
                if (!p.PrintingFinished)
                {
                    // SpaceBefore is added only on the page where the item starts, not on pages
                    // where it continues.
                    if (!p.PritingStarted)
                    {
                        y += p.SpaceBefore * resRatio;
                        space -= p.SpaceBefore * resRatio;
                    }

                    if (p.Width == 0)
                    {
                        p.Width = e.MarginBounds.Width;

                    }
                    p.PritingStarted = true;
                    p.Print(e.Graphics, new RectangleF(
                        (float)(e.MarginBounds.X),
                        y,
                        (float)(e.MarginBounds.Width),
                        space),
                       e);
                    y += p.HeightUsed;
                    space -= p.HeightUsed;
                    if (p.PrintingFinished)
                    {
                        y += p.SpaceAfter * resRatio;
                        space -= p.SpaceAfter * resRatio;
                    }
                    else
                    {
                        // An item needing more than the whole body can never fit, so this throws
                        // rather than paging forever; otherwise the remaining items wait for the
                        // next page. With 860 available, a 900-high item throws, while a 500-high
                        // one meeting only 460 left moves on.
                        if (p.HeightRequired > spaceOld)
                            throw new NotEnoughSpaceToPrintExceptoin();
                        e.HasMorePages = true;
                        PrintingFinished = false;
                        break;
                    }


                }
            }

            // Print the footer.
            y = e.MarginBounds.Bottom - FooterHeight * resRatio;
            // The footer reuses y and space with the header's overlap, budget and must-finish
            // rules; CurrentPage was already incremented, so page-number items show this page's
            // number.
            space = FooterHeight * resRatio;
            for (int i = 0; i < footerItems.Count; i++)
            {

                if (footerItems[i].SpaceBefore < 0 && i > 0)
                {
                    y = footerItems[i - 1].Y;
                }
                else
                {
                    y += footerItems[i].SpaceBefore * resRatio;
                    space -= footerItems[i].SpaceBefore * resRatio;
                }

                if (footerItems[i].Width == 0)
                {
                    footerItems[i].Width = e.MarginBounds.Width;
                }

                footerItems[i].X = (float)(e.MarginBounds.X);
                footerItems[i].Y = y;

                if (footerItems[i].SpaceBefore < 0 && i > 0)
                {
                    footerItems[i].Print(e.Graphics, new RectangleF((float)(e.MarginBounds.X),
                        y,
                        (float)(e.MarginBounds.Width), footerItems[i - 1].HeightUsed
                        ), e);
                }
                else
                {
                    footerItems[i].Print(e.Graphics, new RectangleF((float)(e.MarginBounds.X),
                        y,
                        (float)(e.MarginBounds.Width), space
                        ), e);
                }
                y += footerItems[i].HeightUsed;
                space -= footerItems[i].HeightUsed;

                if (footerItems[i].PrintingFinished)
                {
                    y += footerItems[i].SpaceAfter * resRatio;
                    space -= footerItems[i].SpaceAfter * resRatio;
                    footerItems[i].ResetItem();
                }
                else
                {
                    throw new NotEnoughSpaceToPrintExceptoin();
                }
            }

            // Print the document with the requested copies
            if (PrintingFinished)
            {
                // Copies rerun the whole body: with Instance 2, the first pass ends with
                // CurrentInstance 1, which becomes 2 and asks for another page; the second pass
                // ends with them equal and stops. CurrentPage restarts at 0 so each copy is
                // numbered from 1.
                if (Instance != CurrentInstance)
                {
                    foreach (PrintItemBase p in printItems)
                    {
                        p.ResetItem();
                    }
                    CurrentInstance++;
                    CurrentPage = 0;
                    e.HasMorePages = true;
                }
                else
                {
                    e.HasMorePages = false;
                }
            }
        }
        #endregion

        public int Instance
        {
            get;
            set;
        }

        public int CurrentPage
        {
            get;
            set;
        }

        public int CurrentInstance
        {
            get;
            set;
        }

        public Font DefaultFont
        {
            get;
            set;
        }

        public Color DefaultColor
        {
            get;
            set;
        }

        public float FooterHeight
        {
            get;
            set;
        }

        /// <summary>
        /// The body always starts this far below the top margin, even if the header items use less.
        /// </summary>
        public float HeaderHeight
        {
            get;
            set;
        }

        /// <summary>
        /// Any exception, including NotEnoughSpaceToPrintExceptoin from the page handler, is caught
        /// and discarded, so the caller gets no failure.
        /// </summary>
        public void Print()
        {
            try
            {
                printDocument.Print();
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Renders every page of every copy to 600 DPI bitmaps of 5100 by 6600 pixels without using
        /// a printer.
        /// </summary>
        public System.Drawing.Image[] PrintOnImages()
        {
            return printDocument.PrintOnImage(600, 600).ToArray();
        }

        /// <summary>
        /// Nothing prints if the user cancels. On OK the dialog's settings replace the document's,
        /// and margins are forced to 50 hundredths of an inch on every side; exceptions are
        /// discarded as in Print.
        /// </summary>
        public void PrintWithDialog()
        {
            if (pd.ShowDialog() == DialogResult.OK)
            {
                printDocument.PrinterSettings = pd.PrinterSettings;
                printDocument.DefaultPageSettings = pd.PrinterSettings.DefaultPageSettings;
                printDocument.DefaultPageSettings.Margins = new Margins(50, 50, 50, 50);
                try
                {
                    printDocument.Print();
                }
                catch (Exception)
                { }
            }
        }

        /// <summary>
        /// Gets or sets the default PrinterSettings used in the <see cref="DocumentPrinter"/>.
        /// </summary>
        /// <value>
        /// PrinterSettings object.
        /// </value>
        public PrinterSettings DefaultPrinterSettings
        {
            // These are the dialog's settings, so they are what PrintWithDialog shows first; they
            // reach printDocument only after the user confirms.
            get { return pd.PrinterSettings; }
            set { pd.PrinterSettings = value; }
        }

        public PrinterSettings PrinterSettings
        {
            get { return printDocument.PrinterSettings; }
            set { printDocument.PrinterSettings = value; }
        }

        public void Add(PrintItemBase printItem)
        {
            printItems.Add(printItem);
        }

        public void AddWaterMark(WaterMark watermark)
        {
            waterMarks.Add(watermark);
        }

        public void AddHeader(PrintItemBase printItem)
        {
            headerItems.Add(printItem);
        }

        public void AddFooter(PrintItemBase printItem)
        {
            footerItems.Add(printItem);
        }

        /// <summary>
        /// The Create methods bind the item to this printer for its defaults and page counter but
        /// do not add it; call Add, AddHeader or AddFooter as well.
        /// </summary>
        public Table CreateTable()
        {
            return new Table(this);
        }

        public Paragraph CreateParagraph(string text)
        {

            return new Paragraph(this) { Text = text };
        }

        /// <summary>
        /// Format is a string.Format pattern with the page number as argument 0.
        /// </summary>
        public Paragraph CreatePageNumberParagraph(string format)
        {
            return new PageNumberParagraph(this) { Format = format };
        }
        public ImageItem CreateImage(Image i)
        {
            return new ImageItem(this) { Image = i };
        }
    }
}
