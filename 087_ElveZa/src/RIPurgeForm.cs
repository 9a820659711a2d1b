#region Using Directives

using System;
using System.ComponentModel;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using Talrelor.Controls;
using ElveZa.Remote;
using ElveZa;
using System.Xml;
using Microsoft.Samples;

#endregion

namespace ElveZa
{
	/// <summary>
	/// Dialog for purging the flow cell of the RI detector.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class RIPurgeForm : DiagDialogBaseClass
	{
		private ConsoleButton startStopButton;
		private Talrelor.Controls.CounterControl runtimeCounter;
		private ConsoleLabel runtimeLabel;
		private ConsoleButton closeButton;
		private ConsoleLabel functionState;
		private string filename;
		private string keyword;
		private ConsoleLabel durationUnits;
		private ConsoleTextBox time;
		private ConsoleLabel durationLabel;
		private ConsoleButton hiddenButton;
		private LocalizationFilter localizationFilter1;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private IRemoteRI iRemoteRI = null;
#if CONSOLE_RI
		ElveZa.V140.IdentityInfo identityInfo = ElveZa.V140.Identity.Info();
#else
		IdentityInfo identityInfo = Identity.Info();
#endif

		public RIPurgeForm()
		{
			try
			{
				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}	

		/// <summary>
		/// Any exception here is swallowed, so a null iRemote leaves the dialog without instrument
		/// bindings rather than failing to open.
		/// </summary>
		public RIPurgeForm(IRemoteRI iRemote)
		{
			try
			{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Replaces the designer's fixed "min" with the localized unit string.
			runtimeCounter.Units = Resources.GetString("Units_Minutes");
			iRemoteRI = iRemote;
			
			StartStopButton = startStopButton;
			// The base class gets the invisible OK button as its close button; the visible
			// closeButton is only wired as the form's CancelButton.
			CloseButton = hiddenButton;
			FunctionStateLabel = functionState;
			RuntimeCounter = runtimeCounter;
			InstrIdentifier = iRemoteRI.RIName;
			FunctionName = AcquityResources.GetICSEnumeration(null, "tFunction", "Fid_Purge_1004");
			}
			catch(Exception )
			{

			}
		} 

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof (RIPurgeForm));
			startStopButton = new ConsoleButton();
			closeButton = new ConsoleButton();
			runtimeCounter = new Talrelor.Controls.CounterControl();
			runtimeLabel = new ConsoleLabel();
			functionState = new ConsoleLabel();
			localizationFilter1 = new Microsoft.Samples.LocalizationFilter();
			durationUnits = new ConsoleLabel();
			time = new ConsoleTextBox();
			durationLabel = new ConsoleLabel();
			hiddenButton = new ConsoleButton();
			((System.ComponentModel.ISupportInitialize)(startStopButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(closeButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(runtimeCounter)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(runtimeLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(functionState)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(durationUnits)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(time)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(durationLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(hiddenButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// startStopButton
			// 
			this.startStopButton.BackColor = System.Drawing.Color.GreenYellow;
			this.startStopButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Plain;
			this.startStopButton.ConsoleFontStyle = ElveZa.FontStyleType.BoldTrebuchet;
			this.startStopButton.Exclusive = false;
			this.startStopButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.startStopButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.startStopButton.ForeColor = System.Drawing.Color.Black;
			this.startStopButton.HasError = false;
			this.startStopButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.startStopButton, "startStopButton");
			this.startStopButton.Name = "startStopButton";
			this.startStopButton.Offline = false;
			this.startStopButton.TabIndex = 5;
			this.startStopButton.ToolTip = "";
			this.startStopButton.UseVisualStyleBackColor = false;
			// 
			// closeButton
			// 
			this.closeButton.BackColor = System.Drawing.Color.GreenYellow;
			this.closeButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Plain;
			this.closeButton.ConsoleFontStyle = ElveZa.FontStyleType.BoldTrebuchet;
			this.closeButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.closeButton.Exclusive = false;
			this.closeButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.closeButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.closeButton.ForeColor = System.Drawing.Color.Black;
			this.closeButton.HasError = false;
			this.closeButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.closeButton, "closeButton");
			this.closeButton.Name = "closeButton";
			this.closeButton.Offline = false;
			this.closeButton.TabIndex = 4;
			this.closeButton.ToolTip = "";
			this.closeButton.UseVisualStyleBackColor = false;
			// 
			// runtimeCounter
			// 
			this.runtimeCounter.AboveSetPointFillColor = System.Drawing.Color.Green;
			this.runtimeCounter.AboveWarningPointFillColor = System.Drawing.Color.Green;
			this.runtimeCounter.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.runtimeCounter.BackFillColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.runtimeCounter.BelowSetFillColor = System.Drawing.Color.Green;
			this.runtimeCounter.ConsoleBackStyle = ElveZa.BackgroundStyleType.Gradient;
			this.runtimeCounter.ConsoleFontStyle = ElveZa.FontStyleType.BoldTrebuchet;
			this.runtimeCounter.CounterHeight = 20;
			this.runtimeCounter.CounterY = 1;
			this.runtimeCounter.DecimalPlaces = 1;
			this.runtimeCounter.EnableThumbDragging = true;
			this.runtimeCounter.EnableWarningPoint = false;
			this.runtimeCounter.Exclusive = false;
			this.runtimeCounter.Font = new System.Drawing.Font("Trebuchet MS", 8.25F);
			this.runtimeCounter.ForeColor = System.Drawing.Color.Navy;
			resources.ApplyResources(this.runtimeCounter, "runtimeCounter");
			this.runtimeCounter.Maximum = 100;
			this.runtimeCounter.Minimum = 0;
			this.runtimeCounter.Name = "runtimeCounter";
			this.runtimeCounter.Offline = false;
			this.runtimeCounter.SetPoint = 100;
			this.runtimeCounter.ShowExtents = true;
			this.runtimeCounter.ShowMaximum = true;
			this.runtimeCounter.ShowSetPointLine = true;
			this.runtimeCounter.ShowTickMarks = false;
			this.runtimeCounter.ShowWarningPointLine = false;
			this.runtimeCounter.TabIndex = 5;
			this.runtimeCounter.Text = null;
			this.runtimeCounter.Unbounded = true;
			this.runtimeCounter.Units = "min";
			this.runtimeCounter.Value = 0.0;
			this.runtimeCounter.WarningPoint = 90;
			// 
			// runtimeLabel
			// 
			this.runtimeLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.runtimeLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Gradient;
			this.runtimeLabel.ConsoleFontStyle = ElveZa.FontStyleType.BoldTahoma;
			this.runtimeLabel.DecimalPlaces = -1;
			this.runtimeLabel.Exclusive = false;
			this.runtimeLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.runtimeLabel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(95)), ((System.Byte)(110)));
			this.runtimeLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.runtimeLabel, "runtimeLabel");
			this.runtimeLabel.Name = "runtimeLabel";
			this.runtimeLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.None;
			this.runtimeLabel.Offline = false;
			this.runtimeLabel.TabIndex = 6;
			this.runtimeLabel.WordWrap = false;
			// 
			// functionState
			// 
			this.functionState.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.functionState.ConsoleBackStyle = ElveZa.BackgroundStyleType.Gradient;
			this.functionState.ConsoleFontStyle = ElveZa.FontStyleType.BoldArial;
			this.functionState.DecimalPlaces = -1;
			this.functionState.Exclusive = false;
			this.functionState.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.functionState.ForeColor = System.Drawing.Color.Navy;
			this.functionState.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.functionState, "functionState");
			this.functionState.Name = "functionState";
			this.functionState.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.None;
			this.functionState.Offline = false;
			this.functionState.TabIndex = 23;
			this.functionState.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.functionState.WordWrap = false;
			// 
			// durationUnits
			// 
			this.durationUnits.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.durationUnits.ConsoleBackStyle = ElveZa.BackgroundStyleType.Gradient;
			this.durationUnits.ConsoleFontStyle = ElveZa.FontStyleType.BoldTahoma;
			this.durationUnits.DecimalPlaces = -1;
			this.durationUnits.Exclusive = false;
			this.durationUnits.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.durationUnits.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(95)), ((System.Byte)(110)));
			this.durationUnits.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.durationUnits, "durationUnits");
			this.durationUnits.Name = "durationUnits";
			this.durationUnits.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.None;
			this.durationUnits.Offline = false;
			this.durationUnits.TabIndex = 29;
			this.durationUnits.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.durationUnits.WordWrap = false;
			// 
			// time
			// 
			this.time.BackColor = System.Drawing.Color.White;
			this.time.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.time.ConsoleBackStyle = ElveZa.BackgroundStyleType.Sunken;
			this.time.ConsoleFontStyle = ElveZa.FontStyleType.Arial;
			this.time.DecimalPlaces = 0;
			this.time.Exclusive = false;
			this.time.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.time.ForeColor = System.Drawing.Color.Navy;
			this.time.HasError = false;
			this.time.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.UserModifiableValue;
			this.time.InvariantText = "5";
			resources.ApplyResources(this.time, "time");
			this.time.Maximum = 1000F;
			this.time.Minimum = 1F;
			this.time.Name = "time";
			this.time.OffIsZero = false;
			this.time.Offline = true;
			this.time.TabIndex = 28;
			this.time.ToolTip = "";
			this.time.ValidationElement = "";
			this.time.ValidationSchema = "";
			this.time.ValidationXPath = null;
			this.time.Value = 5F;
			// 
			// durationLabel
			// 
			this.durationLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.durationLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Gradient;
			this.durationLabel.ConsoleFontStyle = ElveZa.FontStyleType.BoldTahoma;
			this.durationLabel.DecimalPlaces = -1;
			this.durationLabel.Exclusive = false;
			this.durationLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.durationLabel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(95)), ((System.Byte)(110)));
			this.durationLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.durationLabel, "durationLabel");
			this.durationLabel.Name = "durationLabel";
			this.durationLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.None;
			this.durationLabel.Offline = false;
			this.durationLabel.TabIndex = 27;
			this.durationLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.durationLabel.WordWrap = false;
			// 
			// hiddenButton
			// 
			this.hiddenButton.BackColor = System.Drawing.Color.GreenYellow;
			this.hiddenButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Plain;
			this.hiddenButton.ConsoleFontStyle = ElveZa.FontStyleType.BoldTrebuchet;
			this.hiddenButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.hiddenButton.Exclusive = false;
			this.hiddenButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.hiddenButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.hiddenButton.ForeColor = System.Drawing.Color.Black;
			this.hiddenButton.HasError = false;
			this.hiddenButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.hiddenButton, "hiddenButton");
			this.hiddenButton.Name = "hiddenButton";
			this.hiddenButton.Offline = false;
			this.hiddenButton.TabIndex = 30;
			this.hiddenButton.ToolTip = "";
			this.hiddenButton.UseVisualStyleBackColor = false;
			this.hiddenButton.Visible = false;
			// 
			// RIPurgeForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.CancelButton = this.closeButton;
			this.ClientSize = new System.Drawing.Size(482, 200);
			this.Controls.Add(this.hiddenButton);
			this.Controls.Add(this.durationUnits);
			this.Controls.Add(this.time);
			this.Controls.Add(this.durationLabel);
			this.Controls.Add(this.functionState);
			this.Controls.Add(this.closeButton);
			this.Controls.Add(this.runtimeCounter);
			this.Controls.Add(this.runtimeLabel);
			this.Controls.Add(this.startStopButton);
			this.Name = "RIPurgeForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			resources.ApplyResources(this, "$this");
			this.Deactivate += new System.EventHandler(this.OnRIPurgeForm_Deactivate);
			this.Load += new System.EventHandler(this.RIPurgeForm_Load);
			this.Activated += new System.EventHandler(this.OnRIPurgeForm_Activated);
			((System.ComponentModel.ISupportInitialize)(startStopButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(closeButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(runtimeCounter)).EndInit();
			((System.ComponentModel.ISupportInitialize)(runtimeLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(functionState)).EndInit();
			((System.ComponentModel.ISupportInitialize)(durationUnits)).EndInit();
			((System.ComponentModel.ISupportInitialize)(time)).EndInit();
			((System.ComponentModel.ISupportInitialize)(durationLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(hiddenButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		protected override void Dispose( bool disposing )
		{
			try
			{
				if( disposing )
				{
					if(components != null)
					{
						components.Dispose();
					}
				}
				base.Dispose( disposing );
			}
			catch(Exception)
			{
			}
		}

		protected override bool Start()
		{
			// A time outside 1 to 1000 minutes, or unparseable text, flags HasError; returning
			// false keeps the purge from starting.
			if(time.HasError)
				return false;
			else
			{
				iRemoteRI.StartPurge(time.Value);
				return true;
			}
		}

		protected override void InstrumentAbort()
		{
			iRemoteRI.StopPurge();
		}

		protected override Queue GetStatusAndData()
		{
			Queue queue = new Queue();

			queue.Enqueue(iRemoteRI.StatusXml);

			return queue;
		}
		private void OnRIPurgeForm_Activated(object sender, EventArgs e)
		{
			// Saves the help file and keyword in effect before this dialog so Deactivate can
			// restore them.
			F1HelpFilter.GetHelpID(ref filename, ref keyword);
			F1HelpFilter.SetHelpID(this, identityInfo.HelpSubFile + ".chm::", identityInfo.HelpKeyword("purge_flow_cell_dialog"));									
		}

		private void OnRIPurgeForm_Deactivate(object sender, EventArgs e)
		{
			F1HelpFilter.SetPreviousHelpID(filename, keyword);
		}

		protected override void AdditionalStatusUpdateRunning(XmlNode statusRoot)
		{
			string ptestStarted = AcquityResources.GetICSEnumeration(null, "tFunction", "Fid_Purge_1004"); // REMOTE NAME to be literal not enumerated
			// The purge counts as running only while the system state is Running and the function
			// matches, so post-run status leaves the button unchanged.
			bool runIsAlive = (statusRoot["State"].InnerText == AcquityResources.GetICSEnumeration(null, "tSystemState", "SystemStateRunning_4"));

			if(statusRoot["Function"].InnerText == ptestStarted && runIsAlive)
			{
				// RUNNING (NOT POSTRUN)
				startStopButton.Text= Resources.GetString("RIStop");
				startStopButton.Enabled = true;
			}
		}

		private void RIPurgeForm_Load(object sender, EventArgs e)
		{
			// Runs on Load, after resources have set sizes and text, so the box and units follow
			// the localized label width with a 6 px gap each. Moving this to the constructor would
			// lay out against unlocalized sizes.
			time.Location = new Point(durationLabel.Location.X + durationLabel.Size.Width + 6, time.Location.Y);
			durationUnits.Location = new Point(time.Location.X + time.Size.Width + 6, durationUnits.Location.Y);
		}
	}
}
