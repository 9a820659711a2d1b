// Stand-in for the outside property grid library's control (VisualHint.SmartPropertyGrid.PropertyGrid,
// PropertyFeel, PropInPlaceButton, Win32Calls), written from how the callers use them: a scrolling
// Windows Forms control that shows categories and properties in two columns, with a comments area,
// expandable rows and clickable link values.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace VisualHint.SmartPropertyGrid
{
    public class PropertyGrid : ScrollableControl, ISupportInitialize
    {
        public enum HideCategoriesModes
        {
            /// <summary>Category rows are shown.</summary>
            None,
            /// <summary>Category rows are not shown; their properties are.</summary>
            hideAllCategories,
            Hide = hideAllCategories
        }

        public enum ReadOnlyVisuals
        {
            /// <summary>Read-only values are drawn as text.</summary>
            Text,
            /// <summary>Read-only values are drawn by their look and feel, in the read-only colour.</summary>
            ReadOnlyFeel
        }

        [Flags]
        public enum EllipsisModes
        {
            None = 0,
            allowedForPropertyLabels = 1,
            allowedForPropertyValues = 2
        }

        public delegate void HyperLinkPropertyClickedEventHandler(object sender, PropertyHyperLinkClickedEventArgs e);
        public delegate void PropertyButtonClickedEventHandler(object sender, PropertyButtonClickedEventArgs e);

        public event HyperLinkPropertyClickedEventHandler HyperLinkPropertyClicked;
        public event PropertyButtonClickedEventHandler PropertyButtonClicked;

        internal readonly List<Property> roots = new List<Property>();
        private readonly Dictionary<string, PropertyFeel> feels = new Dictionary<string, PropertyFeel>();
        private readonly DrawManager drawManager;
        private HideCategoriesModes hideCategoriesMode;
        private BorderStyle borderStyle = BorderStyle.FixedSingle;
        private int commentsHeight = 50;
        private Property selected;
        private int labelColumnWidth = -1;
        private const int ExpanderSize = 9;

        public PropertyGrid()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            BackColor = SystemColors.Window;
            AutoScroll = true;
            drawManager = new DrawManager(this);
            ReadOnlyForeColor = SystemColors.GrayText;
            EllipsisMode = EllipsisModes.allowedForPropertyValues;
            GlobalTextMargin = 3;
            PropertyVerticalMargin = 4;
        }

        #region Settings
        public HideCategoriesModes HideCategoriesMode
        {
            get { return hideCategoriesMode; }
            set { hideCategoriesMode = value; UpdateScroll(); }
        }

        public ReadOnlyVisuals ReadOnlyVisual { get; set; }
        public Color ReadOnlyForeColor { get; set; }
        public EllipsisModes EllipsisMode { get; set; }

        /// <summary>The space left of a text in its cell.</summary>
        public int GlobalTextMargin { get; set; }

        /// <summary>The height of a row beyond its text.</summary>
        public int PropertyVerticalMargin { get; set; }

        /// <summary>The height of a row.</summary>
        public int BasicPropertyHeight { get { return Font.Height + PropertyVerticalMargin; } }

        /// <summary>The height of the area under the rows that shows the comment of the selected property.</summary>
        public int CommentsHeight
        {
            get { return commentsHeight; }
            set { commentsHeight = Math.Max(0, value); UpdateScroll(); }
        }

        public BorderStyle BorderStyle
        {
            get { return borderStyle; }
            set { borderStyle = value; Invalidate(); }
        }

        public DrawManager DrawManager { get { return drawManager; } }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { UpdateScroll(); }
        #endregion

        #region Content
        /// <summary>Removes every category and property.</summary>
        public void Clear()
        {
            roots.Clear();
            selected = null;
            UpdateScroll();
        }

        public PropertyEnumerator FirstProperty
        {
            get { return new PropertyEnumerator(this, roots, 0); }
        }

        public PropertyEnumerator AppendRootCategory(int id, string name)
        {
            return Append(null, new Property(this, id, name, true, null, null));
        }

        public PropertyEnumerator AppendSubCategory(PropertyEnumerator parent, int id, string name)
        {
            return Append(parent, new Property(this, id, name, true, null, null));
        }

        /// <summary>Adds a property holding its own value under parent (at the root when null).</summary>
        public PropertyEnumerator AppendManagedProperty(PropertyEnumerator parent, int id, string name, Type type, object value, string comment, params Attribute[] attributes)
        {
            return Append(parent, new Property(this, id, name, false, new PropertyValue(type, value, attributes), comment));
        }

        private PropertyEnumerator Append(PropertyEnumerator parent, Property p)
        {
            Property owner = ReferenceEquals(parent, null) ? null : parent.Property;
            List<Property> list = owner == null ? roots : owner.children;
            p.parent = owner;
            list.Add(p);
            UpdateScroll();
            return new PropertyEnumerator(this, list, list.Count - 1);
        }

        /// <summary>Shows or hides the children of the property.</summary>
        public void ExpandProperty(PropertyEnumerator propEnum, bool expand)
        {
            Property p = propEnum.Property;
            if (p == null) return;
            p.Expanded = expand;
            UpdateScroll();
        }

        /// <summary>Makes a feel known under a name.</summary>
        public void RegisterFeel(string name, PropertyFeel feel)
        {
            feels[name] = feel;
        }

        internal void RaisePropertyButtonClicked(PropertyEnumerator propEnum)
        {
            if (PropertyButtonClicked != null) PropertyButtonClicked(this, new PropertyButtonClickedEventArgs(propEnum));
        }

        /// <summary>Mirrors a rectangle inside the client area when the grid is right to left.</summary>
        public Rectangle TransformRectIfRTL(Rectangle rect)
        {
            return TransformRectIfRTL(rect, ClientSize.Width);
        }

        public Rectangle TransformRectIfRTL(Rectangle rect, int width)
        {
            if (RightToLeft != RightToLeft.Yes) return rect;
            return new Rectangle(width - rect.Right, rect.Y, rect.Width, rect.Height);
        }
        #endregion

        #region Layout and painting
        /// <summary>A shown row: the property and its enumerator.</summary>
        private struct Row
        {
            public Property Property;
            public PropertyEnumerator Enum;
            public int Indent;
        }

        private List<Row> VisibleRows()
        {
            List<Row> rows = new List<Row>();
            AddRows(rows, roots, 0);
            return rows;
        }

        private void AddRows(List<Row> rows, List<Property> list, int indent)
        {
            for (int i = 0; i < list.Count; i++)
            {
                Property p = list[i];
                bool hidden = p.IsCategory && hideCategoriesMode == HideCategoriesModes.hideAllCategories;
                if (!hidden)
                    rows.Add(new Row { Property = p, Enum = new PropertyEnumerator(this, list, i), Indent = indent });
                if (hidden || p.Expanded)
                    AddRows(rows, p.children, hidden ? indent : indent + 1);
            }
        }

        private Rectangle RowsArea
        {
            get { return new Rectangle(0, 0, ClientSize.Width, Math.Max(0, ClientSize.Height - commentsHeight)); }
        }

        /// <summary>
        /// In this stub labelColumnWidth is never set, so the split always falls at two fifths of
        /// the client width. The column line cannot be dragged, unlike in the library's grid.
        /// </summary>
        private int LabelColumnWidth
        {
            get { return labelColumnWidth > 0 ? labelColumnWidth : ClientSize.Width * 2 / 5; }
        }

        private void UpdateScroll()
        {
            int h = VisibleRows().Count * BasicPropertyHeight + commentsHeight;
            AutoScrollMinSize = new Size(0, h);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            int rowH = BasicPropertyHeight;
            int y = AutoScrollPosition.Y;
            int labelW = LabelColumnWidth;
            int width = ClientSize.Width;
            using (Pen gridPen = new Pen(SystemColors.ControlLight))
            using (Font bold = new Font(Font, FontStyle.Bold))
            using (Font link = new Font(Font, FontStyle.Underline))
            {
                foreach (Row row in VisibleRows())
                {
                    Property p = row.Property;
                    Rectangle rowRect = new Rectangle(0, y, width, rowH);
                    y += rowH;
                    if (rowRect.Bottom < 0 || rowRect.Top > RowsArea.Bottom) continue;
                    int left = ExpanderSize + 4 + row.Indent * (ExpanderSize + 4);
                    if (p.IsCategory)
                    {
                        g.FillRectangle(SystemBrushes.Control, rowRect);
                        DrawExpander(g, p, rowRect, left);
                        Rectangle tr = new Rectangle(left + GlobalTextMargin, rowRect.Y, width - left, rowH);
                        Win32Calls.DrawText(g, p.DisplayName, ref tr, bold, SystemColors.ControlText, Win32Calls.DT.DT_SINGLELINE | Win32Calls.DT.DT_VCENTER | Win32Calls.DT.DT_NOPREFIX);
                        continue;
                    }
                    if (p == selected) g.FillRectangle(SystemBrushes.Highlight, new Rectangle(left, rowRect.Y, labelW - left, rowH));
                    DrawExpander(g, p, rowRect, left);
                    Rectangle nameRect = new Rectangle(left + GlobalTextMargin, rowRect.Y, labelW - left - GlobalTextMargin, rowH);
                    Win32Calls.DrawText(g, p.DisplayName, ref nameRect, Font, p == selected ? SystemColors.HighlightText : (p.Enabled ? ForeColor : SystemColors.GrayText),
                        Win32Calls.DT.DT_SINGLELINE | Win32Calls.DT.DT_VCENTER | Win32Calls.DT.DT_NOPREFIX | Win32Calls.DT.DT_END_ELLIPSIS);
                    Rectangle valueRect = new Rectangle(labelW + 1, rowRect.Y, width - labelW - 1, rowH);
                    PaintValue(g, p, row.Enum, valueRect, link);
                    g.DrawLine(gridPen, 0, rowRect.Bottom - 1, width, rowRect.Bottom - 1);
                    g.DrawLine(gridPen, labelW, rowRect.Top, labelW, rowRect.Bottom);
                }
            }
            PaintComments(g);
            if (borderStyle != BorderStyle.None)
                ControlPaint.DrawBorder(g, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
            base.OnPaint(e);
        }

        private void PaintValue(Graphics g, Property p, PropertyEnumerator pe, Rectangle valueRect, Font link)
        {
            PropertyValue v = p.Value;
            if (v == null) return;
            bool readOnly = v.IsReadOnly(pe);
            Color color = !p.Enabled ? SystemColors.GrayText
                : readOnly ? (p.ReadOnlyForeColor != Color.Empty ? p.ReadOnlyForeColor : ReadOnlyForeColor)
                : v.ForeColor;
            if (p.HyperLinkFormat != null)
            {
                Rectangle r = new Rectangle(valueRect.X + GlobalTextMargin, valueRect.Y, valueRect.Width - GlobalTextMargin, valueRect.Height);
                Win32Calls.DrawText(g, v.DisplayString, ref r, link, Color.Blue, Win32Calls.DT.DT_SINGLELINE | Win32Calls.DT.DT_VCENTER | Win32Calls.DT.DT_NOPREFIX);
            }
            else
                v.DrawValue(g, valueRect, color, pe, null, false, PropertyValue.DrawValueIn.Grid);
        }

        private void DrawExpander(Graphics g, Property p, Rectangle rowRect, int left)
        {
            if (p.children.Count == 0) return;
            Rectangle box = new Rectangle(left - ExpanderSize - 2, rowRect.Y + (rowRect.Height - ExpanderSize) / 2, ExpanderSize - 1, ExpanderSize - 1);
            g.FillRectangle(SystemBrushes.Window, box);
            g.DrawRectangle(SystemPens.ControlDark, box);
            int cy = box.Y + box.Height / 2, cx = box.X + box.Width / 2;
            g.DrawLine(SystemPens.ControlText, box.X + 2, cy, box.Right - 2, cy);
            if (!p.Expanded) g.DrawLine(SystemPens.ControlText, cx, box.Y + 2, cx, box.Bottom - 2);
        }

        private void PaintComments(Graphics g)
        {
            if (commentsHeight <= 0) return;
            Rectangle r = new Rectangle(0, ClientSize.Height - commentsHeight, ClientSize.Width, commentsHeight);
            g.FillRectangle(SystemBrushes.Control, r);
            g.DrawLine(SystemPens.ControlDark, r.Left, r.Top, r.Right, r.Top);
            if (selected == null) return;
            using (Font bold = new Font(Font, FontStyle.Bold))
            {
                RectangleF t = new RectangleF(r.X + 4, r.Y + 4, r.Width - 8, r.Height - 8);
                g.DrawString(selected.DisplayName, bold, SystemBrushes.ControlText, t);
                t.Y += bold.Height + 2;
                t.Height -= bold.Height + 2;
                if (t.Height > 0) g.DrawString(selected.Comment, Font, SystemBrushes.ControlText, t);
            }
        }
        #endregion

        #region Input
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            if (e.Button != MouseButtons.Left || !RowsArea.Contains(e.Location)) return;
            int i = (e.Y - AutoScrollPosition.Y) / BasicPropertyHeight;
            List<Row> rows = VisibleRows();
            if (i < 0 || i >= rows.Count) return;
            Row row = rows[i];
            Property p = row.Property;
            int left = ExpanderSize + 4 + row.Indent * (ExpanderSize + 4);
            bool onExpander = e.X >= left - ExpanderSize - 2 && e.X < left;
            if (p.children.Count > 0 && (onExpander || p.IsCategory || e.Clicks > 1))
            {
                ExpandProperty(row.Enum, !p.Expanded);
                return;
            }
            if (p.IsCategory) return;
            selected = p;
            Invalidate();
            if (p.HyperLinkFormat != null && e.X > LabelColumnWidth && HyperLinkPropertyClicked != null)
                HyperLinkPropertyClicked(this, new PropertyHyperLinkClickedEventArgs(row.Enum));
        }
        #endregion
    }

    /// <summary>Draws the parts of the grid that in-place controls share with it.</summary>
    public class DrawManager
    {
        private readonly PropertyGrid grid;

        internal DrawManager(PropertyGrid grid) { this.grid = grid; }

        public void DrawPropertyValueBackground(Graphics graphics, Rectangle valueRect, PropertyEnumerator propEnum, PropertyValue.DrawValueIn drawValueIn)
        {
            using (SolidBrush b = new SolidBrush(grid.BackColor)) graphics.FillRectangle(b, valueRect);
        }

        public Color GetButtonTextColor() { return SystemColors.ControlText; }
    }

    /// <summary>Decides which in-place control edits a value; registered on the grid by name.</summary>
    public abstract class PropertyFeel
    {
        /// <summary>The control shown over the value being edited.</summary>
        protected Control mInPlaceCtrl;

        /// <summary>The control the in-place control is put on (the grid).</summary>
        protected Control mParentWnd;

        protected readonly PropertyGrid mGrid;

        protected PropertyFeel(PropertyGrid grid)
        {
            mGrid = grid;
            mParentWnd = grid;
        }

        /// <summary>Whether no in-place control is shown for the property.</summary>
        public virtual bool DontShowInPlaceCtrl(PropertyEnumerator propEnum)
        {
            return propEnum.Property.Value.IsReadOnly(propEnum);
        }

        /// <summary>Places and shows the in-place control over the value; returns it.</summary>
        public virtual Control ShowControl(Rectangle valueRect, PropertyEnumerator propEnum)
        {
            if (mInPlaceCtrl == null) return null;
            MoveControl(valueRect, propEnum);
            mInPlaceCtrl.Visible = true;
            mInPlaceCtrl.BringToFront();
            return mInPlaceCtrl;
        }

        /// <summary>Tells the in-place control which property it edits.</summary>
        protected void NotifyInPlaceControlCreated(PropertyEnumerator propEnum)
        {
            PropInPlaceButton b = mInPlaceCtrl as PropInPlaceButton;
            if (b != null) b.OwnerPropertyEnumerator = propEnum;
        }

        protected void MoveControl(Rectangle valueRect, PropertyEnumerator propEnum)
        {
            if (mInPlaceCtrl != null) mInPlaceCtrl.Bounds = valueRect;
        }
    }

    /// <summary>An in-place control showing a button; clicking it raises the grid's PropertyButtonClicked.</summary>
    public class PropInPlaceButton : Control
    {
        protected PropertyEnumerator mOwnerPropertyEnum;
        private readonly bool editable;

        public PropInPlaceButton(bool editable)
        {
            this.editable = editable;
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
        }

        public PropertyEnumerator OwnerPropertyEnumerator
        {
            get { return mOwnerPropertyEnum; }
            set { mOwnerPropertyEnum = value; Invalidate(); }
        }

        /// <summary>The button's text; null: the value's text.</summary>
        public string ButtonText { get; set; }

        /// <summary>Whether the button takes the whole value cell instead of a small part on its right.</summary>
        public bool FullWidthButton { get; set; }

        /// <summary>True when the property is read-only and the button was not made editable.</summary>
        public bool ReadOnly
        {
            get
            {
                return !editable && mOwnerPropertyEnum != null && mOwnerPropertyEnum.Property != null
                    && mOwnerPropertyEnum.Property.Value.IsReadOnly(mOwnerPropertyEnum);
            }
        }

        protected Rectangle GetButtonRect(Graphics graphics)
        {
            Rectangle r = ClientRectangle;
            if (FullWidthButton) return r;
            int w = Math.Min(r.Width, r.Height + 2);
            return new Rectangle(r.Right - w, r.Y, w, r.Height);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle b = GetButtonRect(e.Graphics);
            ButtonRenderer.DrawButton(e.Graphics, b, ButtonText ?? string.Empty, Font, false,
                ReadOnly ? System.Windows.Forms.VisualStyles.PushButtonState.Disabled : System.Windows.Forms.VisualStyles.PushButtonState.Normal);
            base.OnPaint(e);
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (mOwnerPropertyEnum != null && mOwnerPropertyEnum.Property != null)
                mOwnerPropertyEnum.Property.ParentGrid.RaisePropertyButtonClicked(mOwnerPropertyEnum);
        }
    }

    /// <summary>Text drawing and measuring with the DT_ flags of the Windows DrawText call.</summary>
    public static class Win32Calls
    {
        public static class DT
        {
            public const int DT_RIGHT = 0x2;
            public const int DT_VCENTER = 0x4;
            public const int DT_SINGLELINE = 0x20;
            public const int DT_NOPREFIX = 0x800;
            public const int DT_END_ELLIPSIS = 0x8000;
            public const int DT_RTLREADING = 0x20000;
        }

        /// <summary>Draws text in the rectangle; the flags have the values of TextFormatFlags.</summary>
        public static void DrawText(Graphics graphics, string text, ref Rectangle rect, Font font, Color color, int flags)
        {
            if (graphics == null) return;
            TextRenderer.DrawText(graphics, text, font, rect, color, (TextFormatFlags)flags);
        }

        public static Size GetTextExtent(Graphics graphics, string text, Font font)
        {
            return graphics == null ? TextRenderer.MeasureText(text ?? string.Empty, font)
                : TextRenderer.MeasureText(graphics, text ?? string.Empty, font);
        }
    }
}
