// Stand-in for the outside diagram library's groups and nodes (Northwoods.Go.GoGroup, GoNode,
// GoIconicNode, GoTextNode, GoComment), written from how the callers use them: a group owns child
// objects, its bounds enclose them, moving it moves them, resizing it rescales them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Resources;

namespace Northwoods.Go
{
    [Serializable]
    public class GoGroup : GoObject, IEnumerable<GoObject>
    {
        private readonly List<GoObject> children = new List<GoObject>();
        private int adjusting;

        public int Count { get { return children.Count; } }

        public GoObject this[int index] { get { return children[index]; } }

        public virtual void Add(GoObject obj)
        {
            if (obj == null || obj == this || obj.parent == this) return;
            obj.Remove();
            obj.parent = this;
            children.Add(obj);
            UpdateBounds();
            Changed(ChangedBounds, 0, obj, Bounds, 0, obj, Bounds);
        }

        public virtual bool Remove(GoObject obj)
        {
            if (obj == null || obj.parent != this) return false;
            children.Remove(obj);
            obj.parent = null;
            UpdateBounds();
            Changed(ChangedBounds, 0, obj, Bounds, 0, null, Bounds);
            return true;
        }

        /// <summary>Puts newObj where oldObj was in the list of children.</summary>
        internal void Replace(GoObject oldObj, GoObject newObj)
        {
            int i = oldObj == null ? -1 : children.IndexOf(oldObj);
            if (i < 0)
            {
                if (newObj != null) Add(newObj);
                return;
            }
            oldObj.parent = null;
            if (newObj == null)
                children.RemoveAt(i);
            else
            {
                newObj.Remove();
                newObj.parent = this;
                children[i] = newObj;
            }
            UpdateBounds();
        }

        public bool Contains(GoObject obj) { return obj != null && obj.parent == this; }

        public GoGroupEnumerator GetEnumerator() { return new GoGroupEnumerator(children); }
        IEnumerator<GoObject> IEnumerable<GoObject>.GetEnumerator() { return GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }

        /// <summary>The union of the children's bounds; the current bounds when there are none.</summary>
        protected virtual RectangleF ComputeBounds()
        {
            bool any = false;
            RectangleF r = Bounds;
            foreach (GoObject c in children)
            {
                if (!any) { r = c.Bounds; any = true; }
                else r = RectangleF.Union(r, c.Bounds);
            }
            return r;
        }

        /// <summary>Sets the group's bounds to enclose its children, without moving them.</summary>
        protected void UpdateBounds()
        {
            RectangleF old = Bounds;
            RectangleF r = ComputeBounds();
            if (r == old) return;
            SetBoundsQuietly(r);
            if (parent != null) parent.ChildBoundsChanged(this, old);
            else Changed(ChangedBounds, 0, null, old, 0, null, r);
        }

        /// <summary>Called when a child's bounds changed: lays out the other children.</summary>
        protected virtual void OnChildBoundsChanged(GoObject child, RectangleF old)
        {
            if (!Initializing) LayoutChildren(child);
        }

        /// <summary>Lets the group react to a child's change (changes it makes meanwhile are its own) and enclose the children again.</summary>
        internal void ChildBoundsChanged(GoObject child, RectangleF old)
        {
            if (adjusting > 0) return;
            adjusting++;
            try { OnChildBoundsChanged(child, old); }
            finally { adjusting--; }
            UpdateBounds();
        }

        /// <summary>Positions the children after one of them changed (null: after any change).</summary>
        public virtual void LayoutChildren(GoObject childchanged)
        {
        }

        protected override void OnBoundsChanged(RectangleF old)
        {
            RectangleF now = Bounds;
            adjusting++;
            try
            {
                if (old.Width == now.Width && old.Height == now.Height)
                    MoveChildren(old);
                else
                    RescaleChildren(old);
            }
            finally { adjusting--; }
            if (!Initializing) LayoutChildren(null);
        }

