// Stand-in for the outside diagram library's simple objects (Northwoods.Go.GoShape, GoRectangle,
// GoText, GoImage, GoPort), written from how the callers use them.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Resources;

namespace Northwoods.Go
{
    /// <summary>An object drawn with a pen and filled with a brush.</summary>
    [Serializable]
    public abstract class GoShape : GoObject
    {
        [NonSerialized] private Pen pen = new Pen(Color.Black, 1);
        [NonSerialized] private Brush brush;

        public const int ChangedPen = 1101;
        public const int ChangedBrush = 1102;

        public virtual Pen Pen
        {
            get { return pen; }
            set
            {
                Pen old = pen;
                if (old == value) return;
                pen = value;
                Changed(ChangedPen, 0, old, NullRect, 0, value, NullRect);
            }
        }

        public virtual Brush Brush
        {
            get { return brush; }
            set
            {
                Brush old = brush;
                if (old == value) return;
                brush = value;
                Changed(ChangedBrush, 0, old, NullRect, 0, value, NullRect);
            }
        }

        /// <summary>The pen's colour; setting it keeps the width (Color.Empty removes the pen).</summary>
        public Color PenColor
        {
            get { return pen == null ? Color.Empty : pen.Color; }
            set { Pen = value == Color.Empty ? null : new Pen(value, PenWidth); }
        }

        public float PenWidth
        {
            get { return pen == null ? 0 : pen.Width; }
            set { Pen = new Pen(pen == null ? Color.Black : pen.Color, value); }
        }

        /// <summary>The colour of a solid brush (Color.Empty removes the brush).</summary>
        public Color BrushColor
        {
            get { SolidBrush b = brush as SolidBrush; return b == null ? Color.Empty : b.Color; }
            set { Brush = value == Color.Empty ? null : new SolidBrush(value); }
        }

        public override void ChangeValue(GoChangedEventArgs e, bool undo)
        {
            switch (e.SubHint)
            {
                case ChangedPen: Pen = (Pen)e.GetValue(undo); break;
                case ChangedBrush: Brush = (Brush)e.GetValue(undo); break;
                default: base.ChangeValue(e, undo); break;
            }
        }

        public static void DrawLine(Graphics g, GoView view, Pen pen, float x1, float y1, float x2, float y2)
        {
            if (pen != null) g.DrawLine(pen, x1, y1, x2, y2);
        }

        public static void DrawRectangle(Graphics g, GoView view, Pen pen, Brush brush, float x, float y, float w, float h)
        {
            if (brush != null) g.FillRectangle(brush, x, y, w, h);
            if (pen != null) g.DrawRectangle(pen, x, y, w, h);
        }

        public static void DrawEllipse(Graphics g, GoView view, Pen pen, Brush brush, float x, float y, float w, float h)
        {
            if (brush != null) g.FillEllipse(brush, x, y, w, h);
            if (pen != null) g.DrawEllipse(pen, x, y, w, h);
        }

        public override RectangleF ExpandPaintBounds(RectangleF rect, GoView view)
        {
            float w = PenWidth / 2 + 1;
            rect.Inflate(w, w);
            return rect;
        }
    }

    [Serializable]
    public class GoRectangle : GoShape
    {
        public override void Paint(Graphics g, GoView view)
        {
            RectangleF r = Bounds;
            DrawRectangle(g, view, Pen, Brush, r.X, r.Y, r.Width, r.Height);
        }
    }

    /// <summary>A text, sized to fit it unless AutoResizes is off.</summary>
    [Serializable]
    public class GoText : GoObject
    {
        private string text = string.Empty;
        [NonSerialized] private Font font = new Font("Microsoft Sans Serif", 8.25f);
        private Color textColor = Color.Black;
        /// <summary>
        /// In this stub the background colour is fixed to white and cannot be set. GoDiagram's
        /// GoText lets it be changed through its BackgroundColor property.
        /// </summary>
        private readonly Color backgroundColor = Color.White;
        private bool transparentBackground = true;
        private bool bordered;
        private bool multiline;
        private bool autoResizes = true;
        private int alignment = TopLeft;

        public const int ChangedText = 1501;
        public const int ChangedFont = 1502;
        public const int ChangedTextColor = 1503;

        private static Graphics measure;

        public GoText()
        {
            AutoRescales = false;
            Size = Measure();
        }

