namespace ElveZa {
    using System;
    using VisualHint.SmartPropertyGrid;
    using System.Drawing;
    using ElveZa;
    using Keys=System.Windows.Forms.Keys;

    /// <summary>
    /// A property look to show a unit string after the value.
    /// </summary>
    public class ValueWithUnitsLook : PropertyLook
    {
        // DT_VCENTER | DT_SINGLELINE | DT_NOPREFIX
        private const int DrawTextBaseFlags = 0x824;
        // DT_END_ELLIPSIS
        private const int DrawTextEndEllipsis = 0x8000;
        // DT_RIGHT | DT_RTLREADING
        private const int DrawTextRightToLeft = 0x20002;

        /// <summary>
        /// The two-argument constructor leaves precision at 2, so a float shown through it still
        /// gets two decimals.
        /// </summary>
        private System.Type dataType = typeof(string);
        private int precision = 2;
        private string units = "";

        /// <summary>
        /// Construct a look that will show no decimal precision
        /// </summary>
        /// <param name="type">The type of the data being displayed.</param>
        /// <param name="u">A string containing the units to be displayed.</param>
        public ValueWithUnitsLook(System.Type type, string u)
        {
            dataType = type;
            units = u;
        }

        /// <summary>
        /// Construct a look.
        /// </summary>
        /// <param name="prec">The number of decimal places of precision for the value.</param>
        /// <param name="type">The type of the data being displayed.</param>
        /// <param name="u">A string containing the units to be displayed.</param>
        public ValueWithUnitsLook(System.Type type, int prec, string u)
        {
            dataType = type;
            precision = prec;
            units = u;
        }

        /// <summary>
        /// A string representing the value of the property, as it is displayed to the user.
        /// This includes any unit string.  The precision with which this look was initialized
        /// is applied only when the dataType is a float.
        /// </summary>
        public override string DisplayString 
        {
            get
            {
                // Only exactly float gets the fixed-point format. For example, precision 3 builds
                // "{0:F3} {1}", so 1.23456 with units "mV" shows as "1.235 mV". Double and decimal
                // values take the plain branch.
                if (dataType == typeof(float))
                {
                   return String.Format(DallenorResources.NumericFormat, "{0:F" + precision + "} {1}", Value.GetValue(), units);
                }
                else
                {
                    // A null units string formats as empty, and the separating space is still
                    // written.
                    return String.Format("{0} {1}", Value.GetValue(), units);
                }
            }
        }

        /// <summary>
        /// Renders the property.
        /// </summary>
        /// <param name="drawAnotherString">Overrides DisplayString, to be drawn instead
        /// of DisplayString, if not empty.</param>
        public override void OnDraw(Graphics graphics, Rectangle valueRect, Color textColor, 
            PropertyEnumerator propEnum, string drawAnotherString,
            bool multipleTexts, PropertyValue.DrawValueIn drawValueIn)
        {
            // An empty override string draws nothing, not even the icon. A null override draws
            // DisplayString.
            if (drawAnotherString == String.Empty) {
                return;
            }

            Value.DrawIcon(graphics, valueRect, drawValueIn);

            // little work around for WM_Paint problem
            valueRect.Height += 1;

            // The rectangle is measured after the one-pixel height increase, so the text is
            // centred in the taller rectangle.
            Rectangle textRect = GetDisplayStringRect(graphics, valueRect, Point.Empty);
            textRect = Value.Grid.TransformRectIfRTL(textRect);

            // The color passed in is always replaced by navy.
            textColor = Color.Navy;
            // End ellipsis is added only when bit 2 of the grid's EllipsisMode is set.
            // Right-alignment and RTL reading are added only for a right-to-left grid.
            Win32Calls.DrawText(graphics, 
                (drawAnotherString == null) ? DisplayString : drawAnotherString, ref textRect, Value.Font, textColor,
                                DrawTextBaseFlags | 
                                (((int)Value.Grid.EllipsisMode & 2) == 0 ? 0 : DrawTextEndEllipsis) | 
                                (Value.Grid.RightToLeft == System.Windows.Forms.RightToLeft.Yes ? DrawTextRightToLeft : 0) );
        }

        /// <summary>
        /// Computes the rectangle where DisplayString should be painted.
        /// </summary>
        /// <param name="graphics">The graphics that would be used for painting.</param>
        /// <param name="valueRect">The rectangle that would be used for the value.</param>
        /// <param name="point">The point used for painting. In most case, the rectangle's location.</param>
        /// <returns></returns>
        public override Rectangle GetDisplayStringRect(Graphics graphics, Rectangle valueRect, Point point)
        {
            // delta for the bitmap
            Rectangle rectIcon = Value.DrawIcon(null, valueRect, 0);

            // The margin between icon and text is added only when an icon is actually drawn.
            if (rectIcon.Width > 0)
            {
                rectIcon.Width += Value.Grid.GlobalTextMargin;
            }

            // The text is always measured from DisplayString, even when OnDraw paints a different
            // string.
            Size szText = Win32Calls.GetTextExtent(graphics, DisplayString, Value.Font);

            Rectangle txtRect = valueRect;

            txtRect.X += Value.Grid.GlobalTextMargin + rectIcon.Width;

            // Deflate vertically
            txtRect.Y += Value.Grid.PropertyVerticalMargin / 2 + Value.Grid.PropertyVerticalMargin % 2;
            // Together with the Y shift above, this removes the margin with the odd pixel on top.
            // For example, a margin of 5 moves the top down 3 and trims the height by 5.
            txtRect.Height -= Value.Grid.PropertyVerticalMargin;
            txtRect.Width = valueRect.Right - txtRect.Left;

            int nHeightLi = Value.Grid.BasicPropertyHeight - Value.Grid.PropertyVerticalMargin;
            // This centres the text in the line. For example, a line height of 16 with text 12
            // high moves the top down 2 and trims the height by 4.
            if (nHeightLi != szText.Height)
            {
                int diffHeig = Math.Abs(nHeightLi - szText.Height) / 2;
                txtRect.Y += diffHeig;
                txtRect.Height -= Math.Abs(nHeightLi - szText.Height);
            }
            return txtRect;
        }
    }
}
