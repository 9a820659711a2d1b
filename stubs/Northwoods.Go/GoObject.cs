// Stand-in for the outside diagram library's base object (Northwoods.Go.GoObject), written from how
// the callers use it: a rectangle in document coordinates that belongs to a group or a layer,
// paints itself, answers the view's input and reports its changes to its document.
using System;
using System.Drawing;

namespace Northwoods.Go
{
    [Serializable]
    public abstract class GoObject
    {
        // Spots: points on an object's bounds.
        public const int NoSpot = 0;
        public const int Middle = 1;
        public const int MiddleCenter = 1;
        public const int TopLeft = 2;
        public const int TopRight = 4;
        public const int BottomRight = 8;
        public const int BottomLeft = 16;
        public const int MiddleTop = 32;
        public const int TopCenter = 32;
        public const int MiddleRight = 64;
        public const int RightCenter = 64;
        public const int MiddleBottom = 128;
        public const int BottomCenter = 128;
        public const int MiddleLeft = 256;
        public const int LeftCenter = 256;

        // Change sub-hints reported through Changed.
        public const int ChangedBounds = 1001;
        public const int ChangedVisible = 1003;
        public const int ChangedSelectable = 1004;
        public const int ChangedMovable = 1005;

        public static readonly RectangleF NullRect = new RectangleF();

        private RectangleF bounds = new RectangleF(0, 0, 10, 10);
        internal GoGroup parent;
        internal GoLayer layer;
        private bool visible = true;
        private bool selectable = true;
        private bool dragsNode;
        private bool movable = true;
        private bool copyable = true;
        private bool deletable = true;
        private bool editable = false;
        private bool reshapable = true;
        private bool resizable = true;
        private bool autoRescales = true;
        private bool initializing;
        private object userObject;
        private int userFlags;
        private string toolTipText;

        #region Bounds
        public virtual RectangleF Bounds
        {
            get { return bounds; }
            set
            {
                RectangleF old = bounds;
                if (old == value) return;
                bounds = value;
                Changed(ChangedBounds, 0, null, old, 0, null, value);
                OnBoundsChanged(old);
                if (parent != null) parent.ChildBoundsChanged(this, old);
            }
        }

        /// <summary>Sets the bounds without moving children or telling the parent.</summary>
        internal void SetBoundsQuietly(RectangleF r)
        {
            bounds = r;
        }

        /// <summary>Called after Bounds changed.</summary>
        protected virtual void OnBoundsChanged(RectangleF old)
        {
        }

        public PointF Position
        {
            get { return bounds.Location; }
            set { Bounds = new RectangleF(value, bounds.Size); }
        }

        public PointF Location
        {
            get { return Position; }
            set { Position = value; }
        }

        public SizeF Size
        {
            get { return bounds.Size; }
            set { Bounds = new RectangleF(bounds.Location, value); }
        }

        public float Left
        {
            get { return bounds.X; }
            set { Position = new PointF(value, bounds.Y); }
        }

        public float Top
        {
            get { return bounds.Y; }
            set { Position = new PointF(bounds.X, value); }
        }

        public float Right { get { return bounds.Right; } }
        public float Bottom { get { return bounds.Bottom; } }

        public float Width
        {
            get { return bounds.Width; }
            set { Size = new SizeF(value, bounds.Height); }
        }

        public float Height
        {
            get { return bounds.Height; }
            set { Size = new SizeF(bounds.Width, value); }
        }

        public PointF Center
        {
            get { return new PointF(bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2); }
            set { Position = new PointF(value.X - bounds.Width / 2, value.Y - bounds.Height / 2); }
        }

        /// <summary>Changes the size and keeps the Position (top-left corner).</summary>
        public void SetSizeKeepingLocation(SizeF size)
        {
            Bounds = new RectangleF(bounds.Location, size);
        }

        public virtual PointF GetSpotLocation(int spot)
        {
            RectangleF r = Bounds;
            switch (spot)
            {
                case TopLeft: return new PointF(r.Left, r.Top);
                case TopRight: return new PointF(r.Right, r.Top);
                case BottomRight: return new PointF(r.Right, r.Bottom);
                case BottomLeft: return new PointF(r.Left, r.Bottom);
                case MiddleTop: return new PointF(r.X + r.Width / 2, r.Top);
                case MiddleRight: return new PointF(r.Right, r.Y + r.Height / 2);
                case MiddleBottom: return new PointF(r.X + r.Width / 2, r.Bottom);
                case MiddleLeft: return new PointF(r.Left, r.Y + r.Height / 2);
                default: return new PointF(r.X + r.Width / 2, r.Y + r.Height / 2);
            }
        }

