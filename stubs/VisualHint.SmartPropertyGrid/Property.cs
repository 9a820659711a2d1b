// Stand-in for the outside property grid library's model (VisualHint.SmartPropertyGrid.Property,
// PropertyValue, PropertyEnumerator, PropertyLook), written from how the callers use them: a tree
// of categories and properties, walked with positioned enumerators.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;

namespace VisualHint.SmartPropertyGrid
{
    /// <summary>One row of the grid: a category or a property with a value.</summary>
    public class Property
    {
        internal readonly List<Property> children = new List<Property>();
        internal Property parent;
        private readonly PropertyGrid grid;
        private readonly int id;
        private readonly string name;
        private readonly string comment;
        private readonly PropertyValue value;
        private readonly bool isCategory;
        private PropertyLook look;
        private Color readOnlyForeColor = Color.Empty;

        internal Property(PropertyGrid grid, int id, string name, bool isCategory, PropertyValue value, string comment)
        {
            this.grid = grid;
            this.id = id;
            this.name = name;
            this.isCategory = isCategory;
            this.value = value;
            this.comment = comment ?? string.Empty;
            Enabled = true;
            Expanded = true;
            if (value != null) value.owner = this;
        }

        public int Id { get { return id; } }
        public string Name { get { return name; } }
        public string DisplayName { get { return name; } }
        public string Comment { get { return comment; } }
        public bool IsCategory { get { return isCategory; } }
        public PropertyGrid ParentGrid { get { return grid; } }
        public bool Enabled { get; set; }
        public bool Expanded { get; set; }
        public object Tag { get; set; }

        /// <summary>The value; null for a category.</summary>
        public PropertyValue Value { get { return value; } }

        /// <summary>When set, the value is shown as a link made with this format; clicking it raises HyperLinkPropertyClicked.</summary>
        public string HyperLinkFormat { get; set; }

        /// <summary>How the value is shown; null: as its text.</summary>
        public PropertyLook Look
        {
            get { return look; }
            set
            {
                look = value;
                if (value != null) value.Value = this.value;
                grid.Invalidate();
            }
        }

        /// <summary>The colour of the value when it is read-only; Color.Empty: the grid's.</summary>
        public Color ReadOnlyForeColor
        {
            get { return readOnlyForeColor; }
            set { readOnlyForeColor = value; grid.Invalidate(); }
        }

        internal int Depth
        {
            get
            {
                int d = 0;
                for (Property p = parent; p != null; p = p.parent) d++;
                return d;
            }
        }
    }

    /// <summary>The value of a property with its type and attributes.</summary>
    public class PropertyValue
    {
        /// <summary>Where a value is being drawn.</summary>
        public enum DrawValueIn
        {
            Grid,
            InPlaceCtrl
        }

        internal Property owner;
        private object value;
        private readonly Type type;
        private readonly AttributeCollection attributes;

        internal PropertyValue(Type type, object value, Attribute[] attributes)
        {
            this.type = type ?? typeof(string);
            this.value = value;
            this.attributes = new AttributeCollection(attributes ?? new Attribute[0]);
        }

        public PropertyGrid Grid { get { return owner.ParentGrid; } }
        public Font Font { get { return Grid.Font; } }
        public Color ForeColor { get { return Grid.ForeColor; } }

        public object GetValue() { return value; }

        /// <summary>Read-only when a ReadOnlyAttribute says so.</summary>
        public bool IsReadOnly(PropertyEnumerator propEnum)
        {
            ReadOnlyAttribute ro = attributes[typeof(ReadOnlyAttribute)] as ReadOnlyAttribute;
            return ro != null && ro.IsReadOnly;
        }

        /// <summary>The text shown: the look's, else the value converted for its type.</summary>
        public string DisplayString
        {
            get
            {
                if (owner.Look != null) return owner.Look.DisplayString;
                return ValueText;
            }
        }

        internal string ValueText
        {
            get
            {
                if (value == null) return string.Empty;
                TypeConverter tc = TypeDescriptor.GetConverter(value.GetType());
                string s = tc.ConvertToString(null, CultureInfo.CurrentCulture, value);
                return owner.HyperLinkFormat != null ? string.Format(owner.HyperLinkFormat, s) : s;
            }
        }

        public bool HasMultipleTexts() { return false; }

        /// <summary>The rectangle of the value's icon (none: zero width), drawing it when graphics is given.</summary>
        public Rectangle DrawIcon(Graphics graphics, Rectangle valueRect, DrawValueIn drawValueIn)
        {
            return new Rectangle(valueRect.X, valueRect.Y, 0, valueRect.Height);
        }

        /// <summary>Draws the value (or drawAnotherString) with its look.</summary>
        public void DrawValue(Graphics graphics, Rectangle valueRect, Color textColor, PropertyEnumerator propEnum, string drawAnotherString, bool multipleTexts, DrawValueIn drawValueIn)
        {
            if (owner.Look != null)
            {
                owner.Look.OnDraw(graphics, valueRect, textColor, propEnum, drawAnotherString, multipleTexts, drawValueIn);
                return;
            }
            string text = drawAnotherString ?? DisplayString;
            Rectangle r = valueRect;
            r.X += Grid.GlobalTextMargin;
            r.Width -= Grid.GlobalTextMargin;
            Win32Calls.DrawText(graphics, text, ref r, Font, textColor,
                Win32Calls.DT.DT_SINGLELINE | Win32Calls.DT.DT_NOPREFIX | Win32Calls.DT.DT_VCENTER |
                ((Grid.EllipsisMode & PropertyGrid.EllipsisModes.allowedForPropertyValues) != 0 ? Win32Calls.DT.DT_END_ELLIPSIS : 0));
        }
    }

