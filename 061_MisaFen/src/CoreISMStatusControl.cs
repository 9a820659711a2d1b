/*
 * Shows live pump status for a remote ISM and opens its flow dialog. A RealtimeThread raises
 * RealTimeThreadEvent, whose handler fetches the online state and the pump status XML from
 * IRemoteISM. It then raises DisplayStatusDataEvent, whose handler parses that XML into the flow,
 * pressure and exclusive displays. The isOffline and pumpRoot fields carry state between the fetch
 * handler, the display handler and MaintenanceThresholdExceededText. ShowInstDialog and
 * ShowFlowFormForStartup run the same flow dialog over caller-supplied XML and return the edited
 * XML.
 */
using System;
using System.Windows.Forms;
using ElveZa;
using System.Xml;
using System.Globalization;
using ElveZa.Remote;

namespace MisaFen
{
    public class CoreISMStatusControl : ElveZa.StatusControl, ElveZa.IStatusControl
	{
        /// <summary>
        /// Created only by the constructor that takes IRemoteISM. With the parameterless
        /// constructor it stays null.
        /// </summary>
        private RealtimeThread realtimeThread;
        /// <summary>
        /// Written by the fetch handler and read later by the display handler, so it reflects the
        /// most recent fetch.
        /// </summary>
        private bool isOffline = false;
        /// <summary>
        /// When null, the fetch handler yields no status and ShowSetFlow returns false.
        /// </summary>
        private IRemoteISM iRemoteISM = null;
        private System.Windows.Forms.ToolTip toolTip1;
        private ElveZa.ConsoleLabel label23;
        private ElveZa.ConsoleLabel pumpPressureBox;
        private ElveZa.ConsoleLabel flowBox;
        private ElveZa.ConsoleLabel pressureUnits;
        private ElveZa.ConsoleLabel flowUnits;
        private System.ComponentModel.IContainer components;
        private Microsoft.Samples.LocalizationFilter localizationFilter1;
        /// <summary>
        /// Root of the last status document that parsed, kept for MaintenanceThresholdExceededText;
        /// null until the first display pass gets that far.
        /// </summary>
        private XmlNode pumpRoot;

        /// <summary>
        /// Builds only the child labels: no remote and no realtime thread. Layout errors are logged
        /// rather than thrown.
        /// </summary>
        public CoreISMStatusControl()
        {
            try
            {
                InitializeComponent();
            }
            catch (Exception Exception)
            {
                ElveZa.TraceLog.WriteException(Exception);
            }
        }