        /// <summary>Moves every child by the distance the group moved from old.</summary>
        protected virtual void MoveChildren(RectangleF old)
        {
            RectangleF now = Bounds;
            float dx = now.X - old.X, dy = now.Y - old.Y;
            foreach (GoObject c in children.ToArray())
            {
                RectangleF b = c.Bounds;
                c.Bounds = new RectangleF(b.X + dx, b.Y + dy, b.Width, b.Height);
            }
        }

        /// <summary>Scales the children's places, and the sizes of those that AutoRescales, to the new bounds.</summary>
        protected virtual void RescaleChildren(RectangleF old)
        {
            RectangleF now = Bounds;
            float sx = old.Width > 0 ? now.Width / old.Width : 1;
            float sy = old.Height > 0 ? now.Height / old.Height : 1;
            foreach (GoObject c in children.ToArray())
            {
                RectangleF b = c.Bounds;
                float w = c.AutoRescales ? b.Width * sx : b.Width;
                float h = c.AutoRescales ? b.Height * sy : b.Height;
                c.Bounds = new RectangleF(now.X + (b.X - old.X) * sx, now.Y + (b.Y - old.Y) * sy, w, h);
            }
        }

        public override bool ContainsPoint(PointF p)
        {
            foreach (GoObject c in children)
                if (c.CanView() && c.ContainsPoint(p)) return true;
            return false;
        }

        /// <summary>The visible child at the point, looking at the top-most first.</summary>
        internal GoObject PickObject(PointF p)
        {
            for (int i = children.Count - 1; i >= 0; i--)
            {
                GoObject c = children[i];
                if (!c.Visible || !c.ContainsPoint(p)) continue;
                GoGroup g = c as GoGroup;
                if (g != null)
                {
                    GoObject inner = g.PickObject(p);
                    if (inner != null) return inner;
                }
                return c;
            }
            return null;
        }

        public override void Paint(Graphics g, GoView view)
        {
            foreach (GoObject c in children.ToArray())
                if (c.Visible) c.Paint(g, view);
        }

        public override RectangleF ExpandPaintBounds(RectangleF rect, GoView view)
        {
            foreach (GoObject c in children)
                rect = RectangleF.Union(rect, c.ExpandPaintBounds(c.Bounds, view));
            return rect;
        }
    }

    /// <summary>Enumerates a group's children, first to last.</summary>
    public struct GoGroupEnumerator : IEnumerator<GoObject>
    {
        private readonly GoObject[] items;
        private int index;

        internal GoGroupEnumerator(List<GoObject> list)
        {
            items = list.ToArray();
            index = -1;
        }

        public GoObject Current { get { return items[index]; } }
        object IEnumerator.Current { get { return Current; } }
        public bool MoveNext() { return ++index < items.Length; }
        public void Reset() { index = -1; }
        public void Dispose() { }
    }

    /// <summary>A group that stands for one thing in a diagram and can have ports.</summary>
    [Serializable]
    public class GoNode : GoGroup
    {
        public GoNode()
        {
            Resizable = false;
        }

        /// <summary>The ports among the node's children, in child order.</summary>
        public GoNodePortCollection Ports
        {
            get
            {
                List<IGoPort> ports = new List<IGoPort>();
                foreach (GoObject o in this)
                    if (o is IGoPort) ports.Add((IGoPort)o);
                return new GoNodePortCollection(ports);
            }
        }

        public virtual string Text
        {
            get { return string.Empty; }
            set { }
        }
    }

    /// <summary>The ports of a node.</summary>
    public class GoNodePortCollection : IEnumerable<IGoPort>
    {
        private readonly List<IGoPort> ports;

        internal GoNodePortCollection(List<IGoPort> ports) { this.ports = ports; }

        public int Count { get { return ports.Count; } }
        public IGoPort First { get { return ports.Count == 0 ? null : ports[0]; } }
        public IGoPort Last { get { return ports.Count == 0 ? null : ports[ports.Count - 1]; } }

