/*
 * Shows a modal-style, always-on-top dialog that lets the user switch the plate sensor on or off.
 * A caller sets PlateSensorOnOff before showing the dialog, and the Load handler copies that value
 * into the two radio buttons. The OK handler copies the radio choice back into the field and
 * closes. Cancel closes with DialogResult.Cancel and leaves the field as it was, so the caller
 * reads PlateSensorOnOff only after OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Security;
using System.Runtime.InteropServices;
using System.Resources;

using System.Xml.Serialization;

namespace ElveZa
{
	/// <summary>
	/// Dialog to switch the plate sensor on or off.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class PlateSensor : ConsoleForm
	{
		private System.Windows.Forms.RadioButton radioButtonOn;
		private System.Windows.Forms.RadioButton radioButtonOff;
		private System.Windows.Forms.GroupBox groupBox1;
		private IdentityInfo identityInfo	= null;
		private ConsoleButton cancelButton;
		private ConsoleButton oKButton;
		private ConsoleLabel Description;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Static, so every constructed dialog overwrites it and the last one built decides the
		/// value.
		/// </summary>
		private static	string helpFile		= "";
		private ConsoleButton helpButton;

		//	Help button
		private void helpButton_Click(object sender, System.EventArgs e)
		{
			F1HelpFilter.ShowContextHelp();
		}


		private bool plateSensorOnOff = true;

		/// <summary>
		/// Creates the dialog.
		/// </summary>
		public PlateSensor()
		{
			InitializeComponent();

			// GetCallingAssembly names the assembly of the code that creates this dialog, so the
			// help sub-file depends on the caller.
			identityInfo		= new IdentityInfo(System.Reflection.Assembly.GetCallingAssembly());
			// The help sub-file name gets ".chm::" appended, for example "X" becomes "X.chm::".
			helpFile			= String.Format("{0}.chm::", identityInfo.HelpSubFile);
			this.TopMost		= true;
		}

		/// <summary>
		/// Gets or sets whether the plate sensor is on.
		/// </summary>
		public bool PlateSensorOnOff
		{
			get	
			{ 
				return plateSensorOnOff;
			}
			set	
			{ 
				plateSensorOnOff = value;
			}
		}
		
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PlateSensor));
			this.cancelButton = new ConsoleButton();
			this.oKButton = new ConsoleButton();
			this.Description = new ConsoleLabel();
			this.radioButtonOn = new System.Windows.Forms.RadioButton();
			this.radioButtonOff = new System.Windows.Forms.RadioButton();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.helpButton = new ConsoleButton();
			((System.ComponentModel.ISupportInitialize)(this.cancelButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.oKButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Description)).BeginInit();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.helpButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// cancelButton
			// 
			resources.ApplyResources(this.cancelButton, "cancelButton");
			this.cancelButton.BackColor = System.Drawing.Color.GreenYellow;
			this.cancelButton.CausesValidation = false;
			this.cancelButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.ctlStyle;
			this.cancelButton.ConsoleFontStyle = ElveZa.FontStyleType.ctlDialogBold;
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Exclusive = false;
			this.cancelButton.ForeColor = System.Drawing.Color.Black;
			this.cancelButton.HasError = false;
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Offline = false;
			this.cancelButton.ToolTip = "";
			this.cancelButton.UseVisualStyleBackColor = false;
			// 
			// oKButton
			// 
			resources.ApplyResources(this.oKButton, "oKButton");
			this.oKButton.BackColor = System.Drawing.Color.GreenYellow;
			this.oKButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.ctlStyle;
			this.oKButton.ConsoleFontStyle = ElveZa.FontStyleType.ctlDialogBold;
			this.oKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.oKButton.Exclusive = false;
			this.oKButton.ForeColor = System.Drawing.Color.Black;
			this.oKButton.HasError = false;
			this.oKButton.Name = "oKButton";
			this.oKButton.Offline = false;
			this.oKButton.ToolTip = "";
			this.oKButton.UseVisualStyleBackColor = false;
			this.oKButton.Click += new System.EventHandler(this.oKButton_Click);
			// 
			// Description
			// 
			this.Description.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.Description.ConsoleBackStyle = ElveZa.BackgroundStyleType.ctlLabel;
			this.Description.ConsoleFontStyle = ElveZa.FontStyleType.ctlDialogDesc;
			this.Description.DecimalPlaces = -1;
			this.Description.Exclusive = false;
			resources.ApplyResources(this.Description, "Description");
			this.Description.ForeColor = System.Drawing.Color.Navy;
			this.Description.Name = "Description";
			this.Description.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.None;
			this.Description.Offline = false;
			this.Description.WordWrap = false;
			this.Description.Click += new System.EventHandler(this.PlateSensor_Load);
			// 
			// radioButtonOn
			// 
			resources.ApplyResources(this.radioButtonOn, "radioButtonOn");
			this.radioButtonOn.Name = "radioButtonOn";
			this.radioButtonOn.TabStop = true;
			this.radioButtonOn.Tag = "";
			this.radioButtonOn.UseVisualStyleBackColor = true;
			// 
			// radioButtonOff
			// 
			resources.ApplyResources(this.radioButtonOff, "radioButtonOff");
			this.radioButtonOff.Name = "radioButtonOff";
			this.radioButtonOff.TabStop = true;
			this.radioButtonOff.UseVisualStyleBackColor = true;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.radioButtonOff);
			this.groupBox1.Controls.Add(this.radioButtonOn);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// helpButton
			// 
			this.helpButton.BackColor = System.Drawing.Color.GreenYellow;
			this.helpButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.ctlStyle;
			this.helpButton.ConsoleFontStyle = ElveZa.FontStyleType.ctlDialogBold;
			this.helpButton.Exclusive = false;
			resources.ApplyResources(this.helpButton, "helpButton");
			this.helpButton.ForeColor = System.Drawing.Color.Black;
			this.helpButton.HasError = false;
			this.helpButton.Name = "helpButton";
			this.helpButton.Offline = false;
			this.helpButton.ToolTip = "";
			this.helpButton.UseVisualStyleBackColor = false;
			this.helpButton.Click += new System.EventHandler(this.helpButton_Click);
			this.helpButton.Visible = false;
			// 
			// PlateSensor
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.ControlBox = false;
			this.Controls.Add(this.helpButton);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.Description);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.oKButton);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PlateSensor";
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.PlateSensor_Load);
			((System.ComponentModel.ISupportInitialize)(this.cancelButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.oKButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Description)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.helpButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void PlateSensor_Load(object sender, System.EventArgs e)
		{
			// Setting both buttons from the one flag leaves exactly one checked. Clicking the
			// Description label also runs this handler and resets the buttons to the stored value.
			radioButtonOn.Checked = plateSensorOnOff;
			radioButtonOff.Checked = !plateSensorOnOff;

		}

		private void oKButton_Click(object sender, System.EventArgs e)
		{
			// If neither button is checked, the stored value stays unchanged.
			if ( radioButtonOn.Checked)
				plateSensorOnOff = true;
			else if(radioButtonOff.Checked)
				plateSensorOnOff = false;
			// The OK button's DialogResult is OK, so closing here returns OK to a ShowDialog
			// caller.
			this.Close();
		}

		private void cancelButton_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
