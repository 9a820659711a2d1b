/*
 * Shows the detector's auto-zero offset in a small dialog, lets the user call CancelAutoZero on
 * the remote interface, and on cancel writes a diagnostic log record of the offset first shown if
 * that button was pressed. The constructor that takes a remote interface wires a RealtimeThread:
 * GetStatusThread fetches the status XML and hands it to DisplayStatusData, which parses it and
 * fills the value label. Updates are switched on only while the form is active. The first offset
 * displayed is kept in initialOffset. The static XmlToText turns such a logged record back into
 * readable text.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Xml;
using ElveZa;
using ElveZa.Remote;
using ElveZa.V140;

namespace ElveZa
{
	/// <summary>
	/// Summary description for RIAutoZeroOffset.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class RIAutoZeroOffset : ConsoleForm
	{
		private ElveZa.RealtimeThread realtimeThread;
		private ConsoleLabel RIValueLabel;
		private ConsoleLabel labelA;
		private ConsoleLabel uRIUnitsLabel;
		private IRemoteRI iRemoteRI = null;
		private string initialOffset = "";

		private ConsoleButton resetOffsetButton;
		private ConsoleButton cancelButton;

		// Variables used in F1 Help and caching its filter
		private string helpFilename;
		private string helpKeyword;
		private bool hasBeenReset = false;
		V140.IdentityInfo identityInfo = Identity.Info();

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Builds only the controls; iRemoteRI and realtimeThread stay null, and any exception is
		/// written to the trace log.
		/// </summary>
		public RIAutoZeroOffset()
		{
			try
			{
				// Required for Windows Form Designer support
				InitializeComponent();
			}
			catch (Exception e)
			{
				TraceLog.WriteException(e);
			}
		}

		/// <summary>
		/// AutoScaleMode is set after InitializeComponent, so font scaling applies to the laid-out
		/// controls; any exception here is swallowed silently.
		/// </summary>
		public RIAutoZeroOffset(IRemoteRI iRemote)
		{
			try
			{
				// Required for Windows Form Designer support
				InitializeComponent();
				this.AutoScaleMode = AutoScaleMode.Font;
				iRemoteRI = iRemote;

				// Set the background to a metallic gradient.
				ElveZa.ConsoleStyles.ChangeBackground(
					this, ElveZa.BackgroundStyleType.METALLIC);

				//Create the real-time thread for updating status information.
				realtimeThread = new RealtimeThread(this);
				realtimeThread.RealTimeThreadEvent += new RealtimeThread.RealTimeThreadHandler(this.GetStatusThread);
				realtimeThread.DisplayStatusDataEvent += new RealtimeThread.DisplayStatusDataHandler(this.DisplayStatusData);

			}
			catch (Exception) { }
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			try
			{
				//Shut down the real-time thread.
				realtimeThread.EnableUpdates = false;
				realtimeThread.DisplayStatusDataEvent -= new RealtimeThread.DisplayStatusDataHandler(this.DisplayStatusData);
				realtimeThread.RealTimeThreadEvent -= new RealtimeThread.RealTimeThreadHandler(this.GetStatusThread);

				if( disposing )
				{
					if(components != null)
					{
						components.Dispose();
					}
				}
				base.Dispose( disposing );
			}
			catch (Exception) { }
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RIAutoZeroOffset));
			this.resetOffsetButton = new ElveZa.ConsoleButton();
			this.cancelButton = new ElveZa.ConsoleButton();
			this.labelA = new ElveZa.ConsoleLabel();
			this.RIValueLabel = new ElveZa.ConsoleLabel();
			this.uRIUnitsLabel = new ElveZa.ConsoleLabel();
			((System.ComponentModel.ISupportInitialize)(this.resetOffsetButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cancelButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.labelA)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.RIValueLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.uRIUnitsLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// resetOffsetButton
			// 
			resources.ApplyResources(this.resetOffsetButton, "resetOffsetButton");
			this.resetOffsetButton.BackColor = System.Drawing.Color.GreenYellow;
			this.resetOffsetButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.NONE;
			this.resetOffsetButton.ConsoleFontStyle = ElveZa.FontStyleType.BOX_BUTTON;
			this.resetOffsetButton.Exclusive = false;
			this.resetOffsetButton.ForeColor = System.Drawing.Color.Black;
			this.resetOffsetButton.HasError = false;
			this.resetOffsetButton.Name = "resetOffsetButton";
			this.resetOffsetButton.Offline = false;
			this.resetOffsetButton.ToolTip = "";
			this.resetOffsetButton.UseVisualStyleBackColor = false;
			this.resetOffsetButton.Click += new System.EventHandler(this.resetOffsetButton_Click);
			// 
			// cancelButton
			// 
			resources.ApplyResources(this.cancelButton, "cancelButton");
			this.cancelButton.BackColor = System.Drawing.Color.GreenYellow;
			this.cancelButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.NONE;
			this.cancelButton.ConsoleFontStyle = ElveZa.FontStyleType.BOX_BUTTON;
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Exclusive = false;
			this.cancelButton.ForeColor = System.Drawing.Color.Black;
			this.cancelButton.HasError = false;
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Offline = false;
			this.cancelButton.ToolTip = "";
			this.cancelButton.UseVisualStyleBackColor = false;
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			// 
			// labelA
			// 
			this.labelA.BackColor = System.Drawing.Color.FromArgb(((byte)(226)), ((byte)(234)), ((byte)(243)));
			this.labelA.ConsoleBackStyle = ElveZa.BackgroundStyleType.METALLIC;
			this.labelA.ConsoleFontStyle = ElveZa.FontStyleType.PRIMARY_DATA;
			this.labelA.DecimalPlaces = 1;
			this.labelA.Exclusive = false;
			resources.ApplyResources(this.labelA, "labelA");
			this.labelA.ForeColor = System.Drawing.Color.FromArgb(((byte)(80)), ((byte)(95)), ((byte)(110)));
			this.labelA.Name = "labelA";
			this.labelA.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FixedPointFormat;
			this.labelA.Offline = false;
			this.labelA.WordWrap = false;
			// 
			// RIValueLabel
			// 
			this.RIValueLabel.BackColor = System.Drawing.Color.FromArgb(((byte)(226)), ((byte)(234)), ((byte)(243)));
			this.RIValueLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.METALLIC;
			this.RIValueLabel.ConsoleFontStyle = ElveZa.FontStyleType.PARAMETER;
			this.RIValueLabel.DecimalPlaces = 3;
			this.RIValueLabel.Exclusive = false;
			resources.ApplyResources(this.RIValueLabel, "RIValueLabel");
			this.RIValueLabel.ForeColor = System.Drawing.Color.Navy;
			this.RIValueLabel.Name = "RIValueLabel";
			this.RIValueLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FixedPointFormat;
			this.RIValueLabel.Offline = false;
			this.RIValueLabel.WordWrap = false;
			// 
			// uRIUnitsLabel
			// 
			this.uRIUnitsLabel.BackColor = System.Drawing.Color.FromArgb(((byte)(226)), ((byte)(234)), ((byte)(243)));
			this.uRIUnitsLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.METALLIC;
			this.uRIUnitsLabel.ConsoleFontStyle = ElveZa.FontStyleType.LABEL_REG;
			this.uRIUnitsLabel.DecimalPlaces = 1;
			this.uRIUnitsLabel.Exclusive = false;
			resources.ApplyResources(this.uRIUnitsLabel, "uRIUnitsLabel");
			this.uRIUnitsLabel.ForeColor = System.Drawing.Color.FromArgb(((byte)(80)), ((byte)(95)), ((byte)(110)));
			this.uRIUnitsLabel.Name = "uRIUnitsLabel";
			this.uRIUnitsLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FixedPointFormat;
			this.uRIUnitsLabel.Offline = false;
			this.uRIUnitsLabel.WordWrap = false;
			// 
			// RIAutoZeroOffset
			//
			this.BackColor = System.Drawing.Color.FromArgb(((byte)(226)), ((byte)(234)), ((byte)(243)));
			this.CancelButton = this.cancelButton;
			resources.ApplyResources(this,"$this");
			this.ControlBox = false;
			this.Controls.Add(this.uRIUnitsLabel);
			this.Controls.Add(this.RIValueLabel);
			this.Controls.Add(this.labelA);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.resetOffsetButton);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "RIAutoZeroOffset";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Deactivate += new System.EventHandler(this.RIAutoZeroOffsets_Deactivate);
			this.Activated += new System.EventHandler(this.RIAutoZeroOffsets_Activated);
			((System.ComponentModel.ISupportInitialize)(this.resetOffsetButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cancelButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.labelA)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.RIValueLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.uRIUnitsLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);

		}

		private void resetOffsetButton_Click(object sender, System.EventArgs e)
		{
			// The flag is set before the remote call, so cancelButton_Click still logs the
			// previous offset if CancelAutoZero throws.
			hasBeenReset = true;
			iRemoteRI.CancelAutoZero();
		}

		//Methods when the window activates or deactivates (manages the F1 Help filter).
		private void RIAutoZeroOffsets_Activated(object sender, System.EventArgs e)
		{
			// The previous F1 help id is saved before this form's topic is set, so Deactivate can
			// restore it.
			realtimeThread.EnableUpdates = true;

			//Gets current Help Id before it is changed
			ElveZa.F1HelpFilter.GetHelpID(ref helpFilename, ref helpKeyword);
			ElveZa.F1HelpFilter.SetHelpID(this,
				"",
				identityInfo.HelpSubFile + ".chm::" + identityInfo.HelpKeyword("auto_zero_offset_reset"),
				identityInfo.HelpFile + ".chm");
		}

		private void RIAutoZeroOffsets_Deactivate(object sender, System.EventArgs e)
		{
			realtimeThread.EnableUpdates = false;
			ElveZa.F1HelpFilter.SetPreviousHelpID(helpFilename, helpKeyword);
		}

		void GetStatusThread(out Object statusObject)
		{
			// Null is the result when there is no remote interface or the read fails;
			// DisplayStatusData ignores null.
			statusObject = null; //prepare for exceptions
			try
			{
				if (iRemoteRI != null)
				{
					string statusXml = iRemoteRI.RIStatusXml;
					statusObject = statusXml;  /*prepares status data for DisplayStatusData*/
				}
			}
			catch (Exception e)
			{
				TraceLog.WriteException(e);
			}
		}

		void DisplayStatusData(object oStatusXml)
		{
			try
			{
				if (oStatusXml != null)
				{
					string string_statusXml = (string)oStatusXml;

					System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
					doc.LoadXml(string_statusXml);
					XmlNode status = doc.DocumentElement;
					// A missing AutoZeroOffset element makes the indexer return null, and the
					// resulting exception is logged without changing the label.
					RIValueLabel.Text = status["AutoZeroOffset"].InnerText;
					// Only the first successful value is kept: if the first update shows "0.125"
					// and a later one "0.000", initialOffset stays "0.125".
					if (string.IsNullOrEmpty(initialOffset))
					{
						initialOffset = RIValueLabel.Text;
					}
				}
			}
			catch (Exception e)
			{
				TraceLog.WriteException(e);
			}
		}

		private void cancelButton_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Nothing is logged unless the reset button was pressed; the button's Cancel
				// DialogResult closes the form either way.
				if (hasBeenReset)
				{
					System.Xml.XmlDocument xOut = new System.Xml.XmlDocument();
					string sRootElement = "AcquityRIAutoZeroOffsetResult";
					if ((identityInfo != null) && identityInfo.IsValid)
					{
						sRootElement = identityInfo.RootElement("AutoZeroOffsetResult");
					}
					// Builds a record such as <Root><PreviousOffset>0.125</PreviousOffset></Root>;
					// with no declaration added, FirstChild is that root element.
					XmlElement xresult = xOut.CreateElement(sRootElement);
					xOut.AppendChild(xresult);

					XmlElement xoffset = xOut.CreateElement("PreviousOffset");
					xoffset.InnerText = initialOffset;
					xresult.AppendChild(xoffset);

					LogWriter logwriter = new LogWriter(Globals.s_IRemote.RemoteSystem.GetContext());
					logwriter.Diagnostic(Resources.GetString("RIAutoZeroOffset_FunctionName"), iRemoteRI.RIName, xOut.FirstChild.OuterXml);
				}
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}

		/// <summary>
		/// Formats the function name and the PreviousOffset value with units through resource
		/// strings; on any failure the input XML is returned unchanged.
		/// </summary>
		public static string XmlToText(string xmlIn)
		{
			try
			{
				string sOut = Resources.GetString("RIAutoZeroOffset_FunctionName");

				System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
				doc.LoadXml(xmlIn);
				XmlNode topElement = doc.DocumentElement;

				StringBuilder resultString = new StringBuilder();

				resultString.AppendFormat(Resources.GetString("RI_Results"), sOut);

				resultString.AppendFormat(Resources.GetString("RI_PreviousOffset"),
						topElement["PreviousOffset"].InnerText, Resources.GetString("uRIUnits"));

				return resultString.ToString();
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
			}
			return xmlIn;
		}
	}
}
