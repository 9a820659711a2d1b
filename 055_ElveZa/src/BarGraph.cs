using System;
using System.Drawing;
using System.Windows.Forms;

namespace ElveZa
{
	/// <summary>
	/// A bar chart of a summary list: one bar per value, labelled on the X axis from XLabels (the
	/// first label is the origin). Render draws it once; the form shows that picture and
	/// ChartImage draws it again at any size for printing.
	/// </summary>
	public class BarGraph : Form
	{
		private PictureBox picture;
		private string caption = "";
		private string xUnits = "";
		private string yUnits = "";
		private string[] xLabels = new string[0];
		private float[] values = new float[0];

		public BarGraph()
		{
			picture = new PictureBox();
			picture.Dock = DockStyle.Fill;
			picture.SizeMode = PictureBoxSizeMode.Zoom;
			Controls.Add(picture);
			ClientSize = new Size(480, 360);
			BackColor = Color.White;
			ShowInTaskbar = false;
			MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
		}

		public string Caption { get { return caption; } set { caption = value ?? ""; } }
		public string XUnits { get { return xUnits; } set { xUnits = value ?? ""; } }
		public string YUnits { get { return yUnits; } set { yUnits = value ?? ""; } }
		public string[] XLabels { get { return xLabels; } set { xLabels = value ?? new string[0]; } }
		public float[] Values { get { return values; } set { values = value ?? new float[0]; } }

		/// <summary>
		/// Draws the chart for the form.
		/// </summary>
		public void Render()
		{
			Image old = picture.Image;
			picture.Image = ChartImage(new Rectangle(0, 0, ClientSize.Width, ClientSize.Height), 1);
			if (old != null) old.Dispose();
		}

		/// <summary>
		/// Draws the chart into a new bitmap of rect's size; lineWidth is the width of axes and
		/// bar outlines.
		/// </summary>
		public Image ChartImage(Rectangle rect, int lineWidth)
		{
			Bitmap bmp = new Bitmap(Math.Max(rect.Width, 1), Math.Max(rect.Height, 1));
			using (Graphics g = Graphics.FromImage(bmp))
			using (Font font = new Font(FontFamily.GenericSansSerif, Math.Max(rect.Height / 40f, 6f)))
			using (Pen pen = new Pen(Color.Black, Math.Max(lineWidth, 1)))
			{
				g.Clear(Color.White);
				float lineHeight = font.GetHeight(g);
				float left = rect.Width * 0.12f, right = rect.Width * 0.95f;
				float top = lineHeight * 2.5f, bottom = rect.Height - lineHeight * 3f;

				StringFormat centered = new StringFormat { Alignment = StringAlignment.Center };
				g.DrawString(caption, font, Brushes.Black, rect.Width / 2f, lineHeight * 0.5f, centered);
				g.DrawString(yUnits, font, Brushes.Black, 2, lineHeight * 1.3f);
				g.DrawString(xUnits, font, Brushes.Black, (left + right) / 2f, bottom + lineHeight * 1.5f, centered);

				float max = 0;
				foreach (float v in values) max = Math.Max(max, v);
				if (max <= 0) max = 1;

				g.DrawLine(pen, left, top, left, bottom);
				g.DrawLine(pen, left, bottom, right, bottom);
				g.DrawString("0", font, Brushes.Black, left - 4, bottom - lineHeight / 2, new StringFormat { Alignment = StringAlignment.Far });
				g.DrawString(max.ToString("G4"), font, Brushes.Black, left - 4, top - lineHeight / 2, new StringFormat { Alignment = StringAlignment.Far });

				int n = values.Length;
				if (n > 0)
				{
					float slot = (right - left) / n;
					for (int i = 0; i < n; i++)
					{
						float h = (bottom - top) * Math.Max(values[i], 0) / max;
						RectangleF bar = new RectangleF(left + slot * i + slot * 0.15f, bottom - h, slot * 0.7f, h);
						g.FillRectangle(Brushes.SteelBlue, bar);
						g.DrawRectangle(pen, bar.X, bar.Y, bar.Width, bar.Height);
						// XLabels[0] is the origin; label i+1 closes bar i.
						if (i + 1 < xLabels.Length)
							g.DrawString(xLabels[i + 1], font, Brushes.Black, left + slot * (i + 1), bottom + 2, centered);
					}
				}
			}
			return bmp;
		}
	}
}
