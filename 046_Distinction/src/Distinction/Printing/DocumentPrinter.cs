/*
 * Lays out and prints a document of stacked items page by page, acting as the handler of an
 * ImagePrintDocument's print events. Callers add body items, header items, footer items and
 * watermarks, then call Print, PrintWithDialog or PrintOnImages. Each of these raises BeginPrint,
 * which resets every body item and the page and copy counters, and then raises one PrintPage call
 * per page. Each page draws the watermarks, then the header band, then the body items from where
 * the last page stopped, then the footer band. Body items keep their PrintingFinished and
 * PritingStarted flags between pages, which is how a page break resumes at the first unfinished
 * item.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Drawing;
using Distinction.Printing.PrintItems;

namespace Distinction.Printing
{
    public class DocumentPrinter
    {
        /// <summary>
        /// Body items in print order; each page skips the items already finished and stops at the
        /// first one that does not fit.
        /// </summary>
        private List<PrintItemBase> printItems = new List<PrintItemBase>();
        /// <summary>
        /// Footer and header items repeat on every page, because PrintPage resets each one right
        /// after drawing it.
        /// </summary>
        private List<PrintItemBase> footerItems = new List<PrintItemBase>();
        private List<PrintItemBase> headerItems = new List<PrintItemBase>();
        /// <summary>
        /// Drawn first on each page, so the header, body and footer are painted over them.
        /// </summary>
        private List<WaterMark> waterMarks = new List<WaterMark>();

            /// <summary>
            /// Raises the events handled below; it also renders pages to bitmaps for PrintOnImages.
            /// </summary>
            private ImagePrintDocument printDocument = new ImagePrintDocument();
        /// <summary>
        /// Its settings are copied to the document only when PrintWithDialog's dialog is confirmed.
        /// </summary>
        private PrintDialog pd = new PrintDialog();
        private event PrintEventHandler endPrint;
        private event PrintEventHandler beginPrint;

        /// <summary>
        /// Number of copies of the whole body printed in one job; PrintPage starts another copy
        /// while CurrentInstance differs from it. With 2, the first copy ends with CurrentInstance
        /// 1, so the items are reset and CurrentInstance becomes 2; the second copy then ends the
        /// job.
        /// </summary>
        public int Instance { get; set; }
        /// <summary>
        /// Page number within the current copy; it is incremented at the start of PrintPage, so the
        /// first page is 1. PageNumberParagraph reads it.
        /// </summary>
        public int CurrentPage { get; set; }
        public int CurrentInstance { get; set; }

        public Font DefaultFont { get; set; }
        public Color DefaultColor { get; set; }
        /// <summary>
        /// Band heights in hundredths of an inch, multiplied by DpiY / 100 on pixel graphics; the
        /// body gets the margin height minus both bands.
        /// </summary>
        public float FooterHeight { get; set; }
        public float HeaderHeight { get; set; }

        public DocumentPrinter()
        {
            // Set before any item is created, because PrintItemBase copies DefaultFont and
            // DefaultColor in its constructor; later changes do not reach existing items.
            DefaultFont = new Font("Times new Roman", 12F);
            DefaultColor = Color.Black;
            printDocument.PrintPage += new PrintPageEventHandler(printDocument_PrintPage);
            printDocument.EndPrint += new PrintEventHandler(printDocument_EndPrint);
            printDocument.BeginPrint += new PrintEventHandler(printDocument_BeginPrint);
            CurrentPage = 0;
            CurrentInstance = 1;
            Instance = 1;

            
        }

        /// <summary>
        /// Runs once per job, before the first page. Resetting the body items lets the same printer
        /// print again after a finished job. Header and footer items need no reset here because
        /// PrintPage resets them after each draw. BeginPrint subscribers run after this reset.
        /// </summary>
        void printDocument_BeginPrint(object sender, PrintEventArgs e)
        {
            foreach (PrintItemBase item in printItems)
            {
                item.ResetItem();
            }
            CurrentInstance = 1;
            CurrentPage = 0;
            if (beginPrint != null)
            {
                beginPrint(sender, e);
            }
        }

        void printDocument_EndPrint(object sender, PrintEventArgs e)
        {
            if (endPrint != null)
            {
                endPrint(sender, e);
            }
        }


        /// <summary>
        /// Draws one page and sets e.HasMorePages; the order of the steps below decides what is
        /// painted over what.
        /// </summary>
        void printDocument_PrintPage(object sender, PrintPageEventArgs e)
        {

            // from pixels to inches
            float dpiScale = 1F;
            // Layout values are in hundredths of an inch; on a pixel graphics, such as the 600 dpi
            // bitmaps of PrintOnImage, they are multiplied by DpiY / 100, so a HeaderHeight of 110
            // becomes 660 pixels.
            if (e.Graphics.PageUnit == GraphicsUnit.Pixel)
                dpiScale *= (e.Graphics.DpiY / 100);

            CurrentPage++;
            foreach (WaterMark wm in waterMarks)
            {
                wm.Print(e.Graphics, new RectangleF(e.MarginBounds.X, e.MarginBounds.Y, e.MarginBounds.Width, e.MarginBounds.Height), e);
            }
            float currentTop = e.MarginBounds.Top;
            float ableToPrint = HeaderHeight * dpiScale;
            //print header
            for (int i = 0; i < headerItems.Count; i++)
            {

                // A negative SpaceBefore on any item after the first overlays it on the previous
                // item: it starts at that item's Y and gets only that item's HeightUsed as its
                // height, so a middle-aligned paragraph is centered within it.
                if (headerItems[i].SpaceBefore < 0 && i > 0)
                {
                    currentTop = headerItems[i - 1].Y;
                }
                else
                {
                    currentTop += headerItems[i].SpaceBefore * dpiScale;
                    ableToPrint -= headerItems[i].SpaceBefore * dpiScale;
                }
                // Width 0 means the full margin width.
                if (headerItems[i].Width == 0)
                {
                    headerItems[i].Width = e.MarginBounds.Width;
                }
                headerItems[i].X = e.MarginBounds.X;
                headerItems[i].Y = currentTop;
                if (headerItems[i].SpaceBefore < 0 && i > 0)
                {
                    headerItems[i].Print(e.Graphics, new RectangleF(e.MarginBounds.X, currentTop, e.MarginBounds.Width, headerItems[i - 1].HeightUsed), e);
                }
                else
                {
                    headerItems[i].Print(e.Graphics, new RectangleF(e.MarginBounds.X, currentTop, e.MarginBounds.Width, ableToPrint), e);
                }

                currentTop += headerItems[i].HeightUsed;
                ableToPrint -= headerItems[i].HeightUsed;
                // Header items must finish on the page they are drawn on; ResetItem clears
                // PrintingFinished so the item draws again on the next page. An item that cannot
                // fit the band throws NotEnoughSpaceToPrintExceptoin.
                if (headerItems[i].PrintingFinished)
                {
                    currentTop += headerItems[i].SpaceAfter * dpiScale;
                    ableToPrint -= headerItems[i].SpaceAfter * dpiScale;
                    headerItems[i].ResetItem();
                }
                else
                {
                    
                    throw new NotEnoughSpaceToPrintExceptoin();
                }
            }



            //print body
            currentTop = e.MarginBounds.Top + HeaderHeight * dpiScale;
            // The body area lies between the two bands.
            ableToPrint = e.MarginBounds.Height - HeaderHeight * dpiScale - FooterHeight * dpiScale;
            // The full body height is kept so that an item that can never fit can be told apart
            // from one that only needs a new page.
            float freeSpace = ableToPrint;
            bool PrintedAll = true;
            foreach (PrintItemBase item in printItems)
            {
                if (!item.PrintingFinished)
                {
                    // SpaceBefore is added only on the page where the item starts, not on the
                    // pages it continues onto.
                    if (!item.PritingStarted)
                    {
                        currentTop += item.SpaceBefore * dpiScale;
                        ableToPrint -= item.SpaceBefore * dpiScale;
                    }
                    if (item.Width == 0)
                    {
                        item.Width = e.MarginBounds.Width;
                    }
                    item.PritingStarted = true;
                    item.Print(e.Graphics, new RectangleF(e.MarginBounds.X, currentTop, e.MarginBounds.Width, ableToPrint), e);
                    currentTop += item.HeightUsed;
                    ableToPrint -= item.HeightUsed;
                    if (item.PrintingFinished)
                    {
                        currentTop += item.SpaceAfter * dpiScale;
                        ableToPrint -= item.SpaceAfter * dpiScale;
                    }
                    else
                    {
                        // An unfinished item reports HeightRequired. If that exceeds an empty body
                        // page, no later page could hold it, so the job fails. Otherwise a new
                        // page is requested and the loop stops, and this item is drawn first on
                        // the next page.
                        if (item.HeightRequired > freeSpace)
                        {
                            throw new NotEnoughSpaceToPrintExceptoin();
                        }
                        e.HasMorePages = true;
                        PrintedAll = false;
                        break;
                    }


                }
            }

            // print footer
            currentTop = e.MarginBounds.Bottom - FooterHeight * dpiScale;
            ableToPrint = FooterHeight * dpiScale;

            // The footer band starts FooterHeight above the bottom margin and follows the same
            // overlay, reset and exception rules as the header.
            for (int i = 0; i < footerItems.Count; i++)
            {
                if (footerItems[i].SpaceBefore < 0 && i>0)
                {
                    currentTop = footerItems[i-1].Y;
                }
                else
                {
                    currentTop += footerItems[i].SpaceBefore * dpiScale;
                    ableToPrint -= footerItems[i].SpaceBefore * dpiScale;
                }
                if (footerItems[i].Width == 0)
                {
                    footerItems[i].Width = e.MarginBounds.Width;
                }
                footerItems[i].X = e.MarginBounds.X;
                footerItems[i].Y = currentTop;
                if (footerItems[i].SpaceBefore < 0 && i>0)
                {
                    footerItems[i].Print(e.Graphics, new RectangleF(e.MarginBounds.X, currentTop, e.MarginBounds.Width, footerItems[i-1].HeightUsed), e);
                }
                else
                {
                    footerItems[i].Print(e.Graphics, new RectangleF(e.MarginBounds.X, currentTop, e.MarginBounds.Width, ableToPrint), e);
                }

                currentTop += footerItems[i].HeightUsed;
                ableToPrint -= footerItems[i].HeightUsed;
                if (footerItems[i].PrintingFinished)
                {
                    currentTop += footerItems[i].SpaceAfter * dpiScale;
                    ableToPrint -= footerItems[i].SpaceAfter * dpiScale;
                    footerItems[i].ResetItem();
                }
                else
                {
                    
                    throw new NotEnoughSpaceToPrintExceptoin();
                }
            }
            // All body items finished but more copies remain: everything is reset and page
            // numbering restarts for the next copy.
            if (PrintedAll && Instance != CurrentInstance)
            {
                foreach (PrintItemBase item in printItems)
                {
                    item.ResetItem();
                }
                CurrentInstance++;
                CurrentPage = 0;
                e.HasMorePages = true;
                return;
            }
            // When the body stopped early, HasMorePages was already set to true above.
            if (PrintedAll)
            {
                e.HasMorePages = false;
            }
        }

        /// <summary>
        /// Prints to the document's current PrinterSettings without a dialog. Any exception from
        /// the job, including NotEnoughSpaceToPrintExceptoin, is caught here and not passed on to
        /// the caller.
        /// </summary>
        public void Print()
        {
            try
            {
                printDocument.Print();
            }
            catch (Exception)
            { 
                // do nothing.
            }
        }

        /// <summary>
        /// Renders the whole job to 600 dpi letter-size bitmaps, one per page, by driving the same
        /// BeginPrint and PrintPage handlers without a printer.
        /// </summary>
        public System.Drawing.Image[] PrintOnImages()
        {
            return printDocument.PrintOnImage(600, 600).ToArray();
        }

        public void PrintWithDialog()
        {
            // Nothing is printed unless the user confirms the dialog.
            if (pd.ShowDialog() == DialogResult.OK)
            {
                printDocument.PrinterSettings = pd.PrinterSettings;
                printDocument.DefaultPageSettings = pd.PrinterSettings.DefaultPageSettings;
                // Margins are forced to 50 hundredths of an inch on every side, replacing those
                // from the chosen printer's defaults.
                printDocument.DefaultPageSettings.Margins = new Margins(50, 50, 50, 50);
                try
                {
                    printDocument.Print();
                }
                catch (Exception)
                { 
                    // do nothing.
                }
            }
        }


        /// <summary>
        /// Settings the dialog opens with; they reach the document only when the dialog is
        /// confirmed.
        /// </summary>
        public PrinterSettings DefaultPrinterSettings
        {
            get
            {
                return pd.PrinterSettings;
            }
            set
            {
                pd.PrinterSettings = value;
            }
        }

        /// <summary>
        /// Settings that Print uses directly.
        /// </summary>
        public PrinterSettings PrinterSettings
        {
            get
            {
                return printDocument.PrinterSettings;
            }
            set
            {
                printDocument.PrinterSettings = value;
            }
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
        /// The Create methods bind the new item to this printer, so it takes DefaultFont and
        /// DefaultColor, but they do not add it; pass it to Add, AddHeader or AddFooter.
        /// </summary>
        public Table CreateTable()
        {
            return new Table(this);
        }

        public Paragraph CreateParagraph(string text)
        {
            Paragraph p = new Paragraph(this);
            p.Text = text;
            return p;
        }
        /// <summary>
        /// Returns a PageNumberParagraph typed as Paragraph; format is a composite format string
        /// whose {0} receives CurrentPage.
        /// </summary>
        public Paragraph CreatePageNumberParagraph(string format)
        {
            PageNumberParagraph p = new PageNumberParagraph(this);
            p.Format = format;
            return p;
        }

        public ImageItem CreateImage(Image i)
        {
            ImageItem ii = new ImageItem(this);
            ii.Image = i;
            return ii;

        }



        /// <summary>
        /// Subscriptions are stored in endPrint and called from the document's EndPrint handler.
        /// </summary>
        public event PrintEventHandler EndPrint
        {
            add
            {
                endPrint += value;
            }
            remove
            {
                endPrint -= value;
            }
        }


        public event PrintEventHandler BeginPrint
        {
            add
            {
                beginPrint += value;
            }
            remove
            {
                beginPrint -= value;
            }
        }
    }
}
