// Stand-in for the outside diagram library's view (Northwoods.Go.GoView, GoSelection, the input and
// event argument classes), written from how the callers use them: a Windows Forms control that
// shows a GoDocument, tracks the selection and hands mouse input to its tools.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Northwoods.Go.Tools;

namespace Northwoods.Go
{
    public enum GoViewScrollBarVisibility
    {
        IfNeeded,
        Show,
        Neither
    }

    /// <summary>Keyboard commands the view does not handle.</summary>
    [Flags]
    public enum GoViewDisableKeys
    {
        None = 0,
        ArrowMove = 1,
        ArrowScroll = 2,
        Delete = 4,
        SelectAll = 8,
        CancelMode = 16,
        All = 0xFFFF
    }

    /// <summary>The state of the mouse and keyboard at one input.</summary>
    public class GoInputEventArgs : EventArgs
    {
        public PointF DocPoint { get; set; }
        public Point ViewPoint { get; set; }
        public MouseButtons Buttons { get; set; }
        public Keys Modifiers { get; set; }
        public Keys Key { get; set; }
        public int Delta { get; set; }
        public bool DoubleClick { get; set; }
        public bool Shift { get { return (Modifiers & Keys.Shift) != 0; } }
        public bool Control { get { return (Modifiers & Keys.Control) != 0; } }
        public bool Alt { get { return (Modifiers & Keys.Alt) != 0; } }
    }

    public class GoObjectEventArgs : GoInputEventArgs
    {
        private readonly GoObject obj;

        public GoObjectEventArgs(GoObject obj, GoInputEventArgs input)
        {
            this.obj = obj;
            if (input != null)
            {
                DocPoint = input.DocPoint; ViewPoint = input.ViewPoint; Buttons = input.Buttons;
                Modifiers = input.Modifiers; Key = input.Key; Delta = input.Delta; DoubleClick = input.DoubleClick;
            }
        }

        public GoObject GoObject { get { return obj; } }
    }

    public delegate void GoObjectEventHandler(object sender, GoObjectEventArgs e);

    public class GoSelectionEventArgs : EventArgs
    {
        private readonly GoObject obj;
        public GoSelectionEventArgs(GoObject obj) { this.obj = obj; }
        public GoObject GoObject { get { return obj; } }
    }

    public delegate void GoSelectionEventHandler(object sender, GoSelectionEventArgs e);

    /// <summary>The mouse moved from one object to another (either may be null).</summary>
    public class GoObjectEnterLeaveEventArgs : EventArgs
    {
        private readonly GoObject from, to;
        private readonly GoInputEventArgs input;

        public GoObjectEnterLeaveEventArgs(GoObject from, GoObject to, GoInputEventArgs input)
        {
            this.from = from; this.to = to; this.input = input;
        }

        public GoObject From { get { return from; } }
        public GoObject To { get { return to; } }
        public GoInputEventArgs Input { get { return input; } }
    }

    public delegate void GoObjectEnterLeaveEventHandler(object sender, GoObjectEnterLeaveEventArgs e);

    /// <summary>The selected objects of a view; the first one is the primary selection.</summary>
    public class GoSelection : IEnumerable<GoObject>
    {
        private readonly List<GoObject> items = new List<GoObject>();
        private readonly GoView view;

        public GoSelection(GoView view)
        {
            this.view = view;
        }

        public GoView View { get { return view; } }
        public int Count { get { return items.Count; } }
        public GoObject Primary { get { return items.Count == 0 ? null : items[0]; } }
        public GoObject First { get { return Primary; } }

        public bool Contains(GoObject obj) { return items.Contains(obj); }

        /// <summary>Makes obj the only selected object.</summary>
        public GoObject Select(GoObject obj)
        {
            if (obj == null) { Clear(); return null; }
            foreach (GoObject o in items.ToArray())
                if (o != obj) Remove(o);
            Add(obj);
            return obj;
        }

        public GoObject Add(GoObject obj)
        {
            if (obj == null || items.Contains(obj)) return obj;
            items.Add(obj);
            obj.OnGotSelection(this);
            if (view != null) view.RaiseObjectGotSelection(obj);
            return obj;
        }

