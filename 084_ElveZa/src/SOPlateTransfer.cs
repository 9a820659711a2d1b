/*
 * Shows a small dialog that asks for a transfer cycle count and stores it when OK is clicked, for
 * the caller to read through TransferCycles after the dialog closes. While the dialog is active,
 * it swaps in its own F1 help context and puts the earlier one back when it loses focus.
 */
using System;
using System.Drawing;
using ElveZa.Remote;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace ElveZa
{
	[ComVisible(false)]
	public class SOPlateTransfer : ConsoleForm
	{
		#region //MEMBERS
		private ConsoleButton cancelButton;
		private ConsoleButton oKButton;
		private ConsoleLabel consoleLabel9;
		private ConsoleTextBox cycles;
		/// <summary>
		/// Starts at 1, so a caller reading TransferCycles after Cancel gets 1 unless an earlier OK
		/// on this instance stored another count.
		/// </summary>
		private int transferCycles = 1;
		private Microsoft.Samples.LocalizationFilter localizationFilter1;
		string filename, keyword, chmfilename;
        private ConsoleLabel label14;
        private ConsoleButton helpButton;
        private System.ComponentModel.Container components = null;
		#endregion

		#region //CONSTRUCTOR
		public SOPlateTransfer()
		{
			try
			{
				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();
				TopMost = true;
			}
			catch(Exception)
			{
			}
		}
		#endregion

		#region //DISPOSER
		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion

		#region //DESIGNER INITIALIZED CODE
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SOPlateTransfer));
			this.cancelButton = new ElveZa.ConsoleButton();
			this.oKButton = new ElveZa.ConsoleButton();
			this.consoleLabel9 = new ElveZa.ConsoleLabel();
			this.cycles = new ElveZa.ConsoleTextBox();
			this.localizationFilter1 = new Microsoft.Samples.LocalizationFilter();
			this.label14 = new ElveZa.ConsoleLabel();
			this.helpButton = new ElveZa.ConsoleButton();
			((System.ComponentModel.ISupportInitialize)(this.cancelButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.oKButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel9)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cycles)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.label14)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.helpButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// cancelButton
			// 
			this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cancelButton.BackColor = System.Drawing.Color.GreenYellow;
			this.cancelButton.CausesValidation = false;
			this.cancelButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.None;
			this.cancelButton.ConsoleFontStyle = ((ElveZa.FontStyleType)((((ElveZa.FontStyleType.ConsoleStatic | ElveZa.FontStyleType.Item) 
				| ElveZa.FontStyleType.SideKick))));
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Exclusive = false;
			this.cancelButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cancelButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.cancelButton.ForeColor = System.Drawing.Color.Black;
			this.cancelButton.HasError = false;
			this.cancelButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.cancelButton, "cancelButton");
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Offline = false;
			this.cancelButton.TabIndex = 5;
			this.cancelButton.ToolTip = "";
			this.cancelButton.UseVisualStyleBackColor = false;
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			// 
			// oKButton
			// 
			this.oKButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.oKButton.BackColor = System.Drawing.Color.GreenYellow;
			this.oKButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.None;
			this.oKButton.ConsoleFontStyle = ((ElveZa.FontStyleType)((((ElveZa.FontStyleType.ConsoleStatic | ElveZa.FontStyleType.Item) 
				| ElveZa.FontStyleType.SideKick))));
			this.oKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.oKButton.Exclusive = false;
			this.oKButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.oKButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.oKButton.ForeColor = System.Drawing.Color.Black;
			this.oKButton.HasError = false;
			this.oKButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.oKButton, "oKButton");
			this.oKButton.Name = "oKButton";
			this.oKButton.Offline = false;
			this.oKButton.TabIndex = 4;
			this.oKButton.ToolTip = "";
			this.oKButton.UseVisualStyleBackColor = false;
			this.oKButton.Click += new System.EventHandler(this.oKButton_Click);
			// 
			// consoleLabel9
			// 
			this.consoleLabel9.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.consoleLabel9.ConsoleBackStyle = ElveZa.BackgroundStyleType.Static;
			this.consoleLabel9.ConsoleFontStyle = ElveZa.FontStyleType.Property;
			this.consoleLabel9.DecimalPlaces = -1;
			this.consoleLabel9.Exclusive = false;
			this.consoleLabel9.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.consoleLabel9.ForeColor = System.Drawing.Color.Navy;
			this.consoleLabel9.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.consoleLabel9, "consoleLabel9");
			this.consoleLabel9.Name = "consoleLabel9";
			this.consoleLabel9.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.None;
			this.consoleLabel9.Offline = false;
			this.consoleLabel9.TabIndex = 2;
			this.consoleLabel9.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.consoleLabel9.WordWrap = false;
			// 
			// cycles
			// 
			this.cycles.BackColor = System.Drawing.Color.White;
			this.cycles.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.cycles.ConsoleBackStyle = ElveZa.BackgroundStyleType.Black;
			this.cycles.ConsoleFontStyle = ((ElveZa.FontStyleType)((((ElveZa.FontStyleType.ConsoleStatic | ElveZa.FontStyleType.Data) 
				| ElveZa.FontStyleType.SideKick))));
			this.cycles.DecimalPlaces = 0;
			this.cycles.Exclusive = false;
			this.cycles.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.cycles.ForeColor = System.Drawing.Color.Navy;
			this.cycles.HasError = false;
			this.cycles.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.FromConfig;
			this.cycles.InvariantText = "1";
			resources.ApplyResources(this.cycles, "cycles");
			this.cycles.Maximum = 9999;
			this.cycles.Minimum = 1;
			this.cycles.Name = "cycles";
			this.cycles.OffIsZero = false;
			this.cycles.Offline = true;
			this.cycles.TabIndex = 3;
			this.cycles.ToolTip = "";
			this.cycles.ValidationElement = null;
			this.cycles.ValidationSchema = null;
			this.cycles.ValidationXPath = null;
			this.cycles.Value = ((float)(1));
			// 
			// label14
			// 
			this.label14.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.label14.ConsoleBackStyle = ElveZa.BackgroundStyleType.Static;
			this.label14.ConsoleFontStyle = ((ElveZa.FontStyleType)(((ElveZa.FontStyleType.ConsoleStatic | ElveZa.FontStyleType.Data) 
				| ElveZa.FontStyleType.SideKick)));
			this.label14.DecimalPlaces = -1;
			this.label14.Exclusive = false;
			this.label14.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.label14.ForeColor = System.Drawing.Color.Navy;
			this.label14.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.label14, "label14");
			this.label14.Name = "label14";
			this.label14.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.None;
			this.label14.Offline = false;
			this.label14.TabIndex = 15;
			this.label14.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.label14.WordWrap = false;
			this.label14.Click += new System.EventHandler(this.label14_Click);
			// 
			// helpButton
			// 
			this.helpButton.BackColor = System.Drawing.Color.GreenYellow;
			this.helpButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.None;
			this.helpButton.ConsoleFontStyle = ((ElveZa.FontStyleType)((((ElveZa.FontStyleType.ConsoleStatic | ElveZa.FontStyleType.Item) 
				| ElveZa.FontStyleType.SideKick))));
			this.helpButton.Exclusive = false;
			this.helpButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.helpButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.helpButton.ForeColor = System.Drawing.Color.Black;
			this.helpButton.HasError = false;
			this.helpButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.helpButton, "helpButton");
			this.helpButton.Name = "helpButton";
			this.helpButton.Offline = false;
			this.helpButton.TabIndex = 253;
			this.helpButton.ToolTip = "";
			this.helpButton.UseVisualStyleBackColor = false;
			this.helpButton.Click += new System.EventHandler(this.helpButton_Click);
			this.helpButton.Visible = false;
			// 
			// SOPlateTransfer
			// 
			this.AcceptButton = this.oKButton;
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(322, 116);
			this.ControlBox = false;
			this.Controls.Add(this.helpButton);
			this.Controls.Add(this.label14);
			this.Controls.Add(this.cycles);
			this.Controls.Add(this.consoleLabel9);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.oKButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SOPlateTransfer";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			resources.ApplyResources(this, "$this");
			this.Activated += new System.EventHandler(this.SMPrime_Activated);
			this.Deactivate += new System.EventHandler(this.SMPrime_Deactivate);
			((System.ComponentModel.ISupportInitialize)(this.cancelButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.oKButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel9)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cycles)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.label14)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.helpButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#region //CLICK EVENTS
		private void oKButton_Click(object sender, System.EventArgs e)
		{		
			// The count is read from the text box only here; Cancel closes without changing
			// transferCycles.
			transferCycles = Convert.ToInt32(cycles.Text);
			Close();
		}
		private void cancelButton_Click(object sender, System.EventArgs e)
		{
			Close();
		}
		private void SMPrime_Activated(object sender, System.EventArgs e)
        {
            // Saves the help context that was active before this dialog, so the Deactivate handler
            // can restore it.
            F1HelpFilter.GetHelpID(ref filename, ref keyword, ref chmfilename);
            F1HelpFilter.SetDriverHelp(Identity.Info(), this, "HelpID_SO_PlateTransfer");     //DO NOT CHANGE HELP ID NAME
        }
        private void SMPrime_Deactivate(object sender, System.EventArgs e)
        {
            F1HelpFilter.SetPreviousHelpID(filename, keyword, chmfilename);
        }
		#endregion

		#region //CYCLES
		public int TransferCycles
		{
			get {return transferCycles;}
		}
		#endregion

        private void helpButton_Click(object sender, System.EventArgs e)
        {
            F1HelpFilter.ShowContextHelp();
        }

        private void label14_Click(object sender, System.EventArgs e)
        {
        }
	}
}
