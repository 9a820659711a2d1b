namespace ElveZa
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Data;

	using ElveZa.Remote;

	/// <summary>
	/// The total sample sets Counter control.
	/// </summary>
	public class TotalSampleSetsCounterControl : System.Windows.Forms.UserControl, ICounterControl
	{
        #region Windows Form Generated Code
        
        /// <summary> 
		/// Required designer variable.
		/// </summary>
		private ElveZa.ConsoleLabel consoleLabel1;
		private MaintenanceCounterControl queueCounter;
		private Microsoft.Samples.LocalizationFilter localizationFilter1;
		private IRemoteSM iRemoteSM;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Initializes a new instance of TotalSampleSetsCounterControl.
		/// </summary>
		public TotalSampleSetsCounterControl()
		{
			// Leaves iRemoteSM null, so a control built this way must be given the report through
			// UpdateControl(string).
			try
			{
				InitializeComponent();
				queueCounter.Units = Resources.GetString("Units_SampleSets");
			}
			catch
			{
			}

		}

		/// <summary>
		/// Initializes a new instance of TotalSampleSetsCounterControl.
		/// </summary>
		/// <param name="iRemote">IRemoteSM</param>
		public TotalSampleSetsCounterControl(IRemoteSM iRemote)
		{
			// Any exception here is swallowed, so construction always completes; if the units
			// lookup fails, Units keeps the empty string set in InitializeComponent.
			try
			{
				iRemoteSM = iRemote;
				InitializeComponent();
				queueCounter.Units = Resources.GetString("Units_SampleSets");
			}
			catch
			{
			}
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TotalSampleSetsCounterControl));
            this.consoleLabel1 = new ElveZa.ConsoleLabel();
            this.queueCounter = new ElveZa.MaintenanceCounterControl();
            this.localizationFilter1 = new Microsoft.Samples.LocalizationFilter();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.queueCounter)).BeginInit();
            this.SuspendLayout();
            // 
            // consoleLabel1
            // 
            this.consoleLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel1.ConsoleBackStyle = ElveZa.BackgroundStyleType.EtchedSlateGray;
            this.consoleLabel1.ConsoleFontStyle = ElveZa.FontStyleType.BoldTiminsNewRomanBLACK;
            this.consoleLabel1.DecimalPlaces = -1;
            this.consoleLabel1.Exclusive = false;
            this.consoleLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.consoleLabel1.ForeColor = System.Drawing.Color.SlateGray;
            this.consoleLabel1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.consoleLabel1, "consoleLabel1");
            this.consoleLabel1.Name = "consoleLabel1";
            this.consoleLabel1.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.NoFormat;
            this.consoleLabel1.Offline = false;
            this.consoleLabel1.TabIndex = 137;
            this.consoleLabel1.WordWrap = false;
            // 
            // queueCounter
            // 
            this.queueCounter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.queueCounter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.queueCounter.ConsoleBackStyle = ElveZa.BackgroundStyleType.EtchedSlateGray;
            this.queueCounter.ConsoleFontStyle = ElveZa.FontStyleType.CourierNewGreen4;
            this.queueCounter.Cursor = System.Windows.Forms.Cursors.Default;
            this.queueCounter.DecimalPlaces = 0;
            this.queueCounter.Exclusive = false;
            this.queueCounter.Font = new System.Drawing.Font("Trebuchet MS", 8.25F);
            this.queueCounter.ForeColor = System.Drawing.Color.Navy;
            resources.ApplyResources(this.queueCounter, "queueCounter");
            this.queueCounter.Name = "queueCounter";
            this.queueCounter.Offline = false;
            this.queueCounter.TabIndex = 136;
            this.queueCounter.Threshold = 0D;
            this.queueCounter.Units = "";
            this.queueCounter.Value = 0D;
            // 
            // TotalSampleSetsCounterControl
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.Controls.Add(this.consoleLabel1);
            this.Controls.Add(this.queueCounter);
            this.Name = "TotalSampleSetsCounterControl";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.queueCounter)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

        #region ICounterControl Members

		/// <summary>
		/// Returns handle to this user control.
		/// </summary>
		public UserControl CounterControl
		{
			get
			{
				return this;
			}
		}

		/// <summary>
		/// Updates the control
		/// </summary>
		public void UpdateControl()
		{
			// The object passed to the constructor must also implement IRemoteSmartColumn, or this
			// cast throws.
			string tempSummaryXml = ((IRemoteSmartColumn)iRemoteSM).SmartColumnSummaryData;
			UpdateControl(tempSummaryXml);
		}

		/// <summary>
		/// Updates the control, using when explicitly passing the Smart Column status XML, as in Mockup.
		/// </summary>
		/// <param name="statusXml"></param>
		public void UpdateControl(string statusXml)
		{
			// A null or empty report leaves the displayed count unchanged.
			if (!string.IsNullOrEmpty(statusXml))
			{
				System.Xml.XmlDocument customScanDoc = new System.Xml.XmlDocument();
				// With no resolver, external DTDs and entities named in the report are not
				// fetched.
				customScanDoc.XmlResolver = null;
				customScanDoc.LoadXml(statusXml);
				System.Xml.XmlNode customScanInstance = customScanDoc.DocumentElement;
          
				// The sample set count comes from TotalQueues, a direct child of the root element;
				// if it is missing the indexer returns null and this throws. Its text must be a
				// whole number within Int32 range, e.g. "42" shows 42.
				queueCounter.Value = Convert.ToInt32(customScanInstance["TotalQueues"].InnerText.ToString());
			}
		}

		/// <summary>
		/// Gets/sets the counter value of this control.
		/// </summary>
		public double CounterValue
		{
			get
			{
				return queueCounter.Value;
			}
			set
			{
				queueCounter.Value = value;
			}
		}

		/// <summary>
		/// Gets or sets threshold.
		/// </summary>
		public double Threshold
		{
			get
			{
				return queueCounter.Threshold;
			}
			set
			{
				queueCounter.Threshold = value;
			}
		}

		/// <summary>
		/// Makes the counter control "Short version" by setting the anchor and locations to acceptable settings.
		/// </summary>
		public void ShortMode(int width)
		{
			// Dropping the Right anchor before the width change below keeps the counter from being
			// stretched.
			this.queueCounter.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
			this.queueCounter.Location = new System.Drawing.Point(35,0);
			System.Drawing.Point tmpCounterPoint = this.queueCounter.Location;
			// Places the caption just right of the counter, level with its digit area: Width 120
			// and CounterY 6 put it at (155, 6).
			tmpCounterPoint.Y = this.queueCounter.Location.Y + this.queueCounter.CounterY;
			tmpCounterPoint.X += this.queueCounter.Width;
			this.consoleLabel1.Location = tmpCounterPoint;
			this.consoleLabel1.Height = this.queueCounter.CounterHeight;
			this.consoleLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

			this.Width = width;
			this.Height = this.queueCounter.Height;
		}

		/// <summary>
		/// Returns the text caption of the control.
		/// </summary>
		public string Caption
		{
			get
			{
				return consoleLabel1.Text;
			}
		}


		/// <summary>
		/// Returns the units text of the control.
		/// </summary>
		public string Units
		{
			get
			{
				return queueCounter.Units;
			}
		}

		/// <summary>
		/// Returns the MaintenanceCounterControl control.
		/// </summary>
		public MaintenanceCounterControl InnerControl
		{
			get
			{
				return queueCounter;
			}
		}

		#endregion
        #endregion
    }
}
