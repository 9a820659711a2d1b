using System;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Common;

namespace ElveZa
{
    /// <summary>
    /// The hook needed to hook the button scrolling for the inventory, combined with button state
    /// handling adapted for the AMT inventory.
    /// </summary>
    class InventoryScroller : ICustomScrollbar
    {
        /// <summary>
        /// A scrollbar with no visual of its own. It keeps the value, clamped to a range, and shows
        /// or hides the up and down picture buttons.
        /// </summary>
        ConsoleListView consoleListView;
        PictureBox upBtn;
        PictureBox dnBtn;

        public InventoryScroller(ConsoleListView lv, PictureBox up, PictureBox dn)
        {
            consoleListView = lv;
            upBtn = up;
            dnBtn = dn;
        }

        protected int _largeChange = 10;
        protected int _smallChange = 1;
        protected int _maximum = 99;
        protected int _minimum = 0;
        protected int _currentValue = 0;
        /// <summary>
        /// While _init is positive, every bound and value change is ignored. The scroll buttons set
        /// it to 0.
        /// </summary>
        public int _init = 1;

        private InventoryScroller() { }

        protected void SetBounds(int minimum, int maximum)
        {
            if (_init > 0)
                return;

            // Move range inwards if input values make no sense
            if (minimum > maximum)
                minimum = maximum;

            // Raise events when we are sure input values are OK
            _minimum = minimum;
            _maximum = maximum;

            // Make sure value still fits into range
            SetValue(_currentValue);
        }

        protected void SetValue(int newValue)
        {
            if (_init > 0)
                return;

            // Force value to be within acceptable range
            if (newValue < _minimum)
                _currentValue = _minimum;
            else
                if (newValue > _maximum)
                _currentValue = _maximum;
            else
                _currentValue = newValue;

            // Raise events when we are sure input values are OK
            if (ValueChanged != null)
                ValueChanged(this, _currentValue);

            // disable buttons off the top or bottom of the list
            SetButtonStates();
        }

        /// <summary>
        /// The height is static, so it is measured once and shared by every instance, taken from
        /// the top of the first item the first time this runs.
        /// </summary>
        static int? headerHeight = null;

        public void SetButtonStates()
        {
            if (consoleListView.Items.Count > 0)
            {

                try
                {
                    // the top one is the top of the header.
                    Rectangle first = consoleListView.GetItemRect(0);
                    if (headerHeight == null)
                        // calculate the header height once, just after the initial item is located.
                        headerHeight = first.Top;
                    // Once the first item moves above its starting position, the list has been
                    // scrolled and the up button is shown.
                    upBtn.Visible = (first.Y < headerHeight);
                }
                catch (Exception)
                {
                    // If the item rectangle cannot be read, both buttons stay visible so the user
                    // can still scroll.
                    upBtn.Visible = true;
                }

                try
                {
                    Rectangle last = consoleListView.GetItemRect(consoleListView.Items.Count - 1);
                    // The down button is shown while the bottom of the last item lies below the
                    // list's bounds.
                    dnBtn.Visible = (last.Bottom + consoleListView.Location.Y > consoleListView.Bounds.Bottom);

                }
                catch (Exception)
                {
                    dnBtn.Visible = true;
                }
            }
            else
            {
                upBtn.Visible = false;
                dnBtn.Visible = false;
            }
        }

        #region ICustomScrollbar Members

        public event ScrollValueChangedDelegate ValueChanged;

        public int LargeChange
        {
            get { return _largeChange; }
            set { _largeChange = value; }
        }

        public int SmallChange
        {
            get { return _smallChange; }
            set { _smallChange = value; }
        }

        public int Maximum
        {
            get { return _maximum; }
            set { SetBounds(_minimum, value); }
        }

        public int Minimum
        {
            get { return _minimum; }
            set { SetBounds(value, _maximum); }
        }

        public int Value
        {
            get { return _currentValue; }
            set { SetValue(value); }
        }

        #endregion

    }

}
