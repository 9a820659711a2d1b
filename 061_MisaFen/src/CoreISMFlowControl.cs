/*
 * A Windows Forms editor for a pump's flow settings: it shows a flow rate and, when the pump
 * reports a usable solvent selection valve A, a dropdown of that valve's positions. Assigning
 * Remote stores the instrument link and runs Establish, which loads current values from the pump
 * status and configuration XML. OnOk calls through iRemote, so Remote must be set first. The
 * hasSolventSelectionValveA flag set by Establish decides whether OnOk, Apply and Retrieve touch
 * the valve. Apply and Retrieve copy values to and from ISMStartupParameters, and Xml renders a
 * SetFlowParameters command string. Ramp and pressure inputs stay hidden because
 * WantsRampAndPressure returns false.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using ElveZa;
using ElveZa.Remote;
using static ElveZa.Remote.ServerLibEnum;
using System.Xml;
using System.Drawing.Design;
using System.ComponentModel;
using System.Globalization;
using System.Data;



namespace MisaFen
{
    public class CoreISMFlowControl : System.Windows.Forms.UserControl, ElveZa.IParameterControl
    {
	    
        /// <summary>
        /// Instrument link used by Establish, OnOk and Xml; it is set through Remote, and it stays
        /// null when the assigned object is not an IRemoteISM.
        /// </summary>
        public IRemoteISM	                     iRemote = null;   
        private CoreISMFlowForm.Input          defaultInput = CoreISMFlowForm.Input.Flow;
        /// <summary>
        /// Decided in Establish from the pump config and status. It gates every valve A read and
        /// write in OnOk, Apply and Retrieve.
        /// </summary>
        private bool                           hasSolventSelectionValveA = false;
        private bool				           readOnly = false;
        private bool	                       modified = false;
        /// <summary>
        /// While true, SetModified leaves Modified untouched, so a caller can fill the fields
        /// without marking the control as edited.
        /// </summary>
        private bool	                       ignoreModified = false;
        private bool                           columnCatalogMode = false;
        		    
        /// <summary>
        /// Wires flowBox edits to SetModified and takes the pressure units and precision from
        /// Globals. It hides the duration row until ColumnCatalogMode turns it on.
        /// </summary>
        public CoreISMFlowControl()
        {
            InitializeComponent();
            flowBox.TextChanged += new EventHandler(SetModified);
            ConsoleStyles.ChangeBackground(this, BackgroundStyleType.Pale);
            maxPressureUnits.Text = Globals.PressureUnits;
            maxPressureBox.DecimalPlaces = Globals.PressurePrecision;
            durationBox.Hide();
            durationChoice.Hide();
            durationUnits.Hide();

            if (!WantsRampAndPressure)   // WantsRampAndPressure is always false for core.
            {
                flowRampLabel.Hide();
                flowRampUnits.Hide();
                rampBox.Hide();
                maxPressureLabel.Hide();
                maxPressureUnits.Hide();
                maxPressureBox.Hide();
            }
            // Applies the initial ReadOnly state (false) to the editable controls. The base
            // handler receives null EventArgs here.
            OnEnabledChanged(null);
        }

        private bool WantsRampAndPressure  { get { return false; } }

        /// <summary>
        /// Static, so one setting is shared by every instance; while true, setting ReadOnly does
        /// not refresh the controls.
        /// </summary>
        public static bool IsDesignMode { get { return isDesignMode; } set { isDesignMode = value; } }
        static bool isDesignMode = false;

        /// <summary>Shrinks form height to not have empty gap at bottom.</summary>
        public int AMTMargin 
        { 
            // Reading this changes the control: Height is cut to the top of rampBox and the
            // removed amount is returned. For example, Height 200 with rampBox at Y 150 returns 50
            // and leaves Height 150, and a second read then returns 0.
            get 
            {
                if (WantsRampAndPressure) return 0; // Let fab people set form height.
                int margin = Height - rampBox.Location.Y;
                Height -= margin;
                return margin;
            } 
        }
        
        /// <summary>
        /// Setting Flow moves keyboard focus to flowBox; other values are only stored.
        /// </summary>
        public CoreISMFlowForm.Input DefaultInput
        {
            set 
            {
                defaultInput = value;
                switch (defaultInput) 
                {
                case CoreISMFlowForm.Input.Flow:
                    ActiveControl = flowBox;          
                    break;
                }
            }

            get 
            {
                return defaultInput;
            }
        }
        
        /// <summary>
        /// Returns None while flowBox is in error or blank (see HasError), and OK otherwise.
        /// </summary>
        public DialogResult ValidateFlow() 
        {
            return (HasError) ? DialogResult.None : DialogResult.OK;
        }

        #region Properties for external clients.
        
        /// <summary>
        /// Flow, FlowRampString and MaxPressureString exchange culture-invariant text, which OnOk
        /// parses with InvariantInfo.
        /// </summary>
        public string Flow
        {
            get {return flowBox.InvariantText;}
            set {flowBox.InvariantText = value;}
        }
        
        public string FlowRampString
        {
            get {return rampBox.InvariantText;}
            set {rampBox.InvariantText = value;}
        }
        
        public string MaxPressureString
        {
            get {return maxPressureBox.InvariantText;}
            set {maxPressureBox.InvariantText = value;}
        }
        
        public int ActiveField 
        {
            get 
            {
                // Both paths report Flow, whichever control has focus.
                if (flowBox.Focused) return (int)CoreISMFlowForm.Input.Flow;          
                return (int)CoreISMFlowForm.Input.Flow;          
            }

            set 
            {
                switch ((CoreISMFlowForm.Input)value) 
                {
                    case CoreISMFlowForm.Input.Flow:
                        flowBox.Focus();
                        break;
                }
            }
        }
        #endregion
        
        /// <summary>
        /// Does nothing when iRemote or the status XML is null. Otherwise the flow text comes from
        /// TargetFlowRate. Valve A counts as present only if the config reports more than one
        /// position and the status position is not 255. For example, 4 positions with position 2
        /// fills the dropdown with the prefix plus 1 to 4 and selects index 1, because the valve is
        /// 1-based and the dropdown is 0-based. Convert.ToInt32 throws FormatException on
        /// non-numeric element text.
        /// </summary>
        public void Establish()
        {						
            if (iRemote != null)	
            {
                string pumpStatusXml = iRemote.PumpStatusXml;

                if (pumpStatusXml != null)
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.LoadXml(pumpStatusXml);
                    XmlNode commandNode = xmlDoc.DocumentElement;                    

		            Flow = commandNode["TargetFlowRate"].InnerText;						
                    
                    if (WantsRampAndPressure) {
                        float ramp = iRemote.FlowRampRate;
                        float maxPressure = iRemote.HighPressureLimit;
		                FlowRampString = ramp.ToString("F2", AcquityResources.numericFormat);
		                string format = "F" + Globals.PressurePrecision.ToString();
		                MaxPressureString = maxPressure.ToString(format, AcquityResources.numericFormat);
                    }

		            string pumpConfig = iRemote.PumpConfig;

		            if (pumpConfig != null)
		            {
			            XmlDocument pumpConfigDoc = new XmlDocument();
			            pumpConfigDoc.LoadXml(pumpConfig);

			            XmlNode pumpConfigNode = pumpConfigDoc.DocumentElement;

			            int numPos = System.Convert.ToInt32(pumpConfigNode["SolventSelectionValveAPositionCount"].InnerText);
			            int vpos = System.Convert.ToInt32(commandNode["SolventSelectionValveAPosition"].InnerText);

			            hasSolventSelectionValveA = (numPos > 1 && vpos != 255);

			            if (hasSolventSelectionValveA) 
			            {
				            //fill 'combobox' with solvent list
				            for(int i = 1 ; i <= numPos ; ++i)
					            solventSelectA.Items.Add(Resources.GetString("SolventAPrefix")+i);
				
				            solventSelectA.SelectedIndex = System.Convert.ToInt32(commandNode["SolventSelectionValveAPosition"].InnerText) - 1;
				            solventSelectA.Show();
                            consoleLabel6.Show();
			            }
			            else
			            {
				            solventSelectA.Hide();
                            consoleLabel6.Hide();
			            }
		            }
		            else
		            {
			            hasSolventSelectionValveA = false;			
			            solventSelectA.Hide();
		            }		
                }
            }
	    }

        public bool HasBlank { get { return flowBox.IsBlank; } }

        /// <summary>
        /// True when flowBox reports an error or is blank. With no error, a non-blank box sets
        /// error to true, so the property returns false; a blank box leaves error false and returns
        /// true.
        /// </summary>
        public bool HasError 
        { 
           get 
           {
               bool error = false;
               if (!flowBox.HasError)
               {
                   error = ! flowBox.IsBlank;
               }
               return ! error;
           }
        }

        /// <summary>
        /// Selects the whole flow text so typing replaces it.
        /// </summary>
        public void OnActivate()
        {
            Focus();
            flowBox.SelectAll();
            flowBox.Focus();
        }
        public void OnCancel()
        {
        }
        public void OnDeactivate()
        {
        }

        /// <summary>
        /// Sends the flow as 100 percent A with 0 for B, C and D. It then rereads the status and
        /// moves valve A only when the selected 1-based position differs from the reported one,
        /// which avoids a redundant command. It returns true whatever the inputs.
        /// </summary>
        public bool OnOk()
        {
            bool error = false;
            if (WantsRampAndPressure) {}

            if (!error)
            {
                float flow      = Convert.ToSingle(Flow,           NumberFormatInfo.InvariantInfo);
                float pctA      = 100f;
                float pctB      = 0f;
                float pctC      = 0f;
                float pctD      = 0f;
                // The ramp and pressure strings hold their designer defaults ("0.00" and "0")
                // unless Establish or a caller replaced them. They still parse and reach SetFlow.
                float flowRamp  = Convert.ToSingle(FlowRampString, NumberFormatInfo.InvariantInfo);
                float presLimit = Convert.ToSingle(MaxPressureString, NumberFormatInfo.InvariantInfo);
                iRemote.SetFlow(flow, pctA, pctB, pctC, pctD, flowRamp, presLimit);
                string statusXml = iRemote.PumpStatusXml;
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(statusXml);
                XmlNode commandNode = xmlDoc.DocumentElement;

		        if (hasSolventSelectionValveA) 
                {
			        int pos = Convert.ToInt32(commandNode["SolventSelectionValveAPosition"].InnerText);
			        if (solventSelectA.SelectedIndex + 1 != pos) iRemote.SetSolventSelectionValvePosition (ISM_SOLVENTS.ISM_SOLVENT_A, solventSelectA.SelectedIndex + 1); 
		        }
            }

            return true;
        }

        /// <summary>
        /// Writes the flow with three decimals using AcquityResources.NumericFormat, the same
        /// format Retrieve parses with, so values round-trip. The valve position is 1-based, so
        /// position 3 selects index 2.
        /// </summary>
        public void Apply(ISMStartupParameters settings)
        {  
            flowBox.Text = settings.finalFlowRate.ToString("F3", AcquityResources.NumericFormat);
        	if (hasSolventSelectionValveA)  
			    solventSelectA.SelectedIndex = settings.solventSelectionValveAPosition - 1;

            if (WantsRampAndPressure){}
            else
            {
                rampBox.Enabled = false;
                maxPressureBox.Enabled = false;
                            
            }
        }

        /// <summary>
        /// Reads back what Apply wrote. Valve A gets the 1-based dropdown position, or 0 when no
        /// valve A is present; valves B to D always get 0.
        /// </summary>
        public void Retrieve(ISMStartupParameters settings)
        {
            settings.finalFlowRate	= Convert.ToSingle(flowBox.Text, AcquityResources.NumericFormat);
            settings.finalPercentA	= 100f;
            settings.finalPercentB	= 0f;
            settings.finalPercentC	= 0f;
            settings.finalPercentD	= 0f;
            settings.solventSelectionValveAPosition = hasSolventSelectionValveA ? solventSelectA.SelectedIndex + 1 : 0;
            settings.solventSelectionValveBPosition = 0;
            settings.solventSelectionValveCPosition = 0;
            settings.solventSelectionValveDPosition = 0;
            
            if (WantsRampAndPressure) {}
	    }

        /// <summary>
        /// The as cast yields null for any other instrument type, so Establish then skips all
        /// loading.
        /// </summary>
        public IInstrumentBase2 Remote
        {
            get {return iRemote;}
            set 
            {
                iRemote = value as IRemoteISM;
                Establish();
            }
        }        

        /// <summary>
        /// Builds a SetFlowParameters command with culture-invariant numbers. SolventA is the
        /// dropdown index plus 1, so an empty selection (index -1) yields 0. The pressure branch
        /// scales the limit by PressureConversionFactor and truncates it toward zero, so 123.9
        /// becomes 123.
        /// </summary>
        public string Xml
        {
            get 
            {
                int solventA			= solventSelectA.SelectedIndex + 1;
                int solventB			= 0;
                int solventC			= 0;
                int solventD			= 0;
                float flow				= Convert.ToSingle(flowBox.Text, AcquityResources.NumericFormat);
                float pctA				= 100f;
                float pctB				= 0f;
                float pctC				= 0f;
                float pctD				= 0f;
                string commandString	= null;

                if (WantsRampAndPressure) {
                    float flowRamp		= Convert.ToSingle(rampBox.InvariantText, NumberFormatInfo.InvariantInfo);
                    float presLimit		= Convert.ToSingle(maxPressureBox.InvariantText, NumberFormatInfo.InvariantInfo);
                    presLimit			/= (float)ElveZa.Globals.PressureConversionFactor;
                    commandString		= 
                        "<SetFlowParameters role=\"" + Remote.RoleID + "\"><FlowRate>" + flow.ToString(NumberFormatInfo.InvariantInfo) +	
                        "</FlowRate><CompositionA>" + pctA.ToString(NumberFormatInfo.InvariantInfo) + "</CompositionA>" +
                        "<CompositionB>" + pctB.ToString(NumberFormatInfo.InvariantInfo) + "</CompositionB><CompositionC>" +
                        pctC.ToString(NumberFormatInfo.InvariantInfo) + "</CompositionC><CompositionD>" +  pctD.ToString(NumberFormatInfo.InvariantInfo) +
                        "</CompositionD><SolventA>" +
                        solventA.ToString() + "</SolventA><SolventB>" + solventB.ToString() + "</SolventB>" + "<SolventC>" + solventC.ToString() +
                        "</SolventC><SolventD>" +  solventD.ToString() + "</SolventD>" + "<FlowRamp>" + flowRamp.ToString(NumberFormatInfo.InvariantInfo) +
                        "</FlowRamp><MaxPressure>" +  ((int) presLimit).ToString() + "</MaxPressure></SetFlowParameters>";
                }
                else {
                    commandString		= 
                        "<SetFlowParameters role=\"" + Remote.RoleID + "\"><FlowRate>" + flow.ToString(NumberFormatInfo.InvariantInfo) +	
                        "</FlowRate><CompositionA>" + pctA.ToString(NumberFormatInfo.InvariantInfo) + "</CompositionA>" +
                        "<CompositionB>" + pctB.ToString(NumberFormatInfo.InvariantInfo) + "</CompositionB><CompositionC>" +
                        pctC.ToString(NumberFormatInfo.InvariantInfo) + "</CompositionC><CompositionD>" +  pctD.ToString(NumberFormatInfo.InvariantInfo) +
                        "</CompositionD><SolventA>" +
                        solventA.ToString() + "</SolventA><SolventB>" + solventB.ToString() + "</SolventB>" + "<SolventC>" + solventC.ToString() +
                        "</SolventC><SolventD>" +  solventD.ToString() + "</SolventD></SetFlowParameters>";
                }
                return commandString;
            }
        }

        public bool Modified
	    {
		    get {return modified;}
		    set	{modified = value;}
	    }

        public bool IgnoreModified	
        {
		    set {ignoreModified = value;}
	    }
	
	    /// <summary>
	    /// Handler for flowBox text changes and durationChoice selection changes. Modified is only
	    /// cleared through its setter.
	    /// </summary>
	    private void SetModified(object sender, System.EventArgs e)
	    {
		    if (!ignoreModified)
		    {
                Modified = true;
		    }	    
	    }


        /// <summary>
        /// Swaps the pressure row for the duration row. The duration controls take over the
        /// pressure controls' positions, so both rows occupy the same space on the form.
        /// </summary>
        public bool ColumnCatalogMode
	    {
            get {return columnCatalogMode;}
            set 
            {
                columnCatalogMode = value;
                maxPressureLabel.Visible = !columnCatalogMode;
                maxPressureBox.Visible = !columnCatalogMode;
                maxPressureUnits.Visible = !columnCatalogMode;
                durationChoice.Visible = columnCatalogMode;
                durationBox.Visible = columnCatalogMode;
                durationUnits.Visible = columnCatalogMode;

                if (columnCatalogMode)
                {
                    durationChoice.Location = maxPressureLabel.Location;
                    durationBox.Location = maxPressureBox.Location;
                    durationUnits.Location = maxPressureUnits.Location;
                }
            }
	    }
	
        /// <summary>
        /// A new array on each read, so changes made by a caller do not carry over. The order is A,
        /// B, C and D.
        /// </summary>
        public float [] Composition
        {
            get
            {
                float[] composition = new float[4];
                composition[0] = 100.0f;
                composition[1] = 0f;
                composition[2] = 0f;
                composition[3] = 0f;
                return composition;
            }
        }  
      
        /// <summary>
        /// Numeric counterparts of the string properties; they read and write each box's Value
        /// instead of its text.
        /// </summary>
        public float FlowRamp       { get {return rampBox.Value;}        set {rampBox.Value = value;} }
        public float FlowRate       { get {return flowBox.Value;}        set {flowBox.Value = value;} }
        public float MaxPressure    { get {return maxPressureBox.Value;} set {maxPressureBox.Value = value;} }

        public float Duration       { get {return durationBox.Value;}    set {durationBox.Value = value;} }
        
        public bool	ReadOnly 
        {
            get {return readOnly;}
            // Refreshes the editable controls at once through OnEnabledChanged, except in design
            // mode.
            set {readOnly = value;
                if (!IsDesignMode) OnEnabledChanged(null);
            }
        }

        public void BeginEdit() { }
        public void EndEdit()   { }
       
        #region Control management.
        private bool PctAEditable {get{ return true;}}

        /// <summary>
        /// Reapplies ReadOnly whenever Enabled changes, because the base call alone does not update
        /// these child controls. The ramp and pressure boxes are skipped here, so their designer
        /// ReadOnly setting stays in place.
        /// </summary>
        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            solventSelectA.Enabled = !ReadOnly;
            flowBox.ReadOnly = ReadOnly;
            if (WantsRampAndPressure) 
            {    
                rampBox.ReadOnly = ReadOnly;
                maxPressureBox.ReadOnly = ReadOnly;
            }
            durationBox.ReadOnly = readOnly;
            Invalidate();
        }
        #endregion Control management.

        private void FlowControl_Load(object sender, EventArgs e)
        {
        
        }

        private void durationChoice_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetModified(sender, e);
        }
                      
        #region Windows Form Designer generated code
        /// <summary>
        /// Disposes the designer container, which owns imageList1, before the base class releases
        /// the child controls.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        
        /// <summary>
        /// Designer layout: flowBox accepts 0 to 2 with three decimals. The ramp, pressure and
        /// duration boxes start read-only, and durationChoice gets three resource-backed items.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CoreISMFlowControl));
            this.flowBox = new ElveZa.ConsoleTextBox();            
            this.consoleLabel1 = new ElveZa.ConsoleLabel();
            this.consoleLabel2 = new ElveZa.ConsoleLabel();
            this.consoleLabel6 = new ElveZa.ConsoleLabel();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.solventSelectA = new ElveZa.ConsoleDropdown();
            this.flowRampLabel = new ElveZa.ConsoleLabel();
            this.rampBox = new I145_ConsoleTextBox2();
            this.flowRampUnits = new ElveZa.ConsoleLabel();
            this.maxPressureLabel = new ElveZa.ConsoleLabel();
            this.maxPressureBox = new I145_ConsoleTextBox2();
            this.maxPressureUnits = new ElveZa.ConsoleLabel();
            this.durationChoice = new ElveZa.ConsoleDropdown();
            this.durationBox = new I145_ConsoleTextBox2();
            this.durationUnits = new ElveZa.ConsoleLabel();
            ((System.ComponentModel.ISupportInitialize)(this.flowBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.solventSelectA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.flowRampLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rampBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.flowRampUnits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxPressureLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxPressureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxPressureUnits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.durationChoice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.durationBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.durationUnits)).BeginInit();
            this.SuspendLayout();
            // 
            // flowBox
            // 
            this.flowBox.BackColor = System.Drawing.Color.White;
            this.flowBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.flowBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Data;
            this.flowBox.ConsoleFontStyle = ElveZa.FontStyleType.CaptionTall;
            this.flowBox.DecimalPlaces = 3;
            this.flowBox.Exclusive = false;
            resources.ApplyResources(this.flowBox, "flowBox");
            this.flowBox.ForeColor = System.Drawing.Color.Navy;
            this.flowBox.HasError = false;
            this.flowBox.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.Offline;
            this.flowBox.InvariantText = "0.000";
            this.flowBox.Maximum = 2F;
            this.flowBox.Minimum = 0F;
            this.flowBox.Name = "flowBox";
            this.flowBox.OffIsZero = false;
            this.flowBox.Offline = true;
            this.flowBox.ToolTip = "";
            this.flowBox.ValidationElement = null;
            this.flowBox.ValidationSchema = null;
            this.flowBox.ValidationXPath = null;
            this.flowBox.Value = 0F;
            // 
            // consoleLabel1
            // 
            this.consoleLabel1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.consoleLabel1.ConsoleBackStyle = ElveZa.BackgroundStyleType.Pale;
            this.consoleLabel1.ConsoleFontStyle = ElveZa.FontStyleType.CaptionTall;
            this.consoleLabel1.DecimalPlaces = -1;
            this.consoleLabel1.Exclusive = false;
            resources.ApplyResources(this.consoleLabel1, "consoleLabel1");
            this.consoleLabel1.ForeColor = System.Drawing.Color.Navy;
            this.consoleLabel1.Name = "consoleLabel1";
            this.consoleLabel1.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Normal;
            this.consoleLabel1.Offline = false;
            this.consoleLabel1.WordWrap = false;
            // 
            // consoleLabel2
            // 
            this.consoleLabel2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.consoleLabel2.ConsoleBackStyle = ElveZa.BackgroundStyleType.Pale;
            this.consoleLabel2.ConsoleFontStyle = ElveZa.FontStyleType.Body;
            this.consoleLabel2.DecimalPlaces = -1;
            this.consoleLabel2.Exclusive = false;
            resources.ApplyResources(this.consoleLabel2, "consoleLabel2");
            this.consoleLabel2.ForeColor = System.Drawing.Color.Navy;
            this.consoleLabel2.Name = "consoleLabel2";
            this.consoleLabel2.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Normal;
            this.consoleLabel2.Offline = false;
            this.consoleLabel2.WordWrap = false;
            // 
            // consoleLabel6
            // 
            this.consoleLabel6.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.consoleLabel6.ConsoleBackStyle = ElveZa.BackgroundStyleType.Pale;
            this.consoleLabel6.ConsoleFontStyle = ElveZa.FontStyleType.Body;
            this.consoleLabel6.DecimalPlaces = -1;
            this.consoleLabel6.Exclusive = false;
            resources.ApplyResources(this.consoleLabel6, "consoleLabel6");
            this.consoleLabel6.ForeColor = System.Drawing.Color.Navy;
            this.consoleLabel6.ImageList = this.imageList1;
            this.consoleLabel6.Name = "consoleLabel6";
            this.consoleLabel6.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Normal;
            this.consoleLabel6.Offline = false;
            this.consoleLabel6.WordWrap = false;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "");
            this.imageList1.Images.SetKeyName(1, "");
            this.imageList1.Images.SetKeyName(2, "");
            // 
            // solventSelectA
            // 
            this.solventSelectA.BackColor = System.Drawing.Color.White;
            this.solventSelectA.ConsoleBackStyle = ElveZa.BackgroundStyleType.Data;
            this.solventSelectA.ConsoleFontStyle = ElveZa.FontStyleType.CaptionTall;
            this.solventSelectA.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.solventSelectA.Exclusive = false;
            resources.ApplyResources(this.solventSelectA, "solventSelectA");
            this.solventSelectA.ForeColor = System.Drawing.Color.Navy;
            this.solventSelectA.HasError = false;
            this.solventSelectA.Name = "solventSelectA";
            this.solventSelectA.Offline = false;
            this.solventSelectA.ToolTip = "";
            // 
            // flowRampLabel
            // 
            this.flowRampLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.flowRampLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Pale;
            this.flowRampLabel.ConsoleFontStyle = ElveZa.FontStyleType.Body;
            this.flowRampLabel.DecimalPlaces = -1;
            this.flowRampLabel.Exclusive = false;
            resources.ApplyResources(this.flowRampLabel, "flowRampLabel");
            this.flowRampLabel.ForeColor = System.Drawing.Color.Navy;
            this.flowRampLabel.Name = "flowRampLabel";
            this.flowRampLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Normal;
            this.flowRampLabel.Offline = false;
            this.flowRampLabel.WordWrap = false;
            // 
            // rampBox
            // 
            this.rampBox.BackColor = System.Drawing.Color.LightGray;
            this.rampBox.DecimalPlaces = 2;
            this.rampBox.Exclusive = false;
            resources.ApplyResources(this.rampBox, "rampBox");
            this.rampBox.HasError = false;
            this.rampBox.InvariantText = "0.00";
            this.rampBox.Maximum = 30F;
            this.rampBox.Minimum = 0.01F;
            this.rampBox.Name = "rampBox";
            this.rampBox.OffIsZero = false;
            this.rampBox.Offline = false;
            this.rampBox.ReadOnly = true;
            this.rampBox.ToolTip = "";
            this.rampBox.Value = 0F;
            // 
            // flowRampUnits
            // 
            this.flowRampUnits.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.flowRampUnits.ConsoleBackStyle = ElveZa.BackgroundStyleType.Pale;
            this.flowRampUnits.ConsoleFontStyle = ElveZa.FontStyleType.CaptionTall;
            this.flowRampUnits.DecimalPlaces = -1;
            this.flowRampUnits.Exclusive = false;
            resources.ApplyResources(this.flowRampUnits, "flowRampUnits");
            this.flowRampUnits.ForeColor = System.Drawing.Color.Navy;
            this.flowRampUnits.Name = "flowRampUnits";
            this.flowRampUnits.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Normal;
            this.flowRampUnits.Offline = false;
            this.flowRampUnits.WordWrap = false;
            // 
            // maxPressureLabel
            // 
            this.maxPressureLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.maxPressureLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Pale;
            this.maxPressureLabel.ConsoleFontStyle = ElveZa.FontStyleType.Body;
            this.maxPressureLabel.DecimalPlaces = -1;
            this.maxPressureLabel.Exclusive = false;
            resources.ApplyResources(this.maxPressureLabel, "maxPressureLabel");
            this.maxPressureLabel.ForeColor = System.Drawing.Color.Navy;
            this.maxPressureLabel.Name = "maxPressureLabel";
            this.maxPressureLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Normal;
            this.maxPressureLabel.Offline = false;
            this.maxPressureLabel.WordWrap = false;
            // 
            // maxPressureBox
            // 
            this.maxPressureBox.BackColor = System.Drawing.Color.LightGray;
            this.maxPressureBox.DecimalPlaces = 0;
            this.maxPressureBox.Exclusive = false;
            resources.ApplyResources(this.maxPressureBox, "maxPressureBox");
            this.maxPressureBox.HasError = false;
            this.maxPressureBox.InvariantText = "0";
            this.maxPressureBox.Maximum = 15000F;
            this.maxPressureBox.Minimum = 0F;
            this.maxPressureBox.Name = "maxPressureBox";
            this.maxPressureBox.OffIsZero = false;
            this.maxPressureBox.Offline = false;
            this.maxPressureBox.ReadOnly = true;
            this.maxPressureBox.ToolTip = "";
            this.maxPressureBox.Value = 0F;
            // 
            // maxPressureUnits
            // 
            this.maxPressureUnits.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.maxPressureUnits.ConsoleBackStyle = ElveZa.BackgroundStyleType.Pale;
            this.maxPressureUnits.ConsoleFontStyle = ElveZa.FontStyleType.CaptionTall;
            this.maxPressureUnits.DecimalPlaces = -1;
            this.maxPressureUnits.Exclusive = false;
            resources.ApplyResources(this.maxPressureUnits, "maxPressureUnits");
            this.maxPressureUnits.ForeColor = System.Drawing.Color.Navy;
            this.maxPressureUnits.Name = "maxPressureUnits";
            this.maxPressureUnits.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Normal;
            this.maxPressureUnits.Offline = false;
            this.maxPressureUnits.WordWrap = false;
            // 
            // durationChoice
            // 
            this.durationChoice.BackColor = System.Drawing.Color.White;
            this.durationChoice.ConsoleBackStyle = ElveZa.BackgroundStyleType.Data;
            this.durationChoice.ConsoleFontStyle = ElveZa.FontStyleType.CaptionTall;
            this.durationChoice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.durationChoice.Exclusive = false;
            resources.ApplyResources(this.durationChoice, "durationChoice");
            this.durationChoice.ForeColor = System.Drawing.Color.Navy;
            this.durationChoice.FormattingEnabled = true;
            this.durationChoice.HasError = false;
            this.durationChoice.Items.AddRange(new object[] {
            resources.GetString("durationChoice.Items"),
            resources.GetString("durationChoice.Items1"),
            resources.GetString("durationChoice.Items2")});
            this.durationChoice.Name = "durationChoice";
            this.durationChoice.Offline = false;
            this.durationChoice.ToolTip = "";
            this.durationChoice.SelectedIndexChanged += new System.EventHandler(this.durationChoice_SelectedIndexChanged);
            // 
            // durationBox
            // 
            this.durationBox.BackColor = System.Drawing.Color.LightGray;
            this.durationBox.Exclusive = false;
            resources.ApplyResources(this.durationBox, "durationBox");
            this.durationBox.HasError = false;
            this.durationBox.InvariantText = "0.0";
            this.durationBox.Maximum = 15000F;
            this.durationBox.Minimum = 0F;
            this.durationBox.Name = "durationBox";
            this.durationBox.OffIsZero = false;
            this.durationBox.Offline = false;
            this.durationBox.ReadOnly = true;
            this.durationBox.ToolTip = "";
            this.durationBox.Value = 0F;
            // 
            // durationUnits
            // 
            this.durationUnits.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.durationUnits.ConsoleBackStyle = ElveZa.BackgroundStyleType.Pale;
            this.durationUnits.ConsoleFontStyle = ElveZa.FontStyleType.CaptionTall;
            this.durationUnits.DecimalPlaces = -1;
            this.durationUnits.Exclusive = false;
            resources.ApplyResources(this.durationUnits, "durationUnits");
            this.durationUnits.ForeColor = System.Drawing.Color.Navy;
            this.durationUnits.Name = "durationUnits";
            this.durationUnits.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Normal;
            this.durationUnits.Offline = false;
            this.durationUnits.WordWrap = false;
            // 
            // CoreISMFlowControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.durationUnits);
            this.Controls.Add(this.durationChoice);
            this.Controls.Add(this.solventSelectA);
            this.Controls.Add(this.flowBox);
            this.Controls.Add(this.maxPressureUnits);
            this.Controls.Add(this.flowRampUnits);
            this.Controls.Add(this.consoleLabel1);
            this.Controls.Add(this.durationBox);
            this.Controls.Add(this.maxPressureBox);
            this.Controls.Add(this.rampBox);
            this.Controls.Add(this.maxPressureLabel);
            this.Controls.Add(this.consoleLabel2);
            this.Controls.Add(this.flowRampLabel);
            this.Controls.Add(this.consoleLabel6);
            this.Name = "CoreISMFlowControl";
            this.Load += new System.EventHandler(this.FlowControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.flowBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.solventSelectA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.flowRampLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rampBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.flowRampUnits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxPressureLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxPressureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxPressureUnits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.durationChoice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.durationBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.durationUnits)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
   
        System.ComponentModel.IContainer		components = null;

        private ConsoleTextBox				    flowBox;
	    /// <summary>
	    /// Ramp and pressure boxes are read through FlowRampString, MaxPressureString, FlowRamp and
	    /// MaxPressure even while hidden.
	    /// </summary>
	    private I145_ConsoleTextBox2		        rampBox;
	    private I145_ConsoleTextBox2		        maxPressureBox;
	    private ConsoleLabel					    consoleLabel1;
        private ConsoleLabel					    consoleLabel2;
        private ConsoleLabel					    consoleLabel6;        
	    private ImageList	imageList1;
        /// <summary>
        /// Public and filled at run time by Establish; its items are replaced only by appending.
        /// </summary>
        public ConsoleDropdown solventSelectA;
        private ConsoleLabel    flowRampLabel;
        private ConsoleLabel    flowRampUnits;
        private ConsoleLabel    maxPressureLabel;
        private ConsoleLabel    maxPressureUnits;
        private ElveZa.ConsoleDropdown durationChoice;
        private I145_ConsoleTextBox2 durationBox;
        private ElveZa.ConsoleLabel durationUnits;
    }
}
