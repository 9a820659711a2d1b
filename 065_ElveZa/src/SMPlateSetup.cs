/*
 * Lets the operator pick a plate for each of two positions from one shared list of names. A caller
 * fills both dropdowns through AvailablePlates, then reads or writes the choices through Plates as
 * a dictionary keyed by position 1 and 2, while ButtonClick offers no handler.
 */
#pragma warning disable 1591

namespace ElveZa
{
    public class SMPlateSetup : System.Windows.Forms.UserControl, IPlateSetup
    {
        private ConsoleDropdown plate1;
        private ConsoleDropdown plate2;
        private ConsoleLabel label2;
        private ConsoleLabel label3;
        private ConsoleLabel label1;
        private Microsoft.Samples.LocalizationFilter localizationFilter1;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Any exception thrown while building the controls or applying the background style is
        /// caught and discarded.
        /// </summary>
        public SMPlateSetup()
        {
            try
            {
                InitializeComponent();
                ConsoleStyles.ChangeBackground(this, BackgroundStyleType.StaticLabel);
            }
            catch (System.Exception)
            {
            }
        }

        public string[] AvailablePlates
        {
            set
            {
                // AddRange appends, so each set adds the names again to both lists; setting the
                // same three names twice leaves six entries in each dropdown.
                this.plate1.Items.AddRange(value);
                this.plate2.Items.AddRange(value);
            }
        }

        public System.Collections.Generic.Dictionary<int, string> Plates
        {
            get
            {
                // A new dictionary is built on every read from the dropdowns' current text, and an
                // entry is added only when that text is not null, so an empty string is still
                // returned as a plate name.
                System.Collections.Generic.Dictionary<int, string> plates = new System.Collections.Generic.Dictionary<int, string>();
                if (this.plate1.Text != null)
                    plates.Add(1, this.plate1.Text);
                if (this.plate2.Text != null)
                    plates.Add(2, this.plate2.Text);
                return plates;
            }
            set
            {
                string plate = Resources.GetString("PlateSetup_NoPlate");
                // Only keys 1 and 2 are read; a missing key leaves that dropdown's selection as it
                // was, and any other keys are ignored.
                if (value.TryGetValue(1, out plate))
                    this.plate1.SelectedItem = plate;
                if (value.TryGetValue(2, out plate))
                    this.plate2.SelectedItem = plate;
            }
        }

        public PlateButtonClick ButtonClick
        {
            get
            {
                // Always returns null, so this control supplies no plate button handler.
                return null;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; child controls in the Controls
            // collection are disposed by the base class.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SMPlateSetup));
            this.plate1 = new ElveZa.ConsoleDropdown();
            this.plate2 = new ElveZa.ConsoleDropdown();
            this.label2 = new ElveZa.ConsoleLabel();
            this.label3 = new ElveZa.ConsoleLabel();
            this.label1 = new ElveZa.ConsoleLabel();
            this.localizationFilter1 = new Microsoft.Samples.LocalizationFilter();
            ((System.ComponentModel.ISupportInitialize)(this.plate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.plate2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label1)).BeginInit();
            this.SuspendLayout();
            // 
            // plate1
            // 
            this.plate1.BackColor = System.Drawing.Color.White;
            this.plate1.ConsoleBackStyle = ElveZa.BackgroundStyleType.NormalInput;
            this.plate1.ConsoleFontStyle = ElveZa.FontStyleType.Normal;
            this.plate1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.plate1.Exclusive = false;
            this.plate1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.plate1.ForeColor = System.Drawing.Color.Navy;
            this.plate1.FormattingEnabled = true;
            this.plate1.HasError = false;
            resources.ApplyResources(this.plate1, "plate1");
            this.plate1.MaxDropDownItems = 15;
            this.plate1.Name = "plate1";
            this.plate1.Offline = false;
            this.plate1.TabIndex = 1;
            this.plate1.ToolTip = "";
            // 
            // plate2
            // 
            this.plate2.BackColor = System.Drawing.Color.White;
            this.plate2.ConsoleBackStyle = ElveZa.BackgroundStyleType.NormalInput;
            this.plate2.ConsoleFontStyle = ElveZa.FontStyleType.Normal;
            this.plate2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.plate2.Exclusive = false;
            this.plate2.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.plate2.ForeColor = System.Drawing.Color.Navy;
            this.plate2.FormattingEnabled = true;
            this.plate2.HasError = false;
            resources.ApplyResources(this.plate2, "plate2");
            this.plate2.MaxDropDownItems = 15;
            this.plate2.Name = "plate2";
            this.plate2.Offline = false;
            this.plate2.TabIndex = 2;
            this.plate2.ToolTip = "";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.label2.ConsoleBackStyle = ElveZa.BackgroundStyleType.StaticLabel;
            this.label2.ConsoleFontStyle = ElveZa.FontStyleType.Normal;
            this.label2.DecimalPlaces = -1;
            this.label2.Exclusive = false;
            this.label2.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label2.ForeColor = System.Drawing.Color.Navy;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.label2.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.label2.Offline = false;
            this.label2.TabIndex = 3;
            this.label2.WordWrap = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.label3.ConsoleBackStyle = ElveZa.BackgroundStyleType.StaticLabel;
            this.label3.ConsoleFontStyle = ElveZa.FontStyleType.Normal;
            this.label3.DecimalPlaces = -1;
            this.label3.Exclusive = false;
            this.label3.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label3.ForeColor = System.Drawing.Color.Navy;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.label3.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.label3.Offline = false;
            this.label3.TabIndex = 3;
            this.label3.WordWrap = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.label1.ConsoleBackStyle = ElveZa.BackgroundStyleType.StaticLabel;
            this.label1.ConsoleFontStyle = ElveZa.FontStyleType.Bold;
            this.label1.DecimalPlaces = -1;
            this.label1.Exclusive = false;
            this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.Color.SlateGray;
            this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.label1.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.label1.Offline = false;
            this.label1.TabIndex = 0;
            this.label1.WordWrap = false;
            // 
            // SMPlateSetup
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.plate2);
            this.Controls.Add(this.plate1);
            this.Controls.Add(this.label1);
            this.Name = "SMPlateSetup";
            ((System.ComponentModel.ISupportInitialize)(this.plate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.plate2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}

#pragma warning restore 1591