        /// <summary>
        /// The remote is stored before the thread is created, because the handlers read it. Any
        /// failure here is swallowed without logging.
        /// </summary>
        public CoreISMStatusControl(IRemoteISM iRemote)
        {
            try
            {
                this.iRemoteISM = iRemote;

                InitializeComponent();

                realtimeThread = new RealtimeThread(this);
                this.realtimeThread.RealTimeThreadEvent += new RealtimeThread.RealTimeThreadHandler(this.realtimeThread_RealTimeThreadEvent);
                this.realtimeThread.DisplayStatusDataEvent += new RealtimeThread.DisplayStatusDataHandler(this.realtimeThread_DisplayStatusDataEvent);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Updates are stopped and both handlers unhooked before the components are released. If
        /// the thread was never created, that failure is ignored and disposal continues.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                this.realtimeThread.EnableUpdates = false;
                this.realtimeThread.RealTimeThreadEvent -= new RealtimeThread.RealTimeThreadHandler(this.realtimeThread_RealTimeThreadEvent);
                this.realtimeThread.DisplayStatusDataEvent -= new RealtimeThread.DisplayStatusDataHandler(this.realtimeThread_DisplayStatusDataEvent);
            }
            catch (Exception)
            {}

            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Produces the status XML through the out parameter. It is null when there is no remote or
        /// the remote call throws.
        /// </summary>
        private void realtimeThread_RealTimeThreadEvent(out object statusObject)
        {
            statusObject = null;

            try
            {
                if (iRemoteISM != null)
                {
                    this.isOffline = !this.iRemoteISM.IsOnLine;
                    statusObject = this.iRemoteISM.PumpStatusXml;
                }
                
            }
            catch (Exception Exception)
            {
                ElveZa.TraceLog.WriteException(Exception);
            }
        }

        /// <summary>
        /// The status object must be an XML string. The caption is set before parsing, so it
        /// updates even when the XML is bad. Any failure is logged, and the labels not yet reached
        /// keep their previous text.
        /// </summary>
        private void realtimeThread_DisplayStatusDataEvent(object statusObject)
		{
            try
            {
                this.label23.TruncatedText = String.IsNullOrEmpty(this.iRemoteISM.RoleName)
                    ? Resources.GetString("ISMControlPanel_ACQUITYCaption")
                    : this.iRemoteISM.RoleName;

                string obj = (string)statusObject;
                XmlDocument document = new XmlDocument();
                document.LoadXml(obj);

                // Stored before the element lookups, so a document missing an element still
                // replaces the saved root.
                this.pumpRoot = document.DocumentElement;
                // Case-sensitive match, so "True" counts as not exclusive.
                bool isExclusive = this.pumpRoot["IsExclusive"].InnerText == "true";
                

                // Exclusive is changed only while online, so an offline pump keeps its last
                // exclusive state.
                this.Offline = isOffline;
                if (!this.isOffline)
                    Exclusive = isExclusive;


                this.flowBox.Text = this.pumpRoot["Flow"].InnerText;
                // The shown flow text is also published through BRADERELGlobals for use outside this
                // control.
                BRADERELGlobals.FlowRateText = this.flowBox.Text;
                // The raw pressure text is passed through Globals.LocalizePressure, and the units
                // label follows Globals.PressureUnits.
                this.pumpPressureBox.Text = Globals.LocalizePressure(this.pumpRoot["Pressure"].InnerText);
                this.pressureUnits.Text = Globals.PressureUnits;
            }
            catch (Exception Exception)
            {
                TraceLog.WriteException(Exception);
            }
		}

		#region Set Flow Form
		
		/// <summary>
		/// Only a Label sender opens the dialog.
		/// </summary>
		private void flowBox_Click(object sender, System.EventArgs e)
		{
			if (sender is Label) ShowSetFlow(sender as Label);
		}

		/// <summary>
		/// The sender is not used. The dialog opens with Flow as the input. The result is the
		/// dialog's own result, or false when there is no remote.
		/// </summary>
		public bool ShowSetFlow(Label sender)
		{
            if (iRemoteISM != null)
            {
                CoreISMFlowForm fm = new CoreISMFlowForm(this.iRemoteISM);
                CoreISMFlowForm.Input input = MisaFen.CoreISMFlowForm.Input.Flow;

                return fm.ShowSetFlow(input);
            }
            return false;
		}

		#endregion 

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MisaFen.CoreISMStatusControl));
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.label23 = new ElveZa.ConsoleLabel();
            this.pumpPressureBox = new ElveZa.ConsoleLabel();
            this.flowBox = new ElveZa.ConsoleLabel();
            this.pressureUnits = new ElveZa.ConsoleLabel();
            this.flowUnits = new ElveZa.ConsoleLabel();
            this.localizationFilter1 = new Microsoft.Samples.LocalizationFilter();
            ((System.ComponentModel.ISupportInitialize)(this.label23)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pumpPressureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.flowBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pressureUnits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.flowUnits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // label23
            // 
            this.label23.AccessibleDescription = "";
            this.label23.AccessibleName = "";
            this.label23.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.label23.ConsoleBackStyle = ElveZa.BackgroundStyleType.Blend;
            this.label23.ConsoleFontStyle = ElveZa.FontStyleType.AcquityAppMenusCaptions;
            this.label23.DecimalPlaces = -1;
            this.label23.Exclusive = false;
            this.label23.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.label23.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.label23.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.label23, "label23");
            this.label23.Name = "label23";
            this.label23.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.label23.Offline = false;
            this.label23.TabIndex = 152;
            this.label23.WordWrap = false;
            // 
            // pumpPressureBox
            // 
            this.pumpPressureBox.AccessibleDescription = "";
            this.pumpPressureBox.AccessibleName = "";
            this.pumpPressureBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.pumpPressureBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Blend;
            this.pumpPressureBox.ConsoleFontStyle = ElveZa.FontStyleType.AcquityWindowBoldTitles;
            this.pumpPressureBox.DecimalPlaces = 0;
            this.pumpPressureBox.Exclusive = false;
            this.pumpPressureBox.Font = new System.Drawing.Font("Trebuchet MS", 12.75F);
            this.pumpPressureBox.ForeColor = System.Drawing.Color.Silver;
            this.pumpPressureBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.pumpPressureBox, "pumpPressureBox");
            this.pumpPressureBox.Name = "pumpPressureBox";
            this.pumpPressureBox.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.pumpPressureBox.Offline = true;
            this.pumpPressureBox.TabIndex = 146;
            this.pumpPressureBox.Tag = "Pump";
            this.pumpPressureBox.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.pumpPressureBox.WordWrap = false;
            // 
            // flowBox
            // 
            this.flowBox.AccessibleDescription = "";
            this.flowBox.AccessibleName = "";
            this.flowBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.flowBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Blend;
            this.flowBox.ConsoleFontStyle = ElveZa.FontStyleType.AcquityAppSmallToolBar;
            this.flowBox.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.flowBox.DecimalPlaces = 3;
            this.flowBox.Exclusive = false;
            this.flowBox.Font = new System.Drawing.Font("Trebuchet MS", 12.75F);
            this.flowBox.ForeColor = System.Drawing.Color.Silver;
            this.flowBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.flowBox, "flowBox");
            this.flowBox.Name = "flowBox";
            this.flowBox.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.flowBox.Offline = true;
            this.flowBox.TabIndex = 144;
            this.flowBox.Tag = "Pump";
            this.flowBox.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.flowBox.WordWrap = false;
            this.flowBox.Click += new System.EventHandler(this.flowBox_Click);
            // 
            // pressureUnits
            // 
            this.pressureUnits.AccessibleDescription = "";
            this.pressureUnits.AccessibleName = "";
            this.pressureUnits.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.pressureUnits.ConsoleBackStyle = ElveZa.BackgroundStyleType.Blend;
            this.pressureUnits.ConsoleFontStyle = ElveZa.FontStyleType.AcquityAppSmallEditor;
            this.pressureUnits.DecimalPlaces = -1;
            this.pressureUnits.Exclusive = false;
            this.pressureUnits.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.pressureUnits.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.pressureUnits.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.pressureUnits, "pressureUnits");
            this.pressureUnits.Name = "pressureUnits";
            this.pressureUnits.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.pressureUnits.Offline = false;
            this.pressureUnits.TabIndex = 147;
            this.pressureUnits.WordWrap = false;
            // 
            // flowUnits
            // 
            this.flowUnits.AccessibleDescription = "";
            this.flowUnits.AccessibleName = "";
            this.flowUnits.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.flowUnits.ConsoleBackStyle = ElveZa.BackgroundStyleType.Blend;
            this.flowUnits.ConsoleFontStyle = ElveZa.FontStyleType.AcquityAppSmallEditor;
            this.flowUnits.DecimalPlaces = -1;
            this.flowUnits.Exclusive = false;
            this.flowUnits.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.flowUnits.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.flowUnits.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.flowUnits, "flowUnits");
            this.flowUnits.Name = "flowUnits";
            this.flowUnits.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.flowUnits.Offline = false;
            this.flowUnits.TabIndex = 145;
            this.flowUnits.WordWrap = false;
            // 
            // CoreISMStatusControl
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.Controls.Add(this.label23);
            this.Controls.Add(this.pumpPressureBox);
            this.Controls.Add(this.flowBox);
            this.Controls.Add(this.pressureUnits);
            this.Controls.Add(this.flowUnits);
            this.Name = "CoreISMStatusControl";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.label23)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pumpPressureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.flowBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pressureUnits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.flowUnits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion

        /// <summary>
        /// Requests a single immediate refresh. This needs the thread that only the IRemoteISM
        /// constructor creates.
        /// </summary>
        public void UpdateControl()
        {
            this.realtimeThread.OneShotUpdate();
        }

        
        /// <summary>
        /// Returns the warning plus a newline only if the pumped litres exceed a positive
        /// threshold. For example, 1200 against 1000 warns, while any amount against 0 does not.
        /// Both values are parsed as invariant text. A missing element throws from this getter,
        /// because nothing here catches it.
        /// </summary>
        public string MaintenanceThresholdExceededText
        {
            get
            {
                string retVal = string.Empty;
                if (pumpRoot != null)
                {
                    double liters = Convert.ToDouble(pumpRoot["LitersPumped"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
                    double litersThreshold = Convert.ToDouble(pumpRoot["LitersPumpedThreshold"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
                    if (liters > litersThreshold && litersThreshold > 0)
                    {
                        retVal = Resources.GetString("LitersWarning") + "\n";  
                    }
                }
                return retVal;
            }
        }

        /// <summary>
        /// Edits the input XML in place. outputXml is set only when the dialog returns OK and input
        /// XML was given.
        /// </summary>
        internal static void ShowFlowFormForStartup(IRemoteISM iRemote, string inputXml, out string outputXml)
        {
            outputXml = null;

            XmlDocument scratchPad = new XmlDocument();
            XmlElement rootNode = null;

            if (inputXml != null)
            {
                scratchPad.LoadXml(inputXml);
                rootNode = scratchPad.DocumentElement;
            }


            CoreISMFlowForm flowForm = new CoreISMFlowForm(iRemote);

            // The startup XML must contain FinalFlowRate; it seeds the dialog's flow field. The XML
            // and the dialog's Flow both hold invariant text ("0.500"), whatever the locale.
            if (rootNode != null)
                flowForm.Flow = Convert.ToSingle(rootNode["FinalFlowRate"].InnerText, NumberFormatInfo.InvariantInfo).ToString(NumberFormatInfo.InvariantInfo);

            float pct1 = Convert.ToSingle(flowForm.Pct1);
            float pct2 = Convert.ToSingle(flowForm.Pct2);
            float pct3 = Convert.ToSingle(flowForm.Pct3);
            float pct4 = 100 - pct1 - pct2 - pct3;

            // The Focus attribute picks the field the dialog starts on, and unknown values fall
            // back to Flow. Without the attribute, the form's own default stands.
            if (rootNode != null && rootNode.HasAttribute("Focus"))
            {
                XmlAttribute attribute = rootNode.Attributes["Focus"];

                switch (attribute.InnerText)
                {
                    case "pct1Box":
                        flowForm.DefaultInput = MisaFen.CoreISMFlowForm.Input.PercentA;
                        break;
                    case "pct2Box":
                        flowForm.DefaultInput = MisaFen.CoreISMFlowForm.Input.PercentB;
                        break;
                    case "pct3Box":
                        flowForm.DefaultInput = MisaFen.CoreISMFlowForm.Input.PercentC;
                        break;
                    case "pct4Box":
                        flowForm.DefaultInput = MisaFen.CoreISMFlowForm.Input.PercentD;
                        break;
                    case "flowBox":
                    default:
                        flowForm.DefaultInput = MisaFen.CoreISMFlowForm.Input.Flow;
                        break;
                }
            }

            // Each value is round-tripped through float with invariant formatting, so a Flow of
            // "0.500" is written back as "0.5".
            if (flowForm.ShowDialog() == System.Windows.Forms.DialogResult.OK && rootNode != null)
            {
                rootNode["FinalFlowRate"].InnerText = Convert.ToSingle(flowForm.Flow, NumberFormatInfo.InvariantInfo).ToString(NumberFormatInfo.InvariantInfo);
                rootNode["FinalCompositionA"].InnerText = Convert.ToSingle(flowForm.Pct1, NumberFormatInfo.InvariantInfo).ToString(NumberFormatInfo.InvariantInfo);
                rootNode["FinalCompositionB"].InnerText = Convert.ToSingle(flowForm.Pct2, NumberFormatInfo.InvariantInfo).ToString(NumberFormatInfo.InvariantInfo);
                rootNode["FinalCompositionC"].InnerText = Convert.ToSingle(flowForm.Pct3, NumberFormatInfo.InvariantInfo).ToString(NumberFormatInfo.InvariantInfo);
                rootNode["FinalCompositionD"].InnerText = Convert.ToSingle(flowForm.Pct4, NumberFormatInfo.InvariantInfo).ToString(NumberFormatInfo.InvariantInfo);

                // Stays null on cancel, or when no input XML was supplied.
                outputXml = scratchPad.OuterXml;
            }
        }

        /// <summary>
        /// A fixed rank of 10 for this control.
        /// </summary>
        public int SystemRank
        {
            get { return 10; }
        }

        /// <summary>
        /// Only the name "CoreISMFlowForm" is handled. Any other name leaves outputXml null without
        /// showing anything.
        /// </summary>
        public void ShowInstDialog(string name, string inputXml, out string outputXml)
        {
            outputXml = null;

            if (name == "CoreISMFlowForm")
            {
                ShowFlowFormForStartup(this.iRemoteISM, inputXml, out outputXml);
            }
        }

    }
}
