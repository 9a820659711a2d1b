/*
 * Moves wash and purge settings between an rFTNStartupParameters object and two check boxes and
 * two text boxes. Apply fills the controls from the settings, and Retrieve writes the control
 * values back. Each check box's CheckedChanged handler enables its paired text box, and Apply
 * triggers those handlers whenever it changes a Checked value.
 */
#region Using directives

using System;
using System.Windows.Forms;

#endregion

namespace ElveZa
{
    public class rFTNPrimeControl : UserControl
    {
        #region Fields

        private ConsoleTextBox washTime;
        private ConsoleLabel consoleLabel4;
        private ConsoleCheckBox washSolvent;
        private ConsoleCheckBox purgeSolvent;
        private ConsoleTextBox purgeCycles;
        private ConsoleLabel consoleLabel1;
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Constructors

        public rFTNPrimeControl()
        {
            InitializeComponent();
            ConsoleStyles.ChangeBackground(this, BackgroundStyleType.ActionArea);
        }

        #endregion

        #region Public methods

        public void Apply(rFTNStartupParameters settings)
        {

            washSolvent.Checked = settings.washSolvent;
            purgeSolvent.Checked = settings.purgeSolvent;
            // The format string becomes "F1", so 10 is shown as "10.0" and 2.5 as "2.5".
            washTime.Text = settings.washTime.ToString("F" + 1.ToString(), AcquityResources.NumericFormat);
            purgeCycles.Text = settings.purgeCycles.ToString();
        }//end Apply()

        public void Retrieve(rFTNStartupParameters settings)
        {
            settings.washSolvent = washSolvent.Checked;
            settings.purgeSolvent = purgeSolvent.Checked;
            // Text that cannot be parsed makes Convert throw, and the two flags assigned above
            // stay changed.
            settings.washTime = Convert.ToSingle(washTime.Text, AcquityResources.numericFormat);
            // This parse uses the current culture, because no format provider is passed.
            settings.purgeCycles = Convert.ToInt32(purgeCycles.Text);
        }//end Retrieve()
        #endregion

        #region Private methods

        private void washSolvent_CheckedChanged(object sender, EventArgs e)
        {
            washTime.Enabled = washSolvent.Checked;
        }

