/*
 * Holds scroll position, bounds and page sizes for the inventory list, and clamps every value to
 * the bounds. SetValue notifies the ValueChanged handlers and then shows or hides the up and down
 * picture boxes from the first and last item positions. While _init is above zero, bound and value
 * changes are ignored.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ElveZa;

namespace ElveZa {
	internal class InventoryScroller : ICustomScrollbar {

		/// <summary>
		/// Static, so it is shared by all scrollers. It is taken from the first item's top the
		/// first time SetButtonStates runs with items.
		/// </summary>
		static int ? headerHeight = null;
		ConsoleListView consoleListView;
		PictureBox upBtn , dnBtn ;
		ScrollValueChangedDelegate h;
		protected int _largeChange = 10;
		protected int _smallChange = 1;
		protected int _maximum = 99;
		protected int _minimum = 0;
		protected int _currentValue = 0;

		// This is needed because when the Maximum property is Set the SetButtonStates
		// get called again due to the pictureBox Click, prematurely setting the image.
		// It is set to 0 once the user scrolls.
		public int _init = 1;

		private InventoryScroller() {
		}

		public InventoryScroller(ConsoleListView lv, PictureBox up, PictureBox dn) {
			consoleListView = lv;
			upBtn = up;
			dnBtn = dn;
		}

		/// <summary>
		/// A minimum above the maximum collapses onto the maximum. The current value is then
		/// re-clamped to the new range.
		/// </summary>
		protected void SetBounds(int minimum, int maximum) {
			if (_init > 0) return;
			if (minimum > maximum)
				minimum = maximum;
			_minimum = minimum;
			_maximum = maximum;
			SetValue(_currentValue);
		}

		/// <summary>
		/// Clamps to the bounds: with 0 to 99, a value of 150 becomes 99. Handlers are notified
		/// before the arrow buttons are refreshed.
		/// </summary>
		protected void SetValue(int newValue) {
			if ( _init > 0 ) return;
			if (newValue < _minimum)
				_currentValue = _minimum;
			else if (newValue > _maximum)
				_currentValue = _maximum;
			else
				_currentValue = newValue;
			
			if (h != null)
				h(this, _currentValue);

			SetButtonStates();
		}

		public void SetButtonStates() {

			if(consoleListView.Items.Count > 0 ) {
				try {
					System.Drawing.Rectangle r = consoleListView.GetItemRect(0);
					if (!headerHeight.HasValue) {
						headerHeight = r.Top;
					}
					// The up arrow shows once the first item has moved above its initial top.
					upBtn.Visible = (r.Y < headerHeight) ;
				}
				catch (Exception) {
					upBtn.Visible = true;
				}

				try {
					System.Drawing.Rectangle r = consoleListView.GetItemRect
						((consoleListView.Items.Count -1));
					// The down arrow shows while the last item's bottom, shifted by the list's Y
					// position, reaches past the list's bottom edge. If measuring fails, the arrow
					// is shown.
					dnBtn.Visible = (r.Bottom + consoleListView.Location.Y > 
						consoleListView.Bounds.Bottom);
				}
				catch (Exception) {
					dnBtn.Visible = true;
				}

			}
			else {
				upBtn.Visible = false;
				dnBtn.Visible = false;
			}
			
		}
		/// <summary>
		/// Synchronized accessors lock the instance while handlers are added or removed.
		/// </summary>
		public event ScrollValueChangedDelegate ValueChanged {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {
				h += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				h -= value;
			}
		}
		public int LargeChange {
			get {
				return _largeChange;
			}
			set {
				_largeChange = value;
			}
		}
		public int SmallChange {
			get {
				return _smallChange;
			}
			set {
				_smallChange = value;
			}
		}
		public int Maximum {
			get {
				return _maximum;
			}
			set {
				SetBounds(_minimum, value);
			}
		}
		public int Minimum {
			get {
				return _minimum;
			}
			set {
				SetBounds (value, _maximum);
			}
		}
		public int Value {
			get {
				return _currentValue;
			}
			set {
				SetValue(value);
			}
		}
	}
}