        /// <summary>Moves the object so that its spot lies at the given point.</summary>
        public virtual void SetSpotLocation(int spot, PointF pt)
        {
            PointF now = GetSpotLocation(spot);
            PointF pos = Position;
            Position = new PointF(pos.X + pt.X - now.X, pos.Y + pt.Y - now.Y);
        }

        /// <summary>Moves the object so that its spot lies at the other object's spot.</summary>
        public void SetSpotLocation(int spot, GoObject obj, int otherSpot)
        {
            SetSpotLocation(spot, obj.GetSpotLocation(otherSpot));
        }

        public virtual bool ContainsPoint(PointF p)
        {
            return bounds.Contains(p);
        }

        /// <summary>The area the object paints, which may exceed its bounds.</summary>
        public virtual RectangleF ExpandPaintBounds(RectangleF rect, GoView view)
        {
            return rect;
        }
        #endregion

        #region Membership
        public GoGroup Parent { get { return parent; } }

        /// <summary>The layer of the top-level object this object belongs to.</summary>
        public GoLayer Layer
        {
            get
            {
                GoObject top = TopLevelObject;
                return top.layer;
            }
        }

        public GoDocument Document
        {
            get
            {
                GoLayer l = Layer;
                return l == null ? null : l.Document;
            }
        }

        public GoObject TopLevelObject
        {
            get
            {
                GoObject o = this;
                while (o.parent != null) o = o.parent;
                return o;
            }
        }

        /// <summary>Removes the object from its group or layer.</summary>
        public void Remove()
        {
            if (parent != null) parent.Remove(this);
            else if (layer != null) layer.Remove(this);
        }

        /// <summary>The part of the object that shows as selected and that links avoid.</summary>
        public virtual GoObject SelectionObject { get { return this; } }
        #endregion

        #region Properties
        public object UserObject
        {
            get { return userObject; }
            set { userObject = value; }
        }

        public int UserFlags
        {
            get { return userFlags; }
            set { userFlags = value; }
        }

        public virtual string ToolTipText
        {
            get { return toolTipText; }
            set { toolTipText = value; }
        }

        public bool Visible
        {
            get { return visible; }
            set
            {
                if (visible == value) return;
                visible = value;
                Changed(ChangedVisible, value ? 0 : 1, null, NullRect, value ? 1 : 0, null, NullRect);
            }
        }

        /// <summary>True when this object and every group above it are visible.</summary>
        public bool CanView()
        {
            for (GoObject o = this; o != null; o = o.parent)
                if (!o.visible) return false;
            return true;
        }

        public bool Selectable { get { return selectable; } set { selectable = value; } }

        /// <summary>When true, the user drags (and selects) the node this object belongs to instead of the object.</summary>
        public bool DragsNode { get { return dragsNode; } set { dragsNode = value; } }
        public bool Movable { get { return movable; } set { movable = value; } }
        public bool Copyable { get { return copyable; } set { copyable = value; } }
        public bool Deletable { get { return deletable; } set { deletable = value; } }
        public virtual bool Editable { get { return editable; } set { editable = value; } }
        public bool Reshapable { get { return reshapable; } set { reshapable = value; } }
        public bool Resizable { get { return resizable; } set { resizable = value; } }

        /// <summary>Whether the object's size follows its group when the group is resized.</summary>
        public bool AutoRescales { get { return autoRescales; } set { autoRescales = value; } }

        /// <summary>True while the object builds its parts; layout waits until it ends.</summary>
        public bool Initializing { get { return initializing; } set { initializing = value; } }

        public virtual bool CanSelect() { return selectable && (Document == null || Document.AllowSelect); }
        public virtual bool CanMove() { return movable && (Document == null || Document.AllowMove); }
        public virtual bool CanDelete() { return deletable && (Document == null || Document.AllowDelete); }
        public virtual bool CanReshape() { return reshapable; }
        public virtual bool CanResize() { return resizable; }

        /// <summary>When true, changes are not recorded; it is the document's flag.</summary>
        public bool SkipsUndoManager
        {
            get { GoDocument d = Document; return d != null && d.SkipsUndoManager; }
            set { GoDocument d = Document; if (d != null) d.SkipsUndoManager = value; }
        }
        #endregion

