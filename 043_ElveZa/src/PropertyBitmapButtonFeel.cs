namespace ElveZa {
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.ComponentModel;
using ElveZa;
using Keys=System.Windows.Forms.Keys;
using VisualHint.SmartPropertyGrid;

#if false // PropertyBitmapButtonFeel: the newer copy is in 055 SummaryForm.cs (one assembly)
/// <summary>
/// This feel shows a PropInPlaceBitmapButton. The editable flag lets a read-only property still get
/// the button.
/// </summary>
class PropertyBitmapButtonFeel : PropertyFeel
{
	/// <summary>
	/// A PropertyValue selects this feel by this key.
	/// </summary>
	public const string Feel = "BitmapButton"; // the key to be used by the PropertyValue to specify the feel.
    private bool _editable;

	public PropertyBitmapButtonFeel(PropertyGrid grid, bool editable) : base(grid)
	{
        _editable = editable;
	}

    public override bool DontShowInPlaceCtrl(PropertyEnumerator propEnum)
    {
		// The control is hidden only when the property is read-only and the feel was built
		// non-editable. ShowControl below must use the same rule.
		return propEnum.Property.Value.IsReadOnly(propEnum) && 
               !_editable;			// Cannot edit, so no inplace control
    }

    public override Control ShowControl(Rectangle valueRect, PropertyEnumerator propEnum)
	{
		if (propEnum.Property.Value.IsReadOnly(propEnum) &&
            !_editable) return null;

		PropInPlaceBitmapButton inplace;
		// One button is created per feel and reused for every property. The cast below relies on
		// mInPlaceCtrl only ever holding the button created here.
		if (mInPlaceCtrl == null)
		{
			inplace = new PropInPlaceBitmapButton(_editable);

			// The button starts hidden and is placed by MoveControl and the base ShowControl
			// afterwards.
			inplace.Visible = false;
            // I prefer to parent it in the desktop
			inplace.Parent = mParentWnd;
			mInPlaceCtrl = inplace;
		}
		else 
		{
			inplace = (PropInPlaceBitmapButton)mInPlaceCtrl;
		}
			
		NotifyInPlaceControlCreated(propEnum);

        // This is reset on every call because the shared button serves whichever property is being
        // edited.
        inplace.OwnerPropertyEnumerator = propEnum;
		inplace.Font = propEnum.Property.Value.Font;

        MoveControl(valueRect, propEnum);
        return base.ShowControl (valueRect, propEnum);
	}
}
#endif
/// <summary>
/// A full-width button labelled from resources that can paint the property's bar chart before its
/// label.
/// </summary>
class PropInPlaceBitmapButton : PropInPlaceButton
{
    private bool _pushed = false;
    private bool _mouseOver = false;

    public PropInPlaceBitmapButton(bool editable) : base(editable)
    {
        ButtonText = Resources.GetString("Label_ClickForGraph");
		Cursor = Cursors.Hand;
        FullWidthButton = true;
    }

    /// <summary>
    /// Draws the value background and, if we are not read only, the graph
    /// of the list attached to the property followed by the button text.
    /// </summary>
    protected override void OnPaint(PaintEventArgs e)
    {
        PropertyValue propVal = base.OwnerPropertyEnumerator.Property.Value;
        
        // we first draw the background
        mOwnerPropertyEnum.Property.ParentGrid.DrawManager.DrawPropertyValueBackground(e.Graphics, 
            ClientRectangle, mOwnerPropertyEnum, PropertyValue.DrawValueIn.InPlaceCtrl);

        // grab button rectangle
        Rectangle rectDrop = base.GetButtonRect(e.Graphics);
        // give it to RTL version when needed
        rectDrop = mOwnerPropertyEnum.Property.ParentGrid.TransformRectIfRTL(rectDrop, this.ClientSize.Width);

        // The chart and label are painted only when the button is not read-only.
        if (!this.ReadOnly)
        {
            VisualHint.SmartPropertyGrid.PropertyGrid parentGrid = mOwnerPropertyEnum.Property.ParentGrid;

            StringFormat sf = (StringFormat)StringFormat.GenericDefault.Clone();
            sf.Alignment = StringAlignment.Near;
            sf.LineAlignment = StringAlignment.Center;

            Image image = null;
            ListInfo list = base.OwnerPropertyEnumerator.Property.Tag as ListInfo;
            // A chart is drawn only when the property's Tag is a ListInfo with a graph. It is
            // sized to the button rectangle and drawn at the origin.
            if (list != null && list.graph != null)
            {
                image = list.graph.ChartImage( 
                    new Rectangle(0, 0, rectDrop.Width, rectDrop.Height), 2);
                e.Graphics.DrawImage(image, new Rectangle(0, 0, image.Width, image.Height));
            }

            // Draw value (empty, but shows the correct background after resize)
            Rectangle textRect = rectDrop;

            // For example, a 200-pixel button with a 60-pixel chart leaves text from x 60 with
            // width 140.
            if (image != null)
            {
                // If we have a graph, then reduce the text rectangle to exclude it.
                textRect = new Rectangle(
                    image.Width,
                    0,
                    rectDrop.Width - image.Width,
                    rectDrop.Height);
            }

            using (SolidBrush brush = new SolidBrush(parentGrid.DrawManager.GetButtonTextColor()))
            {
                // A null ButtonText falls back to the value's display string. The constructor sets
                // a resource label.
                e.Graphics.DrawString(this.ButtonText == null ? propVal.DisplayString : this.ButtonText,
                    this.Font, brush, textRect, sf);                
            }
        }

        // This is skipped unless FullWidthButton is cleared after construction, since the
        // constructor sets it.
        if (!FullWidthButton)
        {
            // make sure to not draw on the button rectangle
            Rectangle rText = this.ClientRectangle;
            // This keeps one pixel between the value text and the button.
            rText.Width -= rectDrop.Width + 1;

            // now we draw the value
            Color color;
            if (!mOwnerPropertyEnum.Property.Enabled)
                color = SystemColors.GrayText;
            else
                color = propVal.ForeColor;

            // With multiple texts and no text of its own, the value is drawn with the
            // multiple-texts flag and an empty string.
            if (propVal.HasMultipleTexts() && Text.Length == 0)
            {
                propVal.DrawValue(e.Graphics, rText, color, mOwnerPropertyEnum,
                    "", 
                    true, PropertyValue.DrawValueIn.InPlaceCtrl);
            }
            else
            {
                propVal.DrawValue(e.Graphics, rText, color, mOwnerPropertyEnum,
                    Text, false, PropertyValue.DrawValueIn.InPlaceCtrl);
            }
        }
    }
}
}
