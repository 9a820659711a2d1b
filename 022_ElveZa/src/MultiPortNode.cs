namespace ElveZa
{
    using System;
    using System.Drawing;
	using Northwoods.Go;
	using System.Windows.Forms;

    /// <summary>
    /// A class that will host a picture and optionally support hand cursor and 
    /// more subscribers when left-clicked.However, does not support either label or 
    /// hover text on purpose: we don't want left-click or hover active.
    /// </summary>
    [Serializable]
    public class MultiPortNode : GoIconicNode
    {
        /// <summary>
        /// Create with the instrument info: the label is not draggable and the node is not reshapable
        /// </summary>
        public MultiPortNode(IAMTInstrument i, string s)
        {
            // Info and Name depend on UserObject staying an AMTUserInfo. Any other object makes
            // them return null and empty.
            this.UserObject = new AMTUserInfo(i, s);
            this.DraggableLabel = false;
            this.Reshapable = false;               
        }

        /// <summary>
        /// Should we paint a hand for left and right-clicks?
        /// </summary>
        public bool NeedsHandCursor = false;

        /// <summary>
        /// Signature of a left-click event subscriber.
        /// </summary>
        /// <param name="sender"></param>
        public delegate void NodeClickHandler(MultiPortNode sender);

        /// <summary>
        /// What we'll do if left-clicked
        /// </summary>
        public NodeClickHandler OnClicked = null;

        /// <summary>
        /// Optional offset
        /// </summary>
        public PointF? offset = null;

        /// <summary>
        /// The UserObject holding our Info
        /// </summary>
        public AMTUserInfo Info
        {
            get
            {
                return this.UserObject as AMTUserInfo;
            }
        }

        /// <summary>
        /// Template name
        /// </summary>
        public string Name
        {
            get
            {
                if (Info != null) return Info.Name; else return string.Empty;
            }
        }

        /// <summary>
        /// Port factory method: is not abstract, so that anyone can ask for re-parenting.
        /// A port will be created and added.
        /// </summary>
        /// <returns></returns>
        protected override GoPort CreatePort()
        {
		    // No port is created while the node is initializing, so the node starts portless and
		    // AddPort returns null during that phase.
		    if (Initializing) return null;

            // create a port that is a child of this icon
            return new MultiPortNodePort();
        }

        /// <summary>
        /// Add a port full info
        /// </summary>
        public GoPort AddPort(int id, SizeF iconoffset, int linkspot)
        {
            GoPort port = this.CreatePort();
            if (port != null)
            {
                // UserFlags carries the caller's id so the port can be told apart later.
                port.UserFlags = id;
                // need to position its center at icon's reference point + offset
                PointF selpos = this.SelectionObject.Position;
                // With the selection object at (100,50) and an offset of (20,-10), the port is
                // centred at (120,40).
                port.Center = new PointF(selpos.X + iconoffset.Width, selpos.Y + iconoffset.Height);
                port.FromSpot = linkspot;
                port.ToSpot = linkspot;
                this.Add(port);
            }
            return port;
        }

        /// <summary>
        /// Add a port variant
        /// </summary>
        public GoPort AddPort(int id, SizeF iconoffset, int fromspot, int tospot)
        {
            // The single-spot overload sets both spots first, and only ToSpot is replaced here.
            GoPort port = this.AddPort(id, iconoffset, fromspot);
            port.ToSpot = tospot;
            return port;
        }

        /// <summary>
        /// Adjust our geometry by our picture size
        /// </summary>
        /// <param name="child">the object which changed</param>
        /// <param name="old">previous rectangle</param>
        protected override void OnChildBoundsChanged(GoObject child, RectangleF old)
        {
	        // Only resizes of the icon itself are handled. A zero old width or height is skipped
	        // because it would make the scale divide by zero.
	        if (child != null && child == Icon && old.Width > 0 && old.Height > 0)
	        {
		        // Get before and after icon bounds, figure out scale.
		        // This routine assumes that we are making the icon smaller or larger,
                // and we have a picture of that actual size inside with another label child.
		        RectangleF r = Icon.Bounds;
		        // An icon growing from 40 to 60 wide gives sx = 1.5, so a child 10 px from the old
		        // left edge ends up 15 px from the new one.
		        float sx = r.Width / old.Width;
		        float sy = r.Height / old.Height;

		        // Adjust rest of objects in the group to match new icon size.
		        // This routine assumes that the overall size of the group
		        // is determined by the icon and its logical offset within.
		        GoGroupEnumerator en = this.GetEnumerator();
		        while (en.MoveNext())
                {
			        GoObject ch = en.Current;
			        if (ch == this.Icon) continue; // skip the icon

			        r = ch.Bounds;
			        float px = r.X - old.X;
			        float py = r.Y - old.Y;
			        // Offsets always scale, but sizes scale only for children that set
			        // AutoRescales.
			        px *= sx; // scales only the offset
			        py *= sy;
			        float w = r.Width;
			        float h = r.Height;
			        if (ch.AutoRescales) {
				        // only scale those objects that wish to be scaled
				        w *= sx;
				        h *= sy;
			        }
			        // keep the same relative location of the object to the icon
			        ch.Bounds = new RectangleF(this.Icon.Bounds.X + px,
									    this.Icon.Bounds.Y + py, w, h);
		        }

	        }
	        // Base handling runs for every child change, including after the siblings above were
	        // moved.
	        base.OnChildBoundsChanged(child, old);
        }

        /// <summary>
        /// Just scale the height, keep width same, keeping location same
        /// </summary>
        /// <param name="h">height</param>
        public void SetHeight(int h)
        {
            // This scales proportionally: an 80x40 node given SetHeight(60) becomes 120x60. A
            // Height of 0 gives a non-finite width.
            float w = (Width * h) / Height;
            float m = h;
            this.SetSizeKeepingLocation(new SizeF(w, m));
        }

        /// <summary>
        /// Just scale the width, keep height same, keeping location same
        /// </summary>
        /// <param name="w">width</param>
        public void SetWidth(int w)
        {
            // By the same ratio, an 80x40 node given SetWidth(120) becomes 120x60.
            float h = (Height * w) / Width;
            float m = w;
            this.SetSizeKeepingLocation(new SizeF(m, h));
        }

        /// <summary>
        /// For Animation effects, just set the opacity directly
        /// </summary>
        /// <param name="imgPic">the image to draw</param>
        /// <param name="percent">opacity percent within [0,100%]</param>
        public System.Drawing.Image SetOpacity(Image imgPic, float percent)
        {
            // Create Bitmap
            Bitmap bmp = new Bitmap(imgPic.Width, imgPic.Height);
            // The result is a new bitmap the caller owns and should dispose. The source image is
            // not changed.
            System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bmp);

            // Color Matrix holds color info for each pixel of the image
            System.Drawing.Imaging.ColorMatrix matrix = new System.Drawing.Imaging.ColorMatrix();

            // Alpha Value
            matrix.Matrix33 = percent / 100;

            // Image attributes class
            System.Drawing.Imaging.ImageAttributes imgAttributes = new System.Drawing.Imaging.ImageAttributes();
            // The default ColorMatrix is identity and Matrix33 scales alpha only, so 50 percent
            // halves each pixel's alpha.
            imgAttributes.SetColorMatrix(matrix, System.Drawing.Imaging.ColorMatrixFlag.Default,
                System.Drawing.Imaging.ColorAdjustType.Bitmap);

            // Draw Image with Image Attributes
            g.DrawImage(imgPic, new System.Drawing.Rectangle(0, 0, bmp.Width, bmp.Height), 0, 0, imgPic.Width, imgPic.Height,
                System.Drawing.GraphicsUnit.Pixel, imgAttributes);
            g.Dispose();

            // return result
            return bmp;
        }        

        /// <summary>
        /// Is not resizable
        /// </summary>
        public override bool CanReshape()
        {
            return false;
        }
        /// <summary>
        /// Do base mouse hover.
        /// </summary>
        public override bool OnHover(GoInputEventArgs evt, GoView view)
        {
            return base.OnHover(evt, view);
        }

        /// <summary>
        /// In development mode, show our geometry as tooltip when entering a node
        /// </summary>
        /// <param name="from"></param>
        /// <param name="to"></param>
        /// <param name="view"></param>
        /// <returns></returns>
        public override bool OnEnterLeave(GoObject from, GoObject to, GoView view)
        {
            if (to is MultiPortNode)
            {
                // This happens only in development mode. Position and size are truncated to whole
                // numbers, for example "[120,40 80x60]".
                if (AMTFlowModule.AMTDevelopmentMode ) ((MultiPortNode)to).ToolTipText = string.Format("[{0},{1} {2}x{3}]", (int)this.Position.X, (int)this.Position.Y, (int)this.Width, (int)this.Height);
            }
            return base.OnEnterLeave(from, to, view);
        }

        /// <summary>
        /// If we need a hand, return "hand"
        /// </summary>
        /// <param name="view"></param>
        /// <returns></returns>
        public override string GetCursorName(GoView view)
        {
            // "hand" and "default" are cursor names resolved by the view.
            return this.NeedsHandCursor ? "hand" : "default";
        }

        /// <summary>
        /// Handle clicking on the node: 
        /// if we need a hand and a delegate
        /// is registered, execute it.
        /// Else, check if we have clicked
        /// on a link: let the link handle it.
        /// </summary>
        /// <param name="evt"></param>
        /// <param name="view"></param>
        /// <returns></returns>
        public override bool OnSingleClick(GoInputEventArgs evt, GoView view)
        {
            // The handler runs only when a hand cursor is wanted. Base click handling still
            // follows and supplies the result.
            if (NeedsHandCursor && OnClicked != null)
            {
                this.OnClicked(this);
                return base.OnSingleClick(evt, view);
            }
            else
            {

                if (this.Info != null)
                {
                    IAMTInstrument i = this.Info.Instrument;
                    if (i != null)
                    {
                        // Otherwise the click goes to the instrument's connections in order, and
                        // the first one containing the document point handles it.
                        foreach (AMTLink l in i.AMTConnections)
                        {
                            if (l.ContainsPoint(evt.DocPoint))
                            {
                                return l.OnSingleClick(evt, view);
                            }
                        }
                    }
                }
                // Base handling applies when there is no info, no instrument, or no connection
                // under the point.
                return base.OnSingleClick(evt, view);
            }
        }
    }

}
