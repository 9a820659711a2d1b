/*
 * Groups the nodes and links of one flow diagram into a single Go group, and keeps its own node
 * and connection lists beside the group's children. AddNode and AddConnection put each object into
 * both its list and the group, and Add records a link's current pen as its idle pen on the way in.
 * Offline and Exclusive copy their flag onto every non-null label in Labels. MoveWithChildren
 * shifts the children by an offset with link ports detached, then reattaches each port by link
 * name once everything has moved.
 */
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using Northwoods.Go;

namespace ElveZa
{
	public class AMTFlowModule : GoGroup
	{
		public string				automationStatusXml;
		public Form					flowModuleHost = null;
		/// <summary>
		/// Fixed capacity of 100 slots whose entries start null; FlowPaths hands out this same
		/// array, so callers fill and read it in place.
		/// </summary>
		private	AMTFlowPath[]		flowPaths					= new AMTFlowPath[100];
		private MultiPortNodeList	amtNodes					= new MultiPortNodeList();
		private ConnectionList		amtConnections				= new ConnectionList();

		public object				UserObject					= null;

		public bool					initialized				= false; // to be set after loading

		public MultiPortNodePort inlet	= null;
		public MultiPortNodePort outlet	= null;
		public MultiPortNodePort waste	= null;

		public AMTLink				wasteLink				= null;
		public AMTLink				outletLink				= null;
		public AMTLink				inletLink				= null;

		public AMTFlowModule(IAMTInstrument i, string s)
		{
			UserObject			= new AMTUserInfo(i, s);
		}

		protected override RectangleF ComputeBounds()
		{
			return base.ComputeBounds();
		}

		/// <summary>
		/// Static, so one switch covers every module; labels and links read it to show position and
		/// name tooltips, and labels stop raising click events while it is on.
		/// </summary>
		private static bool amtDevelopmentMode		= false;
		public static bool AMTDevelopmentMode
		{
			get	{return amtDevelopmentMode;}
			set	{amtDevelopmentMode	= value;}
		}

		public AMTUserInfo Info
		{
			// Null whenever UserObject holds anything other than an AMTUserInfo, in which case
			// Name falls back to an empty string.
			get {return UserObject as AMTUserInfo;}
		}

		public string Name
		{
			get
			{
				if(Info != null)
					return Info.Name;
				else
					return string.Empty;
			}
		}

		public AMTFlowPath[] FlowPaths
		{
			get {return flowPaths;}
		}

		public ConnectionList Connections
		{
			get {return amtConnections;}
		}

		public MultiPortNodeList	Nodes
		{
			get {return amtNodes;}
		}

		/// <summary>
		/// Adds to the module's own list first and then to the group; calling Add alone would put
		/// the node in the group but leave Nodes without it.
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
		/// A link's Info is dereferenced here, so any AMTLink added must carry an AMTUserInfo. The
		/// pen it has at this moment becomes its IdlePen.
		/// </summary>
		public override void Add(GoObject obj)
		{
			if(obj is AMTLink)				
				((AMTLink)obj).Info.IdlePen = ((AMTLink)obj).Pen;

			base.Add(obj);
		}

		public override void Changed(int subhint, int oldI, object oldVal, System.Drawing.RectangleF oldRect, int newI, object newVal, System.Drawing.RectangleF newRect)
		{
			base.Changed(subhint, oldI, oldVal, oldRect, newI, newVal, newRect);
		}

		public AMTLabel[]				labels					= null;

		public AMTLabel[]				Labels
		{
			get {return labels;}
			set {labels = value;}
		}
		
		public MultiPortNode			instrumentNode			= null;
		public MultiPortNode[]			bottles					= null;
		public MultiPortNode[]			columns					= null;

		public MultiPortNode			InstrumentNode
		{
			get {return instrumentNode;}
		}

		public MultiPortNode[]			Bottles
		{
			get {return bottles;}
		}

		private bool offline = false;
		public bool Offline
		{
			get {return offline;}
			set
			{
				offline = value;
				// Labels is iterated without a null check, so it must be assigned before Offline
				// or Exclusive is set; null entries in it are skipped.
				foreach(AMTLabel label in Labels)
					if(label != null)
						label.Offline	= value;
			}
		}

		private bool exclusive = false;
		public bool Exclusive
		{
			get {return exclusive;}
			set
			{
				exclusive = value;
				foreach(AMTLabel label in Labels)
					if(label != null)
						label.Exclusive	= value;
			}
		}

		// do not allow resizing to change any of our children
		protected override void	MoveChildren(RectangleF old)
		{
		}

		// move the module, and also override links.
		// when a link connects to a node outside the group, the signature of the link changes
		// after moving the outside node, and we need the link to look the way it looked before
		// the group was moved.

		public void MoveWithChildren(PointF p)
		{
			// Saved ports are keyed by link name, so link names must be unique within the module:
			// a later link with the same name overwrites the earlier one's entry and both get the
			// same port back.
			System.Collections.Hashtable from = new System.Collections.Hashtable();
			System.Collections.Hashtable to = new System.Collections.Hashtable();

			using(GoGroupEnumerator e = this.GetEnumerator())
			{
				while(e.MoveNext())
				{
					GoObject eAMT = e.Current;

					if(eAMT is MultiPortNode && ((MultiPortNode)eAMT).Name == "instrument")
						// since we have custom draw code for the instrument, we'll let it relocate itself
						eAMT.Position = p;
					else
					{
						if(eAMT is AMTLink)
						{
							AMTLink link = (AMTLink)eAMT;

							// Both ports are cleared before the link is shifted, so the move
							// changes its stroke points as they are instead of reshaping them
							// against ports that may belong to nodes outside the group.
							if(link.FromPort != null)
							{
								from[link.Name] = link.FromPort;
								link.FromPort	= null;
							}

							if(link.ToPort != null)
							{
								to[link.Name]	= link.ToPort;
								link.ToPort		= null;
							}
						}

						// Other children are offset rather than placed: a child at (10,20) moved
						// with p = (100,50) ends at (110,70), while the instrument lands exactly
						// at (100,50).
						eAMT.Left += p.X;
						eAMT.Top += p.Y;	
					}
				}
			}

			// Reattachment runs as a second pass, after every child has moved, so each restored
			// port is already at its new location.
			using(GoGroupEnumerator e = this.GetEnumerator())
			{
				while(e.MoveNext())
				{
					GoObject eAMT = e.Current;

					if(eAMT is AMTLink)
					{
						AMTLink link	= (AMTLink)eAMT;
						IGoPort gp		= from[link.Name] as IGoPort;
						
						if(gp != null)
							link.FromPort	= gp;
						
						IGoPort ip		= to[link.Name] as IGoPort;

						if(ip != null)
							link.ToPort		= ip;
					}
				}
			}
		}
	}
}
