/*
 * Shows an instrument as a Northwoods Go iconic node whose ports sit at fixed offsets from the
 * icon, and saves and restores node positions as XML. Each node carries an AMTUserInfo built from
 * the instrument and a name. Its Name is the key the transformer writes as id and matches on
 * restore. A click goes to a supplied handler when the hand cursor is on; otherwise it goes to the
 * first link of the instrument that contains the click point. An optional offset is subtracted on
 * save and added on restore, so the XML holds positions without it.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Xml;
using Northwoods.Go;
using Northwoods.Go.Xml;
using System.Windows.Forms;
namespace ElveZa {
	// A node with ports on each side.
	[Serializable()]
	public class MultiPortNode : GoIconicNode {
		/// <summary>
		/// Turns on both the hand cursor and dispatch to OnClicked.
		/// </summary>
		public bool NeedsHandCursor = false;

		public delegate void NodeClickHandler(MultiPortNode sender);
		public NodeClickHandler OnClicked = null;

		/// <summary>
		/// When set, a node at (120,80) with offset (20,10) is saved as (100,70) and restored to
		/// (120,80).
		/// </summary>
		public PointF? offset = null;

		public MultiPortNode(IAMTInstrument i, string s) : base() {
			UserObject = new AMTUserInfo(i, s);

			// non-draggable label
			DraggableLabel = false;
			Reshapable = false;
		}

		public AMTUserInfo Info
		{
			get
			{
				return this.UserObject as AMTUserInfo;
			}
		}

		public string Name
		{
			get
			{
				if (Info != null)
					return Info.Name;
				else
					return string.Empty;
			}
		}


		/// <summary>
		/// While the node is initializing no port is created, so AddPort returns null without
		/// adding anything.
		/// </summary>
		protected override GoPort CreatePort() {
			if (Initializing) { return null; }
			return new MultiPortNodePort();
		}

		/// <summary>
		/// The id goes into UserFlags. The port centre is the selection object's position plus
		/// iconoffset, so ports are placed relative to the icon rather than to the whole node.
		/// </summary>
		public GoPort AddPort(int id, SizeF iconoffset, int linkspot) {
			GoPort p = this.CreatePort();
			if (p != null) {
				// port ID
				p.UserFlags = id;
				// position of port
				PointF pos = this.SelectionObject.Position;
				p.Center = new PointF(pos.X + iconoffset.Width, pos.Y + iconoffset.Height);
				// orientation of port
				p.FromSpot = linkspot;
				p.ToSpot = linkspot;

				// add to node
				this.Add(p);
			}
			return p;
		}
		public GoPort AddPort(int id, SizeF iconoffset, int fromspot, int tospot) {
			GoPort p = AddPort(id, iconoffset, fromspot);
			// Overrides the ToSpot that the other overload set from fromspot.
			p.ToSpot = tospot;
			return p;
		}

		// This method is called whenever any child's bounds are changed.
		protected override void OnChildBoundsChanged(GoObject child, RectangleF old) {
			// Only an icon resize with a non-zero previous size is handled, which keeps the ratios
			// below from dividing by zero. For example, an icon width changing from 40 to 80 gives
			// dx 2, so a child 10 to the right of the old left edge moves to 20 right of the new
			// one. Setting a child's bounds re-enters this method for that child, which then falls
			// through to base.
			if ((child != null) && (child == this.Icon) && (old.Width > 0 && old.Height > 0)) {
				RectangleF b = this.Icon.Bounds;
				float dx = b.Width / old.Width;
				float dy = b.Height / old.Height;

				// changes to the Icon cause the coordinates of the other children to change
				foreach (GoObject obj in this) {
					if (obj != Icon) {
						RectangleF r = obj.Bounds;
						// Scale the distance between the child and the Icon
						float x = b.X + (r.X - old.X) * dx;
						float y = b.Y + (r.Y - old.Y) * dy;
						float w = r.Width;
						float h = r.Height;
						// Possibly also scale the width and height
						if (obj.AutoRescales) {
							w *= dx;
							h *= dy;
						}
						// Cause the other child to have a new bounds, preserving layout
						obj.Bounds = new RectangleF(x, y, w, h);
					}
				}
			}
			base.OnChildBoundsChanged(child, old);
		}

		/// used for testing change value to force repaint
		public void SetHeight(int h)
		{
			// Keeps the aspect ratio: a 100 by 50 node given h 100 becomes 200 by 100.
			float w = (this.Width * h) / this.Height;
			float hg = h;
			this.SetSizeKeepingLocation(new SizeF(w, hg));
		}

		/// used for testing change value to force repaint
		public void SetWidth(int w)
		{
			float wg = w;
			float h = (this.Height * w) / this.Width;
			this.SetSizeKeepingLocation(new SizeF(wg, h));
		}

		/// <summary>
		/// Matrix33 scales alpha, so percent 50 draws the image at half opacity into a new bitmap
		/// of the same size. The source image and the node itself are left unchanged.
		/// </summary>
		public Image SetOpacity(Image imgPic, float percent) 
		{
			Bitmap bmp = new Bitmap(imgPic.Width, imgPic.Height);
			Graphics gfx = Graphics.FromImage(bmp);
			ColorMatrix cmxPic = new ColorMatrix();
			cmxPic.Matrix33 = percent/100.0f;
			ImageAttributes iaPic = new ImageAttributes();
			iaPic.SetColorMatrix(cmxPic, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
			gfx.DrawImage(imgPic, new Rectangle(0, 0, bmp.Width, bmp.Height), 0, 0, imgPic.Width, imgPic.Height, GraphicsUnit.Pixel, iaPic);
			gfx.Dispose();
			return bmp;
		}

		public override bool CanReshape() {
			return false;
		}

		public override bool OnHover(GoInputEventArgs evt, GoView view)
		{
			return base.OnHover(evt, view);
		}

		public override bool OnEnterLeave(GoObject from, GoObject to, GoView view)
		{
			// In development mode, the entered node's tooltip shows this node's position and size
			// truncated to integers, for example [120,80 64x48].
			if (to is MultiPortNode)
			{
				if (AMTFlowModule.AMTDevelopmentMode)
				{
					MultiPortNode toNode = ( to as MultiPortNode );
					toNode.ToolTipText =
						string.Format("[{0},{1} {2}x{3}]",
						(int)this.Position.X,
						(int)this.Position.Y,
						(int)this.Width,
						(int)this.Height);
				}
			}

			return base.OnEnterLeave(from, to, view);
		}

		public override string GetCursorName(GoView view)
		{
			return NeedsHandCursor ? "hand" : "default";
		}

		public override bool OnSingleClick(GoInputEventArgs evt, GoView view)
		{
			// With the hand cursor on and a handler set, the handler runs and link hit-testing is
			// skipped.
			if (NeedsHandCursor && OnClicked != null)
			{
				OnClicked(this);
				return base.OnSingleClick(evt, view);
			}

			if (Info != null)
			{
				IAMTInstrument i = Info.Instrument;
				if (i != null)
				{
					// The first connection whose area contains the click handles it, and its
					// result is returned.
					foreach(AMTLink link in i.AMTConnections)
					{
						if (link.ContainsPoint(evt.DocPoint))
							return link.OnSingleClick(evt, view);
					}
				}
			}
			
			return base.OnSingleClick(evt, view);
		}
	} // MultiPortNode

	/// will use this transformer to serialize/deserialize the
	/// node positions.
	public class TransformMultiPortNode : GoXmlTransformer 
	{

		public TransformMultiPortNode() 
		{
			TransformerType = typeof(MultiPortNode);
			ElementName = "node";
		}

		/// <summary>
		/// Writes the id and the position, with the offset removed when one is set.
		/// </summary>
		public override void GenerateAttributes(object obj) 
		{
			base.GenerateAttributes(obj);
			MultiPortNode n = (MultiPortNode)obj;

			WriteAttrVal("id", n.Name);

			PointF p = n.Position;

			if (n.offset != null && n.offset.HasValue)
			{
				p.X = p.X - n.offset.Value.X;
				p.Y = p.Y - n.offset.Value.Y;
			}

			WriteAttrVal("position", p);
		}

		public override void ConsumeAttributes(object obj)
		{
			base.ConsumeAttributes(obj);
			MultiPortNode n = (MultiPortNode)obj;
			// Takes the position as stored, defaulting to (0,0) when the attribute is absent.
			n.Position = PointFAttr("position", new PointF(0.0f, 0.0f));
		}

		/// <summary>
		/// Finds the first element whose id equals the node's Name, parses its position as two
		/// space-separated numbers in invariant culture, adds the offset, and stops. If no element
		/// matches, the node keeps its current position.
		/// </summary>
		public void Restore(MultiPortNode node, XmlNodeList nodes)
		{
			foreach (XmlNode n in nodes)
			{
				string name = node.Name;
				if (n.Attributes["id"].InnerText == name)
				{
					string position = n.Attributes["position"].InnerText;
					string[] xy = position.Split(' ');
					float x = Convert.ToSingle(xy[0], NumberFormatInfo.InvariantInfo);
					float y = Convert.ToSingle(xy[1], NumberFormatInfo.InvariantInfo);
					PointF p = new PointF(x,y);
					
					if (node.offset != null && node.offset.HasValue)
					{
						p.X = p.X + node.offset.Value.X;
						p.Y = p.Y + node.offset.Value.Y;
					}

					node.Position = p;
					break;
				}
			}
		}
	}
}
