using System.Xml;
using System.Resources;
using System.Windows.Forms;
using System.Drawing;

namespace ElveZa.TalriLia
{
	/// <summary>
	/// Summary description for Grob.
	/// </summary>
	public class Grob
	{
		public bool visible;
		public RectangleF autoscaleView;
		public RectangleF currentView;
		public bool	selected;
		public bool	needsAnnotation;
		public bool pensInitialized;
	
		public int pointIndex;

		public string id;
		public string bottomLabel;
		public string leftLabel;
		public string titleText;
		public int titleFont;
		public int titleLine;
		public Pen pen = new Pen(Color.Red);
		public Pen penSelected = new Pen(Color.Black);
		public double yAtX;
		public PickRegion pickRegion;
		public bool leftButtonPressed;

		// constructor
		public Grob()
		{
			visible = true;
			// Empty strings rather than null, so labels and title can be used without null checks.
			id = "";
			titleText = "";
			bottomLabel = "";
			leftLabel = "";
		}

		// Virtual methods. Subclasses should override these when appropriate.
		public virtual void Draw(Graphics g, ConvertCoordinates convert, XmlNode drawDef)
		{
			DrawTitle(g);
		}

		public virtual void CalculateLabels(Graphics g)
		{
		}

		// Test if this grob was hit by a mouse click.  
		// If the grob was hit and doRealPick is true, put some information about the hit part of the grob in the pickRegion
		// and return true.
		public virtual bool Picked(Graphics g, ConvertCoordinates convert, PickRegion region, bool doRealPick)
		{
			// By default a grob cannot be picked; subclasses that support hits override this.
			return false;
		}

		//Adjusts the logical min max to be valid.
		public virtual RectangleF GetMinMax(RectangleF r)
		{
			// A zero or negative span on either axis is widened to one unit, using whichever side
			// of r is known. For example, Left = Right = 5 with r unknown gives Left 4, width 1.
			// NaN bounds skip the check, and the result is also stored back into autoscaleView.
			float left = autoscaleView.Left;
			float right = autoscaleView.Right;
			float top = autoscaleView.Top;
			float bottom = autoscaleView.Bottom;

			//Check x's
			if (!float.IsNaN(autoscaleView.Left) && !float.IsNaN(autoscaleView.Right) && autoscaleView.Left >= autoscaleView.Right)
			{
				if (float.IsNaN(r.Left) && !float.IsNaN(r.Right))
					left = r.Right - 1;
				else if (!float.IsNaN(r.Left) && float.IsNaN(r.Right))
					right = r.Left + 1;
				else
					left = autoscaleView.Right - 1;
			}

			//check y's
			if (!float.IsNaN(autoscaleView.Bottom) && !float.IsNaN(autoscaleView.Top) && autoscaleView.Top >= autoscaleView.Bottom)
			{
				if (float.IsNaN(r.Bottom) && !float.IsNaN(r.Top))
					bottom = r.Top + 1;
				else if (!float.IsNaN(r.Bottom) && float.IsNaN(r.Top))
					top = r.Bottom - 1;
				else
					bottom = top + 1;
			}

			autoscaleView = new RectangleF(left, top, right-left, bottom-top);
			return autoscaleView;
		}

		//Calculates the pick region given a certain point
		public virtual PickRegion CalcPickRegion(ConvertCoordinates convert, Point point)
		{
			PickRegion myPickRegion = new PickRegion();

			myPickRegion.logicalPt = point;
			myPickRegion.point = convert.LPtoWP(myPickRegion.logicalPt);

			// The hit box reaches 4 logical units either side of the click.
			Point topLeft	= new Point (myPickRegion.logicalPt.X-4, myPickRegion.logicalPt.Y-4);
			Point botRight	= new Point (myPickRegion.logicalPt.X+4, myPickRegion.logicalPt.Y+4);
			
			PointF pt1		= convert.LPtoWP(topLeft);
			PointF pt2		= convert.LPtoWP(botRight);

			// Width and height come out positive only when the conversion keeps the X direction
			// and reverses Y.
			myPickRegion.region = new RectangleF((float)pt1.X, (float)pt2.Y, (float)pt2.X - (float)pt1.X, (float)pt1.Y - (float)pt2.Y);

			return myPickRegion;
		}

		// Utility methods.

		public void SetTitle(string tText, int tFont, int tLine)
		{
			titleText = tText;
			titleFont = tFont;
			titleLine = tLine;
		}

		public void DrawTitle(Graphics g)
		{
		}
	}
}
