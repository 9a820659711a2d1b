/*
 * Common state for anything DocumentPrinter places on a page. Print draws into the rectangle
 * offered and records progress in PrintingFinished, HeightUsed and HeightRequired, which the
 * printer reads afterwards; the printer sets X and Y only for header and footer items.
 */
using System.Drawing;
using System.Drawing.Printing;

namespace Distinction.Printing.PrintItems
{
    public abstract class PrintItemBase
    {
        internal abstract void Print(
            Graphics gr,
            RectangleF spaceToDraw,
            PrintPageEventArgs e);

        internal DocumentPrinter DocumentPrinter
        {
            get;
            set;
        }

        internal bool PrintingFinished
        {
            get;
            set;
        }

        public float HeightUsed
        {
            get;
            set;
        }

        public float HeightRequired
        {
            get;
            set;
        }

        /// <summary>
        /// Set by DocumentPrinter when a body item first prints, so its SpaceBefore is added once.
        /// </summary>
        internal bool PritingStarted
        {
            get;
            set;
        }

        public float SpaceAfter
        {
            get;
            set;
        }

        public float SpaceBefore
        {
            get;
            set;
        }

        public Font Font
        {
            get;
            set;
        }

        public Color Color
        {
            get;
            set;
        }

        public float X
        {
            get;
            set;
        }
        public float Y
        {
            get;
            set;
        }

        public float Width
        {
            get;
            set;
        }

        public float Height
        {
            get;
            set;
        }

        /// <summary>
        /// Font and Color come from the printer's defaults at creation time.
        /// </summary>
        public PrintItemBase(DocumentPrinter documentPrinter)
        {
            DocumentPrinter = documentPrinter;
            Font = documentPrinter.DefaultFont;
            Color = documentPrinter.DefaultColor;
        }

        /// <summary>
        /// Clears only the two flags; HeightUsed and HeightRequired keep their last values until
        /// the next Print.
        /// </summary>
        internal virtual void ResetItem()
        {
            PrintingFinished = false;
            PritingStarted = false;
        }

    }


}
