/*
 * Groups one instrument's diagram into a single GoDiagrams group: its nodes, links, labels and the
 * port and link references around them, with an AMTUserInfo built from the instrument kept in
 * UserObject. AddNode and AddConnection put each object into a typed list and also into the group,
 * and Add records each link's current pen as its idle pen as it joins. Offline and Exclusive push
 * their value to every non-null label in Labels, so Labels must be assigned before either setter
 * runs. MoveWithChildren places the node named "instrument" at a point and shifts every other
 * child by that point, detaching link ports during the move and reattaching them afterwards.
 */
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Northwoods.Go;

namespace ElveZa
{
	/// <summary>
	/// Summary description for AMTFlowModule.
	/// </summary>
	public class AMTFlowModule : GoGroup
	{
		public string automationStatusXml;
		public Form flowModuleHost;

		/// <summary>
		/// Names of the module's nodes (the MultiPortNode names the instruments give them).
		/// </summary>
		public static class NodeNames
		{
			/// <summary>
			/// Equals the literal "instrument" that MoveWithChildren compares node names against.
			/// </summary>
			public const string Instrument = "instrument";
		}

		public AMTFlowModule(IAMTInstrument i, string s)
		{
			// Info reads this back with an "as" cast, so if UserObject later holds another type,
			// Info becomes null and Name returns an empty string.
			UserObject = new AMTUserInfo(i, s);
		}

		protected override RectangleF ComputeBounds()
		{
			return base.ComputeBounds();
		}
		/// <summary>
		/// Shared by every module; AMTLabel reads it to decide whether to show position tooltips
		/// and whether clicks reach OnClicked.
		/// </summary>
		private static bool amtDevelopmentMode = false;
		public static bool AMTDevelopmentMode
		{
			get { return amtDevelopmentMode; }
			set { amtDevelopmentMode = value; }
		}
		public AMTUserInfo Info
		{
			get { return UserObject as AMTUserInfo; }
		}
		public string Name
		{
			get { if(Info != null) return Info.Name; else return string.Empty; }
		}
		public AMTFlowPath[] FlowPaths
		{
			get { return flowPaths; }
		}

        /// <summary>
        /// Fixed at 100 slots that start out null; FlowPaths returns this same array, so changes
        /// made through it land in the module's array.
        /// </summary>
        private AMTFlowPath[] flowPaths = new AMTFlowPath[100];

        /// <summary>
        /// List of nodes in this flow module.
        /// </summary>
		public MultiPortNodeList Nodes
		{
			get { return amtNodes; }
		}

		MultiPortNodeList amtNodes = new MultiPortNodeList();
        /// <summary>
        /// Lsit of connections in this flow module.
        /// </summary>
		public ConnectionList Connections
		{
			get { return amtConnections; }
		}

        ConnectionList amtConnections = new ConnectionList();

        /// <summary>
        /// Typed as object, but Info only yields a value when an AMTUserInfo is stored here.
        /// </summary>
        public object UserObject = null;
        public bool initialized = false;

        public MultiPortNodePort inlet = null;
        public MultiPortNodePort outlet = null;
        public MultiPortNodePort waste = null;
        public AMTLink wasteLink = null;
        public AMTLink outletLink = null;
        public AMTLink inletLink = null;
        
        /// <summary>
        /// Keeps the Nodes list and the group's children in step; calling the group's Add alone
        /// would leave the node out of Nodes.
        /// </summary>
        public void AddNode(MultiPortNode n)
		{
			amtNodes.Add(n);
			Add(n);
		}
		public void AddConnection(AMTLink c)
		{
			amtConnections.Add(c);
			Add(c);
		}
		/// <summary>
		/// The link's pen at the moment it joins the group becomes its idle pen, so a link's pen
		/// must be set before it is added; AddConnection also passes through here.
		/// </summary>
		public override void Add(GoObject obj)
		{
			if(obj is AMTLink) ((AMTLink)obj).Info.IdlePen = ((AMTLink)obj).Pen;
			base.Add (obj);
		}
		public override void Changed(int subhint, int oldI, object oldVal, RectangleF oldRect, int newI, object newVal, RectangleF newRect)
		{
			base.Changed(subhint, oldI, oldVal, oldRect, newI, newVal, newRect);
		}

        /// <summary>
        /// Must be assigned before Offline or Exclusive is set, since both setters loop over it.
        /// </summary>
        public AMTLabel[] labels;
        public AMTLabel[] Labels
        {
            get { return labels; }
            set { labels = value; }
        }

        public MultiPortNode instrumentNode;
        public MultiPortNode InstrumentNode
        {
            get { return instrumentNode; }
        }
        public MultiPortNode[] bottles;
        public MultiPortNode[] Bottles
        {
            get { return bottles; }
        }

        public MultiPortNode[] columns;

        bool offline = false;
        public bool Offline
        {
            get { return offline; }
            set 
            { 
                offline = value;
                foreach (AMTLabel l in Labels)
                {
                    if (l != null) l.Offline = value;
                }
            }
        }

		bool exclusive = false;
        public bool Exclusive
        {
            get { return exclusive; }
            set 
            { 
                exclusive = value;
                foreach (AMTLabel l in Labels)
                {
                    if (l != null) l.Exclusive = value;
                }
            }
        }

		/// <summary>
		/// With an empty body, a change to the group's bounds does not by itself shift the
		/// children; MoveWithChildren does the moving instead.
		/// </summary>
		protected override void MoveChildren(RectangleF old)
		{
			//Called on rubber band move. We need to make sure labels inside move along
		}

		/// <summary>
		/// The point is used two ways: the instrument node is placed at it, every other child is
		/// shifted by it. Example: p = (10, 20) puts the instrument node at (10, 20) and moves a
		/// label at (5, 5) to (15, 25).
		/// </summary>
		public void MoveWithChildren(PointF p)
		{
			// Saved ports are keyed by link Name, so two links with the same name share one entry
			// and both get the last one's ports back.
			Hashtable originalFrom = new Hashtable(), originalTo = new Hashtable();
			foreach (GoObject o in this)
			{
				//Move master node first.
				if (o is MultiPortNode && ((MultiPortNode)o).Name == "instrument")
				{
					o.Position = p;
				}
				else
				{
					if(o is AMTLink)
					{
						AMTLink link = o as AMTLink;
						//Save orginals, temporarily null so an event doesn't
						//Trigger moving the link start/end position to match the node.
						if(link.FromPort != null)
						{
							originalFrom[link.Name] = link.FromPort;
							link.FromPort = null;
						}
						if(link.ToPort != null)
						{
							originalTo[link.Name] = link.ToPort;
							link.ToPort = null;
						}
					}
					o.Left += p.X;
					o.Top += p.Y;
				}
			}
			// Ports are reattached only after every child has been shifted, so they see the nodes
			// in their new places.
			foreach (GoObject o in this)
			{
				//Restore te originals
				if (o is AMTLink)
				{
					AMTLink link = o as AMTLink;
					object from = originalFrom[link.Name];
					// Only links that had a port before the move get one back; a link that started
					// without one stays without.
					if(from != null) link.FromPort = from as IGoPort;
					object to = originalTo[link.Name];
					if(to != null) link.ToPort = to as IGoPort;
				}
			}
		}
	}
}
