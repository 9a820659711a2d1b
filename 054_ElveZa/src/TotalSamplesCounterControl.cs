namespace ElveZa
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Data;

	using ElveZa.Remote;

	/// <summary>
	/// The total samples Counter control.
	/// </summary>
	public class TotalSamplesCounterControl : System.Windows.Forms.UserControl, ICounterControl
	{
        #region Windows Form Generated Code
        
        /// <summary> 
		/// Required designer variable.
		/// </summary>
		private ElveZa.ConsoleLabel consoleLabel1;
		private MaintenanceCounterControl sampleCounter;
		private Microsoft.Samples.LocalizationFilter localizationFilter1;
		private IRemoteSM iRemoteSM;
        
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Initializes a new instance of TotalSamplesCounterControl.
		/// </summary>
		public TotalSamplesCounterControl()
		{
			// Leaves iRemoteSM null, so a control built this way must be given the report through
			// UpdateControl(string).
			try
			{
				InitializeComponent();
				sampleCounter.Units = Resources.GetString("Units_Samples");
			}
			catch
			{
			}

		}

		/// <summary>
		/// Initializes a new instance of TotalSamplesCounterControl.
		/// </summary>
		public TotalSamplesCounterControl(IRemoteSM iRemote)
		{
			// Any exception here is swallowed, so construction always completes; if the units
			// lookup fails, Units keeps the empty string set in InitializeComponent.
			try
			{
				iRemoteSM = iRemote;
				InitializeComponent();
				sampleCounter.Units = Resources.GetString("Units_Samples");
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TotalSamplesCounterControl));
            this.consoleLabel1 = new ElveZa.ConsoleLabel();
            this.sampleCounter = new ElveZa.MaintenanceCounterControl();
            this.localizationFilter1 = new Microsoft.Samples.LocalizationFilter();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sampleCounter)).BeginInit();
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
            // sampleCounter
            // 
            this.sampleCounter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.sampleCounter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.sampleCounter.ConsoleBackStyle = ElveZa.BackgroundStyleType.EtchedSlateGray;
            this.sampleCounter.ConsoleFontStyle = ElveZa.FontStyleType.CourierNewGreen4;
            this.sampleCounter.Cursor = System.Windows.Forms.Cursors.Default;
            this.sampleCounter.DecimalPlaces = 0;
            this.sampleCounter.Exclusive = false;
            this.sampleCounter.Font = new System.Drawing.Font("Trebuchet MS", 8.25F);
            this.sampleCounter.ForeColor = System.Drawing.Color.Navy;
            resources.ApplyResources(this.sampleCounter, "sampleCounter");
            this.sampleCounter.Name = "sampleCounter";
            this.sampleCounter.Offline = false;
            this.sampleCounter.TabIndex = 136;
            this.sampleCounter.Threshold = 0D;
            this.sampleCounter.Units = "";
            this.sampleCounter.Value = 0D;
            // 
            // TotalSamplesCounterControl
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.Controls.Add(this.consoleLabel1);
            this.Controls.Add(this.sampleCounter);
            this.Name = "TotalSamplesCounterControl";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sampleCounter)).EndInit();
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
          
				// TotalSamples must be a direct child of the root element, or the indexer returns
				// null and this throws. Its text must be a whole number within Int32 range, e.g.
				// "1500" shows 1500.
				sampleCounter.Value = Convert.ToInt32(customScanInstance["TotalSamples"].InnerText.ToString());
			}
		}

		/// <summary>
		/// Gets/sets the counter value of this control.
		/// </summary>
		public double CounterValue
		{
			get
			{
				return sampleCounter.Value;
			}
			set
			{
				sampleCounter.Value = value;
			}
		}

		/// <summary>
		/// Gets or sets threshold.
		/// </summary>
		public double Threshold
		{
			get
			{
				return sampleCounter.Threshold;
			}
			set
			{
				sampleCounter.Threshold = value;
			}
		}

		/// <summary>
		/// Makes the counter control "Short version" by setting the anchor and locations to acceptable settings.
		/// </summary>
		public void ShortMode(int width)
		{
			// Dropping the Right anchor before the width change below keeps the counter from being
			// stretched.
			this.sampleCounter.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
			this.sampleCounter.Location = new System.Drawing.Point(35,0);
			System.Drawing.Point tmpCounterPoint = this.sampleCounter.Location;
			// Places the caption just right of the counter, level with its digit area: Width 120
			// and CounterY 6 put it at (155, 6).
			tmpCounterPoint.Y = this.sampleCounter.Location.Y + this.sampleCounter.CounterY;
			tmpCounterPoint.X += this.sampleCounter.Width;
			this.consoleLabel1.Location = tmpCounterPoint;
			this.consoleLabel1.Height = this.sampleCounter.CounterHeight;
			this.consoleLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

			this.Width = width;
			this.Height = this.sampleCounter.Height;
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
				return sampleCounter.Units;
			}
		}

		/// <summary>
		/// Returns the MaintenanceCounterControl control.
		/// </summary>
		public MaintenanceCounterControl InnerControl
		{
			get
			{
				return sampleCounter;
			}
		}

		#endregion
        #endregion
    }
}
