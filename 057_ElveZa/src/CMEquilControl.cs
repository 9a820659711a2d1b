/*
 * A WinForms user control that edits two column-manager startup settings: a temperature and a
 * valve position. The constructor that takes a remote looks up compatibility settings by the
 * remote's name and uses them to set the temperature limits and fill the position dropdown. Apply
 * writes a settings object into the box and dropdown as localized enumeration text. Retrieve reads
 * them back by comparing the shown text with the same lookups, so the dropdown texts must equal
 * those strings. A zero temperature is shown as the localized "off" text.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ElveZa.Remote;
using System.Globalization;

namespace ElveZa
{
	public class CMEquilControl : UserControl
	{
		private ConsoleTextBox columnBox;
		private ConsoleLabel consoleLabel8;
		private ConsoleLabel consoleLabel7;
		private ConsoleLabel consoleLabel1;
		private ImageList imageList1;
		/// <summary>
		/// Only its Name is read, as the key into CMGlobals.Compat. It stays null with the
		/// parameterless constructor, which also leaves the dropdown empty.
		/// </summary>
		private IRemoteCM iRemoteCM = null;
		private ConsoleDropdown columnSelectionDropDown;
		private IContainer components = null;

		public CMEquilControl()
		{
			this.InitializeComponent();
		}
		public CMEquilControl(IRemoteCM iRemote)
		{
			this.iRemoteCM = iRemote;
			// InitializeComponent must run first: it creates columnBox and sets designer limits of
			// 4 and 90, which the next two lines replace.
			this.InitializeComponent();
			this.columnBox.Minimum = CMGlobals.Compat(iRemoteCM.Name).MinColumnManagerTemp;
			this.columnBox.Maximum = CMGlobals.Compat(iRemoteCM.Name).MaxColumnManagerTemp;

			int[] logicalToPhysicalMap = CMGlobals.Compat(iRemoteCM.Name).LogicalToPhysicalMap;
				// Rotary valve with a map and advanced mode off: the dropdown loses its image
				// list, and each column item carries a mapped value. The -2 and -1 entries, which
				// the other branch adds only under the bypass and waste flags, are always appended
				// here, in that order.
				if(CMGlobals.Compat(iRemoteCM.Name).ColumnManagerType == ServerLibEnum.ColumnManagerTypes.RotaryValve && logicalToPhysicalMap != null && CMGlobals.Compat(iRemoteCM.Name).IsAdvancedModeEnabled == false)
				{

					this.columnSelectionDropDown.Images = null;
					for(int i = 0; i < CMGlobals.Compat(iRemoteCM.Name).NumColumns; i++)
					{
						string enumValue = string.Format("ValvePosition_{0}", i + 1);
						// The map needs at least NumColumns entries. For example, i = 0 gives the
						// text for key "ValvePosition_1" paired with logicalToPhysicalMap[0].
						this.columnSelectionDropDown.Items.Add(new ComboBoxExItem(Resources.GetICSEnumeration("tValvePosition", enumValue), logicalToPhysicalMap[i]));

					}
					this.columnSelectionDropDown.Items.Add(new ComboBoxExItem(Resources.GetICSEnumeration("tValvePosition", "ValvePosition_-2")));
					this.columnSelectionDropDown.Items.Add(new ComboBoxExItem(Resources.GetICSEnumeration("tValvePosition", "ValvePosition_-1")));
	
				}
				else
				{
					// Here items are text only: columns 1..NumColumns, then -1, -2 and -5, each
					// only when its flag is set.
					for(int i = 0; i < CMGlobals.Compat(iRemoteCM.Name).NumColumns; i++)
					{
						string enumValue = string.Format("ValvePosition_{0}", i + 1);
						this.columnSelectionDropDown.Items.Add(new ComboBoxExItem(Resources.GetICSEnumeration("tValvePosition", enumValue)));

					}
					if(CMGlobals.Compat(iRemoteCM.Name).IsWasteEnabled)
						this.columnSelectionDropDown.Items.Add(new ComboBoxExItem(Resources.GetICSEnumeration("tValvePosition", "ValvePosition_-1")));
					if(CMGlobals.Compat(iRemoteCM.Name).IsBypassEnabled)
						this.columnSelectionDropDown.Items.Add(new ComboBoxExItem(Resources.GetICSEnumeration("tValvePosition", "ValvePosition_-2")));
					if(CMGlobals.Compat(iRemoteCM.Name).IsNoneSupported)
						this.columnSelectionDropDown.Items.Add(new ComboBoxExItem(Resources.GetICSEnumeration("tValvePosition", "ValvePosition_-5")));
				}
		}
		
		/// <summary>
		/// Each branch builds the key "ValvePosition_{n}" from the stored code, e.g. 3 gives
		/// "ValvePosition_3". Setting Text then relies on an item with exactly that localized text.
		/// </summary>
		public void Apply(CMStartupParameters settings)
		{
			this.columnBox.Value = settings.temperature;
			if(this.columnBox.Value == 0)
				this.columnBox.Text = Resources.GetICSEnumeration("gBoolean", "BooleanOff_0B");
			if(settings.valvePosition == -2)
			{
				this.columnSelectionDropDown.Text = Resources.GetICSEnumeration("tValvePosition", "ValvePosition_-2");
			}
			else if (settings.valvePosition == -1)
			{
				this.columnSelectionDropDown.Text = Resources.GetICSEnumeration("tValvePosition", "ValvePosition_-1");
			}
			else if (settings.valvePosition == -5)
			{
				this.columnSelectionDropDown.Text = Resources.GetICSEnumeration("tValvePosition", "ValvePosition_-5");
			}
			else
			{
				this.columnSelectionDropDown.Text = Resources.GetICSEnumeration("tValvePosition", string.Format("ValvePosition_{0}", settings.valvePosition));
			}
		}
		/// <summary>
		/// Same steps as the CMStartupParameters overload; keep the two in step.
		/// </summary>
		public void Apply(CompatCMStartupParameters settings)
		{
			this.columnBox.Value = settings.temperature;
			if(this.columnBox.Value == 0)
				this.columnBox.Text = Resources.GetICSEnumeration("gBoolean", "BooleanOff_0B");
			if(settings.valvePosition == -2)
			{
				this.columnSelectionDropDown.Text = Resources.GetICSEnumeration("tValvePosition", "ValvePosition_-2");
			}
			else if (settings.valvePosition == -1)
			{
				this.columnSelectionDropDown.Text = Resources.GetICSEnumeration("tValvePosition", "ValvePosition_-1");
			}
			else if (settings.valvePosition == -5)
			{
				this.columnSelectionDropDown.Text = Resources.GetICSEnumeration("tValvePosition", "ValvePosition_-5");
			}
			else
			{
				this.columnSelectionDropDown.Text = Resources.GetICSEnumeration("tValvePosition", string.Format("ValvePosition_{0}", settings.valvePosition));
			}
		}


		/// <summary>
		/// Any exception, such as unparsable text or no selected item, is swallowed. Fields already
		/// assigned before the failure keep their new values.
		/// </summary>
		public void Retrieve(CMStartupParameters settings)
		{
				try
				{
					string invariantOFF = Resources.GetICSEnumeration("gBoolean", "BooleanOff_0B");
					// The comparison ignores case, so "off" typed in any casing reads as
					// temperature 0.
					if(this.columnBox.Text.ToUpper() == invariantOFF.ToUpper())
					{
						settings.temperature = 0;
					}
					else
					{
						// Invariant parsing means "37.5" is read with a dot whatever the user's
						// locale.
						settings.temperature = Convert.ToSingle(this.columnBox.Text, NumberFormatInfo.InvariantInfo);
					}

					string valveSelected = this.columnSelectionDropDown.SelectedItem.ToString();
					if(valveSelected == Resources.GetICSEnumeration("tValvePosition", "ValvePosition_-2"))
					{
						settings.valvePosition = -2;
					}
					else if (valveSelected == Resources.GetICSEnumeration("tValvePosition", "ValvePosition_-1"))
					{
						settings.valvePosition = -1;
					}
					else if (valveSelected == Resources.GetICSEnumeration("tValvePosition", "ValvePosition_-5"))
					{
						settings.valvePosition = -5;
					}
					else
					{
						// Defaults to 1 when no numbered text matches. A match stores the logical
						// number j + 1, e.g. the text for "ValvePosition_2" gives 2, not the
						// mapped value held in the item.
						settings.valvePosition = 1;
						for(int j = 0; j < CMGlobals.Compat(iRemoteCM.Name).NumColumns; j++)
						{
							string compareString = string.Format("ValvePosition_{0}", j+1);
							if(valveSelected == Resources.GetICSEnumeration("tValvePosition", compareString))
							{
								settings.valvePosition = j + 1;
								break;
							}
						}
					}
				}
				catch(Exception)
				{
				}
		}


		/// <summary>
		/// Mirrors the CMStartupParameters overload, with the same defaults and swallowed
		/// exceptions.
		/// </summary>
		public void Retrieve(CompatCMStartupParameters settings)
		{
			try
			{
				string invariantOFF = Resources.GetICSEnumeration("gBoolean", "BooleanOff_0B");
				if(this.columnBox.Text.ToUpper() == invariantOFF.ToUpper())
				{
					settings.temperature = 0;
				}
				else
				{
					settings.temperature = Convert.ToSingle(this.columnBox.Text, NumberFormatInfo.InvariantInfo);
				}

				string valveSelected = this.columnSelectionDropDown.SelectedItem.ToString();
				if(valveSelected == Resources.GetICSEnumeration("tValvePosition", "ValvePosition_-2"))
				{
					settings.valvePosition = -2;
				}
				else if (valveSelected == Resources.GetICSEnumeration("tValvePosition", "ValvePosition_-1"))
				{
					settings.valvePosition = -1;
				}
				else if (valveSelected == Resources.GetICSEnumeration("tValvePosition", "ValvePosition_-5"))
				{
					settings.valvePosition = -5;
				}
				else
				{
					settings.valvePosition = 1;
					for(int j = 0; j < CMGlobals.Compat(iRemoteCM.Name).NumColumns; j++)
					{
						string compareString = string.Format("ValvePosition_{0}", j+1);
						if(valveSelected == Resources.GetICSEnumeration("tValvePosition", compareString))
						{
							settings.valvePosition = j + 1;
							break;
						}
					}
				}
			}
			catch(Exception)
			{
			}
		}

		/// <summary>
		/// Makes a zero entered by hand look the same as one set by Apply, so Retrieve reads it
		/// back as 0.
		/// </summary>
		private void columnBox_Leave(object sender, System.EventArgs e)
		{
			if (this.columnBox.Value == 0)
				this.columnBox.Text = Resources.GetICSEnumeration("gBoolean", "BooleanOff_0B");
		}
		
		#region Component Designer generated code

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
				{
					// components owns imageList1, which was created with this container, so
					// disposing it releases the image list.
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CMEquilControl));
			this.columnBox = new ElveZa.ConsoleTextBox();
			this.consoleLabel8 = new ElveZa.ConsoleLabel();
			this.consoleLabel7 = new ElveZa.ConsoleLabel();
			this.consoleLabel1 = new ElveZa.ConsoleLabel();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.columnSelectionDropDown = new ElveZa.ConsoleDropdown();
			((System.ComponentModel.ISupportInitialize)(this.columnBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel8)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel7)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.columnSelectionDropDown)).BeginInit();
			this.SuspendLayout();
			// 
			// columnBox
			// 
			this.columnBox.BackColor = System.Drawing.Color.White;
			this.columnBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.columnBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Style6;
			this.columnBox.ConsoleFontStyle = ElveZa.FontStyleType.Regular;
			this.columnBox.Exclusive = false;
			resources.ApplyResources(this.columnBox, "columnBox");
			this.columnBox.ForeColor = System.Drawing.Color.Navy;
			this.columnBox.HasError = false;
			this.columnBox.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.Normal;
			this.columnBox.InvariantText = "Off";
			this.columnBox.Maximum = ((float)(90));
			this.columnBox.Minimum = ((float)(4));
			this.columnBox.Name = "columnBox";
			this.columnBox.OffIsZero = true;
			this.columnBox.Offline = false;
			this.columnBox.ToolTip = "";
			this.columnBox.ValidationElement = null;
			this.columnBox.ValidationSchema = null;
			this.columnBox.ValidationXPath = null;
			this.columnBox.Value = ((float)(0));
			this.columnBox.Leave += new System.EventHandler(this.columnBox_Leave);
			// 
			// consoleLabel8
			// 
			this.consoleLabel8.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.consoleLabel8.ConsoleBackStyle = ElveZa.BackgroundStyleType.Style1;
			this.consoleLabel8.ConsoleFontStyle = ElveZa.FontStyleType.Regular;
			this.consoleLabel8.DecimalPlaces = -1;
			this.consoleLabel8.Exclusive = false;
			resources.ApplyResources(this.consoleLabel8, "consoleLabel8");
			this.consoleLabel8.ForeColor = System.Drawing.Color.Navy;
			this.consoleLabel8.Name = "consoleLabel8";
			this.consoleLabel8.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Normal;
			this.consoleLabel8.Offline = false;
			this.consoleLabel8.WordWrap = false;
			// 
			// consoleLabel7
			// 
			this.consoleLabel7.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.consoleLabel7.ConsoleBackStyle = ElveZa.BackgroundStyleType.Style1;
			this.consoleLabel7.ConsoleFontStyle = ElveZa.FontStyleType.Regular;
			this.consoleLabel7.DecimalPlaces = -1;
			this.consoleLabel7.Exclusive = false;
			resources.ApplyResources(this.consoleLabel7, "consoleLabel7");
			this.consoleLabel7.ForeColor = System.Drawing.Color.Navy;
			this.consoleLabel7.Name = "consoleLabel7";
			this.consoleLabel7.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Normal;
			this.consoleLabel7.Offline = false;
			this.consoleLabel7.WordWrap = false;
			// 
			// consoleLabel1
			// 
			this.consoleLabel1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.consoleLabel1.ConsoleBackStyle = ElveZa.BackgroundStyleType.Style1;
			this.consoleLabel1.ConsoleFontStyle = ElveZa.FontStyleType.Regular;
			this.consoleLabel1.DecimalPlaces = -1;
			this.consoleLabel1.Exclusive = false;
			resources.ApplyResources(this.consoleLabel1, "consoleLabel1");
			this.consoleLabel1.ForeColor = System.Drawing.Color.Navy;
			this.consoleLabel1.Name = "consoleLabel1";
			this.consoleLabel1.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Normal;
			this.consoleLabel1.Offline = false;
			this.consoleLabel1.WordWrap = false;
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "DarkOrange.jpg");
			this.imageList1.Images.SetKeyName(1, "LightOrange.jpg");
			this.imageList1.Images.SetKeyName(2, "DarkGreen.jpg");
			this.imageList1.Images.SetKeyName(3, "LightGreen.jpg");
			this.imageList1.Images.SetKeyName(4, "DarkPurple.jpg");
			this.imageList1.Images.SetKeyName(5, "LightPurple.jpg");
			// 
			// columnSelectionDropDown
			// 
			this.columnSelectionDropDown.BackColor = System.Drawing.Color.White;
			this.columnSelectionDropDown.ConsoleBackStyle = ElveZa.BackgroundStyleType.Style6;
			this.columnSelectionDropDown.ConsoleFontStyle = ElveZa.FontStyleType.Regular;
			this.columnSelectionDropDown.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.columnSelectionDropDown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.columnSelectionDropDown.Exclusive = false;
			resources.ApplyResources(this.columnSelectionDropDown, "columnSelectionDropDown");
			this.columnSelectionDropDown.ForeColor = System.Drawing.Color.Navy;
			this.columnSelectionDropDown.HasError = false;
			this.columnSelectionDropDown.Images = this.imageList1;
			this.columnSelectionDropDown.Name = "columnSelectionDropDown";
			this.columnSelectionDropDown.Offline = false;
			this.columnSelectionDropDown.ToolTip = "";
			// 
			// CMEquilControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.columnSelectionDropDown);
			this.Controls.Add(this.consoleLabel1);
			this.Controls.Add(this.columnBox);
			this.Controls.Add(this.consoleLabel8);
			this.Controls.Add(this.consoleLabel7);
			this.Name = "CMEquilControl";
			((System.ComponentModel.ISupportInitialize)(this.columnBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel8)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel7)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.columnSelectionDropDown)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