        public void Remove(GoObject obj)
        {
            if (obj == null || !items.Remove(obj)) return;
            obj.OnLostSelection(this);
            if (view != null) view.RaiseObjectLostSelection(obj);
        }

        public void Toggle(GoObject obj)
        {
            if (Contains(obj)) Remove(obj); else Add(obj);
        }

        public void Clear()
        {
            foreach (GoObject o in items.ToArray()) Remove(o);
        }

        public IEnumerator<GoObject> GetEnumerator() { return ((IEnumerable<GoObject>)items.ToArray()).GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>A control that shows a GoDocument and lets the user select, move and link its objects.</summary>
    [ToolboxItem(true)]
    public class GoView : Control, ISupportInitialize
    {
        private GoDocument document;
        private readonly GoSelection selection;
        private GoInputEventArgs lastInput = new GoInputEventArgs();
        private GoInputEventArgs firstInput = new GoInputEventArgs();
        private readonly List<GoTool> mouseDownTools = new List<GoTool>();
        private GoTool tool;
        private GoObject hoverObject;
        private readonly ToolTip toolTip = new ToolTip();
        private BorderStyle borderStyle = BorderStyle.Fixed3D;
        private Border3DStyle border3DStyle = Border3DStyle.Sunken;
        private Color primarySelectionColor = Color.Chartreuse;
        private Color secondarySelectionColor = Color.Cyan;

        public event GoSelectionEventHandler ObjectGotSelection;
        public event GoSelectionEventHandler LinkCreated;
        public event EventHandler SelectionFinished;
        public event CancelEventHandler SelectionDeleting;
        public event EventHandler SelectionDeleted;
        public event GoObjectEventHandler ObjectSingleClicked;
        public event GoObjectEnterLeaveEventHandler ObjectEnterLeave;

        public GoView()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            BackColor = Color.White;
            selection = new GoSelection(this);
            mouseDownTools.Add(new GoToolRelinking(this));
            mouseDownTools.Add(new GoToolLinkingNew(this));
            mouseDownTools.Add(new GoToolDragging(this));
            mouseDownTools.Add(new GoToolSelecting(this));
            Document = new GoDocument();
            ArrowMoveSmall = 1;
            ArrowMoveLarge = 10;
        }

        #region Document and selection
        public GoDocument Document
        {
            get { return document; }
            set
            {
                if (value == null || value == document) return;
                if (document != null) document.Views.Remove(this);
                selection.Clear();
                document = value;
                document.Views.Add(this);
                hoverObject = null;
                Invalidate();
            }
        }

        public GoSelection Selection { get { return selection; } }

        public Color PrimarySelectionColor { get { return primarySelectionColor; } set { primarySelectionColor = value; Invalidate(); } }
        public Color SecondarySelectionColor { get { return secondarySelectionColor; } set { secondarySelectionColor = value; Invalidate(); } }

        public bool StartTransaction() { return document.StartTransaction(); }
        public bool FinishTransaction(string name) { return document.FinishTransaction(name); }

        /// <summary>Deletes the deletable selected objects, unless a SelectionDeleting handler cancels.</summary>
        internal void DeleteSelection()
        {
            if (selection.Count == 0) return;
            CancelEventArgs ce = new CancelEventArgs();
            if (SelectionDeleting != null) SelectionDeleting(this, ce);
            if (ce.Cancel) return;
            StartTransaction();
            foreach (GoObject o in selection)
            {
                if (!o.CanDelete()) continue;
                selection.Remove(o);
                IGoLink link = o as IGoLink;
                if (link != null) { link.FromPort = null; link.ToPort = null; }
                o.Remove();
            }
            FinishTransaction("deleted selection");
            if (SelectionDeleted != null) SelectionDeleted(this, EventArgs.Empty);
        }
        #endregion

        #region Designer properties
        /// <summary>How far the arrow keys move the selection (with Control: ArrowMoveLarge).</summary>
        public float ArrowMoveSmall { get; set; }
        public float ArrowMoveLarge { get; set; }
        /// <summary>The margin of the view in which dragging pans the view (not done by this view).</summary>
        public Size AutoPanRegion { get; set; }
        public Size AutoScrollRegion { get; set; }
        public GoViewDisableKeys DisableKeys { get; set; }
        /// <summary>This view shows the document at its origin without scroll bars, whatever this is set to.</summary>
        public GoViewScrollBarVisibility ShowHorizontalScrollBar { get; set; }
        public GoViewScrollBarVisibility ShowVerticalScrollBar { get; set; }
        public bool ShowsNegativeCoordinates { get; set; }

        public BorderStyle BorderStyle
        {
            get { return borderStyle; }
            set { borderStyle = value; Invalidate(); }
        }

        public Border3DStyle Border3DStyle
        {
            get { return border3DStyle; }
            set { border3DStyle = value; Invalidate(); }
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
        #endregion

        #region Input
        /// <summary>The latest mouse or keyboard input.</summary>
        public GoInputEventArgs LastInput { get { return lastInput; } }

        /// <summary>The input at the last mouse button press.</summary>
        public GoInputEventArgs FirstInput { get { return firstInput; } }

        /// <summary>Puts newTool in the place of the mouse-down tool of type oldType; returns the old tool.</summary>
        public GoTool ReplaceMouseTool(Type oldType, GoTool newTool)
        {
            for (int i = 0; i < mouseDownTools.Count; i++)
            {
                if (mouseDownTools[i].GetType() != oldType) continue;
                GoTool old = mouseDownTools[i];
                if (newTool == null) mouseDownTools.RemoveAt(i);
                else mouseDownTools[i] = newTool;
                return old;
            }
            if (newTool != null) mouseDownTools.Insert(0, newTool);
            return null;
        }

        /// <summary>
        /// Unlike the library's GoView, which converts view points to document points through its
        /// DocPosition and DocScale, this stub never scrolls or zooms, so it returns the view point
        /// unchanged and view and document coordinates are the same.
        /// </summary>
        internal PointF ConvertViewToDoc(Point p) { return new PointF(p.X, p.Y); }

        private GoInputEventArgs MakeInput(MouseEventArgs e)
        {
            GoInputEventArgs a = new GoInputEventArgs();
            a.ViewPoint = e.Location;
            a.DocPoint = ConvertViewToDoc(e.Location);
            a.Buttons = e.Button;
            a.Modifiers = ModifierKeys;
            a.Delta = e.Delta;
            a.DoubleClick = e.Clicks > 1;
            return a;
        }

        /// <summary>The object under the point: the innermost selectable object above the one hit, else the one hit.</summary>
        internal GoObject PickObject(PointF docPt, bool selectableOnly)
        {
            GoObject hit = document.PickObject(docPt, selectableOnly);
            if (hit == null || !selectableOnly) return hit;
            bool toNode = false;
            for (GoObject o = hit; o != null; o = o.Parent)
            {
                if (o.DragsNode) { toNode = true; continue; }
                if (toNode && !(o is GoNode)) continue;
                if (o.Selectable) return o;
            }
            return null;
        }

        /// <summary>The deepest object at the point.</summary>
        internal GoObject PickDeepest(PointF docPt)
        {
            return document.PickObject(docPt, false);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            lastInput = MakeInput(e);
            firstInput = lastInput;
            if (tool == null)
            {
                foreach (GoTool t in mouseDownTools.ToArray())
                {
                    if (!t.CanStart()) continue;
                    tool = t;
                    t.Start();
                    break;
                }
            }
            if (tool != null) tool.DoMouseDown();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            lastInput = MakeInput(e);
            if (tool != null)
            {
                tool.DoMouseMove();
                return;
            }
            DoHover();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            lastInput = MakeInput(e);
            GoTool t = tool;
            if (t == null) return;
            t.DoMouseUp();
            t.Stop();
            tool = null;
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            lastInput = MakeInput(e);
            lastInput.DoubleClick = true;
            GoObject obj = PickDeepest(lastInput.DocPoint);
            for (GoObject o = obj; o != null; o = o.Parent)
                if (o.OnDoubleClick(lastInput, this)) return;
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (tool == null) SetHoverObject(null);
        }

        /// <summary>Tells the objects the mouse entered and left, sets the cursor and the tool tip.</summary>
        private void DoHover()
        {
            GoObject deepest = PickDeepest(lastInput.DocPoint);
            SetHoverObject(PickObject(lastInput.DocPoint, true) ?? deepest);
            for (GoObject o = deepest; o != null; o = o.Parent)
                if (o.OnHover(lastInput, this)) break;
        }

        private void SetHoverObject(GoObject to)
        {
            GoObject from = hoverObject;
            if (from == to) { UpdateCursor(to); return; }
            hoverObject = to;
            for (GoObject o = from; o != null; o = o.Parent)
                if (o.OnEnterLeave(from, to, this)) break;
            for (GoObject o = to; o != null; o = o.Parent)
                if (o.OnEnterLeave(from, to, this)) break;
            if (ObjectEnterLeave != null) ObjectEnterLeave(this, new GoObjectEnterLeaveEventArgs(from, to, lastInput));
            string tip = null;
            for (GoObject o = to; o != null && tip == null; o = o.Parent)
                tip = o.GetToolTip(this);
            toolTip.SetToolTip(this, tip ?? string.Empty);
            UpdateCursor(to);
        }

        private void UpdateCursor(GoObject obj)
        {
            string name = null;
            for (GoObject o = obj; o != null && name == null; o = o.Parent)
                name = o.GetCursorName(this);
            Cursor c;
            switch (name)
            {
                case "hand": c = Cursors.Hand; break;
                case "move": case "sizeall": c = Cursors.SizeAll; break;
                case "crosshair": c = Cursors.Cross; break;
                case "wait": c = Cursors.WaitCursor; break;
                default: c = Cursors.Default; break;
            }
            if (Cursor != c) Cursor = c;
        }

        /// <summary>A click: the object hit and its groups may handle it; else the view selects and raises ObjectSingleClicked.</summary>
        internal void DoSingleClick()
        {
            GoInputEventArgs input = lastInput;
            GoObject deepest = PickDeepest(input.DocPoint);
            for (GoObject o = deepest; o != null; o = o.Parent)
                if (o.OnSingleClick(input, this)) return;
            GoObject target = PickObject(input.DocPoint, true);
            if (target != null)
            {
                if (target.CanSelect())
                {
                    if (input.Control) selection.Toggle(target);
                    else if (input.Shift) selection.Add(target);
                    else selection.Select(target);
                    RaiseSelectionFinished();
                }
                if (ObjectSingleClicked != null) ObjectSingleClicked(this, new GoObjectEventArgs(target, input));
            }
            else
            {
                if (!input.Control && !input.Shift && selection.Count > 0)
                {
                    selection.Clear();
                    RaiseSelectionFinished();
                }
            }
        }

        internal void RaiseObjectGotSelection(GoObject obj)
        {
            Invalidate();
            if (ObjectGotSelection != null) ObjectGotSelection(this, new GoSelectionEventArgs(obj));
        }

        /// <summary>
        /// The library's GoView raises a public ObjectLostSelection event when an object leaves the
        /// selection; this stub has no such event and only repaints.
        /// </summary>
        internal void RaiseObjectLostSelection(GoObject obj)
        {
            Invalidate();
        }

        internal void RaiseSelectionFinished()
        {
            if (SelectionFinished != null) SelectionFinished(this, EventArgs.Empty);
        }

        internal void RaiseLinkCreated(GoObject link)
        {
            if (LinkCreated != null) LinkCreated(this, new GoSelectionEventArgs(link));
        }

        /// <summary>Moves the movable selected objects by the offset.</summary>
        internal void MoveSelection(SizeF offset)
        {
            if (offset.IsEmpty) return;
            StartTransaction();
            foreach (GoObject o in selection)
            {
                if (!o.CanMove()) continue;
                // An object whose group is selected too moves with the group.
                bool parentSelected = false;
                for (GoObject p = o.Parent; p != null; p = p.Parent)
                    if (selection.Contains(p)) parentSelected = true;
                if (parentSelected) continue;
                PointF pos = o.Position;
                o.Position = new PointF(pos.X + offset.Width, pos.Y + offset.Height);
            }
            FinishTransaction("moved selection");
        }

        protected override bool IsInputKey(Keys keyData)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Left: case Keys.Right: case Keys.Up: case Keys.Down: return true;
            }
            return base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled) return;
            lastInput = new GoInputEventArgs { Key = e.KeyCode, Modifiers = e.Modifiers, DocPoint = lastInput.DocPoint, ViewPoint = lastInput.ViewPoint };
            GoViewDisableKeys off = DisableKeys;
            float step = e.Control ? ArrowMoveLarge : ArrowMoveSmall;
            // This stub acts only on Delete, Control+A, Escape and the arrow keys, and it never
            // reads the ArrowScroll flag of DisableKeys. The library's GoView also handles the
            // clipboard and undo keys.
            switch (e.KeyCode)
            {
                case Keys.Delete:
                    if ((off & GoViewDisableKeys.Delete) == 0 && document.AllowDelete) { DeleteSelection(); e.Handled = true; }
                    break;
                case Keys.A:
                    if (e.Control && (off & GoViewDisableKeys.SelectAll) == 0 && document.AllowSelect)
                    {
                        foreach (GoObject o in document)
                            if (o.CanSelect() && o.Layer.AllowSelect) selection.Add(o);
                        RaiseSelectionFinished();
                        e.Handled = true;
                    }
                    break;
                case Keys.Escape:
                    if ((off & GoViewDisableKeys.CancelMode) == 0 && tool != null) { tool.Stop(); tool = null; e.Handled = true; }
                    break;
                case Keys.Left: case Keys.Right: case Keys.Up: case Keys.Down:
                    if ((off & GoViewDisableKeys.ArrowMove) == 0 && selection.Count > 0 && step != 0)
                    {
                        float dx = e.KeyCode == Keys.Left ? -step : e.KeyCode == Keys.Right ? step : 0;
                        float dy = e.KeyCode == Keys.Up ? -step : e.KeyCode == Keys.Down ? step : 0;
                        MoveSelection(new SizeF(dx, dy));
                        e.Handled = true;
                    }
                    break;
            }
        }
        #endregion