    /// <summary>Decides how a value is shown; set on Property.Look.</summary>
    public abstract class PropertyLook
    {
        /// <summary>The value this look shows.</summary>
        public PropertyValue Value { get; set; }

        public virtual string DisplayString
        {
            get { return Value == null ? string.Empty : Value.ValueText; }
        }

        public virtual void OnDraw(Graphics graphics, Rectangle valueRect, Color textColor, PropertyEnumerator propEnum, string drawAnotherString, bool multipleTexts, PropertyValue.DrawValueIn drawValueIn)
        {
            if (drawAnotherString != null && drawAnotherString.Length == 0) return;
            Rectangle r = GetDisplayStringRect(graphics, valueRect, valueRect.Location);
            Win32Calls.DrawText(graphics, drawAnotherString ?? DisplayString, ref r, Value.Font, textColor,
                Win32Calls.DT.DT_SINGLELINE | Win32Calls.DT.DT_NOPREFIX | Win32Calls.DT.DT_VCENTER);
        }

        public virtual Rectangle GetDisplayStringRect(Graphics graphics, Rectangle valueRect, Point point)
        {
            Rectangle r = valueRect;
            r.X += Value.Grid.GlobalTextMargin;
            r.Width -= Value.Grid.GlobalTextMargin;
            return r;
        }
    }

    /// <summary>A position in a list of sibling properties; RightBound is the place after the last one.</summary>
    public class PropertyEnumerator
    {
        internal readonly PropertyGrid grid;
        internal readonly List<Property> list;
        internal int index;

        internal PropertyEnumerator(PropertyGrid grid, List<Property> list, int index)
        {
            this.grid = grid;
            this.list = list;
            this.index = index;
        }

        /// <summary>The property at this position; null at RightBound.</summary>
        public Property Property
        {
            get { return index >= 0 && index < list.Count ? list[index] : null; }
        }

        /// <summary>The number of properties in this list.</summary>
        public int Count { get { return list.Count; } }

        public PropertyEnumerator RightBound { get { return new PropertyEnumerator(grid, list, list.Count); } }

        /// <summary>Moves to the first property of the list and returns this enumerator.</summary>
        public PropertyEnumerator MoveFirst()
        {
            index = 0;
            return this;
        }

        /// <summary>Moves to the next property (or RightBound) and returns this enumerator.</summary>
        public PropertyEnumerator MoveNext()
        {
            if (index < list.Count) index++;
            return this;
        }

        /// <summary>An enumerator over the children of the current property, at the first child.</summary>
        public PropertyEnumerator Children
        {
            get
            {
                Property p = Property;
                return new PropertyEnumerator(grid, p == null ? new List<Property>() : p.children, 0);
            }
        }

        public bool HasParent
        {
            get { Property p = Property; return p != null && p.parent != null; }
        }

        /// <summary>The parent property, positioned in its own sibling list.</summary>
        public PropertyEnumerator Parent
        {
            get
            {
                Property p = Property == null ? null : Property.parent;
                if (p == null) return null;
                List<Property> siblings = p.parent == null ? grid.roots : p.parent.children;
                return new PropertyEnumerator(grid, siblings, siblings.IndexOf(p));
            }
        }

        public PropertySiblingEnumerator GetSiblingEnumerator()
        {
            return new PropertySiblingEnumerator(grid, list, index);
        }

        public static bool operator ==(PropertyEnumerator a, PropertyEnumerator b)
        {
            if (ReferenceEquals(a, b)) return true;
            if (ReferenceEquals(a, null) || ReferenceEquals(b, null)) return false;
            return a.list == b.list && a.index == b.index;
        }

        public static bool operator !=(PropertyEnumerator a, PropertyEnumerator b)
        {
            return !(a == b);
        }

        public override bool Equals(object obj)
        {
            return this == obj as PropertyEnumerator;
        }

        public override int GetHashCode()
        {
            return list.GetHashCode() ^ index;
        }
    }

    /// <summary>An enumerator over the siblings of a property.</summary>
    public class PropertySiblingEnumerator : PropertyEnumerator
    {
        internal PropertySiblingEnumerator(PropertyGrid grid, List<Property> list, int index) : base(grid, list, index) { }
    }

    public class PropertyButtonClickedEventArgs : EventArgs
    {
        public PropertyButtonClickedEventArgs(PropertyEnumerator propEnum) { PropertyEnum = propEnum; }
        public PropertyEnumerator PropertyEnum { get; private set; }
    }

    public class PropertyHyperLinkClickedEventArgs : EventArgs
    {
        public PropertyHyperLinkClickedEventArgs(PropertyEnumerator propEnum) { PropertyEnum = propEnum; }
        public PropertyEnumerator PropertyEnum { get; private set; }
    }
}
