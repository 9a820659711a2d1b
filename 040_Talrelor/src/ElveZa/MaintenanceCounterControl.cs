/*
 * Wraps a single CounterControl in a UserControl that adds a threshold, font styling and init
 * handling. Value, Units and DecimalPlaces pass straight through to the inner control, and
 * Threshold is stored in its SetPoint, where 0 switches it to Unbounded mode. Each Value write
 * rescales the inner Maximum. The style properties pick a font from ConsoleStyles, with offline
 * and exclusive variants. Between BeginInit and EndInit that font work is deferred, and EndInit
 * then copies font and colours to the inner control.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Talrelor.Controls;

namespace ElveZa {
	[DefaultEvent("CrossedAboveThreshold")]
	[DefaultProperty("Value")]
	public class MaintenanceCounterControl 
		: UserControl
		, IConsoleControl
		, ISupportInitialize {

		/// <summary>
		/// Set from BeginInit until EndInit; while true, the ConsoleFontStyle, Offline and
		/// Exclusive setters skip SetupFont, so the font is chosen once in EndInit after every
		/// style flag is loaded.
		/// </summary>
		private bool initializing = false;
		private CounterControl _counterControl;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Offline is checked before exclusive in SetupFont, so a control that is both offline and
		/// exclusive gets the offline font.
		/// </summary>
		private bool offline = false;
		private bool exclusive = false;

		public delegate void CrossedAbovePointEventHandler(object sender, EventArgs e);
		public event CrossedAbovePointEventHandler CrossedAboveThreshold;
		/// <summary>
		/// Re-raises the inner CrossedAboveSetPoint event; the incoming sender is dropped and this
		/// wrapper is passed instead, so subscribers never see the inner control.
		/// </summary>
		protected virtual void OnCrossedAboveThreshold(object sender, EventArgs e) {
			if (CrossedAboveThreshold != null) {
				CrossedAboveThreshold(this, e);
			}
		}

		private FontStyleType consoleFontStyle = FontStyleType.InteractiveLabel_04;
		private BackgroundStyleType consoleBackStyle = BackgroundStyleType.Active;

		public MaintenanceCounterControl() {

			try {
				// This call is required by the Windows.Forms Designer.
				InitializeComponent();
				// Writing the inner Value directly skips OnValueChanged. Threshold = 0 then does
				// nothing, because InitializeComponent leaves the inner control Unbounded, so
				// Maximum and SetPoint stay at 100.
				this._counterControl.Value = 0;
				this._counterControl.SetPoint = 100;
				Threshold = 0;

				// Subscribed after the initial values are set, so those assignments raise no
				// CrossedAboveThreshold through this wrapper.
				this._counterControl.CrossedAboveSetPoint += new CounterControl.CrossedPointEventHandler(OnCrossedAboveThreshold);
				this._counterControl.Click += new EventHandler(_counterControl_Click);
			} catch (Exception ex) {
				// The exception is logged and swallowed, so the control can be left partly set up,
				// for example with no event hooks.
				TraceLog.WriteException(ex);
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Control properties

		[Category("Appearance")]
		[Description("The unit string to display after the value.")]
		[DefaultValue("")]
		[Localizable(true)]
		public string Units {
			get { return _counterControl.Units; }
			set { _counterControl.Units = value; }
		}

		[Category("Appearance")]
		[Description("The number of decimal places to display in the value and extents.")]
		[DefaultValue("0")]
		public int DecimalPlaces {
			get { return _counterControl.DecimalPlaces; }
			set { _counterControl.DecimalPlaces = value; }
		}

		[Category("Behavior")]
		[Description("The current value of the counter.")]
		[DefaultValue("0")]
		public double Value {
			get { return _counterControl.Value; }
			set {
				// The inner value is stored first because OnValueChanged reads it back to rescale
				// Maximum.
				_counterControl.Value = value;
				OnValueChanged();
			}
		}

		[Category("Behavior")]
		[Description("The threshold of the counter - 0 equals disabled.")]
		[DefaultValue("0")]
		public double Threshold {
			// A disabled threshold reports 0 even though the inner SetPoint still holds the
			// current Maximum.
			get { return _counterControl.Unbounded ? 0 : _counterControl.SetPoint; }
			set {
				// Worked cases: 0 while bounded calls DisableThreshold, and 0 while unbounded is a
				// no-op. 50 while unbounded enables the threshold, sets SetPoint to 50 and then
				// raises Maximum to 50 only if 50 exceeds Value. Re-setting the current bounded
				// setpoint does nothing.
				if (value == 0) {
					if (!_counterControl.Unbounded) {
						DisableThreshold();
					}
				} else {
					if (_counterControl.Unbounded || value != _counterControl.SetPoint) {
						if (_counterControl.Unbounded) {
							EnableThreshold();
						}
						_counterControl.SetPoint = value;
						OnThresholdChanged();
						this.Invalidate();
					}
				}
			}
		}

		public bool HasThreshold {
			get { return !_counterControl.Unbounded; }
		}
		// Storing Style instead of Font, because when a font is stored it 
		// adds all parameters to the "component designer" code and you 
		// can't be "sure" that the font is not setup somewhere else.  
		// Storing the style ensures we have only one place to set the 
		// fonts more properties.

		[RefreshProperties(RefreshProperties.All)]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public FontStyleType ConsoleFontStyle {
			get { return consoleFontStyle; }
			set {
				consoleFontStyle = value;
				if (!this.initializing) {
					this.SetupFont();
				}
			}
		}

		[RefreshProperties(RefreshProperties.All)]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public BackgroundStyleType ConsoleBackStyle {
			get { return consoleBackStyle; }
			set {
				consoleBackStyle = value;
				// Setting BackColor fires BackColorChanged, which copies the colour to the inner
				// control. Unlike the font properties, this runs even during initialization.
				this.BackColor = ConsoleStyles.GetColor(consoleBackStyle);
				// changing control to Active or Inactive 
				// also requires a change in the slider bar color
				if (consoleBackStyle == BackgroundStyleType.Inactive) {
					this._counterControl.BackFillColor = ConsoleStyles.GetColor(BackgroundStyleType.Active);
				} else if (consoleBackStyle == BackgroundStyleType.Active) {
					this._counterControl.BackFillColor = ConsoleStyles.GetColor(BackgroundStyleType.Inactive);
				}
			}
		}

		[RefreshProperties(RefreshProperties.All)]
		public bool Offline {
			get { return offline; }
			set {
				offline = value;
				if (!initializing) {
					this.SetupFont();
				}
			}
		}

		[RefreshProperties(RefreshProperties.All)]
		public bool Exclusive {
			get { return exclusive; }
			set {
				exclusive = value;
				if (!initializing) {
					this.SetupFont();
				}
			}
		}

		public int CounterHeight {
			get { return _counterControl.CounterHeight; }
		}

		public int CounterY {
			get { return _counterControl.CounterY; }
		}

		#endregion

		/// <summary>
		/// Takes the Console Style and determines which font to set this control to
		/// </summary>
		private void SetupFont() {
			// -1 marks "no font chosen"; Font and ForeColor are only assigned once an index has
			// been picked.
			int counterfont = -1;

			// initialize static font values - needed in the solution dashboard
			if ( this.DesignMode ) {
				// In the designer the static ConsoleStyles tables are initialized before the Fonts
				// lookup below.
				ConsoleStyles.Initialize();
			}

			// Don't set any font stuff
			if (consoleFontStyle == FontStyleType.None) {
				return;
			}

            // Only these fifteen styles have offline or exclusive variants. The offline branch
            // maps each of them, with CounterBar_03 sharing the ConsoleStatus_09 offline font and
            // Theme2_GradientBar_02 sharing the Theme2 prompt font. The exclusive branch maps just
            // five, and the rest keep their own style.
            if (((consoleFontStyle == FontStyleType.Counter)
                || (consoleFontStyle == FontStyleType.Interactive_Label)
                || (consoleFontStyle == FontStyleType.Toggle_Image_Box)
                || (consoleFontStyle == FontStyleType.Toggle_Text)
                || (consoleFontStyle == FontStyleType.CounterBar_03)
                || (consoleFontStyle == FontStyleType.InteractiveLabel_04)
                || (consoleFontStyle == FontStyleType.ConsoleStatus_09)
                || (consoleFontStyle == FontStyleType.ConsolePrompt_12)
                || (consoleFontStyle == FontStyleType.FCConsoleHeader_18)
                || (consoleFontStyle == FontStyleType.Theme2_GradientBar_02)
                || (consoleFontStyle == FontStyleType.Theme2_InteractiveLabel_04)
                || (consoleFontStyle == FontStyleType.Theme2_ConsolePrompt_12)
                || (consoleFontStyle == FontStyleType.ToggleImageBox_07_Theme2)
                || (consoleFontStyle == FontStyleType.Dialog_GradientBar_02)
                || (consoleFontStyle == FontStyleType.Dialog_Text_13)))
			{
				if (offline) {
					if (consoleFontStyle == FontStyleType.Counter) {
						counterfont = (int)FontStyleTypeDialog.Counter_offline;
                    } else if ((consoleFontStyle == FontStyleType.ConsoleStatus_09) || (consoleFontStyle == FontStyleType.CounterBar_03)) {
                        counterfont = (int)FontStyleTypeDialog.ConsoleStatus_09_offline;
                    } else if ((consoleFontStyle == FontStyleType.Theme2_ConsolePrompt_12) || (consoleFontStyle == FontStyleType.Theme2_GradientBar_02)) {
                        counterfont = (int)FontStyleTypeDialog.Theme_2_ConsolePrompt_12_offline;
                    } else if (consoleFontStyle == FontStyleType.ToggleImageBox_07_Theme2) {
						counterfont = (int)FontStyleTypeDialog.ToggleImageBox_07_Theme2_offline;
					} else if (consoleFontStyle == FontStyleType.Interactive_Label) {
						counterfont = (int)FontStyleTypeDialog.Interactive_Label_offline;
					} else if (consoleFontStyle == FontStyleType.Toggle_Image_Box) {
						counterfont = (int)FontStyleTypeDialog.Toggle_Image_Box_offline;	
					} else if (consoleFontStyle == FontStyleType.Toggle_Text) {
						counterfont = (int)FontStyleTypeDialog.Toggle_Text_offline;
                    } else if (consoleFontStyle == FontStyleType.Dialog_GradientBar_02) {
                        counterfont = (int)FontStyleTypeDialogRedesign.Dialog_GradientBar_02_offline;
					} else if (consoleFontStyle == FontStyleType.ConsolePrompt_12) {
						counterfont = (int)FontStyleTypeDialog.ConsolePrompt_offline;
                    } else if (consoleFontStyle == FontStyleType.FCConsoleHeader_18) {
                        counterfont = (int)FontStyleTypeDialogRedesign.Dialog_FCConsoleHeader_18_offline;
					} else if (consoleFontStyle == FontStyleType.Theme2_InteractiveLabel_04) {
						counterfont = (int)FontStyleTypeDialog.Theme2_InteractiveLabel_04_offline;
                    } else if (consoleFontStyle == FontStyleType.InteractiveLabel_04) {
                        counterfont = (int)FontStyleTypeDialogRedesign.Dialog_InteractiveLabel04_offline;
                    } else if (consoleFontStyle == FontStyleType.Dialog_Text_13) {
							counterfont = (int)FontStyleTypeDialogRedesign.Dialog_Text_13_offline;
					}
                } else if (exclusive) {
					if (consoleFontStyle == FontStyleType.Counter) {
						counterfont = (int)FontStyleTypeDialog.Counter_exclusive;
                    } else if (consoleFontStyle == FontStyleType.ConsoleStatus_09) {
                        counterfont = (int)FontStyleTypeDialog.ConsoleStatus_09_exclusive;
					} else if (consoleFontStyle == FontStyleType.Theme2_ConsolePrompt_12) {
						counterfont = (int)FontStyleTypeDialog.Theme_2_ConsolePrompt_12_exclusive;
                    } else if (consoleFontStyle == FontStyleType.ToggleImageBox_07_Theme2) {
                        counterfont = (int)FontStyleTypeDialog.ToggleImageBox_07_Theme2_exclusive;
                    } else if (consoleFontStyle == FontStyleType.FCConsoleHeader_18) {
                        counterfont = (int)FontStyleTypeDialogRedesign.Dialog_FCConsoleHeader_18_exclusive;
					} else {
						counterfont = (int)consoleFontStyle;
					}
				} else {
					counterfont = (int)consoleFontStyle;
				}
			}else {
				counterfont = (int)consoleFontStyle;
			}
			// set the control
			if (counterfont != -1) {
				// Values from the three style enums are cast to int and used as indexes into one
				// ConsoleStyles.Fonts table. Assigning Font and ForeColor fires the change
				// handlers, which push copies to the inner control.
				this.Font = new Font(ConsoleStyles.Fonts[counterfont].fontFamily, ConsoleStyles.Fonts[counterfont].fontSize, ConsoleStyles.Fonts[counterfont].fontStyle, GraphicsUnit.Point);
				this.ForeColor = ConsoleStyles.Fonts[counterfont].color;
			}
            // The cursor is only managed for these five styles: Hand when the control is neither
            // offline nor exclusive, otherwise Arrow. Other styles keep whatever cursor they
            // already have, and CursorChanged forwards it to the inner control.
            if ((consoleFontStyle == FontStyleType.Counter)
                || (consoleFontStyle == FontStyleType.FCConsoleHeader_18)
                || (consoleFontStyle == FontStyleType.ToggleImageBox_07_Theme2)
                || (consoleFontStyle == FontStyleType.ConsoleStatus_09)
                || (consoleFontStyle == FontStyleType.Theme2_ConsolePrompt_12)) {
				if (!this.offline && !this.exclusive) {
					this.Cursor = System.Windows.Forms.Cursors.Hand;
				} else {
					this.Cursor = System.Windows.Forms.Cursors.Arrow;
				}
			}
		}	

		#region Setpoint operations

		/// <summary>
		/// The hidden setpoint is parked at the current Maximum, so Value never sits above it until
		/// OnValueChanged rescales Maximum on the next Value write.
		/// </summary>
		private void DisableThreshold() {
			_counterControl.Unbounded = true;
			_counterControl.ShowSetPointLine = false;
			_counterControl.ShowSetPointThumb = false;
			_counterControl.ShowSetPointValue = false;
			_counterControl.SetPoint = _counterControl.Maximum;
			_counterControl.ShowMaximum = true;
		}

		/// <summary>
		/// SetPoint and Maximum are not touched here; the Threshold setter assigns SetPoint right
		/// after and OnThresholdChanged adjusts Maximum.
		/// </summary>
		private void EnableThreshold() {
			_counterControl.Unbounded = false;
			_counterControl.ShowSetPointLine = true;
			_counterControl.ShowSetPointValue = true;
			_counterControl.ShowMaximum = false;
		}

		private void OnThresholdChanged() {
			// Either an initial setpoint was supplied or the setpoint moved after initial evaluation.
			if (!_counterControl.Unbounded && (_counterControl.SetPoint > _counterControl.Value)) {
				_counterControl.Maximum = _counterControl.SetPoint;
			}
		}

		private void OnValueChanged() {			
			// Unbounded scale is twice the value, and the hidden setpoint follows Maximum.
			// Example: Value 30 gives Maximum 60 and SetPoint 60.
			if (_counterControl.Unbounded) {
				if (_counterControl.Value == 0) {
					// prevents divide by zero error in slider display logic
					_counterControl.Maximum = 100;
				}else{
					_counterControl.Maximum = 2 * _counterControl.Value;
				}
				_counterControl.SetPoint = _counterControl.Maximum;
			} else {
				// Above the setpoint, the scale only grows once the value passes 75% of the range.
				// Example: Min 0, Max 100, Value 90 is more than 75, so Maximum becomes 0 +
				// 90/0.25 = 360. A later Value of 85 is not more than 270, so Maximum stays 360.
				if (_counterControl.Value > _counterControl.SetPoint) {
					// check how close are we to the maximum.
					double range = _counterControl.Maximum - _counterControl.Minimum;
					if ((_counterControl.Value - _counterControl.Minimum) > (0.75 * range)) {
						// We're 75% of the way there, so reset the maximum to 400% of the value.
						range = (_counterControl.Value / 0.25);
						_counterControl.Maximum = _counterControl.Minimum + range;
					}
				} else {
						// At or below the setpoint, Maximum snaps back to the setpoint, undoing
						// any earlier growth.
						_counterControl.Maximum = _counterControl.SetPoint;
				}
			}
			// Draw the bar.
			this.Invalidate();
		}
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MaintenanceCounterControl));
			this._counterControl = new Talrelor.Controls.CounterControl();
			this.SuspendLayout();
			// 
			// _counterControl
			// 
			this._counterControl.AboveSetPointFillColor = System.Drawing.Color.Gold;
			this._counterControl.AboveWarningPointFillColor = System.Drawing.Color.Lime;
			this._counterControl.AccessibleDescription = resources.GetString("_counterControl.AccessibleDescription");
			this._counterControl.AccessibleName = resources.GetString("_counterControl.AccessibleName");
			this._counterControl.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("_counterControl.Anchor")));
			this._counterControl.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this._counterControl.BackFillColor = System.Drawing.Color.FromArgb(((System.Byte)(212)), ((System.Byte)(223)), ((System.Byte)(238)));
			this._counterControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("_counterControl.BackgroundImage")));
			this._counterControl.BelowSetFillColor = System.Drawing.Color.MediumSeaGreen;
			this._counterControl.DecimalPlaces = 0;
			this._counterControl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("_counterControl.Dock")));
			this._counterControl.Enabled = ((bool)(resources.GetObject("_counterControl.Enabled")));
			this._counterControl.EnableThumbDragging = true;
			this._counterControl.EnableWarningPoint = false;
			this._counterControl.Font = ((System.Drawing.Font)(resources.GetObject("_counterControl.Font")));
			this._counterControl.ForeColor = System.Drawing.Color.Navy;
			this._counterControl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_counterControl.ImeMode")));
			this._counterControl.Location = ((System.Drawing.Point)(resources.GetObject("_counterControl.Location")));
			this._counterControl.Maximum = 100;
			this._counterControl.Minimum = 0;
			this._counterControl.Name = "_counterControl";
			this._counterControl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("_counterControl.RightToLeft")));
			this._counterControl.SetPoint = 100;
			this._counterControl.ShowExtents = true;
			this._counterControl.ShowMaximum = true;
			this._counterControl.ShowSetPointLine = false;
			this._counterControl.ShowTickMarks = false;
			this._counterControl.ShowWarningPointLine = false;
			this._counterControl.Size = ((System.Drawing.Size)(resources.GetObject("_counterControl.Size")));
			this._counterControl.TabIndex = ((int)(resources.GetObject("_counterControl.TabIndex")));
			this._counterControl.Text = resources.GetString("_counterControl.Text");
			this._counterControl.Unbounded = true;
			this._counterControl.Units = resources.GetString("_counterControl.Units");
			this._counterControl.Value = 10;
			this._counterControl.Visible = ((bool)(resources.GetObject("_counterControl.Visible")));
			this._counterControl.WarningPoint = 90;
			// 
			// MaintenanceCounterControl
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this._counterControl);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "MaintenanceCounterControl";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.ForeColorChanged += new System.EventHandler(this.MaintenanceCounterControl_ForeColorChanged);
			this.CursorChanged += new System.EventHandler(this.MaintenanceCounterControl_CursorChanged);
			this.FontChanged += new System.EventHandler(this.MaintenanceCounterControl_FontChanged);
			this.BackColorChanged += new System.EventHandler(this.MaintenanceCounterControl_BackColorChanged);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// A click on the inner control is raised as this control's Click; exceptions from Click
		/// handlers are logged and swallowed.
		/// </summary>
		private void _counterControl_Click(object sender, EventArgs e) {
			try {
				this.OnClick(e);
			} catch (Exception ex) {
				TraceLog.WriteException(ex);
			}
		}

		#region ISupportInitialize Members
		/// <summary>
		/// ISupportIntialize
		/// </summary>
		public void BeginInit() {
			// Only in design mode is Utilities.DemandLoad called before the properties are loaded.
			initializing = true;
			if ( DesignMode ) {
				Utilities.DemandLoad();
			}
		}

		/// <summary>
		/// ISupportIntialize
		/// </summary>
		public void EndInit() {
			// The flag is cleared first so that SetupFont actually runs. The change handlers are
			// then called with null arguments to copy ForeColor, Font and BackColor to the inner
			// control even if no change event fired during loading. The cursor is not copied here.
			initializing = false;
			SetupFont();
			MaintenanceCounterControl_ForeColorChanged(null, null);
			MaintenanceCounterControl_FontChanged(null, null);
			MaintenanceCounterControl_BackColorChanged(null, null);
		}
		#endregion

		private void MaintenanceCounterControl_ForeColorChanged(object sender, System.EventArgs e) {
			_counterControl.ForeColor = this.ForeColor;
		}

		private void MaintenanceCounterControl_FontChanged(object sender, System.EventArgs e) {
			// The inner control gets its own Font instance built from this control's font and
			// style, rather than a shared reference.
			_counterControl.Font = new System.Drawing.Font(this.Font, this.Font.Style);
		}

		private void MaintenanceCounterControl_BackColorChanged(object sender, System.EventArgs e) {
			_counterControl.BackColor = this.BackColor;
		}

		private void MaintenanceCounterControl_CursorChanged(object sender, System.EventArgs e) {
			_counterControl.Cursor = this.Cursor;
		}
	}
}