        #region Painting
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            if (document != null)
            {
                if (!document.PaperColor.IsEmpty)
                    g.Clear(document.PaperColor);
                foreach (GoLayer l in document.Layers) l.Paint(g, this);
                PaintSelectionHandles(g);
            }
            if (tool != null) tool.Paint(g);
            g.SmoothingMode = SmoothingMode.None;
            if (borderStyle == BorderStyle.FixedSingle)
                ControlPaint.DrawBorder(g, ClientRectangle, Color.Black, ButtonBorderStyle.Solid);
            else if (borderStyle == BorderStyle.Fixed3D)
                ControlPaint.DrawBorder3D(g, ClientRectangle, border3DStyle);
            base.OnPaint(e);
        }

        private void PaintSelectionHandles(Graphics g)
        {
            GoObject primary = selection.Primary;
            foreach (GoObject o in selection)
            {
                if (!o.CanView()) continue;
                using (SolidBrush b = new SolidBrush(o == primary ? primarySelectionColor : secondarySelectionColor))
                using (Pen p = new Pen(Color.Black))
                {
                    foreach (PointF pt in o.GetHandlePoints())
                    {
                        RectangleF r = new RectangleF(pt.X - 3, pt.Y - 3, 6, 6);
                        g.FillRectangle(b, r);
                        g.DrawRectangle(p, r.X, r.Y, r.Width, r.Height);
                    }
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                toolTip.Dispose();
                if (document != null) document.Views.Remove(this);
            }
            base.Dispose(disposing);
        }
        #endregion
    }

    /// <summary>A context menu that knows the view it was shown in.</summary>
    public class GoContextMenu : ContextMenu
    {
        private readonly GoView view;

        public GoContextMenu(GoView view)
        {
            this.view = view;
        }

        public GoView View { get { return view; } }

        /// <summary>The view of the GoContextMenu that holds the menu item.</summary>
        public static GoView FindView(MenuItem item)
        {
            if (item == null) return null;
            GoContextMenu menu = item.GetContextMenu() as GoContextMenu;
            return menu == null ? null : menu.View;
        }
    }
}