        public IEnumerator<IGoPort> GetEnumerator() { return ports.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>A node made of an icon, a text label under it and a port.</summary>
    [Serializable]
    public class GoIconicNode : GoNode
    {
        private GoObject icon;
        private GoText label;
        private GoPort port;
        private bool draggableLabel;

        public GoIconicNode()
        {
        }

        /// <summary>Builds the icon (an image found by name in res when given), the label and the port.</summary>
        public virtual void Initialize(ResourceManager res, string iconname, string name)
        {
            Initializing = true;
            try
            {
                GoImage img = new GoImage();
                if (res != null && iconname != null)
                {
                    img.ResourceManager = res;
                    img.Name = iconname;
                }
                Icon = img;
                if (name != null)
                {
                    GoText t = new GoText();
                    t.Text = name;
                    t.Selectable = false;
                    Label = t;
                }
                Port = CreatePort();
            }
            finally { Initializing = false; }
            LayoutChildren(null);
        }

        /// <summary>The port made by Initialize; null when the node has none.</summary>
        protected virtual GoPort CreatePort()
        {
            GoPort p = new GoPort();
            return p;
        }

        public GoObject Icon
        {
            get { return icon; }
            set
            {
                GoObject old = icon;
                if (old == value) return;
                if (value != null)
                {
                    value.Selectable = false;
                    if (old != null) value.Position = old.Position;
                    else if (Count > 0) value.Position = Position;
                }
                icon = value;
                Replace(old, value);
                if (old == null && label != null && value != null)
                    label.SetSpotLocation(MiddleTop, value, MiddleBottom);
            }
        }

        /// <summary>The icon when it is an image.</summary>
        public GoImage Image { get { return icon as GoImage; } }

        public GoText Label
        {
            get { return label; }
            set
            {
                GoText old = label;
                if (old == value) return;
                label = value;
                Replace(old, value);
                if (value != null && icon != null)
                    value.SetSpotLocation(MiddleTop, icon, MiddleBottom);
            }
        }

        public GoPort Port
        {
            get { return port; }
            set
            {
                GoPort old = port;
                if (old == value) return;
                port = value;
                Replace(old, value);
                if (value != null && icon != null) value.Center = icon.Center;
            }
        }

        public override string Text
        {
            get { return label == null ? string.Empty : label.Text; }
            set { if (label != null) label.Text = value; }
        }

        /// <summary>Whether the user can drag the label away from the icon.</summary>
        public bool DraggableLabel
        {
            get { return draggableLabel; }
            set
            {
                draggableLabel = value;
                if (label != null) label.Selectable = value;
            }
        }

        public override GoObject SelectionObject { get { return icon ?? this; } }

        /// <summary>Keeps the node's own port at the centre of the icon.</summary>
        public override void LayoutChildren(GoObject childchanged)
        {
            if (port != null && icon != null && (childchanged == null || childchanged == icon))
                port.Center = icon.Center;
        }
    }

    /// <summary>A node showing a text label on a background, with a port on each side.</summary>
    [Serializable]
    public class GoTextNode : GoNode
    {
        private GoText label;
        private GoObject background;
        private GoPort topPort, bottomPort, leftPort, rightPort;
        private bool autoResizes = true;
        private SizeF margin = new SizeF(4, 2);

        public GoTextNode()
        {
            Initializing = true;
            GoRectangle rect = new GoRectangle();
            rect.Selectable = false;
            rect.BrushColor = Color.White;
            background = rect;
            Add(background);
            label = new GoText();
            label.Selectable = false;
            label.TransparentBackground = true;
            Add(label);
            TopPort = new GoPort();
            BottomPort = new GoPort();
            LeftPort = new GoPort();
            RightPort = new GoPort();
            Initializing = false;
            LayoutChildren(null);
        }

        public GoText Label { get { return label; } }

        public override string Text
        {
            get { return label.Text; }
            set { label.Text = value; }
        }

        /// <summary>Whether the node takes the size of its text; when false the text fits the node.</summary>
        public bool AutoResizes
        {
            get { return autoResizes; }
            set { autoResizes = value; label.AutoResizes = value; LayoutChildren(null); }
        }

        /// <summary>The pen of the background's border; null draws none.</summary>
        public Pen Pen
        {
            get { GoShape s = background as GoShape; return s == null ? null : s.Pen; }
            set { GoShape s = background as GoShape; if (s != null) s.Pen = value; }
        }

        public GoPort TopPort { get { return topPort; } set { SetPort(ref topPort, value, MiddleTop); } }
        public GoPort BottomPort { get { return bottomPort; } set { SetPort(ref bottomPort, value, MiddleBottom); } }
        public GoPort LeftPort { get { return leftPort; } set { SetPort(ref leftPort, value, MiddleLeft); } }
        public GoPort RightPort { get { return rightPort; } set { SetPort(ref rightPort, value, MiddleRight); } }

        private void SetPort(ref GoPort field, GoPort value, int spot)
        {
            GoPort old = field;
            if (old == value) return;
            field = value;
            if (value != null)
            {
                value.FromSpot = spot;
                value.ToSpot = spot;
            }
            Replace(old, value);
            LayoutChildren(null);
        }

        public override GoObject SelectionObject { get { return background ?? this; } }

        /// <summary>Fits the background around the text (or the text into the node) and puts the ports on its sides.</summary>
        public override void LayoutChildren(GoObject childchanged)
        {
            if (Initializing || label == null) return;
            Initializing = true;
            try
            {
                RectangleF r;
                if (autoResizes)
                {
                    RectangleF t = label.Bounds;
                    r = new RectangleF(t.X - margin.Width, t.Y - margin.Height, t.Width + 2 * margin.Width, t.Height + 2 * margin.Height);
                }
                else
                {
                    r = background != null ? background.Bounds : Bounds;
                    label.Bounds = new RectangleF(r.X + margin.Width, r.Y + margin.Height, Math.Max(0, r.Width - 2 * margin.Width), Math.Max(0, r.Height - 2 * margin.Height));
                }
                if (background != null) background.Bounds = r;
                if (topPort != null) topPort.Center = new PointF(r.X + r.Width / 2, r.Top);
                if (bottomPort != null) bottomPort.Center = new PointF(r.X + r.Width / 2, r.Bottom);
                if (leftPort != null) leftPort.Center = new PointF(r.Left, r.Y + r.Height / 2);
                if (rightPort != null) rightPort.Center = new PointF(r.Right, r.Y + r.Height / 2);
            }
            finally { Initializing = false; }
            UpdateBounds();
        }

        /// <summary>The node is as big as its background; the ports may stick out.</summary>
        protected override RectangleF ComputeBounds()
        {
            return background != null ? background.Bounds : base.ComputeBounds();
        }

        /// <summary>The background takes the new bounds (the text is centred in it when the node fits its text).</summary>
        protected override void RescaleChildren(RectangleF old)
        {
            if (background == null) { base.RescaleChildren(old); return; }
            background.Bounds = Bounds;
            if (autoResizes) label.Center = background.Center;
        }

        protected override void OnBoundsChanged(RectangleF old)
        {
            base.OnBoundsChanged(old);
            LayoutChildren(null);
        }
    }

    /// <summary>A note: text on a background that is made by CreateBackground.</summary>
    [Serializable]
    public class GoComment : GoGroup
    {
        private GoText label;
        private GoObject background;
        private SizeF margin = new SizeF(4, 4);

        public GoComment()
        {
            Initializing = true;
            background = CreateBackground();
            if (background != null)
            {
                background.Selectable = false;
                Add(background);
            }
            label = new GoText();
            label.Selectable = false;
            label.Multiline = true;
            label.TransparentBackground = true;
            Add(label);
            Initializing = false;
            LayoutChildren(null);
        }

        protected virtual GoObject CreateBackground()
        {
            GoRectangle r = new GoRectangle();
            r.BrushColor = Color.LightYellow;
            r.PenColor = Color.Gray;
            return r;
        }

        public GoText Label { get { return label; } }
        public string Text
        {
            get { return label.Text; }
            set { label.Text = value; }
        }

        public override void LayoutChildren(GoObject childchanged)
        {
            if (Initializing || label == null || background == null) return;
            Initializing = true;
            try
            {
                RectangleF t = label.Bounds;
                background.Bounds = new RectangleF(t.X - margin.Width, t.Y - margin.Height, t.Width + 2 * margin.Width, t.Height + 2 * margin.Height);
            }
            finally { Initializing = false; }
            UpdateBounds();
        }
    }
}