        #region Changes
        /// <summary>Reports a change of this object to its document.</summary>
        public virtual void Changed(int subhint, int oldI, object oldVal, RectangleF oldRect, int newI, object newVal, RectangleF newRect)
        {
            GoDocument doc = Document;
            if (doc != null)
                doc.RaiseChanged(new GoChangedEventArgs(this, subhint, oldI, oldVal, oldRect, newI, newVal, newRect));
        }

        /// <summary>Restores a reported change: the old value when undo is true, else the new one.</summary>
        public virtual void ChangeValue(GoChangedEventArgs e, bool undo)
        {
            switch (e.SubHint)
            {
                case ChangedBounds: Bounds = e.GetRect(undo); break;
                case ChangedVisible: Visible = e.GetInt(undo) != 0; break;
            }
        }

        public static RectangleF MakeRect(SizeF s)
        {
            return new RectangleF(0, 0, s.Width, s.Height);
        }

        public static RectangleF MakeRect(float f)
        {
            return new RectangleF(f, 0, 0, 0);
        }
        #endregion

        #region Painting and input
        public virtual void Paint(Graphics g, GoView view)
        {
        }

        public virtual bool OnSingleClick(GoInputEventArgs evt, GoView view) { return false; }
        public virtual bool OnDoubleClick(GoInputEventArgs evt, GoView view) { return false; }
        public virtual bool OnHover(GoInputEventArgs evt, GoView view) { return false; }

        /// <summary>Called on the object the mouse enters (to) and on the one it leaves (from).</summary>
        public virtual bool OnEnterLeave(GoObject from, GoObject to, GoView view) { return false; }

        /// <summary>"hand", "default", ... or null for the view's own choice.</summary>
        public virtual string GetCursorName(GoView view) { return null; }

        public virtual string GetToolTip(GoView view) { return ToolTipText; }

        public virtual void OnGotSelection(GoSelection selection)
        {
            AddSelectionHandles(selection, this);
        }

        public virtual void OnLostSelection(GoSelection selection)
        {
            if (selection.View != null) selection.View.Invalidate();
        }

        /// <summary>Shows the selection handles of selectedObj; the view paints them around the selection object.</summary>
        public virtual void AddSelectionHandles(GoSelection sel, GoObject selectedObj)
        {
            if (sel.View != null) sel.View.Invalidate();
        }

        /// <summary>The handles the view paints when the object is selected.</summary>
        internal virtual PointF[] GetHandlePoints()
        {
            RectangleF r = SelectionObject.Bounds;
            return new PointF[] { new PointF(r.Left, r.Top), new PointF(r.Right, r.Top), new PointF(r.Right, r.Bottom), new PointF(r.Left, r.Bottom) };
        }
        #endregion
    }

    /// <summary>Describes one change of an object, with the old and new values.</summary>
    public class GoChangedEventArgs : EventArgs
    {
        private readonly object obj;
        private readonly int subHint;
        private readonly int oldInt, newInt;
        private readonly object oldValue, newValue;
        private readonly RectangleF oldRect, newRect;

        public GoChangedEventArgs(object obj, int subHint, int oldI, object oldVal, RectangleF oldRect, int newI, object newVal, RectangleF newRect)
        {
            this.obj = obj;
            this.subHint = subHint;
            oldInt = oldI; oldValue = oldVal; this.oldRect = oldRect;
            newInt = newI; newValue = newVal; this.newRect = newRect;
        }

        public object Object { get { return obj; } }
        public GoObject GoObject { get { return obj as GoObject; } }
        public int SubHint { get { return subHint; } }
        public int OldInt { get { return oldInt; } }
        public int NewInt { get { return newInt; } }
        public object OldValue { get { return oldValue; } }
        public object NewValue { get { return newValue; } }
        public RectangleF OldRect { get { return oldRect; } }
        public RectangleF NewRect { get { return newRect; } }

        public int GetInt(bool undo) { return undo ? oldInt : newInt; }
        public object GetValue(bool undo) { return undo ? oldValue : newValue; }
        public RectangleF GetRect(bool undo) { return undo ? oldRect : newRect; }
        public SizeF GetSize(bool undo) { return GetRect(undo).Size; }
        public PointF GetPoint(bool undo) { return GetRect(undo).Location; }
        public float GetFloat(bool undo) { return GetRect(undo).X; }
    }
}
