/*
 * Shows a dialog for choosing which of up to six solvent lines to prime and how many minutes each
 * prime lasts. The constructor that takes a remote loads earlier choices from a registry key built
 * from the instrument type and remote name. It then reads the valve position count from the
 * remote's pump configuration XML, which decides which check boxes are shown and labelled. Each
 * check box change or time edit recomputes the displayed total duration and enables Start only
 * while some line is checked. Start copies the visible selections into the array, saves them under
 * the same key and closes with OK, after which callers read PrimeA and MinutesPerPrime.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Xml;

using ElveZa;
using ElveZa.Remote;

namespace MisaFen
{
	/// <summary>
	/// Summary description for WetPrimeForm.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible( false )]
	public class CoreISMWetPrimeForm : System.Windows.Forms.Form
	{
		private ElveZa.ConsoleLabel label3;
		private ElveZa.ConsoleLabel label4;
		private ElveZa.ConsoleTextBox time;
		private ElveZa.ConsoleButton startStopButton;
		private ElveZa.ConsoleButton closeButton;
		private ElveZa.ConsoleCheckBox primeA1;
		private Microsoft.Samples.LocalizationFilter localizationFilter1;
		private ElveZa.ConsoleCheckBox primeA6;
		private ElveZa.ConsoleCheckBox primeA5;
		private ElveZa.ConsoleCheckBox primeA4;
		private ElveZa.ConsoleCheckBox primeA3;
		private ElveZa.ConsoleCheckBox primeA2;

		private string remoteName = "";
		/// <summary>
		/// Index i holds line A(i+1). All entries default to true, so every line counts as selected
		/// when nothing was saved.
		/// </summary>
		private bool[] primeA = { true, true, true, true, true, true };
		/// <summary>
		/// Set from the registry, refreshed from the time box on every selection or time change,
		/// and taken again when Start is clicked.
		/// </summary>
		private float minutesPerPrime = 0;
		private float totalPrimeTime = 0;
		/// <summary>
		/// Number of solvent valve positions reported by the pump configuration. It decides how
		/// many check boxes appear, and it stays 0 when the parameterless constructor is used.
		/// </summary>
		private int solventSelectionValveAPositionCount;

		private String filename;
		private String keyword;
		private ElveZa.ConsoleLabel consoleLabel1;
		private ElveZa.ConsoleLabel primedurationinfo;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public CoreISMWetPrimeForm()
		{
			try
			{

			InitializeComponent();
			time.ToolTip=MisaFen.Resources.GetString( "Tooltip_PrimeTime" );
			ElveZa.ConsoleStyles.ChangeBackground( this, ElveZa.BackgroundStyleType.PropertyPage );
			}
			catch(System.Exception ex)
			{
			}
		}

		public CoreISMWetPrimeForm( IRemoteISM iRemote )
		{
			try
			{

			InitializeComponent();
			time.ToolTip=MisaFen.Resources.GetString( "Tooltip_PrimeTime" );
			ElveZa.ConsoleStyles.ChangeBackground( this, ElveZa.BackgroundStyleType.PropertyPage );

			remoteName = iRemote.Name;

			//Load the previously selected solvent lines and prime duration
			//Load the value for Prime Time from the registry
			IdentityInfo driverIden = Identity.Info();
			String instrKeyName = String.Format(@"Software\Talrelor\Instruments\{0}\Configurations\{1}",
				driverIden.InstrumentType, remoteName);
			// The key is opened for reading only, so a user without write access to LocalMachine
			// still gets the stored values; an absent key keeps the defaults (every line, the
			// designer's 2 minutes). The same path is built again when saving, so the two paths
			// must match.
			using ( RegistryKey instrSubKey = Registry.LocalMachine.OpenSubKey( instrKeyName ) )
			{
				if ( instrSubKey != null )
				{   
					// Each missing value defaults to 1 (selected). The int cast expects the DWORD
					// values that startStop_Click writes.
					primeA[ 0 ] = ((int)instrSubKey.GetValue("PrimeA1", 1)==1)? true:false;
					primeA[ 1 ] = ((int)instrSubKey.GetValue("PrimeA2", 1)==1)? true:false;
					primeA[ 2 ] = ((int)instrSubKey.GetValue("PrimeA3", 1)==1)? true:false;
					primeA[ 3 ] = ((int)instrSubKey.GetValue("PrimeA4", 1)==1)? true:false;
					primeA[ 4 ] = ((int)instrSubKey.GetValue("PrimeA5", 1)==1)? true:false;
					primeA[ 5 ] = ((int)instrSubKey.GetValue("PrimeA6", 1)==1)? true:false;
					// PrimeTime is stored as a string and parsed here with the current culture, so
					// for example "2.5" gives 2.5 minutes.
					minutesPerPrime = (float)Convert.ToDouble( (string)instrSubKey.GetValue("PrimeTime", "2") );
					
					// Only reached when the key exists; otherwise the time box keeps its designer
					// value of 2.
					time.Value = minutesPerPrime;
				}
			}

			string pumpConfigStr = iRemote.PumpConfig;
			XmlDocument pumpConfigDoc = new XmlDocument();
			// With no resolver, loading the configuration fetches no external DTDs or entities.
			pumpConfigDoc.XmlResolver = null;
			pumpConfigDoc.LoadXml( pumpConfigStr );
			XmlNode pumpConfigNode = pumpConfigDoc.DocumentElement;

			// If this element is missing, the exception goes to the outer catch and none of the
			// check box setup below runs.
			solventSelectionValveAPositionCount = Convert.ToInt32( pumpConfigNode["SolventSelectionValveAPositionCount"].InnerText );

			// With a count of N, boxes 1..N are shown and labelled; for example, N = 4 shows A1–A4
			// and hides A5 and A6. Below 2 there is a single line, so no choice is offered.
			if( solventSelectionValveAPositionCount < 2 )
			{
				primeA1.Hide();
				primeA2.Hide();
			}
			else
			{
				primeA1.Text = MisaFen.Resources.GetString( "Solvent1Prefix" );
				primeA2.Text = MisaFen.Resources.GetString( "Solvent2Prefix" );
			}
			if( solventSelectionValveAPositionCount < 3 )
				primeA3.Hide();
			else
				primeA3.Text = MisaFen.Resources.GetString( "Solvent3Prefix" );
			if( solventSelectionValveAPositionCount < 4 )
				primeA4.Hide();
			else
				primeA4.Text = MisaFen.Resources.GetString( "Solvent4Prefix" );
			if( solventSelectionValveAPositionCount < 5 )
				primeA5.Hide();
			else
				primeA5.Text = MisaFen.Resources.GetString( "Solvent5Prefix" );
			if( solventSelectionValveAPositionCount < 6 )
				primeA6.Hide();
			else
				primeA6.Text = MisaFen.Resources.GetString( "Solvent6Prefix" );

			// set the check boxes
			primeA1.Checked = solventSelectionValveAPositionCount < 2 ||  primeA[0];
			// Boxes are only ever set to true here, so a line saved as unselected keeps whatever
			// state the box already has.
			if( solventSelectionValveAPositionCount >= 2 && primeA[1] ) primeA2.Checked = true;
			if( solventSelectionValveAPositionCount >= 3 && primeA[2] ) primeA3.Checked = true;
			if( solventSelectionValveAPositionCount >= 4 && primeA[3] ) primeA4.Checked = true;
			if( solventSelectionValveAPositionCount >= 5 && primeA[4] ) primeA5.Checked = true;
			if( solventSelectionValveAPositionCount >= 6 && primeA[5] ) primeA6.Checked = true;
		    }
		    catch(System.Exception ex)
		    {
		    }
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			try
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
			catch(System.Exception ex)
			{
			}
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CoreISMWetPrimeForm));
			this.label3 = new ElveZa.ConsoleLabel();
			this.time = new ElveZa.ConsoleTextBox();
			this.label4 = new ElveZa.ConsoleLabel();
			this.startStopButton = new ElveZa.ConsoleButton();
			this.closeButton = new ElveZa.ConsoleButton();
			this.primeA1 = new ElveZa.ConsoleCheckBox();
			this.primeA6 = new ElveZa.ConsoleCheckBox();
			this.primeA5 = new ElveZa.ConsoleCheckBox();
			this.primeA4 = new ElveZa.ConsoleCheckBox();
			this.primeA3 = new ElveZa.ConsoleCheckBox();
			this.primeA2 = new ElveZa.ConsoleCheckBox();
			this.localizationFilter1 = new Microsoft.Samples.LocalizationFilter();
			this.consoleLabel1 = new ElveZa.ConsoleLabel();
			this.primedurationinfo = new ElveZa.ConsoleLabel();
			((System.ComponentModel.ISupportInitialize)(this.label3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.time)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.label4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.startStopButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.closeButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.primeA1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.primeA6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.primeA5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.primeA4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.primeA3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.primeA2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.primedurationinfo)).BeginInit();
			this.SuspendLayout();
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.label3.ConsoleBackStyle = ElveZa.BackgroundStyleType.PropertyPage;
			this.label3.ConsoleFontStyle = ElveZa.FontStyleType.LabelFontNoUL;
			this.label3.DecimalPlaces = -1;
			this.label3.Exclusive = false;
			this.label3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.label3.ForeColor = System.Drawing.Color.Navy;
			this.label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			this.label3.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FloatNumber;
			this.label3.Offline = false;
			this.label3.TabIndex = 3;
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label3.WordWrap = false;
			// 
			// time
			// 
			this.time.BackColor = System.Drawing.Color.White;
			this.time.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.time.ConsoleBackStyle = ElveZa.BackgroundStyleType.ObjectConfigurationFieldBackground;
			this.time.ConsoleFontStyle = ElveZa.FontStyleType.ObjectConfigurationField;
			this.time.Exclusive = false;
			this.time.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.time.ForeColor = System.Drawing.Color.Navy;
			this.time.HasError = false;
			this.time.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.InitializeOnEdit;
			this.time.InvariantText = "2.0";
			resources.ApplyResources(this.time, "time");
			this.time.Maximum = 60F;
			this.time.Minimum = 0.1F;
			this.time.Name = "time";
			this.time.OffIsZero = false;
			this.time.Offline = true;
			this.time.TabIndex = 2;
			this.time.ToolTip = "";
			this.time.ValidationElement = "";
			this.time.ValidationSchema = "";
			this.time.ValidationXPath = null;
			this.time.Value = 2F;
			this.time.TextChanged += new System.EventHandler(this.SolventLines_CheckedChanged);
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.label4.ConsoleBackStyle = ElveZa.BackgroundStyleType.PropertyPage;
			this.label4.ConsoleFontStyle = ElveZa.FontStyleType.LabelFontNoUL;
			this.label4.DecimalPlaces = -1;
			this.label4.Exclusive = false;
			this.label4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.label4.ForeColor = System.Drawing.Color.Navy;
			this.label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			this.label4.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FloatNumber;
			this.label4.Offline = false;
			this.label4.TabIndex = 1;
			this.label4.WordWrap = false;
			// 
			// startStopButton
			// 
			this.startStopButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.startStopButton.BackColor = System.Drawing.Color.GreenYellow;
			this.startStopButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.MenuButton;
			this.startStopButton.ConsoleFontStyle = ElveZa.FontStyleType.ButtonFont;
			this.startStopButton.Exclusive = false;
			this.startStopButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.startStopButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.startStopButton.ForeColor = System.Drawing.Color.Black;
			this.startStopButton.HasError = false;
			this.startStopButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.startStopButton, "startStopButton");
			this.startStopButton.Name = "startStopButton";
			this.startStopButton.Offline = false;
			this.startStopButton.TabIndex = 4;
			this.startStopButton.ToolTip = "";
			this.startStopButton.UseVisualStyleBackColor = false;
			this.startStopButton.Click += new System.EventHandler(this.startStop_Click);
			// 
			// closeButton
			// 
			this.closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.closeButton.BackColor = System.Drawing.Color.GreenYellow;
			this.closeButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.MenuButton;
			this.closeButton.ConsoleFontStyle = ElveZa.FontStyleType.ButtonFont;
			this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.closeButton.Exclusive = false;
			this.closeButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.closeButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.closeButton.ForeColor = System.Drawing.Color.Black;
			this.closeButton.HasError = false;
			this.closeButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.closeButton, "closeButton");
			this.closeButton.Name = "closeButton";
			this.closeButton.Offline = false;
			this.closeButton.TabIndex = 5;
			this.closeButton.ToolTip = "";
			this.closeButton.UseVisualStyleBackColor = false;
			this.closeButton.Click += new System.EventHandler(this.close_Click);
			// 
			// primeA1
			// 
			this.primeA1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.primeA1.ConsoleBackStyle = ElveZa.BackgroundStyleType.PropertyPage;
			this.primeA1.ConsoleFontStyle = ElveZa.FontStyleType.ObjectConfigurationField;
			this.primeA1.Exclusive = false;
			this.primeA1.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.primeA1.ForeColor = System.Drawing.Color.Navy;
			this.primeA1.HasError = false;
			this.primeA1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.primeA1, "primeA1");
			this.primeA1.Name = "primeA1";
			this.primeA1.Offline = false;
			this.primeA1.TabIndex = 0;
			this.primeA1.ToolTip = "";
			this.primeA1.UseVisualStyleBackColor = false;
			this.primeA1.CheckedChanged += new System.EventHandler(this.SolventLines_CheckedChanged);
			// 
			// primeA6
			// 
			this.primeA6.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.primeA6.ConsoleBackStyle = ElveZa.BackgroundStyleType.PropertyPage;
			this.primeA6.ConsoleFontStyle = ElveZa.FontStyleType.ObjectConfigurationField;
			this.primeA6.Exclusive = false;
			this.primeA6.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.primeA6.ForeColor = System.Drawing.Color.Navy;
			this.primeA6.HasError = false;
			this.primeA6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.primeA6, "primeA6");
			this.primeA6.Name = "primeA6";
			this.primeA6.Offline = false;
			this.primeA6.TabIndex = 9;
			this.primeA6.ToolTip = "";
			this.primeA6.UseVisualStyleBackColor = false;
			this.primeA6.CheckedChanged += new System.EventHandler(this.SolventLines_CheckedChanged);
			// 
			// primeA5
			// 
			this.primeA5.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.primeA5.ConsoleBackStyle = ElveZa.BackgroundStyleType.PropertyPage;
			this.primeA5.ConsoleFontStyle = ElveZa.FontStyleType.ObjectConfigurationField;
			this.primeA5.Exclusive = false;
			this.primeA5.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.primeA5.ForeColor = System.Drawing.Color.Navy;
			this.primeA5.HasError = false;
			this.primeA5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.primeA5, "primeA5");
			this.primeA5.Name = "primeA5";
			this.primeA5.Offline = false;
			this.primeA5.TabIndex = 8;
			this.primeA5.ToolTip = "";
			this.primeA5.UseVisualStyleBackColor = false;
			this.primeA5.CheckedChanged += new System.EventHandler(this.SolventLines_CheckedChanged);
			// 
			// primeA4
			// 
			this.primeA4.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.primeA4.ConsoleBackStyle = ElveZa.BackgroundStyleType.PropertyPage;
			this.primeA4.ConsoleFontStyle = ElveZa.FontStyleType.ObjectConfigurationField;
			this.primeA4.Exclusive = false;
			this.primeA4.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.primeA4.ForeColor = System.Drawing.Color.Navy;
			this.primeA4.HasError = false;
			this.primeA4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.primeA4, "primeA4");
			this.primeA4.Name = "primeA4";
			this.primeA4.Offline = false;
			this.primeA4.TabIndex = 7;
			this.primeA4.ToolTip = "";
			this.primeA4.UseVisualStyleBackColor = false;
			this.primeA4.CheckedChanged += new System.EventHandler(this.SolventLines_CheckedChanged);
			// 
			// primeA3
			// 
			this.primeA3.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.primeA3.ConsoleBackStyle = ElveZa.BackgroundStyleType.PropertyPage;
			this.primeA3.ConsoleFontStyle = ElveZa.FontStyleType.ObjectConfigurationField;
			this.primeA3.Exclusive = false;
			this.primeA3.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.primeA3.ForeColor = System.Drawing.Color.Navy;
			this.primeA3.HasError = false;
			this.primeA3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.primeA3, "primeA3");
			this.primeA3.Name = "primeA3";
			this.primeA3.Offline = false;
			this.primeA3.TabIndex = 6;
			this.primeA3.ToolTip = "";
			this.primeA3.UseVisualStyleBackColor = false;
			this.primeA3.CheckedChanged += new System.EventHandler(this.SolventLines_CheckedChanged);
			// 
			// primeA2
			// 
			this.primeA2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.primeA2.ConsoleBackStyle = ElveZa.BackgroundStyleType.PropertyPage;
			this.primeA2.ConsoleFontStyle = ElveZa.FontStyleType.ObjectConfigurationField;
			this.primeA2.Exclusive = false;
			this.primeA2.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.primeA2.ForeColor = System.Drawing.Color.Navy;
			this.primeA2.HasError = false;
			this.primeA2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.primeA2, "primeA2");
			this.primeA2.Name = "primeA2";
			this.primeA2.Offline = false;
			this.primeA2.TabIndex = 5;
			this.primeA2.ToolTip = "";
			this.primeA2.UseVisualStyleBackColor = false;
			this.primeA2.CheckedChanged += new System.EventHandler(this.SolventLines_CheckedChanged);
			// 
			// consoleLabel1
			// 
			this.consoleLabel1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.consoleLabel1.ConsoleBackStyle = ElveZa.BackgroundStyleType.PropertyPage;
			this.consoleLabel1.ConsoleFontStyle = ElveZa.FontStyleType.LabelFontNoUL;
			this.consoleLabel1.DecimalPlaces = -1;
			this.consoleLabel1.Exclusive = false;
			this.consoleLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.consoleLabel1.ForeColor = System.Drawing.Color.Navy;
			this.consoleLabel1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.consoleLabel1, "consoleLabel1");
			this.consoleLabel1.Name = "consoleLabel1";
			this.consoleLabel1.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FloatNumber;
			this.consoleLabel1.Offline = false;
			this.consoleLabel1.TabIndex = 10;
			this.consoleLabel1.WordWrap = false;
			// 
			// primedurationinfo
			// 
			this.primedurationinfo.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.primedurationinfo.ConsoleBackStyle = ElveZa.BackgroundStyleType.PropertyPage;
			this.primedurationinfo.ConsoleFontStyle = ElveZa.FontStyleType.LabelFontNoUL;
			this.primedurationinfo.DecimalPlaces = -1;
			this.primedurationinfo.Exclusive = false;
			this.primedurationinfo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.primedurationinfo.ForeColor = System.Drawing.Color.Navy;
			this.primedurationinfo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.primedurationinfo, "primedurationinfo");
			this.primedurationinfo.Name = "primedurationinfo";
			this.primedurationinfo.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FloatNumber;
			this.primedurationinfo.Offline = false;
			this.primedurationinfo.TabIndex = 11;
			this.primedurationinfo.WordWrap = false;
			// 
			// CoreISMWetPrimeForm
			// 
			this.AcceptButton = this.startStopButton;
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.CancelButton = this.closeButton;
			this.ClientSize = new System.Drawing.Size(519, 157);
			this.ControlBox = false;
			this.Controls.Add(this.primedurationinfo);
			this.Controls.Add(this.consoleLabel1);
			this.Controls.Add(this.primeA6);
			this.Controls.Add(this.primeA5);
			this.Controls.Add(this.primeA4);
			this.Controls.Add(this.closeButton);
			this.Controls.Add(this.primeA3);
			this.Controls.Add(this.startStopButton);
			this.Controls.Add(this.primeA2);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.primeA1);
			this.Controls.Add(this.time);
			this.Controls.Add(this.label4);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CoreISMWetPrimeForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			resources.ApplyResources(this, "$this");
			this.TopMost = true;
			this.Activated += new System.EventHandler(this.WetPrimeForm_Activated);
			this.Deactivate += new System.EventHandler(this.WetPrimeForm_Deactivate);
			((System.ComponentModel.ISupportInitialize)(this.label3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.time)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.label4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.startStopButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.closeButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.primeA1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.primeA6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.primeA5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.primeA4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.primeA3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.primeA2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.primedurationinfo)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void startStop_Click(object sender, System.EventArgs e)
			{
			// When there is only one line, it is always recorded as selected. A hidden box counts
			// as unselected even if it is checked.
			primeA[ 0 ] = ( solventSelectionValveAPositionCount < 2 ||
				( primeA1.Visible && primeA1.Checked ) );
			primeA[ 1 ] = ( primeA2.Visible && primeA2.Checked );
			primeA[ 2 ] = ( primeA3.Visible && primeA3.Checked );
			primeA[ 3 ] = ( primeA4.Visible && primeA4.Checked );
			primeA[ 4 ] = ( primeA5.Visible && primeA5.Checked );
			primeA[ 5 ] = ( primeA6.Visible && primeA6.Checked );
			minutesPerPrime = time.Value;

            //Store the current selection status in Registry
			IdentityInfo driverIden = Identity.Info();
			// This must build the same path the constructor reads, or saved choices won't be found
			// next time.
			String instrKeyName = String.Format(@"Software\Talrelor\Instruments\{0}\Configurations\{1}",
				driverIden.InstrumentType, remoteName);
			try
			{
			// CreateSubKey opens the key or creates it, which needs write access. If access is
			// denied the settings are not saved, but the dialog still closes with OK and PrimeA
			// holds this session's choice.
			using ( RegistryKey instrSubKey = Registry.LocalMachine.CreateSubKey( instrKeyName ) )
			{
				if ( instrSubKey != null )
				{
					instrSubKey.SetValue("PrimeA1",(primeA[0])? 1:0);
					instrSubKey.SetValue("PrimeA2",(primeA[1])? 1:0);
					instrSubKey.SetValue("PrimeA3",(primeA[2])? 1:0);
					instrSubKey.SetValue("PrimeA4",(primeA[3])? 1:0);
					instrSubKey.SetValue("PrimeA5",(primeA[4])? 1:0);
					instrSubKey.SetValue("PrimeA6",(primeA[5])? 1:0);
					instrSubKey.SetValue("PrimeTime",	Convert.ToString(minutesPerPrime));
				}
			}
			}
			catch( UnauthorizedAccessException )
			{
			}
			catch( System.Security.SecurityException )
			{
			}

			DialogResult = DialogResult.OK;
			Close();
		}
		
		private void close_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void WetPrimeForm_Activated(object sender, System.EventArgs e)
		{
			// Runs on every activation. With fewer than two positions it shrinks the form and
			// hides all six check boxes and both duration labels, leaving the time box and the
			// buttons.
			if( solventSelectionValveAPositionCount < 2 )
			{
				this.Size = new Size( 360, 158 );
				primeA1.Hide();
				primeA2.Hide();
				primeA3.Hide();
				primeA4.Hide();
				primeA5.Hide();
				primeA6.Hide();
				consoleLabel1.Hide();
				primedurationinfo.Hide();
			}
			//set the name of the Help method from nautilus.file
			F1HelpFilter.GetHelpID(ref filename, ref keyword );
			//set the name of the help file and anchor of this page from the name of this page to overrdide what is in nautilus.file
			F1HelpFilter.SetHelpID(this, BRADERELGlobals.HelpFile, "/Preparing_the_Isocratic_Solvent_Manager/priming_chromatographic_solvents.htm" );
		}

		/// <summary>
		/// Restores the help identifiers that the Activated handler captured with GetHelpID, so
		/// Activated must run before this.
		/// </summary>
		private void WetPrimeForm_Deactivate(object sender, System.EventArgs e)
		{
			//reset the desired help main method name in nautilus after this page is deactivated
			F1HelpFilter.SetPreviousHelpID(filename, keyword );
		}

		public float MinutesPerPrime
		{
			get
			{
				return minutesPerPrime;
			}
		}

		private void SolventLines_CheckedChanged(object sender, System.EventArgs e)
		{
            // Start stays disabled while no box is checked. In the single-line case the hidden A1
            // is checked, so Start stays enabled.
            if( !primeA1.Checked && !primeA2.Checked && !primeA3.Checked &&
					!primeA4.Checked && !primeA5.Checked && !primeA6.Checked)
                startStopButton.Enabled = false;
            else
                startStopButton.Enabled = true;
			// The total is minutes per prime times the number of checked boxes; for example, 2.5
			// minutes with three boxes checked gives 7.5. Visibility is not tested here.
			totalPrimeTime = 0;
			minutesPerPrime = time.Value;
			if (primeA1.Checked)
				totalPrimeTime += minutesPerPrime;
			if (primeA2.Checked)
				totalPrimeTime += minutesPerPrime;
			if (primeA3.Checked)
				totalPrimeTime += minutesPerPrime;	
			if (primeA4.Checked)
				totalPrimeTime += minutesPerPrime;		
			if (primeA5.Checked)
				totalPrimeTime += minutesPerPrime;		
			if (primeA6.Checked)
				totalPrimeTime += minutesPerPrime;			
			primedurationinfo.Text = String.Format( MisaFen.Resources.GetString("WetPrimeForm_DurationInfo"), totalPrimeTime );
		}

		public bool[] PrimeA
		{
			get
			{
				// Returns the field itself, so callers see and share later changes made by
				// startStop_Click.
				return primeA;
			}
		}
	}
}
