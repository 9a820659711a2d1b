/*
 * Holds one table column's settings: its width, two fix flags, a decrease percentage and the
 * vertical alignments of header and body cells.
 */
using System.Drawing;


namespace Distinction.Printing.PrintItems
{
    public class ColumnDescription
    {
        #region Declares
        private float width;
        #endregion

        #region Properties
        public float Width
        {
            get { return width; }
            set { width = value; }
        }

        public bool IsFix
        {
            get;
            set;
        }

        public bool IsHeaderFix
        {
            get;
            set;
        }

        public StringAlignment VerticalAlignment
        {
            get;
            set;
        }

        public StringAlignment HeaderVerticalAlignment
        {
            get;
            set;
        }

        public float DecreasePercentage
        {
            get;
            set;
        }

        /// <summary>
        /// Not set by the constructor, so it stays 0 until assigned.
        /// </summary>
        internal float ActualWidth
        {
            get;
            set;
        }
        #endregion

        #region Constructors
        /// <summary>
        /// The header alignment comes before the body alignment; the parameter IsHeaderFix shares
        /// the property's name, so this. is what selects the property.
        /// </summary>
        public ColumnDescription(float width, bool isFix, bool IsHeaderFix, float decreasePercentage,
            StringAlignment headerVerticalAlignment, StringAlignment verticalAlignment)
        {
            this.VerticalAlignment = verticalAlignment;
            this.HeaderVerticalAlignment = headerVerticalAlignment;
            this.DecreasePercentage = decreasePercentage;
            this.width = width;
            this.IsFix = isFix;
            this.IsHeaderFix = IsHeaderFix;
        }
        #endregion
    }
}
