/*
 * A user control for editing two temperatures, one for the flow cell and one for an external
 * column, where a value of zero is shown as the localized off word. The constructor can narrow the
 * input ranges and hide the column fields, based on a remote passed in by the caller. Apply copies
 * a parameters object into the two boxes. Retrieve reads the box texts back into a parameters
 * object. The Leave handlers put the off word back after the user edits a box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using ElveZa.Remote;

using ACQUITY = ElveZa;

namespace ElveZa
{
	/// <summary>
	/// This screen handles the flow cell and external column
	/// temperatures.
	/// </summary>
	public class W2414EquilControl : System.Windows.Forms.UserControl
	{
		// Required designer variable.
	    private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// The remote may be null, and it is read only in the constructor.
		/// </summary>
		private IRemoteW2414 iRemoteW2414 = null;
		
		public W2414EquilControl(IRemoteW2414 iRemote)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            ConsoleStyles.ChangeBackground(this, BackgroundStyleType.Clear);
			
			iRemoteW2414 = iRemote;

			// With no remote, the designer ranges stay in force and the column heater fields stay
			// visible.
			if (iRemoteW2414 != null)
			{
				// These ranges replace the designer limits (flow cell 4 to 40, column 4 to 90).
				flowCellBox.Minimum = (float)30.0;
				flowCellBox.Maximum = (float)55.0;
				extColumnBox.Minimum = (float)30.0;
				extColumnBox.Maximum = (float)150.0;

				// Configure depending on installed options
				bool isVisible = iRemoteW2414.HasExternalColumnHeater;
				// Hiding these controls does not stop Apply and Retrieve from reading and writing
				// the column temperature.
				extColumnLabel.Visible = isVisible;
				extColumnUnitsLabel.Visible = isVisible;
				extColumnBox.Visible = isVisible;
			}		
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// InitializeComponent never assigns components, so here it stays null and only the
			// base dispose runs, which also disposes the child controls.
			if( disposing && (components != null) )
				components.Dispose();
			base.Dispose( disposing );
		}

		public virtual void Apply(W2414StartupParameters settings)
		{
			// Value is set before Text, so a zero can then be shown as the localized off word
			// instead of 0.
			flowCellBox.Value = settings.flowCellTemperature;
			// Both values are assigned before either zero check, so each check sees the value just
			// applied.
			extColumnBox.Value = settings.extColumnTemperature;

			// set to off when zero
			if (flowCellBox.Value == 0)
				flowCellBox.Text = Resources.GetICSEnumeration("gBoolean", "BooleanOff_0B");  
			// Only an exact zero becomes the off word, so a stored 0.5 is still shown as a number.
			if (extColumnBox.Value == 0)
				extColumnBox.Text = Resources.GetICSEnumeration("gBoolean", "BooleanOff_0B");  
		}

		public virtual void Retrieve(W2414StartupParameters settings)
		{
            // A parse failure ends the method silently, and texts are parsed with invariant
            // culture, so "40.5" always uses a dot. A flow cell value already read stays written,
            // and the column value keeps its previous setting.
            try
            {
                // The off word is looked up once and compared against both boxes.
                string offString = Resources.GetICSEnumeration("gBoolean", "BooleanOff_0B");

                // The off word is matched without regard to case, so "off" and "OFF" both store 0.
                if (flowCellBox.Text.ToUpper() == offString.ToUpper())
                    settings.flowCellTemperature = (float)0.0;
                else
                    settings.flowCellTemperature = System.Convert.ToSingle(flowCellBox.Text, System.Globalization.NumberFormatInfo.InvariantInfo);

                if (extColumnBox.Text.ToUpper() == offString.ToUpper())
                    settings.extColumnTemperature = (float)0.0;
                else
                    settings.extColumnTemperature = System.Convert.ToSingle(extColumnBox.Text, System.Globalization.NumberFormatInfo.InvariantInfo);
            }
            catch (Exception)
            { }
		}

		#region Private implementation
		/// <summary>
		/// After editing, shows the off word again whenever the value is zero.
		/// </summary>
		private void flowCellBox_Leave(object sender, System.EventArgs e)
		{
			// This applies the same zero rule as Apply whenever focus leaves the box, so a cleared
			// or zero entry shows the off word again.
			if (flowCellBox.Value == 0)
				flowCellBox.Text = Resources.GetICSEnumeration("gBoolean", "BooleanOff_0B");
		}

		/// <summary>
		/// This handler is wired to the column box's Leave event in InitializeComponent.
		/// </summary>
		private void extColumnBox_Leave(object sender, System.EventArgs e)
		{
			if (extColumnBox.Value == 0)
				extColumnBox.Text = Resources.GetICSEnumeration("gBoolean", "BooleanOff_0B");  		
		}
		#endregion

		#region Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(W2414EquilControl));
            this.flowCellUnitsLabel = new ElveZa.ConsoleLabel();
            this.extColumnUnitsLabel = new ElveZa.ConsoleLabel();
            this.extColumnLabel = new ElveZa.ConsoleLabel();
            this.flowCellLabel = new ElveZa.ConsoleLabel();
            this.extColumnBox = new ElveZa.ConsoleTextBox();
            this.flowCellBox = new ElveZa.ConsoleTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.flowCellUnitsLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.extColumnUnitsLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.extColumnLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.flowCellLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.extColumnBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.flowCellBox)).BeginInit();
            this.SuspendLayout();
            // 
            // flowCellUnitsLabel
            // 
            this.flowCellUnitsLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.flowCellUnitsLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Clear;
            this.flowCellUnitsLabel.ConsoleFontStyle = ElveZa.FontStyleType.Plain;
            this.flowCellUnitsLabel.DecimalPlaces = -1;
            this.flowCellUnitsLabel.Exclusive = false;
            resources.ApplyResources(this.flowCellUnitsLabel, "flowCellUnitsLabel");
            this.flowCellUnitsLabel.ForeColor = System.Drawing.Color.Navy;
            this.flowCellUnitsLabel.Name = "flowCellUnitsLabel";
            this.flowCellUnitsLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.DecimalPlaces;
            this.flowCellUnitsLabel.Offline = false;
            this.flowCellUnitsLabel.WordWrap = false;
            // 
            // extColumnUnitsLabel
            // 
            this.extColumnUnitsLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.extColumnUnitsLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Clear;
            this.extColumnUnitsLabel.ConsoleFontStyle = ElveZa.FontStyleType.Plain;
            this.extColumnUnitsLabel.DecimalPlaces = -1;
            this.extColumnUnitsLabel.Exclusive = false;
            resources.ApplyResources(this.extColumnUnitsLabel, "extColumnUnitsLabel");
            this.extColumnUnitsLabel.ForeColor = System.Drawing.Color.Navy;
            this.extColumnUnitsLabel.Name = "extColumnUnitsLabel";
            this.extColumnUnitsLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.DecimalPlaces;
            this.extColumnUnitsLabel.Offline = false;
            this.extColumnUnitsLabel.WordWrap = false;
            // 
            // extColumnLabel
            // 
            this.extColumnLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.extColumnLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Clear;
            this.extColumnLabel.ConsoleFontStyle = ElveZa.FontStyleType.Plain;
            this.extColumnLabel.DecimalPlaces = -1;
            this.extColumnLabel.Exclusive = false;
            resources.ApplyResources(this.extColumnLabel, "extColumnLabel");
            this.extColumnLabel.ForeColor = System.Drawing.Color.Navy;
            this.extColumnLabel.Name = "extColumnLabel";
            this.extColumnLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.DecimalPlaces;
            this.extColumnLabel.Offline = false;
            this.extColumnLabel.WordWrap = false;
            // 
            // flowCellLabel
            // 
            this.flowCellLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.flowCellLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Clear;
            this.flowCellLabel.ConsoleFontStyle = ElveZa.FontStyleType.Plain;
            this.flowCellLabel.DecimalPlaces = -1;
            this.flowCellLabel.Exclusive = false;
            resources.ApplyResources(this.flowCellLabel, "flowCellLabel");
            this.flowCellLabel.ForeColor = System.Drawing.Color.Navy;
            this.flowCellLabel.Name = "flowCellLabel";
            this.flowCellLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.DecimalPlaces;
            this.flowCellLabel.Offline = false;
            this.flowCellLabel.WordWrap = false;
            // 
            // extColumnBox
            // 
            this.extColumnBox.BackColor = System.Drawing.Color.White;
            this.extColumnBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.extColumnBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Transparent;
            this.extColumnBox.ConsoleFontStyle = ElveZa.FontStyleType.Plain;
            this.extColumnBox.Exclusive = false;
            resources.ApplyResources(this.extColumnBox, "extColumnBox");
            this.extColumnBox.ForeColor = System.Drawing.Color.Navy;
            this.extColumnBox.HasError = false;
            this.extColumnBox.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.None;
            this.extColumnBox.InvariantText = "Off";
            this.extColumnBox.Maximum = 90F;
            this.extColumnBox.Minimum = 4F;
            this.extColumnBox.Name = "extColumnBox";
            this.extColumnBox.OffIsZero = true;
            this.extColumnBox.Offline = false;
            this.extColumnBox.ToolTip = "";
            this.extColumnBox.ValidationElement = null;
            this.extColumnBox.ValidationSchema = null;
            this.extColumnBox.ValidationXPath = null;
            this.extColumnBox.Value = 0F;
            this.extColumnBox.Leave += new System.EventHandler(this.extColumnBox_Leave);
            // 
            // flowCellBox
            // 
            this.flowCellBox.BackColor = System.Drawing.Color.White;
            this.flowCellBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.flowCellBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Transparent;
            this.flowCellBox.ConsoleFontStyle = ElveZa.FontStyleType.Plain;
            this.flowCellBox.Exclusive = false;
            resources.ApplyResources(this.flowCellBox, "flowCellBox");
            this.flowCellBox.ForeColor = System.Drawing.Color.Navy;
            this.flowCellBox.HasError = false;
            this.flowCellBox.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.None;
            this.flowCellBox.InvariantText = "Off";
            this.flowCellBox.Maximum = 40F;
            this.flowCellBox.Minimum = 4F;
            this.flowCellBox.Name = "flowCellBox";
            this.flowCellBox.OffIsZero = true;
            this.flowCellBox.Offline = false;
            this.flowCellBox.ToolTip = "";
            this.flowCellBox.ValidationElement = null;
            this.flowCellBox.ValidationSchema = null;
            this.flowCellBox.ValidationXPath = null;
            this.flowCellBox.Value = 0F;
            this.flowCellBox.Leave += new System.EventHandler(this.flowCellBox_Leave);
            // 
            // W2414EquilControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.flowCellBox);
            this.Controls.Add(this.extColumnBox);
            this.Controls.Add(this.flowCellUnitsLabel);
            this.Controls.Add(this.extColumnUnitsLabel);
            this.Controls.Add(this.extColumnLabel);
            this.Controls.Add(this.flowCellLabel);
            this.Name = "W2414EquilControl";
            ((System.ComponentModel.ISupportInitialize)(this.flowCellUnitsLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.extColumnUnitsLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.extColumnLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.flowCellLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.extColumnBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.flowCellBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
		#endregion

        /// <summary>
        /// These controls are created in InitializeComponent and added to this control's Controls
        /// collection.
        /// </summary>
        private ConsoleLabel flowCellUnitsLabel;
        private ConsoleLabel extColumnUnitsLabel;
        private ConsoleLabel extColumnLabel;
        private ConsoleLabel flowCellLabel;
        private ConsoleTextBox extColumnBox;
        private ConsoleTextBox flowCellBox;
    }
}