        public virtual string Text
        {
            get { return text; }
            set
            {
                string old = text;
                if (old == value) return;
                text = value ?? string.Empty;
                Changed(ChangedText, 0, old, NullRect, 0, text, NullRect);
                Refit();
            }
        }

        public Font Font
        {
            get { return font; }
            set
            {
                Font old = font;
                if (value == null || old == value) return;
                font = value;
                Changed(ChangedFont, 0, old, NullRect, 0, value, NullRect);
                Refit();
            }
        }

        public float FontSize
        {
            get { return font.Size; }
            set { Font = new Font(font.FontFamily, value, font.Style); }
        }

        public Color TextColor
        {
            get { return textColor; }
            set
            {
                Color old = textColor;
                if (old == value) return;
                textColor = value;
                Changed(ChangedTextColor, 0, old, NullRect, 0, value, NullRect);
            }
        }

        public bool TransparentBackground
        {
            get { return transparentBackground; }
            set { transparentBackground = value; Changed(ChangedTextColor, 0, null, NullRect, 0, null, NullRect); }
        }

        public bool Bordered
        {
            get { return bordered; }
            set { bordered = value; Changed(ChangedTextColor, 0, null, NullRect, 0, null, NullRect); }
        }

        public bool Multiline
        {
            get { return multiline; }
            set { multiline = value; Refit(); }
        }

        /// <summary>Whether the bounds follow the text's size.</summary>
        public bool AutoResizes
        {
            get { return autoResizes; }
            set { autoResizes = value; Refit(); }
        }

        /// <summary>The spot that stays in place when the text resizes; it also aligns the text in its bounds.</summary>
        public int Alignment
        {
            get { return alignment; }
            set { alignment = value; Refit(); }
        }

        private SizeF Measure()
        {
            if (measure == null) measure = Graphics.FromImage(new Bitmap(1, 1));
            string s = text.Length == 0 ? " " : text;
            if (!multiline) s = s.Replace("\r", "").Replace("\n", " ");
            SizeF sz = measure.MeasureString(s, font);
            return new SizeF((float)Math.Ceiling(sz.Width), (float)Math.Ceiling(sz.Height));
        }

        private void Refit()
        {
            if (!autoResizes) return;
            PointF keep = GetSpotLocation(alignment);
            Size = Measure();
            SetSpotLocation(alignment, keep);
        }

        public override void ChangeValue(GoChangedEventArgs e, bool undo)
        {
            switch (e.SubHint)
            {
                case ChangedText: Text = (string)e.GetValue(undo); break;
                case ChangedFont: Font = (Font)e.GetValue(undo); break;
                case ChangedTextColor: if (e.GetValue(undo) is Color) TextColor = (Color)e.GetValue(undo); break;
                default: base.ChangeValue(e, undo); break;
            }
        }

        public override void Paint(Graphics g, GoView view)
        {
            RectangleF r = Bounds;
            if (!transparentBackground)
                using (SolidBrush b = new SolidBrush(backgroundColor)) g.FillRectangle(b, r);
            if (bordered)
                using (Pen p = new Pen(textColor)) g.DrawRectangle(p, r.X, r.Y, r.Width, r.Height);
            using (StringFormat sf = new StringFormat())
            using (SolidBrush tb = new SolidBrush(textColor))
            {
                sf.Alignment = HorizontalOf(alignment);
                sf.LineAlignment = VerticalOf(alignment);
                if (!multiline) sf.FormatFlags |= StringFormatFlags.NoWrap;
                sf.Trimming = StringTrimming.EllipsisCharacter;
                g.DrawString(text, font, tb, r, sf);
            }
        }

        private static StringAlignment HorizontalOf(int spot)
        {
            switch (spot)
            {
                case TopLeft: case MiddleLeft: case BottomLeft: return StringAlignment.Near;
                case TopRight: case MiddleRight: case BottomRight: return StringAlignment.Far;
                default: return StringAlignment.Center;
            }
        }

        private static StringAlignment VerticalOf(int spot)
        {
            switch (spot)
            {
                case TopLeft: case MiddleTop: case TopRight: return StringAlignment.Near;
                case BottomLeft: case MiddleBottom: case BottomRight: return StringAlignment.Far;
                default: return StringAlignment.Center;
            }
        }
    }

    /// <summary>An image, sized to it when set unless AutoResizes is off.</summary>
    [Serializable]
    public class GoImage : GoObject
    {
        [NonSerialized] private Image image;
        [NonSerialized] private ResourceManager resourceManager;
        private string name;
        private bool autoResizes = true;