        private void purgeSolvent_CheckedChanged(object sender, EventArgs e)
        {
            purgeCycles.Enabled = purgeSolvent.Checked;
        }
        #endregion

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(rFTNPrimeControl));
            this.washTime = new ConsoleTextBox();
            this.consoleLabel4 = new ConsoleLabel();
            this.washSolvent = new ConsoleCheckBox();
            this.purgeSolvent = new ConsoleCheckBox();
            this.purgeCycles = new ConsoleTextBox();
            this.consoleLabel1 = new ConsoleLabel();
            ((System.ComponentModel.ISupportInitialize)(this.washTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.washSolvent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.purgeSolvent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.purgeCycles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).BeginInit();
            this.SuspendLayout();
            // 
            // washTime
            // 
            this.washTime.BackColor = System.Drawing.Color.White;
            this.washTime.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.washTime.ConsoleBackStyle = BackgroundStyleType.EditField;
            this.washTime.ConsoleFontStyle = FontStyleType.Normal;
            this.washTime.DecimalPlaces = 0;
            resources.ApplyResources(this.washTime, "washTime");
            this.washTime.Exclusive = false;
            this.washTime.ForeColor = System.Drawing.Color.Navy;
            this.washTime.HasError = false;
            this.washTime.InitializationType = ConsoleTextBox.InitializationTypeEnum.Default;
            this.washTime.InvariantText = "0";
            this.washTime.Maximum = 600F;
            this.washTime.Minimum = 1F;
            this.washTime.Name = "washTime";
            this.washTime.OffIsZero = false;
            this.washTime.Offline = false;
            this.washTime.ValidationElement = null;
            this.washTime.ValidationSchema = null;
            this.washTime.ValidationXPath = null;
            this.washTime.Value = 0F;
            // 
            // consoleLabel4
            // 
            this.consoleLabel4.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
            this.consoleLabel4.ConsoleBackStyle = BackgroundStyleType.ActionArea;
            this.consoleLabel4.ConsoleFontStyle = FontStyleType.Normal;
            this.consoleLabel4.DecimalPlaces = -1;
            this.consoleLabel4.Exclusive = false;
            resources.ApplyResources(this.consoleLabel4, "consoleLabel4");
            this.consoleLabel4.ForeColor = System.Drawing.Color.Navy;
            this.consoleLabel4.Name = "consoleLabel4";
            this.consoleLabel4.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
            this.consoleLabel4.Offline = false;
            this.consoleLabel4.WordWrap = false;
            // 
            // washSolvent
            // 
            this.washSolvent.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
            this.washSolvent.ConsoleBackStyle = BackgroundStyleType.ActionArea;
            this.washSolvent.ConsoleFontStyle = FontStyleType.Normal;
            this.washSolvent.Exclusive = false;
            resources.ApplyResources(this.washSolvent, "washSolvent");
            this.washSolvent.ForeColor = System.Drawing.Color.Navy;
            this.washSolvent.HasError = false;
            this.washSolvent.Name = "washSolvent";
            this.washSolvent.Offline = false;
            this.washSolvent.UseVisualStyleBackColor = false;
            this.washSolvent.CheckedChanged += new System.EventHandler(this.washSolvent_CheckedChanged);
            // 
            // purgeSolvent
            // 
            this.purgeSolvent.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
            this.purgeSolvent.ConsoleBackStyle = BackgroundStyleType.ActionArea;
            this.purgeSolvent.ConsoleFontStyle = FontStyleType.Normal;
            this.purgeSolvent.Exclusive = false;
            resources.ApplyResources(this.purgeSolvent, "purgeSolvent");
            this.purgeSolvent.ForeColor = System.Drawing.Color.Navy;
            this.purgeSolvent.HasError = false;
            this.purgeSolvent.Name = "purgeSolvent";
            this.purgeSolvent.Offline = false;
            this.purgeSolvent.UseVisualStyleBackColor = false;
            this.purgeSolvent.CheckedChanged += new System.EventHandler(this.purgeSolvent_CheckedChanged);
            // 
            // purgeCycles
            // 
            this.purgeCycles.BackColor = System.Drawing.Color.White;
            this.purgeCycles.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.purgeCycles.ConsoleBackStyle = BackgroundStyleType.EditField;
            this.purgeCycles.ConsoleFontStyle = FontStyleType.Normal;
            this.purgeCycles.DecimalPlaces = 0;
            resources.ApplyResources(this.purgeCycles, "purgeCycles");
            this.purgeCycles.Exclusive = false;
            this.purgeCycles.ForeColor = System.Drawing.Color.Navy;
            this.purgeCycles.HasError = false;
            this.purgeCycles.InitializationType = ConsoleTextBox.InitializationTypeEnum.Default;
            this.purgeCycles.InvariantText = "0";
            this.purgeCycles.Maximum = 50F;
            this.purgeCycles.Minimum = 1F;
            this.purgeCycles.Name = "purgeCycles";
            this.purgeCycles.OffIsZero = false;
            this.purgeCycles.Offline = false;
            this.purgeCycles.ValidationElement = null;
            this.purgeCycles.ValidationSchema = null;
            this.purgeCycles.ValidationXPath = null;
            this.purgeCycles.Value = 0F;
            // 
            // consoleLabel1
            // 
            this.consoleLabel1.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
            this.consoleLabel1.ConsoleBackStyle = BackgroundStyleType.ActionArea;
            this.consoleLabel1.ConsoleFontStyle = FontStyleType.Normal;
            this.consoleLabel1.DecimalPlaces = -1;
            this.consoleLabel1.Exclusive = false;
            resources.ApplyResources(this.consoleLabel1, "consoleLabel1");
            this.consoleLabel1.ForeColor = System.Drawing.Color.Navy;
            this.consoleLabel1.Name = "consoleLabel1";
            this.consoleLabel1.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
            this.consoleLabel1.Offline = false;
            this.consoleLabel1.WordWrap = false;
            // 
            // rFTNPrimeControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.consoleLabel1);
            this.Controls.Add(this.purgeCycles);
            this.Controls.Add(this.washTime);
            this.Controls.Add(this.consoleLabel4);
            this.Controls.Add(this.washSolvent);
            this.Controls.Add(this.purgeSolvent);
            this.Name = "rFTNPrimeControl";
            ((System.ComponentModel.ISupportInitialize)(this.washTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.washSolvent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.purgeSolvent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.purgeCycles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
