/*
 * A WinForms user control that edits three startup settings for an rFTN component: sample
 * temperature, column temperature and column valve position. The constructor takes a remote
 * interface, shows or hides each group of fields by the device's reported capabilities, sets the
 * temperature limits and fills the valve dropdown. Apply copies an rFTNStartupParameters object
 * into the fields, and Retrieve writes the fields back into one. A temperature of 0 is shown as
 * the localized "off" text in both directions, and the Leave handlers put that text back whenever
 * a box's value is 0 after editing.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using ElveZa.Remote;

namespace ElveZa
{
    /// ---------------------------------------------------------------------
    /// <summary>
    /// Exposes the Autostart dialog box for rFTN components, prompting 
    /// for temperature settings.
    /// </summary>
    ///---------------------------------------------------------------------- 
    public class rFTNEquilControl : UserControl
    {
        private ConsoleLabel consoleLabel10;
        private ConsoleLabel consoleLabel8;
        private ConsoleLabel consoleLabel7;
        private ConsoleLabel consoleLabel9;
        private ConsoleTextBox columnBox;
        private ConsoleTextBox sampleBox;
        private ConsoleDropdown columnSelectionDropDown;
        private ConsoleLabel columnSelectionLabel;

        /// <summary>
        /// Remote interface given to the constructor and read only there. It may be null.
        /// </summary>
        Remote.IRemoteSM iRemoterFTN = null; 

        private IContainer components = null;

        //------------------------------------------------------------------
        /// <summary>
        /// Constructor.
        /// </summary>
        ///------------------------------------------------------------------  
        public rFTNEquilControl(ElveZa.Remote.IRemoteSM _iRemoterFTN)
        {
            InitializeComponent();
            ConsoleStyles.ChangeBackground(this, BackgroundStyleType.GridControl);

            iRemoterFTN = _iRemoterFTN; 
            
            // With a null interface, every control keeps its designer visibility and limits, and
            // the dropdown stays empty, so Retrieve then stores -1 as the valve position.
            if (iRemoterFTN != null)
            {
            // We have to check capabilities here instead of ICS, because
            // autostart ICS is generic

                bool capability = iRemoterFTN.HasSampleHeaterCooler;
                consoleLabel9.Visible = capability;
                consoleLabel10.Visible = capability;
                sampleBox.Visible = capability;
                // The sample limits are fixed at 4 to 40, the same as the designer values,
                // whatever the device reports.
                sampleBox.Minimum = 4;
                sampleBox.Maximum = 40;

                capability = iRemoterFTN.HasColumnModule;

                consoleLabel7.Visible = capability;
                consoleLabel8.Visible = capability;
                columnBox.Visible = capability;

                // The column limits come from the device and replace the designer range of 4 to
                // 90.
                columnBox.Minimum = iRemoterFTN.MinColumnHeaterTemp;
                columnBox.Maximum = iRemoterFTN.MaxColumnHeaterTemp;

                // The valve controls are shown only when a valve type is reported, but the items
                // below are added in either case.
                capability = iRemoterFTN.ColumnModuleValveType != ServerLibEnum.ColumnModuleValveType.VALVE_TYPE_NONE;
                columnSelectionLabel.Visible = capability;
                columnSelectionDropDown.Visible = capability;

                // The order of the items is the mapping Retrieve relies on: index 0 means position
                // -4, and indexes 1 to 3 mean positions 1 to 3.
                columnSelectionDropDown.Items.Add(Resources.GetICSEnumeration("tValvePosition", "ValvePosition_-4"));
                columnSelectionDropDown.Items.Add(Resources.GetICSEnumeration("tValvePosition", "ValvePosition_1"));
                columnSelectionDropDown.Items.Add(Resources.GetICSEnumeration("tValvePosition", "ValvePosition_2"));
                columnSelectionDropDown.Items.Add(Resources.GetICSEnumeration("tValvePosition", "ValvePosition_3"));
            }
        }
        //------------------------------------------------------------------
        /// <summary>
        /// Apply the parameters to the data entry form.
        /// </summary>
        /// <param name="settings">
        /// The parameters to apply.
        /// </param>
        ///------------------------------------------------------------------
        public void Apply(rFTNStartupParameters settings)
        {
            // The values are assigned before the off-text checks, so a stored 0 ends up displayed
            // as the localized off string rather than a number.
            sampleBox.Value = settings.sampleTemperature;

            columnBox.Value = settings.columnTemperature;

            if (sampleBox.Value == 0)
                sampleBox.Text = Resources.GetICSEnumeration("gBoolean", "BooleanOff_0B");

            if (columnBox.Value == 0)
                columnBox.Text = Resources.GetICSEnumeration("gBoolean", "BooleanOff_0B");

            // Selects the item by its display name. For example, a valvePosition of -4 looks up
            // "ValvePosition_-4", which is the text of the first item.
            columnSelectionDropDown.Text = Resources.GetICSEnumeration(
                                    "tValvePosition", string.Format("ValvePosition_{0}", 
                                    settings.valvePosition));
        }
        //------------------------------------------------------------------
        /// <summary>
        /// Retrieve the parameters from the data entry form.
        /// </summary>
        /// <param name="settings">
        /// Receives the parameters selected by the user.
        /// </param>
        ///------------------------------------------------------------------
        public void Retrieve( rFTNStartupParameters settings)
        {
            // Any exception, such as text that Convert.ToSingle cannot parse, is swallowed. Fields
            // assigned before the failure keep their new values, and later ones keep their old
            // values, so a bad sample entry leaves the column temperature and valve position
            // unchanged.
            try
            {
                string offString = Resources.GetICSEnumeration("gBoolean", "BooleanOff_0B");
                // The off text is matched case-insensitively and maps to 0. Other text is parsed
                // with the invariant culture, so a decimal point must be '.'.
                if (sampleBox.Text.ToUpper() == offString.ToUpper())
                    settings.sampleTemperature = 0;
                else
                    settings.sampleTemperature = Convert.ToSingle(sampleBox.Text, System.Globalization.NumberFormatInfo.InvariantInfo);

                if (columnBox.Text.ToUpper() == offString.ToUpper())
                    settings.columnTemperature = 0;
                else
                    settings.columnTemperature = Convert.ToSingle(columnBox.Text,System.Globalization.NumberFormatInfo.InvariantInfo);

                // Stores the valve position of the selected item, where the first item added by the
                // constructor stands for -4 and the others for their index, or -1 when nothing is selected.
                settings.valvePosition = columnSelectionDropDown.SelectedIndex == 0 ? -4 : columnSelectionDropDown.SelectedIndex;
            }
            catch (System.Exception) { }
        }
        //------------------------------------------------------------------
        /// <summary>
        /// The leave event to make OFF truly OFF (0) in numeric terms
        /// </summary>
        ///---------------------------------------------------------------------- 
        private void sampleBox_Leave(object sender, EventArgs e)
        {
            // Restores the off text once focus leaves the box if the edited value is 0.
            if (sampleBox.Value == 0)
                sampleBox.Text = Resources.GetICSEnumeration("gBoolean", "BooleanOff_0B");
        }
        //------------------------------------------------------------------
        /// <summary>
        /// The leave event to make OFF truly OFF (0) in numeric terms
        /// </summary>
        ///---------------------------------------------------------------------- 
        private void columnBox_Leave(object sender, EventArgs e)
        {
            if (columnBox.Value == 0)
                columnBox.Text = Resources.GetICSEnumeration("gBoolean", "BooleanOff_0B");

        }
        //------------------------------------------------------------------
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        ///------------------------------------------------------------------
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here. Child controls are released by
            // base.Dispose.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. BeginInit and EndInit bracket the property setup, ApplyResources
        /// supplies the localized text and placement, both text boxes start at 0 with OffIsZero
        /// set, and the Leave handlers are attached here.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(rFTNEquilControl));
            consoleLabel10 = new ConsoleLabel();
            consoleLabel8 = new ConsoleLabel();
            consoleLabel7 = new ConsoleLabel();
            consoleLabel9 = new ConsoleLabel();
            columnBox = new ConsoleTextBox();
            sampleBox = new ConsoleTextBox();
            columnSelectionDropDown = new ConsoleDropdown();
            columnSelectionLabel = new ConsoleLabel();
            ((ISupportInitialize)consoleLabel10).BeginInit();
            ((ISupportInitialize)consoleLabel8).BeginInit();
            ((ISupportInitialize)consoleLabel7).BeginInit();
            ((ISupportInitialize)consoleLabel9).BeginInit();
            ((ISupportInitialize)columnBox).BeginInit();
            ((ISupportInitialize)sampleBox).BeginInit();
            ((ISupportInitialize)columnSelectionDropDown).BeginInit();
            ((ISupportInitialize)columnSelectionLabel).BeginInit();
            this.SuspendLayout();
            // 
            // consoleLabel10
            // 
            consoleLabel10.BackColor = Color.FromArgb(213, 223, 238);
            consoleLabel10.ConsoleBackStyle = BackgroundStyleType.GridControl;
            consoleLabel10.ConsoleFontStyle = FontStyleType.Normal;
            consoleLabel10.DecimalPlaces = -1;
            consoleLabel10.Exclusive = false;
            resources.ApplyResources(consoleLabel10, "consoleLabel10");
            consoleLabel10.ForeColor = Color.Navy;
            consoleLabel10.Name = "consoleLabel10";
            consoleLabel10.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
            consoleLabel10.Offline = false;
            consoleLabel10.WordWrap = false;
            // 
            // consoleLabel8
            // 
            consoleLabel8.BackColor = Color.FromArgb(213, 223, 238);
            consoleLabel8.ConsoleBackStyle = BackgroundStyleType.GridControl;
            consoleLabel8.ConsoleFontStyle = FontStyleType.Normal;
            consoleLabel8.DecimalPlaces = -1;
            consoleLabel8.Exclusive = false;
            resources.ApplyResources(consoleLabel8, "consoleLabel8");
            consoleLabel8.ForeColor = Color.Navy;
            consoleLabel8.Name = "consoleLabel8";
            consoleLabel8.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
            consoleLabel8.Offline = false;
            consoleLabel8.WordWrap = false;
            // 
            // consoleLabel7
            // 
            consoleLabel7.BackColor = Color.FromArgb(213, 223, 238);
            consoleLabel7.ConsoleBackStyle = BackgroundStyleType.GridControl;
            consoleLabel7.ConsoleFontStyle = FontStyleType.Normal;
            consoleLabel7.DecimalPlaces = -1;
            consoleLabel7.Exclusive = false;
            resources.ApplyResources(consoleLabel7, "consoleLabel7");
            consoleLabel7.ForeColor = Color.Navy;
            consoleLabel7.Name = "consoleLabel7";
            consoleLabel7.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
            consoleLabel7.Offline = false;
            consoleLabel7.WordWrap = false;
            // 
            // consoleLabel9
            // 
            consoleLabel9.BackColor = Color.FromArgb(213, 223, 238);
            consoleLabel9.ConsoleBackStyle = BackgroundStyleType.GridControl;
            consoleLabel9.ConsoleFontStyle = FontStyleType.Normal;
            consoleLabel9.DecimalPlaces = -1;
            consoleLabel9.Exclusive = false;
            resources.ApplyResources(consoleLabel9, "consoleLabel9");
            consoleLabel9.ForeColor = Color.Navy;
            consoleLabel9.Name = "consoleLabel9";
            consoleLabel9.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
            consoleLabel9.Offline = false;
            consoleLabel9.WordWrap = false;
            // 
            // columnBox
            // 
            columnBox.BackColor = Color.White;
            columnBox.BorderStyle = BorderStyle.FixedSingle;
            columnBox.ConsoleBackStyle = BackgroundStyleType.EditControl;
            columnBox.ConsoleFontStyle = FontStyleType.Normal;
            columnBox.Exclusive = false;
            resources.ApplyResources(columnBox, "columnBox");
            columnBox.ForeColor = Color.Navy;
            columnBox.HasError = false;
            columnBox.InitializationType = ConsoleTextBox.InitializationTypeEnum.None;
            columnBox.InvariantText = "Oƒf";
            columnBox.Maximum = 90F;
            columnBox.Minimum = 4F;
            columnBox.Name = "columnBox";
            columnBox.OffIsZero = true;
            columnBox.Offline = false;
            columnBox.ValidationElement = null;
            columnBox.ValidationSchema = null;
            columnBox.ValidationXPath = null;
            columnBox.Value = 0F;
            columnBox.Leave += new EventHandler(columnBox_Leave);
            // 
            // sampleBox
            // 
            sampleBox.BackColor = Color.White;
            sampleBox.BorderStyle = BorderStyle.FixedSingle;
            sampleBox.ConsoleBackStyle = BackgroundStyleType.EditControl;
            sampleBox.ConsoleFontStyle = FontStyleType.Normal;
            sampleBox.Exclusive = false;
            resources.ApplyResources(sampleBox, "sampleBox");
            sampleBox.ForeColor = Color.Navy;
            sampleBox.HasError = false;
            sampleBox.InitializationType = ConsoleTextBox.InitializationTypeEnum.None;
            sampleBox.InvariantText = "Oƒf";
            sampleBox.Maximum = 40F;
            sampleBox.Minimum = 4F;
            sampleBox.Name = "sampleBox";
            sampleBox.OffIsZero = true;
            sampleBox.Offline = false;
            sampleBox.ValidationElement = null;
            sampleBox.ValidationSchema = null;
            sampleBox.ValidationXPath = null;
            sampleBox.Value = 0F;
            sampleBox.Leave += new EventHandler(sampleBox_Leave);
            // 
            // columnSelectionDropDown
            // 
            columnSelectionDropDown.BackColor = Color.White;
            columnSelectionDropDown.ConsoleBackStyle = BackgroundStyleType.EditControl;
            columnSelectionDropDown.ConsoleFontStyle = FontStyleType.Normal;
            columnSelectionDropDown.DropDownStyle = ComboBoxStyle.DropDownList;
            columnSelectionDropDown.Exclusive = false;
            resources.ApplyResources(columnSelectionDropDown, "columnSelectionDropDown");
            columnSelectionDropDown.ForeColor = Color.Navy;
            columnSelectionDropDown.HasError = false;
            columnSelectionDropDown.Images = null;
            columnSelectionDropDown.Name = "columnSelectionDropDown";
            columnSelectionDropDown.Offline = false;
            // 
            // columnSelectionLabel
            // 
            columnSelectionLabel.BackColor = Color.FromArgb(213, 223, 238);
            columnSelectionLabel.ConsoleBackStyle = BackgroundStyleType.GridControl;
            columnSelectionLabel.ConsoleFontStyle = FontStyleType.Normal;
            columnSelectionLabel.DecimalPlaces = -1;
            columnSelectionLabel.Exclusive = false;
            resources.ApplyResources(columnSelectionLabel, "columnSelectionLabel");
            columnSelectionLabel.ForeColor = Color.Navy;
            columnSelectionLabel.Name = "columnSelectionLabel";
            columnSelectionLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
            columnSelectionLabel.Offline = false;
            columnSelectionLabel.WordWrap = false;
            // 
            // rFTNEquilControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(columnSelectionDropDown);
            this.Controls.Add(columnSelectionLabel);
            this.Controls.Add(sampleBox);
            this.Controls.Add(columnBox);
            this.Controls.Add(consoleLabel10);
            this.Controls.Add(consoleLabel8);
            this.Controls.Add(consoleLabel7);
            this.Controls.Add(consoleLabel9);
            this.Name = "rFTNEquilControl";
            ((ISupportInitialize)consoleLabel10).EndInit();
            ((ISupportInitialize)consoleLabel8).EndInit();
            ((ISupportInitialize)consoleLabel7).EndInit();
            ((ISupportInitialize)consoleLabel9).EndInit();
            ((ISupportInitialize)columnBox).EndInit();
            ((ISupportInitialize)sampleBox).EndInit();
            ((ISupportInitialize)columnSelectionDropDown).EndInit();
            ((ISupportInitialize)columnSelectionLabel).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