        /// <summary>Where images named by Name are looked up when no ResourceManager is set.</summary>
        public static ResourceManager DefaultResourceManager { get; set; }

        public const int ChangedImage = 1401;

        public Image Image
        {
            get { return image; }
            set
            {
                Image old = image;
                image = value;
                if (value != null && autoResizes) Size = value.Size;
                Changed(ChangedImage, 0, old, NullRect, 0, value, NullRect);
            }
        }

        public ResourceManager ResourceManager
        {
            get { return resourceManager; }
            set { resourceManager = value; }
        }

        /// <summary>The name of the image in the resource manager; setting it loads the image.</summary>
        public string Name
        {
            get { return name; }
            set
            {
                name = value;
                ResourceManager rm = resourceManager ?? DefaultResourceManager;
                if (rm != null && value != null)
                    Image = rm.GetObject(value) as Image;
            }
        }

        public bool AutoResizes
        {
            get { return autoResizes; }
            set { autoResizes = value; }
        }

        public override void Paint(Graphics g, GoView view)
        {
            if (image != null) g.DrawImage(image, Bounds);
        }
    }

    /// <summary>The end of links: anything that links connect to.</summary>
    public interface IGoPort
    {
        GoObject GoObject { get; }
        IEnumerable<IGoLink> Links { get; }
        void AddLink(IGoLink link);
        void RemoveLink(IGoLink link);
        bool IsValidFrom { get; }
        bool IsValidTo { get; }
    }

    /// <summary>A place on a node where links connect; links follow it when it moves.</summary>
    [Serializable]
    public class GoPort : GoShape, IGoPort
    {
        private int fromSpot = NoSpot;
        private int toSpot = NoSpot;
        private readonly List<IGoLink> links = new List<IGoLink>();
        private bool isValidFrom = true;
        private bool isValidTo = true;

        public GoPort()
        {
            Pen = null;
            AutoRescales = false;
            Size = new SizeF(6, 6);
        }

        public GoObject GoObject { get { return this; } }

        /// <summary>Where links leave the port; NoSpot: its centre.</summary>
        public int FromSpot { get { return fromSpot; } set { fromSpot = value; UpdateLinks(); } }

        /// <summary>Where links arrive at the port; NoSpot: its centre.</summary>
        public int ToSpot { get { return toSpot; } set { toSpot = value; UpdateLinks(); } }

        public bool IsValidFrom { get { return isValidFrom; } set { isValidFrom = value; } }
        public bool IsValidTo { get { return isValidTo; } set { isValidTo = value; } }

        public IEnumerable<IGoLink> Links { get { return links.ToArray(); } }

        public void AddLink(IGoLink link)
        {
            if (link != null && !links.Contains(link)) links.Add(link);
        }

        public void RemoveLink(IGoLink link)
        {
            links.Remove(link);
        }

        /// <summary>The point where a link leaves (from) or arrives (to).</summary>
        public virtual PointF GetLinkPoint(bool from)
        {
            int spot = from ? fromSpot : toSpot;
            // With NoSpot, this stub gives the port's centre. A GoDiagram port instead puts the
            // link point where the line toward the link's other end crosses the port's edge.
            return spot == NoSpot ? Center : GetSpotLocation(spot);
        }

        /// <summary>The direction in degrees (0 right, 90 down) a link leaves from the spot.</summary>
        public virtual float GetLinkDir(bool from)
        {
            switch (from ? fromSpot : toSpot)
            {
                case MiddleTop: case TopLeft: case TopRight: return 270;
                case MiddleBottom: case BottomLeft: case BottomRight: return 90;
                case MiddleLeft: return 180;
                case MiddleRight: return 0;
                default: return -1;
            }
        }

        protected override void OnBoundsChanged(RectangleF old)
        {
            base.OnBoundsChanged(old);
            UpdateLinks();
        }

        private void UpdateLinks()
        {
            foreach (IGoLink l in links.ToArray())
            {
                GoLink real = l as GoLink;
                if (real != null) real.OnPortChanged(this);
            }
        }

        public override void Paint(Graphics g, GoView view)
        {
            RectangleF r = Bounds;
            DrawEllipse(g, view, Pen, Brush, r.X, r.Y, r.Width, r.Height);
        }
    }
}
