using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using ElveZa.CompactUtilities;

namespace ElveZa
{
	/// <summary>
	/// A compact page's label. The page's status names it (Page/ControlsState/name/Text, Error, Visible): its text
	/// follows the status while UpdateText is set; an error shows it in red. Writable and selector labels take the
	/// user's entry while their page is in parameter entry (Editable).
	/// </summary>
	public class ControllerLabel : Label
	{
		FontStyleType fontStyle = FontStyleType.FontNotSet;
		BackgroundStyleType backStyle = BackgroundStyleType.ColorNotSet;
		bool error;
		bool editable;
		Color normalForeColor;

		public ControllerLabel()
		{
			normalForeColor = ForeColor;
		}

		public ControllerLabel(IContainer container)
			: this()
		{
			if (container != null)
				container.Add(this);
		}

		/// <summary>
		/// The style the page gives the label's text; the font itself comes from the designer's resources.
		/// </summary>
		public FontStyleType FontStyle
		{
			get { return fontStyle; }
			set { fontStyle = value; }
		}

		/// <summary>
		/// The background: a transparent style lets the page show through, the others keep the label's BackColor.
		/// </summary>
		public BackgroundStyleType BackStyle
		{
			get { return backStyle; }
			set
			{
				backStyle = value;
				if (value == BackgroundStyleType.Transparent)
					BackColor = Color.Transparent;
			}
		}

		/// <summary>
		/// Whether the status's Text for this label replaces its text.
		/// </summary>
		[DefaultValue(false)]
		public bool UpdateText { get; set; }

		/// <summary>
		/// The status reports the label's text as an error (shown in red).
		/// </summary>
		public bool Error
		{
			get { return error; }
			set
			{
				if (!error)
					normalForeColor = ForeColor;
				error = value;
				ForeColor = value ? Color.Red : normalForeColor;
			}
		}

		/// <summary>
		/// The label takes the user's entry (its page is in parameter entry, online and not held by another client).
		/// </summary>
		[Browsable(false)]
		public virtual bool Editable
		{
			get { return editable; }
			set
			{
				editable = value;
				Cursor = value ? Cursors.Hand : Cursors.Default;
			}
		}

		/// <summary>
		/// The position of the label in the page's entry order (column, row).
		/// </summary>
		public Point ControlTabIndex { get; set; }

		/// <summary>
		/// Takes a status value: Text (when UpdateText is set) and Error.
		/// </summary>
		public virtual void SetStatus(string property, string value)
		{
			if (property == "Text")
			{
				if (UpdateText)
					Text = value;
			}
			else if (property == "Error")
				Error = value == "true" || value == "True";
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			// A label may carry another label that shows its text (a set point's underlined value).
			foreach (Control child in Controls)
				if (child is ControllerLabel)
					child.Text = Text;
		}
	}

	/// <summary>
	/// A label that shows a value the instrument reports.
	/// </summary>
	public class ControllerReadbackLabel : ControllerLabel
	{
		public ControllerReadbackLabel()
		{
		}

		public ControllerReadbackLabel(IContainer container)
			: base(container)
		{
		}
	}

	/// <summary>
	/// A set point the user writes: in parameter entry a click opens an entry box over it. An entry within
	/// Minimum..Maximum (or equal to RangeExceptionValue) becomes the value, shown with Precision decimals (zero as
	/// Off when ZeroIsOff), and is sent through ValueChanged; any other entry is refused and the value stays.
	/// </summary>
	public class ControllerWritableLabel : ControllerLabel
	{
		public delegate void ValueChangedEventHandler(object sender, ValueEventArgs e);

		public class ValueEventArgs : EventArgs
		{
			readonly double value;

			public ValueEventArgs(double value)
			{
				this.value = value;
			}

			public double Value
			{
				get { return value; }
			}
		}

		public event ValueChangedEventHandler ValueChanged;

		string value = string.Empty;
		TextBox editor;

		public ControllerWritableLabel()
		{
			Minimum = int.MinValue;
			Maximum = int.MaxValue;
			RangeExceptionValue = double.NaN;
		}

		public double Minimum { get; set; }

		public double Maximum { get; set; }

		public int Precision { get; set; }

		/// <summary>
		/// A value accepted outside Minimum..Maximum (NaN: none).
		/// </summary>
		public double RangeExceptionValue { get; set; }

		public bool ZeroIsOff { get; set; }

		/// <summary>
		/// The value as a number with Precision decimals (or the text the status gave when it is no number).
		/// </summary>
		[Browsable(false)]
		public string Value
		{
			get { return value; }
			set
			{
				double number;
				if (TryParse(value, out number))
					Show(number);
				else if (value == StandardResources.GetString("Value_Off"))
					Show(0);
				else
				{
					this.value = value ?? string.Empty;
					Text = this.value;
				}
			}
		}

