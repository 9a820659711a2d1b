/*
 * Shows the level of one solvent or waste bottle as a vertical gauge, with a name label, a minimum
 * label and a capacity label, and lets the user change the capacity, the current volume and the
 * warning level. UpdateControl pulls the instrument's status XML from the IInstrumentBase. It
 * reads three child elements whose names are held in TrackerThreshold, TrackerVolume and
 * TrackerVolumeCapacity, so those names must be set first. Capacity goes through FullVolume, which
 * switches the gauge between bounded and unbounded modes and keeps Maximum in line with the set
 * point. Clicking the gauge opens a dialog whose values are sent through IRemoteSolventTracking,
 * keyed by Index, and clicking the capacity label resets the capacity to the current volume.
 */
namespace ElveZa
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.Resources;
    using System.Security;
    using System.Windows.Forms;
    using System.Xml;
    using ElveZa.Remote;
    using Talrelor.Controls;

    public class SolventTrackingUserControl : UserControl, IConsoleControl, ISupportInitialize
    {
        // Fields
        private ConsoleLabel fullVolumeBox;
        /// <summary>
        /// Channel number passed as the first argument of every remote tracking call in this class.
        /// </summary>
        protected int index;
        protected string instrumentId;
        protected ConsoleLabel name;
        private ToolTip toolTipOnInstrName;
        private const int CONFIGFORM_WIDTH = 250;
        /// <summary>
        /// Created once in the constructor, so the Name setter can marshal SetName onto the label's
        /// thread without building a delegate on each call.
        /// </summary>
        private SetNameDelegate setNameDelegate = null;

        // Methods
        public SolventTrackingUserControl(IInstrumentBase instrumentBase, bool _isWaste)
        {
            // Any exception here is logged and swallowed, so a failure leaves the control partly
            // configured instead of stopping its creation.
            try
            {               
                this.InitializeComponent();
                // EnableWarningPoint is still false here because only its field initializer has
                // run. These three lines therefore turn the warning display off, and the ternary
                // colours below resolve to MediumSeaGreen.
                solventCounter.EnableWarningPoint = EnableWarningPoint;
                solventCounter.ShowWarningPointLine = EnableWarningPoint;
                solventCounter.ShowWarningValue = EnableWarningPoint;
                Utilities.DemandLoad();
                ConsoleStyles.ChangeBackground(this, BackgroundStyleType.Control);
                this.setNameDelegate = new SetNameDelegate(this.SetName);
                this.iInstrumentBase = instrumentBase;
                this.IsWaste = _isWaste;
                // Both branches match the ones in SetEnableWaringinPoint, which redoes this
                // colouring whenever the warning is switched on or off.
                if (!IsWaste)
                {
                    solventCounter.AboveWarningPointFillColor = Color.MediumSeaGreen;
                    solventCounter.SetWarningPointColor = Color.Red;
                    solventCounter.BelowSetFillColor = EnableWarningPoint ? Color.Red : Color.MediumSeaGreen;
                }
                else
                {
                    // Only the waste case sets the counter's own flag. SetEnableWaringinPoint
                    // reads that counter flag rather than IsWaste, so later assignments to IsWaste
                    // do not change the colouring.
                    solventCounter.IsWaste = true;
                    solventCounter.BelowSetFillColor = Color.MediumSeaGreen;
                    solventCounter.AboveWarningPointFillColor = EnableWarningPoint ? Color.Red : Color.MediumSeaGreen;
                    solventCounter.SetWarningPointColor = Color.Red;
                }
            }
            catch (Exception exception)
            {
                TraceLog.WriteException(exception);
            }
        }

        /// <summary>
        /// components owns the tooltip created in InitializeComponent, so disposing it frees the
        /// tooltip together with the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the three labels and the counter from the resources file. Until UpdateControl
        /// or the dialog supplies real data, the gauge starts bounded with Value 5, SetPoint and
        /// Maximum 100 and WarningPoint 1, and both the gauge and the capacity label respond to
        /// clicks.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SolventTrackingUserControl));
            this.toolTipOnInstrName = new System.Windows.Forms.ToolTip(this.components);
            this.name = new ElveZa.ConsoleLabel();
            this.minBox = new ElveZa.ConsoleLabel();
            this.fullVolumeBox = new ElveZa.ConsoleLabel();
            this.solventCounter = new Talrelor.Controls.CounterControl();
            ((System.ComponentModel.ISupportInitialize)(this.name)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.minBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fullVolumeBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.solventCounter)).BeginInit();
            this.SuspendLayout();
            // 
            // name
            // 
            this.name.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.name.ConsoleBackStyle = ElveZa.BackgroundStyleType.Control;
            this.name.ConsoleFontStyle = ElveZa.FontStyleType.Reading;
            this.name.DecimalPlaces = -1;
            this.name.Exclusive = false;
            resources.ApplyResources(this.name, "name");
            this.name.ForeColor = System.Drawing.Color.SlateGray;
            this.name.Name = "name";
            this.name.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Standard;
            this.name.Offline = false;
            this.name.WordWrap = false;
            // 
            // minBox
            // 
            this.minBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.minBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Control;
            this.minBox.ConsoleFontStyle = ElveZa.FontStyleType.Value;
            this.minBox.DecimalPlaces = 3;
            this.minBox.Exclusive = false;
            resources.ApplyResources(this.minBox, "minBox");
            this.minBox.ForeColor = System.Drawing.Color.Navy;
            this.minBox.Name = "minBox";
            this.minBox.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Standard;
            this.minBox.Offline = false;
            this.minBox.WordWrap = false;
            // 
            // fullVolumeBox
            // 
            this.fullVolumeBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.fullVolumeBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Control;
            this.fullVolumeBox.ConsoleFontStyle = ElveZa.FontStyleType.Value;
            this.fullVolumeBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.fullVolumeBox.DecimalPlaces = 3;
            this.fullVolumeBox.Exclusive = false;
            resources.ApplyResources(this.fullVolumeBox, "fullVolumeBox");
            this.fullVolumeBox.ForeColor = System.Drawing.Color.Navy;
            this.fullVolumeBox.Name = "fullVolumeBox";
            this.fullVolumeBox.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Standard;
            this.fullVolumeBox.Offline = false;
            this.fullVolumeBox.WordWrap = false;
            this.fullVolumeBox.Click += new System.EventHandler(this.fullVolumeBox_Click);
            // 
            // solventCounter
            // 
            this.solventCounter.AboveSetPointFillColor = System.Drawing.Color.Gold;
            this.solventCounter.AboveWarningPointFillColor = System.Drawing.Color.MediumSeaGreen;
            resources.ApplyResources(this.solventCounter, "solventCounter");
            this.solventCounter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.solventCounter.BackFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.solventCounter.BelowSetFillColor = System.Drawing.Color.MediumSeaGreen;
            this.solventCounter.ConsoleBackStyle = ElveZa.BackgroundStyleType.Control;
            this.solventCounter.ConsoleFontStyle = ElveZa.FontStyleType.Value;
            this.solventCounter.CounterHeight = 139;
            this.solventCounter.CounterY = 13;
            this.solventCounter.Cursor = System.Windows.Forms.Cursors.Hand;
            this.solventCounter.DecimalPlaces = 3;
            this.solventCounter.EnableThumbDragging = true;
            this.solventCounter.EnableWarningPoint = false;
            this.solventCounter.Exclusive = false;
            this.solventCounter.ForeColor = System.Drawing.Color.Navy;
            this.solventCounter.IsWaste = false;
            this.solventCounter.Maximum = 100D;
            this.solventCounter.Minimum = 0D;
            this.solventCounter.Name = "solventCounter";
            this.solventCounter.Offline = false;
            this.solventCounter.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.solventCounter.SetPoint = 100D;
            this.solventCounter.SetWarningPointColor = System.Drawing.Color.MediumSeaGreen;
            this.solventCounter.ShowDifferentWarningPointColor = true;
            this.solventCounter.ShowExtents = true;
            this.solventCounter.ShowMaximum = false;
            this.solventCounter.ShowMinimum = false;
            this.solventCounter.ShowSetPointLine = false;
            this.solventCounter.ShowTickMarks = false;
            this.solventCounter.ShowWarningPointLine = false;
            this.solventCounter.Text = null;
            this.solventCounter.Unbounded = false;
            this.solventCounter.Value = 5D;
            this.solventCounter.WarningPoint = 1D;
            this.solventCounter.Click += new System.EventHandler(this.solventCounter_Click);
            // 
            // SolventTrackingUserControl
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.Controls.Add(this.fullVolumeBox);
            this.Controls.Add(this.minBox);
            this.Controls.Add(this.name);
            this.Controls.Add(this.solventCounter);
            this.Name = "SolventTrackingUserControl";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.name)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.minBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fullVolumeBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.solventCounter)).EndInit();
            this.ResumeLayout(false);

        }

        // Properties
        private FontStyleType consoleFontStyle = default(FontStyleType);



        private BackgroundStyleType consoleBackStyle = default(BackgroundStyleType);
        /// <summary>
        /// Setting the style also repaints the background with the colour ConsoleStyles maps to it,
        /// while the font style below is only stored.
        /// </summary>
        [Category("AcQuity Style"), RefreshProperties(RefreshProperties.All)]
        public BackgroundStyleType ConsoleBackStyle
        {
            get
            {
                return this.consoleBackStyle;
            }
            set
            {
                this.consoleBackStyle = value;
                this.BackColor = ConsoleStyles.GetColor(this.consoleBackStyle);
            }
        }

        [Category("AcQuity Style"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), RefreshProperties(RefreshProperties.All)]
        public FontStyleType ConsoleFontStyle
        {
            get
            {
                return this.consoleFontStyle;
            }
            set
            {
                this.consoleFontStyle = value;

            }
        }

        /// <summary>
        /// Exclusive and Offline are part of IConsoleControl: this control always reports false for
        /// both and ignores assignments.
        /// </summary>
        public bool Exclusive
        {
            get { return false; }
            set { }
        }

        public bool Offline
        {
            get { return false; }
            set { }
        }

        // Methods
        public void BeginInit()
        {
            // The constructor has already called DemandLoad, so here it is repeated only when the
            // control is loaded in the designer.
            if (DesignMode) Utilities.DemandLoad();
        }

        private IContainer components = null;
        private bool enableWarningPoint = false;
        private bool isWaste = false;

        public void EndInit()
        {
        }

        public UserControl SolventTrackingControl
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// Hides the control's own Name and reads and writes the text of the name label instead.
        /// </summary>
        public string Name
        {
            get
            {
                return this.name.Text;
            }
            set
            {
                // A caller on another thread is marshalled through Invoke. If the control has no
                // window handle yet, the value is dropped, because Invoke needs a handle.
                if (name.InvokeRequired)
                {
                    if (IsHandleCreated) name.Invoke(setNameDelegate, value);
                }
                else
                {
                    this.SetName(value);
                }
            }
        }

        public int Index
        {
            get { return index; }
            set { index = value; }
        }

        public string InstrumentId
        {
            get { return instrumentId; }
            set
            {
                instrumentId = value;
                // The id appears as the tooltip of the name label.
                this.toolTipOnInstrName.SetToolTip(this.name, instrumentId);
            }
        }

        /// <summary>
        /// Read only by the constructor, where it is always false. Setting it afterwards does not
        /// touch the gauge; SetEnableWaringinPoint does that.
        /// </summary>
        public bool EnableWarningPoint
        {
            get { return enableWarningPoint; }
            set { enableWarningPoint = value; }
        }

        private string trackerVolume;
        private string trackerThreshold;
        private string trackerVolumeCapacity;
        private IInstrumentBase iInstrumentBase;
        private IRemoteSolventTracking iRemoteSolventTracking;
        private ConsoleLabel minBox;
        private Talrelor.Controls.CounterControl solventCounter;

        /// <summary>
        /// TrackerVolume, TrackerThreshold and TrackerVolumeCapacity hold element names that
        /// UpdateControl looks up under the root of the status XML.
        /// </summary>
        public string TrackerVolume
        {
            get { return trackerVolume; }
            set { trackerVolume = value; }
        }

        public string TrackerThreshold
        {
            get { return trackerThreshold; }
            set { trackerThreshold = value; }
        }

        public string TrackerVolumeCapacity
        {
            get { return trackerVolumeCapacity; }
            set { trackerVolumeCapacity = value; }
        }

        public bool IsWaste
        {
            get { return isWaste; }
            set { isWaste = value; }
        }

        public void UpdateControl()
        {
            try
            {
                // A null status means no update at all.
                string xml = iInstrumentBase.StatusXml;
                if (xml != null)
                {
                    XmlDocument xmldoc = new XmlDocument();
                    xmldoc.LoadXml(xml);
                    XmlNode root = xmldoc.DocumentElement;

                    // Values are parsed with the invariant culture, so the XML must use a dot as
                    // the decimal separator, for example 12.5. If a named element is missing, the
                    // indexer yields null and the NullReferenceException is swallowed. The
                    // remaining assignments are then skipped, and earlier ones stay in place.
                    solventCounter.WarningPoint = Convert.ToDouble(root[trackerThreshold].InnerText, NumberFormatInfo.InvariantInfo);
                    solventCounter.Value = Convert.ToDouble(root[trackerVolume].InnerText, NumberFormatInfo.InvariantInfo);
                    // Capacity is set after the volume, so the check in OnThresholdChanged
                    // compares against the fresh Value.
                    FullVolume = Convert.ToDouble(root[trackerVolumeCapacity].InnerText, NumberFormatInfo.InvariantInfo);

                    // Shows the gauge's Minimum, which the designer sets to 0 and which nothing
                    // here changes.
                    minBox.TruncatedText = solventCounter.Minimum.ToString();
                }
            }
            catch (Exception)
            {
                //Do nothing.
            }
        }

        private void SetName(string value)
        {
            this.name.Text = value;
        }

        private delegate void SetNameDelegate(string name);

        /// <summary>
        /// Zero means no capacity: the getter reports 0 while the gauge is unbounded, and the
        /// setter makes it unbounded.
        /// </summary>
        private double FullVolume
        {
            get
            {
                if (solventCounter.Unbounded)
                    return 0;
                return solventCounter.SetPoint;
            }
            set
            {
                // A zero capacity only switches to unbounded mode, and the capacity label keeps
                // its last text.
                if (value == 0)
                {
                    if (!solventCounter.Unbounded)
                        DisableThreshold();
                }
                else
                {
                    // Skips the redraw when a bounded gauge already has this capacity.
                    if (!solventCounter.Unbounded && (value == solventCounter.SetPoint))
                        return;

                    if (solventCounter.Unbounded)
                        EnableThreshold();

                    // Example: with Value 5 and capacity 20, SetPoint becomes 20 and
                    // OnThresholdChanged raises Maximum to 20. With capacity 3, Maximum stays
                    // where it was, because SetPoint is below Value.
                    solventCounter.SetPoint = value;
                    OnThresholdChanged();
                    fullVolumeBox.TruncatedText = value.ToString();
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Parks the set point at the current Maximum and shows Maximum instead, so the scale runs
        /// to the top of its range.
        /// </summary>
        private void DisableThreshold()
        {
            solventCounter.Unbounded = true;
            solventCounter.ShowSetPointLine = false;
            solventCounter.ShowSetPointThumb = false;
            solventCounter.ShowSetPointValue = false;
            solventCounter.SetPoint = solventCounter.Maximum;
            solventCounter.ShowMaximum = true;
        }

        /// <summary>
        /// Leaves SetPoint alone, because FullVolume assigns it right after this call.
        /// </summary>
        private void EnableThreshold()
        {
            solventCounter.Unbounded = false;
            solventCounter.ShowSetPointLine = true;
            solventCounter.ShowSetPointValue = true;
            solventCounter.ShowMaximum = false;
        }

        /// <summary>
        /// Maximum is moved to the set point only while the set point is at least the current
        /// Value, so it can grow or shrink to the capacity but is never set below Value here.
        /// </summary>
        private void OnThresholdChanged()
        {
            if (!solventCounter.Unbounded)
            {
                if (solventCounter.SetPoint >= solventCounter.Value)
                {
                    solventCounter.Maximum = solventCounter.SetPoint;
                }
            }
        }

        /// <summary>
        /// When the volume reaches the set point, for example both at 50, Maximum becomes 50 as
        /// well.
        /// </summary>
        private void OnValueChanged()
        {
            if (solventCounter.SetPoint == solventCounter.Value)
            {
                solventCounter.Maximum = solventCounter.Value;
            }
        }

        public double CounterValue
        {
            get { return solventCounter.Value; }
            set
            {
                // Zero empties the gauge and leaves the capacity as it was.
                if (value == 0)
                {
                    solventCounter.Value = value;
                    Invalidate();
                }
                else
                {
                    // An equal nonzero value returns without a redraw.
                    if (value == solventCounter.Value)
                        return;

                    solventCounter.Value = value;
                    // Unlike zero, a nonzero value can pull Maximum to the set point.
                    OnValueChanged();
                    Invalidate();
                }
            }
        }

        public IRemoteSolventTracking RemoteSolventTracking
        {
            get { return iRemoteSolventTracking; }
            set { iRemoteSolventTracking = value; }
        }

        /// <summary>
        /// Does nothing without a remote object. Otherwise it clears the warning, sends the current
        /// volume as the new capacity and sets FullVolume to it, so the bottle reads as full at its
        /// current level. For example, Value 37.5 gives SetPoint and Maximum 37.5, while a Value of
        /// 0 leaves the gauge unbounded.
        /// </summary>
        public void ResetSolventVolume()
        {
            // A failed remote call is swallowed, which can leave the instrument with its threshold
            // cleared but its capacity unchanged.
            try
            {
                if (iRemoteSolventTracking != null)
                {
                    solventCounter.WarningPoint = 0;
                    iRemoteSolventTracking.SetSolventTrackingThreshold(index, 0);
                    SetEnableWaringinPoint(false);
                    iRemoteSolventTracking.SetSolventTrackingVolumeCapacity(index, (float)solventCounter.Value);
                    FullVolume = (double)solventCounter.Value;
                }
            }
            catch (Exception)
            {
            }
        }

        private void solventCounter_Click(object sender, EventArgs e)
        {
            try
            {
                // The dialog receives the counter itself and the text of the name label, and empty
                // strings fill its last two arguments.
                SetSolventVolumeForm setSolventVolumeForm = new SetSolventVolumeForm(solventCounter, index, this.name.Text, "", "");
                if (setSolventVolumeForm.ShowDialog() == DialogResult.OK)
                {
                    // The threshold is zeroed first and sent again last, after capacity and
                    // volume. The instrument therefore never holds the old threshold against the
                    // new capacity and volume. If no remote is set, this first call throws,
                    // nothing below runs and the failure is shown.
                    iRemoteSolventTracking.SetSolventTrackingThreshold(index, 0);
                    iRemoteSolventTracking.SetSolventTrackingVolumeCapacity(index, (float)setSolventVolumeForm.StartVolume);
                    // Capacity is applied before the volume. The comparison in OnThresholdChanged
                    // is repeated once the new Value is in place.
                    FullVolume = (double)setSolventVolumeForm.StartVolume;
                    iRemoteSolventTracking.SetSolventTrackingVolume(index, (float)setSolventVolumeForm.CurrentVolume);
                    solventCounter.Value = (double)setSolventVolumeForm.CurrentVolume;
                    OnThresholdChanged();
                    iRemoteSolventTracking.SetSolventTrackingThreshold(index, (float)setSolventVolumeForm.WarningLevel);
                    // The local warning point is set only after the instrument call above has
                    // returned without throwing.
                    solventCounter.WarningPoint = setSolventVolumeForm.WarningLevel;
                    SetEnableWaringinPoint(setSolventVolumeForm.LevelEnabled);
                }
            }
            catch (Exception ex)
            {
                // Any failure, including one raised by the dialog, is shown to the user. Remote
                // calls already made are not rolled back.
                AcquityMessageBox.Show(ex.Message, Resources.GetString("ErrorCaption"), MessageBoxButtons.OK, AcquityMessageBox.MessageType.Error);
            }
        }

        private void fullVolumeBox_Click(object sender, EventArgs e)
        {
            try
            {
                if (AcquityMessageBox.Show(Resources.GetString("Reset_SolventVolume"),
                    Resources.GetString("ModuleInfo_WarningCaption"),
                    MessageBoxButtons.OKCancel,
                    AcquityMessageBox.MessageType.Warning) == DialogResult.OK)
                {
                    ResetSolventVolume();
                    // Sets the capacity locally even when ResetSolventVolume did nothing for lack
                    // of a remote object. When the reset did run, this repeats the same value and
                    // has no further effect.
                    FullVolume =(double) solventCounter.Value;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Turns the warning marker, line and value on or off together and recolours the gauge
        /// according to the counter's waste flag. With the warning off, every fill is
        /// MediumSeaGreen and SetWarningPointColor stays red. With it on, a waste bottle turns
        /// AboveWarningPointFillColor red and a supply bottle turns BelowSetFillColor red.
        /// </summary>
        private void SetEnableWaringinPoint(bool enable)
        {
            solventCounter.EnableWarningPoint = enable;
            solventCounter.ShowWarningPointLine = enable;
            solventCounter.ShowWarningValue = enable;
            if (solventCounter.IsWaste)
            {
                solventCounter.BelowSetFillColor = Color.MediumSeaGreen;
                solventCounter.AboveWarningPointFillColor = enable ? Color.Red : Color.MediumSeaGreen;
                solventCounter.SetWarningPointColor = Color.Red;
            }
            else
            {
                solventCounter.BelowSetFillColor = enable ? Color.Red : Color.MediumSeaGreen;
                solventCounter.AboveWarningPointFillColor = Color.MediumSeaGreen;
                solventCounter.SetWarningPointColor = Color.Red;
            }
        }
    }
}
