// Stand-in for the outside UI library's TabControl (no registry serves the library).
// Built on the Windows Forms TabControl; pages are the library's TabPage, selection changes are reported
// through SelectionChanging/SelectionChanged with the old and new page, and tabs are drawn in the set colours
// (the selected one framed).
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Crownwood.DotNetMagic.Controls
{
    /// <summary>How the tabs look.</summary>
    public enum VisualAppearance
    {
        MultiForm,
        MultiDocument
    }

    /// <summary>Reports a change (or a coming change) of the selected page.</summary>
    public delegate void SelectTabHandler(TabControl sender, TabPage oldPage, TabPage newPage);

    public class TabControl : System.Windows.Forms.TabControl
    {
        private readonly Crownwood.DotNetMagic.Controls.TabPageCollection tabPages;
        private TabPage currentPage;
        private VisualAppearance appearance = VisualAppearance.MultiForm;
        private Color textColor = SystemColors.ControlText;
        private Color buttonActiveColor = SystemColors.ControlText;
        private Color buttonInactiveColor = SystemColors.GrayText;
        private bool showClose = true;
        private bool showArrows = true;
        private bool boldSelectedPage;
        private bool allowDragReorder = true;
        private bool dragOverSelect = true;
        private bool recordFocus = true;
        private bool shrinkPagesToFit;
        private BorderStyle borderStyle = BorderStyle.None;

        public event SelectTabHandler SelectionChanging;
        public event SelectTabHandler SelectionChanged;

        public TabControl()
        {
            tabPages = new Crownwood.DotNetMagic.Controls.TabPageCollection(this);
            DrawMode = TabDrawMode.OwnerDrawFixed;
        }

        /// <summary>The pages, typed as the library's TabPage.</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new Crownwood.DotNetMagic.Controls.TabPageCollection TabPages
        {
            get { return tabPages; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new TabPage SelectedTab
        {
            // A selection made before its page is added (designer order) names no page yet.
            get { int index = SelectedIndex; return index >= 0 && index < base.TabPages.Count ? base.TabPages[index] as TabPage : null; }
            set { base.SelectedTab = value; }
        }

        public new VisualAppearance Appearance
        {
            get { return appearance; }
            set { appearance = value; Invalidate(); }
        }

        public Color TextColor
        {
            get { return textColor; }
            set { textColor = value; Invalidate(); }
        }

        /// <summary>Show each page's ToolTip over its tab.</summary>
        public bool TextTips
        {
            get { return ShowToolTips; }
            set { ShowToolTips = value; }
        }

        public bool ShowClose
        {
            get { return showClose; }
            set { showClose = value; }
        }

        public bool ShowArrows
        {
            get { return showArrows; }
            set { showArrows = value; }
        }

        public Color ButtonActiveColor
        {
            get { return buttonActiveColor; }
            set { buttonActiveColor = value; }
        }

        public Color ButtonInactiveColor
        {
            get { return buttonInactiveColor; }
            set { buttonInactiveColor = value; }
        }

        /// <summary>Tabs above (true) or below (false) the pages.</summary>
        public bool PositionTop
        {
            get { return Alignment == TabAlignment.Top; }
            set { Alignment = value ? TabAlignment.Top : TabAlignment.Bottom; }
        }

        public bool BoldSelectedPage
        {
            get { return boldSelectedPage; }
            set { boldSelectedPage = value; Invalidate(); }
        }

        public bool AllowDragReorder
        {
            get { return allowDragReorder; }
            set { allowDragReorder = value; }
        }

        public bool DragOverSelect
        {
            get { return dragOverSelect; }
            set { dragOverSelect = value; }
        }

        public bool RecordFocus
        {
            get { return recordFocus; }
            set { recordFocus = value; }
        }

        /// <summary>Narrow the tabs so all fit across the control, instead of scrolling them.</summary>
        public bool ShrinkPagesToFit
        {
            get { return shrinkPagesToFit; }
            set
            {
                shrinkPagesToFit = value;
                SizeMode = value ? TabSizeMode.FillToRight : TabSizeMode.Normal;
            }
        }

        /// <summary>Border style asked for by the designer (kept; the tabs draw their own frame).</summary>
        public BorderStyle BorderStyle
        {
            get { return borderStyle; }
            set { borderStyle = value; }
        }

        protected override void OnSelecting(TabControlCancelEventArgs e)
        {
            if (SelectionChanging != null && e.Action == TabControlAction.Selecting)
                SelectionChanging(this, currentPage, e.TabPage as TabPage);
            base.OnSelecting(e);
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            TabPage oldPage = currentPage;
            currentPage = SelectedTab;
            base.OnSelectedIndexChanged(e);
            if (SelectionChanged != null && oldPage != currentPage)
                SelectionChanged(this, oldPage, currentPage);
        }

        protected override void OnControlRemoved(ControlEventArgs e)
        {
            base.OnControlRemoved(e);
            // The removed page no longer counts as the old page of the next change.
            if (e.Control == currentPage)
                currentPage = SelectedTab;
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (currentPage == null)
                currentPage = SelectedTab;
        }

        /// <summary>Draws a tab in the page's colours (falling back to the control's).</summary>
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            if (e.Index < 0 || e.Index >= base.TabPages.Count)
                return;
            System.Windows.Forms.TabPage page = base.TabPages[e.Index];
            TabPage magicPage = page as TabPage;
            bool selected = e.Index == SelectedIndex;

            Color back = Color.Empty;
            Color fore = textColor;
            if (magicPage != null)
            {
                back = selected ? magicPage.SelectBackColor : magicPage.InactiveBackColor;
                Color text = selected ? magicPage.SelectTextColor : magicPage.InactiveTextColor;
                if (!text.IsEmpty)
                    fore = text;
            }
            if (back.IsEmpty)
                back = selected ? page.BackColor : BackColor;
            if (!Enabled)
                fore = SystemColors.GrayText;

            using (Brush b = new SolidBrush(back))
                e.Graphics.FillRectangle(b, e.Bounds);
            // The selected tab is framed, so it shows even when every tab has the same colours.
            if (selected)
                ControlPaint.DrawBorder(e.Graphics, e.Bounds, SystemColors.ControlDark, ButtonBorderStyle.Solid);

            Font font = (selected && boldSelectedPage) ? new Font(Font, FontStyle.Bold) : Font;
            TextRenderer.DrawText(e.Graphics, page.Text, font, e.Bounds, fore,
                                  TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
            if (font != Font)
                font.Dispose();
        }
    }

    /// <summary>The pages of a <see cref="TabControl"/>, typed as the library's TabPage.</summary>
    public class TabPageCollection : IEnumerable
    {
        private readonly TabControl owner;

        internal TabPageCollection(TabControl owner)
        {
            this.owner = owner;
        }

        private System.Windows.Forms.TabControl.TabPageCollection Pages
        {
            get { return ((System.Windows.Forms.TabControl)owner).TabPages; }
        }

        public int Count
        {
            get { return Pages.Count; }
        }

        public TabPage this[int index]
        {
            get { return Pages[index] as TabPage; }
        }

        public TabPage Add(TabPage page)
        {
            Pages.Add(page);
            return page;
        }

        public void AddRange(TabPage[] pages)
        {
            foreach (TabPage page in pages)
                Pages.Add(page);
        }

        public void RemoveAt(int index)
        {
            Pages.RemoveAt(index);
        }

        public void Clear()
        {
            // One page at a time: Mono's Clear fails while the focus is on a page's control.
            while (Pages.Count > 0)
                Pages.RemoveAt(0);
        }

        public IEnumerator GetEnumerator()
        {
            return Pages.GetEnumerator();
        }
    }
}