		static bool TryParse(string text, out double number)
		{
			return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number)
				|| double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out number);
		}

		void Show(double number)
		{
			value = number.ToString("F" + Math.Max(0, Precision), CultureInfo.InvariantCulture);
			Text = ZeroIsOff && number == 0 ? StandardResources.GetString("Value_Off") : value;
		}

		/// <summary>
		/// Whether a value may be written: within the limits, or the range exception value.
		/// </summary>
		public bool IsInRange(double number)
		{
			return (number >= Minimum && number <= Maximum) || number.Equals(RangeExceptionValue);
		}

		/// <summary>
		/// The user's entry (from the entry box): a number in range becomes the value and is sent; anything else is
		/// refused (false) and the value stays.
		/// </summary>
		public bool SetUserValue(string text)
		{
			double number;
			if (!TryParse(text, out number) || !IsInRange(number))
				return false;
			number = Math.Round(number, Math.Max(0, Precision));
			Show(number);
			if (ValueChanged != null)
				ValueChanged(this, new ValueEventArgs(number));
			return true;
		}

		/// <summary>
		/// The status's Text follows only while the user is not entering a value.
		/// </summary>
		public override void SetStatus(string property, string value)
		{
			if (property == "Text")
			{
				if (UpdateText && editor == null)
					Value = value;
			}
			else
				base.SetStatus(property, value);
		}

		public override bool Editable
		{
			get { return base.Editable; }
			set
			{
				base.Editable = value;
				if (!value)
					CloseEditor();
			}
		}

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			if (Editable && editor == null)
			{
				editor = new TextBox();
				editor.Bounds = ClientRectangle;
				editor.Text = value;
				editor.KeyDown += editor_KeyDown;
				editor.LostFocus += delegate { CloseEditor(); };
				Controls.Add(editor);
				editor.BringToFront();
				editor.Focus();
				editor.SelectAll();
			}
		}

		void editor_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				string entry = editor.Text;
				CloseEditor();
				if (!SetUserValue(entry))
					System.Media.SystemSounds.Beep.Play();
				e.Handled = true;
			}
			else if (e.KeyCode == Keys.Escape)
			{
				CloseEditor();
				e.Handled = true;
			}
		}

		void CloseEditor()
		{
			if (editor != null)
			{
				TextBox box = editor;
				editor = null;
				Controls.Remove(box);
				box.Dispose();
			}
		}
	}

	/// <summary>
	/// A choice among Items (a valve's positions): the status's Selection (0 for the first item) picks the item
	/// shown; in parameter entry a click lists the items and the user's choice is sent through ValueChanged as its
	/// position, 1 for the first item.
	/// </summary>
	public class ControllerSelectorLabel : ControllerLabel
	{
		public delegate void ValueChangedEventHandler(object sender, ValueEventArgs e);

		public class ValueEventArgs : EventArgs
		{
			readonly int value;

			public ValueEventArgs(int value)
			{
				this.value = value;
			}

			public int Value
			{
				get { return value; }
			}
		}

		public event ValueChangedEventHandler ValueChanged;

		readonly List<string> items = new List<string>();
		int selection = -1;

		public ControllerSelectorLabel()
		{
		}

		public ControllerSelectorLabel(IContainer container)
			: base(container)
		{
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public List<string> Items
		{
			get { return items; }
		}

		/// <summary>
		/// The index of the item shown (-1: none).
		/// </summary>
		public int Selection
		{
			get { return selection; }
			set
			{
				selection = value;
				if (value >= 0 && value < items.Count)
					Text = items[value];
			}
		}

		/// <summary>
		/// The user's choice of an item: shown and sent as its position (index + 1).
		/// </summary>
		public void SelectItem(int index)
		{
			if (index < 0 || index >= items.Count)
				return;
			Selection = index;
			if (ValueChanged != null)
				ValueChanged(this, new ValueEventArgs(index + 1));
		}

		public override void SetStatus(string property, string value)
		{
			int index;
			if (property == "Selection")
			{
				if (UpdateText && int.TryParse(value, out index))
					Selection = index;
			}
			else
				base.SetStatus(property, value);
		}

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			if (!Editable || items.Count == 0)
				return;
			ContextMenuStrip menu = new ContextMenuStrip();
			for (int i = 0; i < items.Count; i++)
			{
				int index = i;
				ToolStripMenuItem item = new ToolStripMenuItem(items[i]);
				item.Checked = i == selection;
				item.Click += delegate { SelectItem(index); };
				menu.Items.Add(item);
			}
			menu.Closed += delegate { BeginInvoke(new MethodInvoker(menu.Dispose)); };
			menu.Show(this, new Point(0, Height));
		}
	}
}
