/*
 * Keeps an x and y axis, gives them horizontal and vertical roles, and turns axis values into
 * text. HorzAxis and VertAxis return null until SetRotation runs.
 */
using System;
using System.Windows.Forms;

namespace ElveZa.TalriLia
{
    public class PlotScale
    {
        public PlotAxis xAxis = new PlotAxis();
        public PlotAxis yAxis = new PlotAxis();

        PlotAxis horzAxis;
        PlotAxis vertAxis;

        public PlotAxis HorzAxis()
        {
            return this.horzAxis;
        }

        public PlotAxis VertAxis()
        {
            return this.vertAxis;
        }

        public void SetRotation()
        {
            this.horzAxis = this.xAxis;
            this.vertAxis = this.yAxis;
        }

        public int iFormatH;
        public int iFormatV;

        public static string Format(int iFormat, double fValue, int prec)
        {
            string szValue;

            int iValue = 0;

            // Code 0 gives scientific notation with three decimals, whatever prec is.
            if (iFormat == 0)
            {
                iValue = (3 + prec);
                szValue = fValue.ToString("e3");
            }
            else
            {
                iValue = (iFormat + prec);
                // Other codes use fixed-point with iFormat+prec decimals, clamped to 0..99; for
                // example iFormat 2 and prec 1 give "F3", so 1.23456 becomes "1.235".
                szValue = fValue.ToString("F" + Math.Min(99, Math.Max(0, iValue)));
            }

            return szValue;
        }
    }
}
