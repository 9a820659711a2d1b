/*
 * A WinForms user control for editing a chromatography column record. The left panel holds the
 * name, vendor, part number, geometry, pressure limit, temperature and comment, and it shows a
 * volume derived from length, diameter and void percent. The right tabs host the wash and store
 * flow editors, which the Pump setter takes from the pump form and places in their panels. Every
 * text, check and flow change goes through SetModified to raise the Modified flag unless
 * IgnoreModified is on. AreControlValuesValid is the final gate before a caller accepts the
 * values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using ElveZa.Drivers.ELS.Remote;
using ElveZa.DriverUtilities;
using ElveZa.SolventLibrary.BusinessObjects;
using ElveZa.SolventLibrary;
using ElveZa.CommonForms;


namespace ElveZa
{
	public class ColumnControl : UserControl
	{
        /// <summary>
        /// Designer-created child controls. The columnName label and columnNameTextBox sit at
        /// nearly the same spot, and the ColumnName setter keeps only one of them visible.
        /// </summary>
        private ConsoleTextBox columnDiameter;
        private ConsoleLabel consoleLabel1;
        private ConsoleLabel consoleLabel3;
        private ConsoleLabel consoleLabel4;
        private ConsoleLabel consoleLabel5;
        private ConsoleTextBox columnPctVoid;
        private ConsoleLabel consoleLabel6;
        private ConsoleLabel consoleLabel7;
        private ConsoleLabel consoleLabel8;
        private ConsoleLabel consoleLabel9;
        private ConsoleTextBox columnParticleSize;
        private ConsoleLabel consoleLabel10;
        private ConsoleLabel columnVolume;
        private ConsoleLabel columnVolumeUnits;
        private ConsoleTextBox columnVendor;
        private ConsoleLabel consoleLabel21;
        private ConsoleTextBox columnMaxPressure;
        private ConsoleLabel pressureUnits;
        private ConsoleCheckBox enableAlarm;
        private ConsoleTabControl consoleTabControl1;
        private Crownwood.DotNetMagic.Controls.TabPage storeTab;
        private Crownwood.DotNetMagic.Controls.TabPage washTab;
        private ConsoleTextBox columnLength;
        private ConsoleLabel consoleLabel12;
        private ConsoleCheckBox enableStore;
        private ConsoleLabel columnName;
        private ConsoleCheckBox enableFlush;
        private ConsoleLabel consoleLabel13;
        private ConsoleTextBox comment;
        private ConsoleLabel consoleLabel14;
        private ConsoleTextBox partNumber;
        private ConsoleTextBox columnNameTextBox;
        private ConsolePanel columnAttributesPanel;
        private ConsolePanel flushFlowPanel;
        private ConsolePanel storeFlowPanel;
        private ConsoleCheckBox enableTemperature;
        private ConsoleTextBox columnTemperature;
        private ConsoleLabel consoleLabel2;

        /// <summary>
        /// These hold the last value that passed a Validating handler and are restored when a new
        /// entry is rejected. ColumnVolume reads the text boxes directly, not these fields.
        /// </summary>
        private double length = 10;
		private double diameter = 1;
		private double pctMobile = 100;
        private bool isModified = false;
        private bool ignoreModified = false;

        private bool builtIn = false;

        /// <summary>
        /// These stay null until Pump is given a form that implements IFormManager2 and supplies an
        /// IFlowControlAMT. The other methods null-check them, except AreControlValuesValid, which
        /// relies on its catch.
        /// </summary>
        private IFlowControlAMT flushFlow = null;
        private IFlowControlAMT storeFlow = null;

        private IFormManager pump = null;

        private System.ComponentModel.IContainer components = null;


		public ColumnControl()
		{
            // This call is required by the Windows Form Designer.
            InitializeComponent();
            // The pressure box range is given in base units and scaled into display units, so it
            // tracks Globals.PressureConversionFactor. For example, a factor of 2 makes the range
            // 2000 to 30000.
            ConsoleStyles.ChangeBackground(this, BackgroundStyleType.ModuleArea);
            pressureUnits.Text = Globals.PressureUnits;
            columnMaxPressure.DecimalPlaces = Globals.PressurePrecision;
            columnMaxPressure.Minimum = (float)(1000 * Globals.PressureConversionFactor);
            columnMaxPressure.Maximum = (float)(15000 * Globals.PressureConversionFactor);
        }

        public IFormManager Pump
        {
            get { return pump;  }
            set { 
                pump = value;
                // A pump that is not an IFormManager2 is stored but leaves both flow editors
                // unset, and the tabs keep their designer-empty panels.
                if (pump != null && pump is IFormManager2)
                {
                    IFormManager2 form = (IFormManager2)pump;
                    flushFlow = form.FlowControl as IFlowControlAMT;
                    if (flushFlow != null)
                    {
                        // A flow control that is also a WinForms Control fills its panel from the
                        // origin and replaces whatever the panel held. It is made editable, and
                        // its ChangesMade is routed to SetModified.
                        Control control = flushFlow as Control;
                        if (control != null)
                        {
                            control.Location = new Point(0, 0);
                            control.Size = new Size(flushFlowPanel.Width, flushFlowPanel.Height);
                            flushFlowPanel.Controls.Clear();
                            flushFlowPanel.Controls.Add(control);
                            flushFlow.ReadOnly = false;
                        }
                        flushFlow.ChangesMade += new FlowModifiedEventHandler(SetModified);
                    }
                    storeFlow = form.FlowControl as IFlowControlAMT;
                    if (storeFlow != null)
                    {
                        Control control = storeFlow as Control;
                        if (control != null)
                        {
                            control.Location = new Point(0, 0);
                            control.Size = new Size(storeFlowPanel.Width, storeFlowPanel.Height);
                            storeFlowPanel.Controls.Clear();
                            storeFlowPanel.Controls.Add(control);
                            storeFlow.ReadOnly = false;
                        }
                        storeFlow.ChangesMade += new FlowModifiedEventHandler(SetModified);
                    }
                }
            }
        }
 
		public void SetData(ColumnData data)
		{
		}

		private void consoleLabel8_Click(object sender, EventArgs e)
		{
		}

		private void ColumnControl_Load(object sender, EventArgs e)
		{
		}

        private void columnLength_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            double old = length;
            // double.TryParse writes its out argument even on failure, so the field is saved first
            // and restored when the entry is rejected. CalculateVolume runs only after parsing and
            // the 1 to 200 range pass, thanks to short-circuit evaluation. It always returns true,
            // so only parsing or the range can cancel. Setting e.Cancel keeps focus in the box.
            if (!double.TryParse(columnLength.Text, out length) || length < 1 || length > 200 || !CalculateVolume())
            {
                length = old;
                e.Cancel = true;
            }
        }

        private void columnDiameter_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            double old = diameter;
            // Same pattern as length, but the accepted diameter range is 1 to 50.
            if (!double.TryParse(columnDiameter.Text, out diameter) || diameter < 1 || diameter > 50 || !CalculateVolume())
            {
                diameter = old;
                e.Cancel = true;
            }
        }

        private void columnPctMobile_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            double old = pctMobile;
            // Same pattern again. Void percent must lie between 0.1 and 100 inclusive.
            if (!double.TryParse(columnPctVoid.Text, out pctMobile) || pctMobile < .1 || pctMobile > 100 || !CalculateVolume())
            {
                pctMobile = old;
                e.Cancel = true;
            }
        }

        public bool BuiltIn
        {
            get { return builtIn; }
            // A built-in column locks its vendor, part number, length, diameter and particle size.
            // Void, pressure, temperature and comment stay editable.
            set 
            {
                builtIn = value;
                columnVendor.Enabled = !builtIn;
                partNumber.Enabled = !builtIn;
                columnLength.Enabled = !builtIn;
                columnDiameter.Enabled = !builtIn;
                columnParticleSize.Enabled = !builtIn;
            }
        }

        public double ColumnVolume
        {
            get
            {
                double l;
                double r;
                double e;
                try
                {
                    // Any parse failure in the three boxes makes the volume 0 instead of throwing.
                    l = Convert.ToDouble(columnLength.Text);
                    r = Convert.ToDouble(columnDiameter.Text) / 2;
                    e = Convert.ToDouble(columnPctVoid.Text) / 100.0;
                }
                catch (Exception)
                {
                    return 0;
                }
                // This is the cylinder volume π·r²·L, scaled by the void fraction, then divided by
                // 1000 to turn mm³ into mL. Example: length 100, diameter 2.1 (r = 1.05) and void
                // 100 give 100·π·1.1025/1000 ≈ 0.3464 mL.
                return l * Math.PI * r * r * e / 1000;
            }
        }

        private bool CalculateVolume()
        {
            double volume = ColumnVolume;
            double zero = 0;
            // Zero is formatted with the same provider and "F4", so its first four characters (for
            // example "0.00") share the volume text's decimal separator.
            string zeroText = zero.ToString("F4", AcquityResources.numericFormat);
            string volumeText = volume.ToString("F4", AcquityResources.numericFormat);
            // If the volume's first four characters match zero's, the volume is below about 0.01
            // mL and is shown in µL instead. For example, 0.0035 formats as "0.0035", and its
            // "0.00" prefix matches, so it is shown as 3.5000 µL. By contrast, 0.3464 starts with
            // "0.34" and stays in mL.
            if (zeroText.Substring(0, 4) == volumeText.Substring(0, 4))
            {
                volume = volume * 1000;
                volumeText = volume.ToString("F4", AcquityResources.numericFormat);
                columnVolumeUnits.Text = "µL";
            }
            else
                columnVolumeUnits.Text = "mL";
            columnVolume.Text = volumeText;
            return true;
        }

        private void consoleLabel7_Click(object sender, EventArgs e)
        {
        }

        private void consoleTextBox6_TextChanged(object sender, EventArgs e)
        {
        }
        public bool IsReservedName
        {
            get
            {
                // The trimmed name counts as reserved if it equals any of the four catalog
                // placeholder names, in either the localized or the invariant form.
                String name = ColumnName;
                return
                    name == ColumnCatalog.DefaultColumnNameInvariant ||
                    name == ColumnCatalog.DefaultColumnName ||
                    name == ColumnCatalog.NewColumnName ||
                    name == ColumnCatalog.NewColumnNameInvariant;
            }
        }

        public string ColumnName
        {
            get 
            {
                // The value is read from whichever control is shown. Control.Visible also reports
                // false while a parent is hidden, and in that case the label text is used.
                if (columnNameTextBox.Visible)
                    return columnNameTextBox.Text.Trim();
                else
                    return columnName.Text.Trim();
            }
            set
            {
                // Both controls get the value. The editable text box appears only for the
                // new-column placeholder names, so names of existing columns show as a fixed
                // label.
                columnName.Text = value;
                columnNameTextBox.Text = value;
                bool editable = (value == ColumnCatalog.NewColumnNameInvariant || value == ColumnCatalog.NewColumnName);
                columnName.Visible = !editable;
                columnNameTextBox.Visible = editable;
            }
        }

        public void FocusName()
        {
            columnNameTextBox.Focus();
            // Text is selected only when the box is showing and non-empty, so typing replaces the
            // placeholder name.
            if (columnNameTextBox.Visible && columnNameTextBox.Text.Length > 0)
                columnNameTextBox.SelectAll();
        }

        public string Vendor
        {
            get { return columnVendor.Text.Trim(); }
            set { columnVendor.Text = value; }
        }

        public string PartNumber
        {
            get { return partNumber.Text.Trim(); }
            set { partNumber.Text = value; }
        }

        public string Comment
        {
            get { return comment.Text.Trim(); }
            set { comment.Text = value; }
        }

        public float Length
        {
            get { return columnLength.Value; }
            set {
                // Setting the value from code does not go through Validating, so the volume label
                // is refreshed explicitly here and in the Diameter and Void setters. ParticleSize
                // does not affect the volume.
                columnLength.Value = value;
                CalculateVolume();
            }
        }

        public float Diameter
        {
            get { return columnDiameter.Value; }
            set {
                columnDiameter.Value = value;
                CalculateVolume();
            }
        }

        public float ParticleSize
        {
            get { return columnParticleSize.Value; }
            set { columnParticleSize.Value = value; }
        }

        public float Void
        {
            get { return columnPctVoid.Value; }
            set {
                columnPctVoid.Value = value;
                CalculateVolume();
            }
        }

        public float MaxPressure
        {
            get
            {
                // The box holds display units. The getter divides by the conversion factor and the
                // setter multiplies, so callers always work in base units. With a factor of 2,
                // setting 5000 shows 10000 and reads back as 5000.
                return (float)(columnMaxPressure.Value / Globals.PressureConversionFactor);
            }
            set 
            {
                float converted = (float)(value * Globals.PressureConversionFactor);
                columnMaxPressure.Value = converted;
            }
        }

        public bool EnableAlarm
        {
            get { return enableAlarm.Checked; }
            set { enableAlarm.Checked = value;
                // Setting Checked from code does not raise Click, so the pressure box's enabled
                // state is synced here. The same applies to EnableTemperature.
                columnMaxPressure.Enabled = value;
            }
        }

        public float Temperature
        {
            get { return columnTemperature.Value; }
            set { columnTemperature.Value = value; }
        }

        public bool EnableTemperature
        {
            get { return enableTemperature.Checked; }
            set { enableTemperature.Checked = value;
                columnTemperature.Enabled = value;
            }
        }

        private void enableStore_Click(object sender, EventArgs e)
        {
            // An unchecked Store box makes the store flow editor read-only. The handler ignores
            // its arguments, so the EnableStore setter calls it with nulls.
            if (storeFlow != null)
                storeFlow.ReadOnly = !enableStore.Checked;
        }

        private void enableFlush_Click(object sender, EventArgs e)
        {
            if (flushFlow != null)
                flushFlow.ReadOnly = !enableFlush.Checked;
        }

        private void enableAlarm_Click(object sender, EventArgs e)
        {
            columnMaxPressure.Enabled = enableAlarm.Checked;
        }

        private void enableTemperature_Click(object sender, EventArgs e)
        {
            columnTemperature.Enabled = enableTemperature.Checked;
        }

        public bool EnableStore
        {
            get { return enableStore.Checked; }
            set { enableStore.Checked = value;
                // The handler is called directly, because a programmatic Checked change does not
                // raise Click.
                enableStore_Click(null, null);
            }
        }

        public bool EnableFlush
        {
            get { return enableFlush.Checked; }
            set
            {
                enableFlush.Checked = value;
                enableFlush_Click(null, null);
            }
        }

        /// <summary>
        /// When the tab changes, flow editors on the page being left end editing and those on the
        /// new page begin. Each page's direct children and their children are searched, because
        /// each flow control sits inside a panel on the page.
        /// </summary>
        private void consoleTabControl1_SelectionChanging(Crownwood.DotNetMagic.Controls.TabControl sender, Crownwood.DotNetMagic.Controls.TabPage oldPage, Crownwood.DotNetMagic.Controls.TabPage newPage)
        {
            if (oldPage != null)
            {
                foreach (Control control in oldPage.Controls)
                {
                    if (control is IFlowControlAMT)
                        ((IFlowControlAMT)control).EndEdit();
                    foreach (Control child in control.Controls)
                        if (child is IFlowControlAMT)
                            ((IFlowControlAMT)child).EndEdit();
                }
            }
            if (newPage != null)
            {
                foreach (Control control in newPage.Controls)
                {
                    if (control is IFlowControlAMT)
                        ((IFlowControlAMT)control).BeginEdit();
                    foreach (Control child in control.Controls)
                        if (child is IFlowControlAMT)
                            ((IFlowControlAMT)child).BeginEdit();
                }
            }
        }

        public bool IgnoreModified
        {
            set { ignoreModified = value; }
        }

        public bool Modified
        {
            get { return isModified; }
            set { isModified = value; }
        }

        /// <summary>
        /// This is the shared handler for TextChanged, CheckedChanged and flow ChangesMade. It only
        /// ever sets the flag, so callers reset it through Modified. While IgnoreModified is true,
        /// programmatic updates don't mark the control as changed.
        /// </summary>
        private void SetModified(Object sender, EventArgs e)
        {
            if (!ignoreModified)
            {
                Modified = true;
            }
        }

        public ConsolePanel Attributes
        {
            get { return columnAttributesPanel; }
        }

        public static bool IsValidColumnName(string s)
        {
            // Trim throws on a null name. A name longer than 50 characters is rejected with no
            // message. An empty name, or one starting with '[', is rejected with a message.
            s = s.Trim();
            if (s.Length > 50)
                return false;
            else if (string.IsNullOrEmpty(s))
            {
                AcquityMessageBox.Show(1, Resources.GetString("Error_NameMissing"), Resources.GetString("ColumnDetails"), MessageBoxButtons.OK, AcquityMessageBox.MessageType.Information);
                return false;
            }
            else if (s[0] == '[')
            {
                AcquityMessageBox.Show(2, Resources.GetString("Error_NameInvalid"), Resources.GetString("ColumnDetails"), MessageBoxButtons.OK, AcquityMessageBox.MessageType.Information);
                return false;
            }
            else
                return true;
       }

        /// <summary>
        /// This runs the static checks first. When checkExists is set, it builds a new
        /// ColumnCatalog and rejects a name that already matches a column.
        /// </summary>
        protected bool IsValidColumnName(string s, bool checkExists)
        {
            if (!IsValidColumnName(s))
                return false;

            if (checkExists)
            {
                ColumnCatalog catalog = new ColumnCatalog();
                ColumnType col = catalog.GetColumnByName(s, false);
                if (col != null)
                {
                    AcquityMessageBox.Show(1, Resources.GetString("Error_NameExists"), Resources.GetString("ColumnDetails"), MessageBoxButtons.OK, AcquityMessageBox.MessageType.Information);
                    return false;
                }
            }
            return true;
        }

        public bool AreControlValuesValid()
        {
            try
            {
                // The name is checked only when the editable text box shows, which means for new
                // columns. It must be valid and not already in the catalog, and it must not be one
                // of the reserved placeholder names. Each failure refocuses the name box.
                if (columnNameTextBox.Visible)
                {
                    string name = ColumnName;
                    if (!IsValidColumnName(name, true))
                    {
                        FocusName();
                        return false;
                    }
                    if (IsReservedName)
                    {
                        AcquityMessageBox.Show(1, Resources.GetString("Error_NameInvalid"), Text, MessageBoxButtons.OK, AcquityMessageBox.MessageType.Information);
                        FocusName();
                        return false;
                    }
                }
                // Both flow editors are dereferenced directly. Any exception here, including one
                // raised when Pump never set them, is caught below and gives false.
                if (flushFlow.HasError)
                    return false;
                if (storeFlow.HasError)
                    return false;
                return true;
            }
            catch (Exception)
            { }
            return false;
        }

        private void consoleTabControl1_SelectionChanged(Crownwood.DotNetMagic.Controls.TabControl sender, Crownwood.DotNetMagic.Controls.TabPage oldPage, Crownwood.DotNetMagic.Controls.TabPage newPage)
        {
        }

        /// <summary>
        /// These expose the hosted flow editors and are null until Pump has placed them.
        /// </summary>
        public IFlowControlAMT FlushFlow { get { return flushFlow; } }
        public IFlowControlAMT StoreFlow { get { return storeFlow; } }




        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposing the components container releases designer-owned components. Child
            // controls are released by the base class Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.columnDiameter = new ElveZa.ConsoleTextBox();
            this.consoleLabel1 = new ElveZa.ConsoleLabel();
            this.consoleLabel3 = new ElveZa.ConsoleLabel();
            this.consoleLabel4 = new ElveZa.ConsoleLabel();
            this.consoleLabel5 = new ElveZa.ConsoleLabel();
            this.columnPctVoid = new ElveZa.ConsoleTextBox();
            this.consoleLabel6 = new ElveZa.ConsoleLabel();
            this.consoleLabel7 = new ElveZa.ConsoleLabel();
            this.consoleLabel8 = new ElveZa.ConsoleLabel();
            this.consoleLabel9 = new ElveZa.ConsoleLabel();
            this.columnParticleSize = new ElveZa.ConsoleTextBox();
            this.consoleLabel10 = new ElveZa.ConsoleLabel();
            this.columnVolume = new ElveZa.ConsoleLabel();
            this.columnVolumeUnits = new ElveZa.ConsoleLabel();
            this.columnVendor = new ElveZa.ConsoleTextBox();
            this.consoleLabel21 = new ElveZa.ConsoleLabel();
            this.columnMaxPressure = new ElveZa.ConsoleTextBox();
            this.pressureUnits = new ElveZa.ConsoleLabel();
            this.enableAlarm = new ElveZa.ConsoleCheckBox();
            this.consoleTabControl1 = new ElveZa.ConsoleTabControl();
            this.washTab = new Crownwood.DotNetMagic.Controls.TabPage();
            this.flushFlowPanel = new ElveZa.ConsolePanel();
            this.enableFlush = new ElveZa.ConsoleCheckBox();
            this.storeTab = new Crownwood.DotNetMagic.Controls.TabPage();
            this.storeFlowPanel = new ElveZa.ConsolePanel();
            this.enableStore = new ElveZa.ConsoleCheckBox();
            this.columnLength = new ElveZa.ConsoleTextBox();
            this.consoleLabel12 = new ElveZa.ConsoleLabel();
            this.columnName = new ElveZa.ConsoleLabel();
            this.consoleLabel13 = new ElveZa.ConsoleLabel();
            this.comment = new ElveZa.ConsoleTextBox();
            this.consoleLabel14 = new ElveZa.ConsoleLabel();
            this.partNumber = new ElveZa.ConsoleTextBox();
            this.columnNameTextBox = new ElveZa.ConsoleTextBox();
            this.columnAttributesPanel = new ElveZa.ConsolePanel();
            this.enableTemperature = new ElveZa.ConsoleCheckBox();
            this.columnTemperature = new ElveZa.ConsoleTextBox();
            this.consoleLabel2 = new ElveZa.ConsoleLabel();
            ((System.ComponentModel.ISupportInitialize)(this.columnDiameter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnPctVoid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnParticleSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnVolume)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnVolumeUnits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnVendor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel21)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnMaxPressure)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pressureUnits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.enableAlarm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleTabControl1)).BeginInit();
            this.consoleTabControl1.SuspendLayout();
            this.washTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.flushFlowPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.enableFlush)).BeginInit();
            this.storeTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.storeFlowPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.enableStore)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnLength)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.partNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnNameTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnAttributesPanel)).BeginInit();
            this.columnAttributesPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.enableTemperature)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnTemperature)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel2)).BeginInit();
            this.SuspendLayout();
            // 
            // columnDiameter
            // 
            this.columnDiameter.BackColor = System.Drawing.Color.White;
            this.columnDiameter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.columnDiameter.ConsoleBackStyle = ElveZa.BackgroundStyleType.DataEntry;
            this.columnDiameter.ConsoleFontStyle = ElveZa.FontStyleType.DataEntry;
            this.columnDiameter.DecimalPlaces = 3;
            this.columnDiameter.Exclusive = false;
            this.columnDiameter.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.columnDiameter.ForeColor = System.Drawing.Color.Black;
            this.columnDiameter.HasError = false;
            this.columnDiameter.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.Display;
            this.columnDiameter.InvariantText = "0.000";
            this.columnDiameter.Location = new System.Drawing.Point(138, 104);
            this.columnDiameter.Name = "columnDiameter";
            this.columnDiameter.OffIsZero = false;
            this.columnDiameter.Offline = false;
            this.columnDiameter.Size = new System.Drawing.Size(66, 20);
            this.columnDiameter.TabIndex = 10;
            this.columnDiameter.Text = "0.000";
            this.columnDiameter.ToolTip = "";
            this.columnDiameter.ValidationElement = null;
            this.columnDiameter.ValidationSchema = null;
            this.columnDiameter.ValidationXPath = null;
            this.columnDiameter.Value = 0F;
            this.columnDiameter.TextChanged += new System.EventHandler(this.SetModified);
            this.columnDiameter.Validating += new System.ComponentModel.CancelEventHandler(this.columnDiameter_Validating);
            // 
            // consoleLabel1
            // 
            this.consoleLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel1.ConsoleBackStyle = ElveZa.BackgroundStyleType.ModuleArea;
            this.consoleLabel1.ConsoleFontStyle = ElveZa.FontStyleType.TextBoxLabel;
            this.consoleLabel1.DecimalPlaces = -1;
            this.consoleLabel1.Exclusive = false;
            this.consoleLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.consoleLabel1.ForeColor = System.Drawing.Color.Navy;
            this.consoleLabel1.Location = new System.Drawing.Point(6, 86);
            this.consoleLabel1.Name = "consoleLabel1";
            this.consoleLabel1.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.NoFormat;
            this.consoleLabel1.Offline = false;
            this.consoleLabel1.Size = new System.Drawing.Size(118, 13);
            this.consoleLabel1.TabIndex = 6;
            this.consoleLabel1.Text = "Length:";
            this.consoleLabel1.WordWrap = false;
            // 
            // consoleLabel3
            // 
            this.consoleLabel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel3.ConsoleBackStyle = ElveZa.BackgroundStyleType.ModuleArea;
            this.consoleLabel3.ConsoleFontStyle = ElveZa.FontStyleType.TextBoxLabel;
            this.consoleLabel3.DecimalPlaces = -1;
            this.consoleLabel3.Exclusive = false;
            this.consoleLabel3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.consoleLabel3.ForeColor = System.Drawing.Color.Navy;
            this.consoleLabel3.Location = new System.Drawing.Point(6, 10);
            this.consoleLabel3.Name = "consoleLabel3";
            this.consoleLabel3.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.NoFormat;
            this.consoleLabel3.Offline = false;
            this.consoleLabel3.Size = new System.Drawing.Size(118, 13);
            this.consoleLabel3.TabIndex = 0;
            this.consoleLabel3.Text = "Name:";
            this.consoleLabel3.WordWrap = false;
            // 
            // consoleLabel4
            // 
            this.consoleLabel4.AutoSize = true;
            this.consoleLabel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel4.ConsoleBackStyle = ElveZa.BackgroundStyleType.ModuleArea;
            this.consoleLabel4.ConsoleFontStyle = ElveZa.FontStyleType.Default;
            this.consoleLabel4.DecimalPlaces = -1;
            this.consoleLabel4.Exclusive = false;
            this.consoleLabel4.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.consoleLabel4.ForeColor = System.Drawing.Color.Navy;
            this.consoleLabel4.Location = new System.Drawing.Point(208, 104);
            this.consoleLabel4.Name = "consoleLabel4";
            this.consoleLabel4.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.NoFormat;
            this.consoleLabel4.Offline = false;
            this.consoleLabel4.Size = new System.Drawing.Size(23, 13);
            this.consoleLabel4.TabIndex = 11;
            this.consoleLabel4.Text = "mm";
            this.consoleLabel4.WordWrap = false;
            // 
            // consoleLabel5
            // 
            this.consoleLabel5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel5.ConsoleBackStyle = ElveZa.BackgroundStyleType.ModuleArea;
            this.consoleLabel5.ConsoleFontStyle = ElveZa.FontStyleType.TextBoxLabel;
            this.consoleLabel5.DecimalPlaces = -1;
            this.consoleLabel5.Exclusive = false;
            this.consoleLabel5.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.consoleLabel5.ForeColor = System.Drawing.Color.Navy;
            this.consoleLabel5.Location = new System.Drawing.Point(6, 108);
            this.consoleLabel5.Name = "consoleLabel5";
            this.consoleLabel5.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.NoFormat;
            this.consoleLabel5.Offline = false;
            this.consoleLabel5.Size = new System.Drawing.Size(118, 13);
            this.consoleLabel5.TabIndex = 9;
            this.consoleLabel5.Text = "Diameter:";
            this.consoleLabel5.WordWrap = false;
            // 
            // columnPctVoid
            // 
            this.columnPctVoid.BackColor = System.Drawing.Color.White;
            this.columnPctVoid.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.columnPctVoid.ConsoleBackStyle = ElveZa.BackgroundStyleType.DataEntry;
            this.columnPctVoid.ConsoleFontStyle = ElveZa.FontStyleType.DataEntry;
            this.columnPctVoid.DecimalPlaces = 0;
            this.columnPctVoid.Exclusive = false;
            this.columnPctVoid.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.columnPctVoid.ForeColor = System.Drawing.Color.Black;
            this.columnPctVoid.HasError = false;
            this.columnPctVoid.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.Display;
            this.columnPctVoid.InvariantText = "100";
            this.columnPctVoid.Location = new System.Drawing.Point(138, 126);
            this.columnPctVoid.Name = "columnPctVoid";
            this.columnPctVoid.OffIsZero = false;
            this.columnPctVoid.Offline = false;
            this.columnPctVoid.Size = new System.Drawing.Size(66, 20);
            this.columnPctVoid.TabIndex = 13;
            this.columnPctVoid.Text = "100";
            this.columnPctVoid.ToolTip = "";
            this.columnPctVoid.ValidationElement = null;
            this.columnPctVoid.ValidationSchema = null;
            this.columnPctVoid.ValidationXPath = null;
            this.columnPctVoid.Value = 100F;
            this.columnPctVoid.TextChanged += new System.EventHandler(this.SetModified);
            this.columnPctVoid.Validating += new System.ComponentModel.CancelEventHandler(this.columnPctMobile_Validating);
            // 
            // consoleLabel6
            // 
            this.consoleLabel6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel6.ConsoleBackStyle = ElveZa.BackgroundStyleType.ModuleArea;
            this.consoleLabel6.ConsoleFontStyle = ElveZa.FontStyleType.Default;
            this.consoleLabel6.DecimalPlaces = -1;
            this.consoleLabel6.Exclusive = false;
            this.consoleLabel6.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.consoleLabel6.ForeColor = System.Drawing.Color.Navy;
            this.consoleLabel6.Location = new System.Drawing.Point(208, 129);
            this.consoleLabel6.Name = "consoleLabel6";
            this.consoleLabel6.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.NoFormat;
            this.consoleLabel6.Offline = false;
            this.consoleLabel6.Size = new System.Drawing.Size(29, 13);
            this.consoleLabel6.TabIndex = 14;
            this.consoleLabel6.Text = "%";
            this.consoleLabel6.WordWrap = false;
            // 
            // consoleLabel7
            // 
            this.consoleLabel7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel7.ConsoleBackStyle = ElveZa.BackgroundStyleType.ModuleArea;
            this.consoleLabel7.ConsoleFontStyle = ElveZa.FontStyleType.TextBoxLabel;
            this.consoleLabel7.DecimalPlaces = -1;
            this.consoleLabel7.Exclusive = false;
            this.consoleLabel7.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.consoleLabel7.ForeColor = System.Drawing.Color.Navy;
            this.consoleLabel7.Location = new System.Drawing.Point(6, 130);
            this.consoleLabel7.Name = "consoleLabel7";
            this.consoleLabel7.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.NoFormat;
            this.consoleLabel7.Offline = false;
            this.consoleLabel7.Size = new System.Drawing.Size(118, 13);
            this.consoleLabel7.TabIndex = 12;
            this.consoleLabel7.Text = "Void:";
            this.consoleLabel7.WordWrap = false;
            this.consoleLabel7.Click += new System.EventHandler(this.consoleLabel7_Click);
            // 
            // consoleLabel8
            // 
            this.consoleLabel8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel8.ConsoleBackStyle = ElveZa.BackgroundStyleType.ModuleArea;
            this.consoleLabel8.ConsoleFontStyle = ElveZa.FontStyleType.TextBoxLabel;
            this.consoleLabel8.DecimalPlaces = -1;
            this.consoleLabel8.Exclusive = false;
            this.consoleLabel8.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.consoleLabel8.ForeColor = System.Drawing.Color.Navy;
            this.consoleLabel8.Location = new System.Drawing.Point(6, 152);
            this.consoleLabel8.Name = "consoleLabel8";
            this.consoleLabel8.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.NoFormat;
            this.consoleLabel8.Offline = false;
            this.consoleLabel8.Size = new System.Drawing.Size(118, 13);
            this.consoleLabel8.TabIndex = 15;
            this.consoleLabel8.Text = "Particle:";
            this.consoleLabel8.WordWrap = false;
            this.consoleLabel8.Click += new System.EventHandler(this.consoleLabel8_Click);
            // 
            // consoleLabel9
            // 
            this.consoleLabel9.AutoSize = true;
            this.consoleLabel9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel9.ConsoleBackStyle = ElveZa.BackgroundStyleType.ModuleArea;
            this.consoleLabel9.ConsoleFontStyle = ElveZa.FontStyleType.Default;
            this.consoleLabel9.DecimalPlaces = -1;
            this.consoleLabel9.Exclusive = false;
            this.consoleLabel9.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.consoleLabel9.ForeColor = System.Drawing.Color.Navy;
            this.consoleLabel9.Location = new System.Drawing.Point(208, 150);
            this.consoleLabel9.Name = "consoleLabel9";
            this.consoleLabel9.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.NoFormat;
            this.consoleLabel9.Offline = false;
            this.consoleLabel9.Size = new System.Drawing.Size(21, 13);
            this.consoleLabel9.TabIndex = 17;
            this.consoleLabel9.Text = "µm";
            this.consoleLabel9.WordWrap = false;
            // 
            // columnParticleSize
            // 
            this.columnParticleSize.BackColor = System.Drawing.Color.White;
            this.columnParticleSize.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.columnParticleSize.ConsoleBackStyle = ElveZa.BackgroundStyleType.DataEntry;
            this.columnParticleSize.ConsoleFontStyle = ElveZa.FontStyleType.DataEntry;
            this.columnParticleSize.Exclusive = false;
            this.columnParticleSize.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.columnParticleSize.ForeColor = System.Drawing.Color.Black;
            this.columnParticleSize.HasError = false;
            this.columnParticleSize.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.Display;
            this.columnParticleSize.InvariantText = "0.0";
            this.columnParticleSize.Location = new System.Drawing.Point(138, 148);
            this.columnParticleSize.Name = "columnParticleSize";
            this.columnParticleSize.OffIsZero = false;
            this.columnParticleSize.Offline = false;
            this.columnParticleSize.Size = new System.Drawing.Size(66, 20);
            this.columnParticleSize.TabIndex = 16;
            this.columnParticleSize.Text = "0.0";
            this.columnParticleSize.ToolTip = "";
            this.columnParticleSize.ValidationElement = null;
            this.columnParticleSize.ValidationSchema = null;
            this.columnParticleSize.ValidationXPath = null;
            this.columnParticleSize.Value = 0F;
            this.columnParticleSize.TextChanged += new System.EventHandler(this.SetModified);
            // 
            // consoleLabel10
            // 
            this.consoleLabel10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel10.ConsoleBackStyle = ElveZa.BackgroundStyleType.ModuleArea;
            this.consoleLabel10.ConsoleFontStyle = ElveZa.FontStyleType.TextBoxLabel;
            this.consoleLabel10.DecimalPlaces = -1;
            this.consoleLabel10.Exclusive = false;
            this.consoleLabel10.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.consoleLabel10.ForeColor = System.Drawing.Color.Navy;
            this.consoleLabel10.Location = new System.Drawing.Point(254, 91);
            this.consoleLabel10.Name = "consoleLabel10";
            this.consoleLabel10.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.NoFormat;
            this.consoleLabel10.Offline = false;
            this.consoleLabel10.Size = new System.Drawing.Size(104, 13);
            this.consoleLabel10.TabIndex = 24;
            this.consoleLabel10.Text = "Column Volume:";
            this.consoleLabel10.WordWrap = false;
            // 
            // columnVolume
            // 
            this.columnVolume.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.columnVolume.ConsoleBackStyle = ElveZa.BackgroundStyleType.ModuleArea;
            this.columnVolume.ConsoleFontStyle = ElveZa.FontStyleType.TextBoxReadOnlyValue;
            this.columnVolume.DecimalPlaces = 4;
            this.columnVolume.Exclusive = false;
            this.columnVolume.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.columnVolume.ForeColor = System.Drawing.Color.Navy;
            this.columnVolume.Location = new System.Drawing.Point(257, 108);
            this.columnVolume.Name = "columnVolume";
            this.columnVolume.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.NoFormat;
            this.columnVolume.Offline = false;
            this.columnVolume.Size = new System.Drawing.Size(64, 17);
            this.columnVolume.TabIndex = 25;
            this.columnVolume.Text = "0.0000";
            this.columnVolume.WordWrap = false;
            // 
            // columnVolumeUnits
            // 
            this.columnVolumeUnits.AutoSize = true;
            this.columnVolumeUnits.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.columnVolumeUnits.ConsoleBackStyle = ElveZa.BackgroundStyleType.ModuleArea;
            this.columnVolumeUnits.ConsoleFontStyle = ElveZa.FontStyleType.Default;
            this.columnVolumeUnits.DecimalPlaces = -1;
            this.columnVolumeUnits.Exclusive = false;
            this.columnVolumeUnits.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.columnVolumeUnits.ForeColor = System.Drawing.Color.Navy;
            this.columnVolumeUnits.Location = new System.Drawing.Point(319, 110);
            this.columnVolumeUnits.Name = "columnVolumeUnits";
            this.columnVolumeUnits.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.NoFormat;
            this.columnVolumeUnits.Offline = false;
            this.columnVolumeUnits.Size = new System.Drawing.Size(20, 13);
            this.columnVolumeUnits.TabIndex = 26;
            this.columnVolumeUnits.Text = "mL";
            this.columnVolumeUnits.WordWrap = false;
            // 
            // columnVendor
            // 
            this.columnVendor.BackColor = System.Drawing.Color.White;
            this.columnVendor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.columnVendor.ConsoleBackStyle = ElveZa.BackgroundStyleType.DataEntry;
            this.columnVendor.ConsoleFontStyle = ElveZa.FontStyleType.DataEntry;
            this.columnVendor.Exclusive = false;
            this.columnVendor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.columnVendor.ForeColor = System.Drawing.Color.Black;
            this.columnVendor.HasError = false;
            this.columnVendor.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.Display;
            this.columnVendor.InvariantText = "";
            this.columnVendor.IsSimpleText = true;
            this.columnVendor.Location = new System.Drawing.Point(138, 31);
            this.columnVendor.Name = "columnVendor";
            this.columnVendor.OffIsZero = false;
            this.columnVendor.Offline = false;
            this.columnVendor.Size = new System.Drawing.Size(122, 20);
            this.columnVendor.TabIndex = 3;
            this.columnVendor.ToolTip = "";
            this.columnVendor.ValidationElement = null;
            this.columnVendor.ValidationSchema = null;
            this.columnVendor.ValidationXPath = null;
            this.columnVendor.Value = 0F;
            this.columnVendor.TextChanged += new System.EventHandler(this.SetModified);
            // 
            // consoleLabel21
            // 
            this.consoleLabel21.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel21.ConsoleBackStyle = ElveZa.BackgroundStyleType.ModuleArea;
            this.consoleLabel21.ConsoleFontStyle = ElveZa.FontStyleType.TextBoxLabel;
            this.consoleLabel21.DecimalPlaces = -1;
            this.consoleLabel21.Exclusive = false;
            this.consoleLabel21.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.consoleLabel21.ForeColor = System.Drawing.Color.Navy;
            this.consoleLabel21.Location = new System.Drawing.Point(6, 35);
            this.consoleLabel21.Name = "consoleLabel21";
            this.consoleLabel21.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.NoFormat;
            this.consoleLabel21.Offline = false;
            this.consoleLabel21.Size = new System.Drawing.Size(118, 13);
            this.consoleLabel21.TabIndex = 2;
            this.consoleLabel21.Text = "Vendor:";
            this.consoleLabel21.WordWrap = false;
            // 
            // columnMaxPressure
            // 
            this.columnMaxPressure.BackColor = System.Drawing.Color.White;
            this.columnMaxPressure.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.columnMaxPressure.ConsoleBackStyle = ElveZa.BackgroundStyleType.DataEntry;
            this.columnMaxPressure.ConsoleFontStyle = ElveZa.FontStyleType.DataEntry;
            this.columnMaxPressure.DecimalPlaces = 0;
            this.columnMaxPressure.Exclusive = false;
            this.columnMaxPressure.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.columnMaxPressure.ForeColor = System.Drawing.Color.Black;
            this.columnMaxPressure.HasError = false;
            this.columnMaxPressure.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.Display;
            this.columnMaxPressure.InvariantText = "0";
            this.columnMaxPressure.Location = new System.Drawing.Point(138, 176);
            this.columnMaxPressure.Name = "columnMaxPressure";
            this.columnMaxPressure.OffIsZero = false;
            this.columnMaxPressure.Offline = false;
            this.columnMaxPressure.Size = new System.Drawing.Size(66, 20);
            this.columnMaxPressure.TabIndex = 19;
            this.columnMaxPressure.Text = "0";
            this.columnMaxPressure.ToolTip = "";
            this.columnMaxPressure.ValidationElement = null;
            this.columnMaxPressure.ValidationSchema = null;
            this.columnMaxPressure.ValidationXPath = null;
            this.columnMaxPressure.Value = 0F;
            this.columnMaxPressure.TextChanged += new System.EventHandler(this.SetModified);
            // 
            // pressureUnits
            // 
            this.pressureUnits.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.pressureUnits.ConsoleBackStyle = ElveZa.BackgroundStyleType.ModuleArea;
            this.pressureUnits.ConsoleFontStyle = ElveZa.FontStyleType.Default;
            this.pressureUnits.DecimalPlaces = -1;
            this.pressureUnits.Exclusive = false;
            this.pressureUnits.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.pressureUnits.ForeColor = System.Drawing.Color.Navy;
            this.pressureUnits.Location = new System.Drawing.Point(208, 178);
            this.pressureUnits.Name = "pressureUnits";
            this.pressureUnits.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.NoFormat;
            this.pressureUnits.Offline = false;
            this.pressureUnits.Size = new System.Drawing.Size(50, 13);
            this.pressureUnits.TabIndex = 20;
            this.pressureUnits.Text = "psi";
            this.pressureUnits.WordWrap = false;
            // 
            // enableAlarm
            // 
            this.enableAlarm.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.enableAlarm.ConsoleBackStyle = ElveZa.BackgroundStyleType.ModuleArea;
            this.enableAlarm.ConsoleFontStyle = ElveZa.FontStyleType.TextBoxLabel;
            this.enableAlarm.Exclusive = false;
            this.enableAlarm.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.enableAlarm.ForeColor = System.Drawing.Color.Navy;
            this.enableAlarm.HasError = false;
            this.enableAlarm.Location = new System.Drawing.Point(9, 177);
            this.enableAlarm.Name = "enableAlarm";
            this.enableAlarm.Offline = false;
            this.enableAlarm.Size = new System.Drawing.Size(121, 17);
            this.enableAlarm.TabIndex = 18;
            this.enableAlarm.Text = "Pressure Limit:";
            this.enableAlarm.ToolTip = "";
            this.enableAlarm.UseVisualStyleBackColor = false;
            this.enableAlarm.Click += new System.EventHandler(this.enableAlarm_Click);
            this.enableAlarm.CheckedChanged += new System.EventHandler(this.SetModified);
            // 
            // consoleTabControl1
            // 
            this.consoleTabControl1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleTabControl1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.consoleTabControl1.ButtonActiveColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.consoleTabControl1.ButtonInactiveColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.consoleTabControl1.ConsoleBackStyle = ElveZa.BackgroundStyleType.ModuleArea;
            this.consoleTabControl1.ConsoleFontStyle = ElveZa.FontStyleType.TabControlButton;
            this.consoleTabControl1.Exclusive = false;
            this.consoleTabControl1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.consoleTabControl1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.consoleTabControl1.Location = new System.Drawing.Point(365, 26);
            this.consoleTabControl1.Name = "consoleTabControl1";
            this.consoleTabControl1.Offline = false;
            this.consoleTabControl1.PositionTop = true;
            this.consoleTabControl1.SelectedIndex = 1;
            this.consoleTabControl1.Size = new System.Drawing.Size(274, 248);
            this.consoleTabControl1.TabIndex = 1;
            this.consoleTabControl1.TabPages.AddRange(new Crownwood.DotNetMagic.Controls.TabPage[] {
            this.washTab,
            this.storeTab});
            this.consoleTabControl1.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.consoleTabControl1.TextTips = true;
            this.consoleTabControl1.ToolTip = "";
            this.consoleTabControl1.SelectionChanged += new Crownwood.DotNetMagic.Controls.SelectTabHandler(this.consoleTabControl1_SelectionChanged);
            this.consoleTabControl1.SelectionChanging += new Crownwood.DotNetMagic.Controls.SelectTabHandler(this.consoleTabControl1_SelectionChanging);
            // 
            // washTab
            // 
            this.washTab.Controls.Add(this.flushFlowPanel);
            this.washTab.Controls.Add(this.enableFlush);
            this.washTab.InactiveBackColor = System.Drawing.Color.Empty;
            this.washTab.InactiveTextBackColor = System.Drawing.Color.Empty;
            this.washTab.InactiveTextColor = System.Drawing.Color.Empty;
            this.washTab.Location = new System.Drawing.Point(0, 25);
            this.washTab.Name = "washTab";
            this.washTab.SelectBackColor = System.Drawing.Color.Empty;
            this.washTab.Selected = false;
            this.washTab.SelectTextBackColor = System.Drawing.Color.Empty;
            this.washTab.SelectTextColor = System.Drawing.Color.Empty;
            this.washTab.Size = new System.Drawing.Size(274, 223);
            this.washTab.TabIndex = 4;
            this.washTab.Title = "Wash";
            this.washTab.ToolTip = "Page";
            // 
            // flushFlowPanel
            // 
            this.flushFlowPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.flushFlowPanel.ConsoleBackStyle = ElveZa.BackgroundStyleType.ModuleArea;
            this.flushFlowPanel.ConsoleFontStyle = ElveZa.FontStyleType.TabControlButton;
            this.flushFlowPanel.Exclusive = false;
            this.flushFlowPanel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.flushFlowPanel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.flushFlowPanel.Location = new System.Drawing.Point(0, 24);
            this.flushFlowPanel.Name = "flushFlowPanel";
            this.flushFlowPanel.Offline = false;
            this.flushFlowPanel.RoundedCorners = false;
            this.flushFlowPanel.Size = new System.Drawing.Size(273, 197);
            this.flushFlowPanel.TabIndex = 1;
            // 
            // enableFlush
            // 
            this.enableFlush.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.enableFlush.ConsoleBackStyle = ElveZa.BackgroundStyleType.ModuleArea;
            this.enableFlush.ConsoleFontStyle = ElveZa.FontStyleType.Default;
            this.enableFlush.Exclusive = false;
            this.enableFlush.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.enableFlush.ForeColor = System.Drawing.Color.Navy;
            this.enableFlush.HasError = false;
            this.enableFlush.Location = new System.Drawing.Point(4, 4);
            this.enableFlush.Name = "enableFlush";
            this.enableFlush.Offline = false;
            this.enableFlush.Size = new System.Drawing.Size(256, 17);
            this.enableFlush.TabIndex = 0;
            this.enableFlush.Text = "Wash column prior to use";
            this.enableFlush.ToolTip = "";
            this.enableFlush.UseVisualStyleBackColor = false;
            this.enableFlush.Click += new System.EventHandler(this.enableFlush_Click);
            this.enableFlush.CheckedChanged += new System.EventHandler(this.SetModified);
            // 
            // storeTab
            // 
            this.storeTab.Controls.Add(this.storeFlowPanel);
            this.storeTab.Controls.Add(this.enableStore);
            this.storeTab.InactiveBackColor = System.Drawing.Color.Empty;
            this.storeTab.InactiveTextBackColor = System.Drawing.Color.Empty;
            this.storeTab.InactiveTextColor = System.Drawing.Color.Empty;
            this.storeTab.Location = new System.Drawing.Point(0, 25);
            this.storeTab.Name = "storeTab";
            this.storeTab.SelectBackColor = System.Drawing.Color.Empty;
            this.storeTab.SelectTextBackColor = System.Drawing.Color.Empty;
            this.storeTab.SelectTextColor = System.Drawing.Color.Empty;
            this.storeTab.Size = new System.Drawing.Size(274, 223);
            this.storeTab.TabIndex = 0;
            this.storeTab.Title = "Store";
            this.storeTab.ToolTip = "Page";
            // 
            // storeFlowPanel
            // 
            this.storeFlowPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.storeFlowPanel.ConsoleBackStyle = ElveZa.BackgroundStyleType.ModuleArea;
            this.storeFlowPanel.ConsoleFontStyle = ElveZa.FontStyleType.TabControlButton;
            this.storeFlowPanel.Exclusive = false;
            this.storeFlowPanel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.storeFlowPanel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.storeFlowPanel.Location = new System.Drawing.Point(0, 24);
            this.storeFlowPanel.Name = "storeFlowPanel";
            this.storeFlowPanel.Offline = false;
            this.storeFlowPanel.RoundedCorners = false;
            this.storeFlowPanel.Size = new System.Drawing.Size(273, 198);
            this.storeFlowPanel.TabIndex = 2;
            // 
            // enableStore
            // 
            this.enableStore.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.enableStore.ConsoleBackStyle = ElveZa.BackgroundStyleType.ModuleArea;
            this.enableStore.ConsoleFontStyle = ElveZa.FontStyleType.Default;
            this.enableStore.Exclusive = false;
            this.enableStore.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.enableStore.ForeColor = System.Drawing.Color.Navy;
            this.enableStore.HasError = false;
            this.enableStore.Location = new System.Drawing.Point(4, 4);
            this.enableStore.Name = "enableStore";
            this.enableStore.Offline = false;
            this.enableStore.Size = new System.Drawing.Size(265, 17);
            this.enableStore.TabIndex = 1;
            this.enableStore.Text = "Prepare column for storage";
            this.enableStore.ToolTip = "";
            this.enableStore.UseVisualStyleBackColor = false;
            this.enableStore.Click += new System.EventHandler(this.enableStore_Click);
            this.enableStore.CheckedChanged += new System.EventHandler(this.SetModified);
            // 
            // columnLength
            // 
            this.columnLength.BackColor = System.Drawing.Color.White;
            this.columnLength.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.columnLength.ConsoleBackStyle = ElveZa.BackgroundStyleType.DataEntry;
            this.columnLength.ConsoleFontStyle = ElveZa.FontStyleType.DataEntry;
            this.columnLength.DecimalPlaces = 0;
            this.columnLength.Exclusive = false;
            this.columnLength.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.columnLength.ForeColor = System.Drawing.Color.Black;
            this.columnLength.HasError = false;
            this.columnLength.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.Display;
            this.columnLength.InvariantText = "0";
            this.columnLength.Location = new System.Drawing.Point(138, 82);
            this.columnLength.Name = "columnLength";
            this.columnLength.OffIsZero = false;
            this.columnLength.Offline = false;
            this.columnLength.Size = new System.Drawing.Size(66, 20);
            this.columnLength.TabIndex = 7;
            this.columnLength.Text = "0";
            this.columnLength.ToolTip = "";
            this.columnLength.ValidationElement = null;
            this.columnLength.ValidationSchema = null;
            this.columnLength.ValidationXPath = null;
            this.columnLength.Value = 0F;
            this.columnLength.TextChanged += new System.EventHandler(this.SetModified);
            this.columnLength.Validating += new System.ComponentModel.CancelEventHandler(this.columnLength_Validating);
            // 
            // consoleLabel12
            // 
            this.consoleLabel12.AutoSize = true;
            this.consoleLabel12.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel12.ConsoleBackStyle = ElveZa.BackgroundStyleType.ModuleArea;
            this.consoleLabel12.ConsoleFontStyle = ElveZa.FontStyleType.Default;
            this.consoleLabel12.DecimalPlaces = -1;
            this.consoleLabel12.Exclusive = false;
            this.consoleLabel12.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.consoleLabel12.ForeColor = System.Drawing.Color.Navy;
            this.consoleLabel12.Location = new System.Drawing.Point(208, 84);
            this.consoleLabel12.Name = "consoleLabel12";
            this.consoleLabel12.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.NoFormat;
            this.consoleLabel12.Offline = false;
            this.consoleLabel12.Size = new System.Drawing.Size(23, 13);
            this.consoleLabel12.TabIndex = 8;
            this.consoleLabel12.Text = "mm";
            this.consoleLabel12.WordWrap = false;
            // 
            // columnName
            // 
            this.columnName.AutoEllipsis = true;
            this.columnName.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.columnName.ConsoleBackStyle = ElveZa.BackgroundStyleType.ModuleArea;
            this.columnName.ConsoleFontStyle = ElveZa.FontStyleType.TextBoxLabel;
            this.columnName.DecimalPlaces = -1;
            this.columnName.Exclusive = false;
            this.columnName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.columnName.ForeColor = System.Drawing.Color.Navy;
            this.columnName.Location = new System.Drawing.Point(138, 10);
            this.columnName.Name = "columnName";
            this.columnName.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.StringFormat;
            this.columnName.Offline = false;
            this.columnName.Size = new System.Drawing.Size(229, 18);
            this.columnName.TabIndex = 0;
            this.columnName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.columnName.WordWrap = false;
            // 
            // consoleLabel13
            // 
            this.consoleLabel13.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel13.ConsoleBackStyle = ElveZa.BackgroundStyleType.ModuleArea;
            this.consoleLabel13.ConsoleFontStyle = ElveZa.FontStyleType.TextBoxLabel;
            this.consoleLabel13.DecimalPlaces = -1;
            this.consoleLabel13.Exclusive = false;
            this.consoleLabel13.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.consoleLabel13.ForeColor = System.Drawing.Color.Navy;
            this.consoleLabel13.Location = new System.Drawing.Point(6, 230);
            this.consoleLabel13.Name = "consoleLabel13";
            this.consoleLabel13.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.NoFormat;
            this.consoleLabel13.Offline = false;
            this.consoleLabel13.Size = new System.Drawing.Size(79, 13);
            this.consoleLabel13.TabIndex = 24;
            this.consoleLabel13.Text = "Comment:";
            this.consoleLabel13.WordWrap = false;
            // 
            // comment
            // 
            this.comment.BackColor = System.Drawing.Color.White;
            this.comment.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.comment.ConsoleBackStyle = ElveZa.BackgroundStyleType.DataEntry;
            this.comment.ConsoleFontStyle = ElveZa.FontStyleType.DataEntry;
            this.comment.Exclusive = false;
            this.comment.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comment.ForeColor = System.Drawing.Color.Black;
            this.comment.HasError = false;
            this.comment.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.Display;
            this.comment.InvariantText = "";
            this.comment.IsSimpleText = true;
            this.comment.Location = new System.Drawing.Point(9, 248);
            this.comment.MaxLength = 140;
            this.comment.Name = "comment";
            this.comment.OffIsZero = false;
            this.comment.Offline = false;
            this.comment.Size = new System.Drawing.Size(342, 20);
            this.comment.TabIndex = 25;
            this.comment.ToolTip = "";
            this.comment.ValidationElement = null;
            this.comment.ValidationSchema = null;
            this.comment.ValidationXPath = null;
            this.comment.Value = 0F;
            this.comment.TextChanged += new System.EventHandler(this.SetModified);
            // 
            // consoleLabel14
            // 
            this.consoleLabel14.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel14.ConsoleBackStyle = ElveZa.BackgroundStyleType.ModuleArea;
            this.consoleLabel14.ConsoleFontStyle = ElveZa.FontStyleType.TextBoxLabel;
            this.consoleLabel14.DecimalPlaces = -1;
            this.consoleLabel14.Exclusive = false;
            this.consoleLabel14.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.consoleLabel14.ForeColor = System.Drawing.Color.Navy;
            this.consoleLabel14.Location = new System.Drawing.Point(6, 57);
            this.consoleLabel14.Name = "consoleLabel14";
            this.consoleLabel14.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.NoFormat;
            this.consoleLabel14.Offline = false;
            this.consoleLabel14.Size = new System.Drawing.Size(118, 13);
            this.consoleLabel14.TabIndex = 4;
            this.consoleLabel14.Text = "Part Number:";
            this.consoleLabel14.WordWrap = false;
            // 
            // partNumber
            // 
            this.partNumber.BackColor = System.Drawing.Color.White;
            this.partNumber.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.partNumber.ConsoleBackStyle = ElveZa.BackgroundStyleType.DataEntry;
            this.partNumber.ConsoleFontStyle = ElveZa.FontStyleType.DataEntry;
            this.partNumber.Exclusive = false;
            this.partNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.partNumber.ForeColor = System.Drawing.Color.Black;
            this.partNumber.HasError = false;
            this.partNumber.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.Display;
            this.partNumber.InvariantText = "";
            this.partNumber.IsSimpleText = true;
            this.partNumber.Location = new System.Drawing.Point(138, 53);
            this.partNumber.Name = "partNumber";
            this.partNumber.OffIsZero = false;
            this.partNumber.Offline = false;
            this.partNumber.Size = new System.Drawing.Size(122, 20);
            this.partNumber.TabIndex = 5;
            this.partNumber.ToolTip = "";
            this.partNumber.ValidationElement = null;
            this.partNumber.ValidationSchema = null;
            this.partNumber.ValidationXPath = null;
            this.partNumber.Value = 0F;
            this.partNumber.TextChanged += new System.EventHandler(this.SetModified);
            // 
            // columnNameTextBox
            // 
            this.columnNameTextBox.BackColor = System.Drawing.Color.White;
            this.columnNameTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.columnNameTextBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.DataEntry;
            this.columnNameTextBox.ConsoleFontStyle = ElveZa.FontStyleType.DataEntry;
            this.columnNameTextBox.Exclusive = false;
            this.columnNameTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.columnNameTextBox.ForeColor = System.Drawing.Color.Black;
            this.columnNameTextBox.HasError = false;
            this.columnNameTextBox.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.Display;
            this.columnNameTextBox.InvariantText = "";
            this.columnNameTextBox.IsSimpleText = true;
            this.columnNameTextBox.Location = new System.Drawing.Point(138, 9);
            this.columnNameTextBox.MaxLength = 50;
            this.columnNameTextBox.Name = "columnNameTextBox";
            this.columnNameTextBox.OffIsZero = false;
            this.columnNameTextBox.Offline = false;
            this.columnNameTextBox.Size = new System.Drawing.Size(213, 20);
            this.columnNameTextBox.TabIndex = 1;
            this.columnNameTextBox.ToolTip = "";
            this.columnNameTextBox.ValidationElement = null;
            this.columnNameTextBox.ValidationSchema = null;
            this.columnNameTextBox.ValidationXPath = null;
            this.columnNameTextBox.Value = 0F;
            // 
            // columnAttributesPanel
            // 
            this.columnAttributesPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.columnAttributesPanel.ConsoleBackStyle = ElveZa.BackgroundStyleType.ModuleArea;
            this.columnAttributesPanel.ConsoleFontStyle = ElveZa.FontStyleType.Default;
            this.columnAttributesPanel.Controls.Add(this.partNumber);
            this.columnAttributesPanel.Controls.Add(this.columnNameTextBox);
            this.columnAttributesPanel.Controls.Add(this.columnName);
            this.columnAttributesPanel.Controls.Add(this.consoleLabel5);
            this.columnAttributesPanel.Controls.Add(this.consoleLabel4);
            this.columnAttributesPanel.Controls.Add(this.enableTemperature);
            this.columnAttributesPanel.Controls.Add(this.enableAlarm);
            this.columnAttributesPanel.Controls.Add(this.columnVolumeUnits);
            this.columnAttributesPanel.Controls.Add(this.consoleLabel12);
            this.columnAttributesPanel.Controls.Add(this.consoleLabel3);
            this.columnAttributesPanel.Controls.Add(this.columnLength);
            this.columnAttributesPanel.Controls.Add(this.columnTemperature);
            this.columnAttributesPanel.Controls.Add(this.columnMaxPressure);
            this.columnAttributesPanel.Controls.Add(this.consoleLabel2);
            this.columnAttributesPanel.Controls.Add(this.columnPctVoid);
            this.columnAttributesPanel.Controls.Add(this.pressureUnits);
            this.columnAttributesPanel.Controls.Add(this.consoleLabel6);
            this.columnAttributesPanel.Controls.Add(this.consoleLabel1);
            this.columnAttributesPanel.Controls.Add(this.comment);
            this.columnAttributesPanel.Controls.Add(this.consoleLabel10);
            this.columnAttributesPanel.Controls.Add(this.consoleLabel13);
            this.columnAttributesPanel.Controls.Add(this.columnVolume);
            this.columnAttributesPanel.Controls.Add(this.consoleLabel7);
            this.columnAttributesPanel.Controls.Add(this.consoleLabel14);
            this.columnAttributesPanel.Controls.Add(this.columnDiameter);
            this.columnAttributesPanel.Controls.Add(this.columnVendor);
            this.columnAttributesPanel.Controls.Add(this.columnParticleSize);
            this.columnAttributesPanel.Controls.Add(this.consoleLabel21);
            this.columnAttributesPanel.Controls.Add(this.consoleLabel9);
            this.columnAttributesPanel.Controls.Add(this.consoleLabel8);
            this.columnAttributesPanel.Exclusive = false;
            this.columnAttributesPanel.Font = new System.Drawing.Font("Courier New", 12F);
            this.columnAttributesPanel.ForeColor = System.Drawing.Color.Red;
            this.columnAttributesPanel.Location = new System.Drawing.Point(0, 0);
            this.columnAttributesPanel.Name = "columnAttributesPanel";
            this.columnAttributesPanel.Offline = false;
            this.columnAttributesPanel.RoundedCorners = true;
            this.columnAttributesPanel.Size = new System.Drawing.Size(360, 273);
            this.columnAttributesPanel.TabIndex = 0;
            // 
            // enableTemperature
            // 
            this.enableTemperature.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.enableTemperature.ConsoleBackStyle = ElveZa.BackgroundStyleType.ModuleArea;
            this.enableTemperature.ConsoleFontStyle = ElveZa.FontStyleType.TextBoxLabel;
            this.enableTemperature.Exclusive = false;
            this.enableTemperature.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.enableTemperature.ForeColor = System.Drawing.Color.Navy;
            this.enableTemperature.HasError = false;
            this.enableTemperature.Location = new System.Drawing.Point(9, 200);
            this.enableTemperature.Name = "enableTemperature";
            this.enableTemperature.Offline = false;
            this.enableTemperature.Size = new System.Drawing.Size(121, 17);
            this.enableTemperature.TabIndex = 21;
            this.enableTemperature.Text = "Temperature:";
            this.enableTemperature.ToolTip = "";
            this.enableTemperature.UseVisualStyleBackColor = false;
            this.enableTemperature.Click += new System.EventHandler(this.enableTemperature_Click);
            this.enableTemperature.CheckedChanged += new System.EventHandler(this.SetModified);
            // 
            // columnTemperature
            // 
            this.columnTemperature.BackColor = System.Drawing.Color.White;
            this.columnTemperature.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.columnTemperature.ConsoleBackStyle = ElveZa.BackgroundStyleType.DataEntry;
            this.columnTemperature.ConsoleFontStyle = ElveZa.FontStyleType.DataEntry;
            this.columnTemperature.Exclusive = false;
            this.columnTemperature.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.columnTemperature.ForeColor = System.Drawing.Color.Black;
            this.columnTemperature.HasError = false;
            this.columnTemperature.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.Display;
            this.columnTemperature.InvariantText = "0.0";
            this.columnTemperature.Location = new System.Drawing.Point(138, 199);
            this.columnTemperature.Name = "columnTemperature";
            this.columnTemperature.OffIsZero = false;
            this.columnTemperature.Offline = false;
            this.columnTemperature.Size = new System.Drawing.Size(66, 20);
            this.columnTemperature.TabIndex = 22;
            this.columnTemperature.Text = "0.0";
            this.columnTemperature.ToolTip = "";
            this.columnTemperature.ValidationElement = null;
            this.columnTemperature.ValidationSchema = null;
            this.columnTemperature.ValidationXPath = null;
            this.columnTemperature.Value = 0F;
            this.columnTemperature.TextChanged += new System.EventHandler(this.SetModified);
            // 
            // consoleLabel2
            // 
            this.consoleLabel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel2.ConsoleBackStyle = ElveZa.BackgroundStyleType.ModuleArea;
            this.consoleLabel2.ConsoleFontStyle = ElveZa.FontStyleType.Default;
            this.consoleLabel2.DecimalPlaces = -1;
            this.consoleLabel2.Exclusive = false;
            this.consoleLabel2.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.consoleLabel2.ForeColor = System.Drawing.Color.Navy;
            this.consoleLabel2.Location = new System.Drawing.Point(208, 201);
            this.consoleLabel2.Name = "consoleLabel2";
            this.consoleLabel2.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.NoFormat;
            this.consoleLabel2.Offline = false;
            this.consoleLabel2.Size = new System.Drawing.Size(50, 13);
            this.consoleLabel2.TabIndex = 23;
            this.consoleLabel2.Text = "° C";
            this.consoleLabel2.WordWrap = false;
            // 
            // ColumnControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.columnAttributesPanel);
            this.Controls.Add(this.consoleTabControl1);
            this.Name = "ColumnControl";
            this.Size = new System.Drawing.Size(658, 274);
            this.Load += new System.EventHandler(this.ColumnControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.columnDiameter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnPctVoid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnParticleSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnVolume)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnVolumeUnits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnVendor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel21)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnMaxPressure)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pressureUnits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.enableAlarm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleTabControl1)).EndInit();
            this.consoleTabControl1.ResumeLayout(false);
            this.washTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.flushFlowPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.enableFlush)).EndInit();
            this.storeTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.storeFlowPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.enableStore)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnLength)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.partNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnNameTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnAttributesPanel)).EndInit();
            this.columnAttributesPanel.ResumeLayout(false);
            this.columnAttributesPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.enableTemperature)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnTemperature)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel2)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
