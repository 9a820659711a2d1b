/*
 * A Windows Forms control that shows a remote instrument's trap valve state as two radio buttons,
 * trapping or analytical. Setting Remote casts the instrument to IRemoteSM and, when that works,
 * calls Establish to read the state from the autosampler status XML. OnActivate saves the current
 * F1 help target before pointing help at this page, and OnDeactivate restores the saved target, so
 * the two calls pair up. OnOk returns false and Xml is empty.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

using ElveZa;
using ElveZa.Remote;

namespace ElveZa
{
    public class SMFlowControl : UserControl, IParameterControl, IParameterMultiForm
    {
		#region Variables
		public IRemoteSM iRemoteSM = null;
		private MultiPanelForm parentForm = null;
		private string filename;
		private string keyword;

		private System.ComponentModel.IContainer components = null;
		public ConsoleRadioButton analyticalButton;
		public ConsoleRadioButton trappingButton;
		#endregion		

		#region Constructor
        public SMFlowControl()
		{
			// Any exception from InitializeComponent is discarded, so construction still returns.
			try
			{
				InitializeComponent();
			}
			catch(Exception)
			{
			}
		}
		#endregion
        
		#region Properties
		public int ActiveField
		{
			get{return 0;}
			// The getter always reports 0, and setting any value only moves focus to the trapping
			// button.
			set{trappingButton.Focus();}
		}
		#endregion
		
		#region IParameter support
		public void Establish()
		{
			string xml = iRemoteSM.AutosamplerStatusXml;
			// Null or empty status XML leaves both buttons as they were.
			if (string.IsNullOrEmpty(xml))
				return;

			//Parse xml
			System.Xml.XmlDocument xdoc = new System.Xml.XmlDocument();
			xdoc.LoadXml(xml);
			System.Xml.XmlNode root = xdoc.DocumentElement;
			// Only the exact text "On" selects trapping, so "Off" or "on" checks the analytical
			// button.
			bool onTrapping = root["TrapValveState"].InnerText == "On";
			trappingButton.Checked = onTrapping;
			analyticalButton.Checked = !onTrapping;
		}

		public bool HasBlank
		{
			get{return false;}
		}

		public bool HasError
		{
			get{return false;}
		}

		public void OnActivate()
		{
			// The saved filename and keyword stay in these fields until OnDeactivate restores
			// them.
			F1HelpFilter.GetHelpID(ref filename, ref keyword);
			F1HelpFilter.SetHelpID(this, rFTNGlobals.HelpFile, @"Preparing_the_binary_Solvent_Manager/specifying_solvent_composition_and_flow_rate.htm");
		}

		public void OnCancel()
		{			
		}

		public void OnDeactivate()
		{
			F1HelpFilter.SetPreviousHelpID(filename, keyword);
		}

		public bool OnOk()
		{
			return false;
		}

		public ElveZa.Remote.IInstrumentBase2 Remote
		{
			get{return iRemoteSM;}
			set
			{
				// A remote that is not an IRemoteSM leaves iRemoteSM null and skips Establish.
				iRemoteSM = value as IRemoteSM;
				if (iRemoteSM != null)
					Establish();
			}
		}

		#endregion

		#region IMultiForm support

		public MultiPanelForm ParentMultiPanelForm
		{
			get {return parentForm;}
			set {parentForm = value;}
		}

		public bool IsMaster
		{
			get {return true;}
			set {}
		}

		public string Xml
		{
			get {return "";}
		}
		#endregion
        #region Dispose
		protected override void Dispose( bool disposing )
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

        #region Windows Form Designer generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SMFlowControl));
			this.analyticalButton = new ElveZa.ConsoleRadioButton();
			this.trappingButton = new ElveZa.ConsoleRadioButton();
			((System.ComponentModel.ISupportInitialize)(this.analyticalButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trappingButton)).BeginInit();
			this.SuspendLayout();
			// 
			// analyticalButton
			// 
			this.analyticalButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
			this.analyticalButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.USE_BRUSH;
			this.analyticalButton.ConsoleFontStyle = ElveZa.FontStyleType.USE_FONT;
			this.analyticalButton.Exclusive = false;
			resources.ApplyResources(this.analyticalButton, "analyticalButton");
			this.analyticalButton.ForeColor = System.Drawing.Color.Navy;
			this.analyticalButton.HasError = false;
			this.analyticalButton.Name = "analyticalButton";
			this.analyticalButton.Offline = false;
			this.analyticalButton.TabStop = true;
			this.analyticalButton.ToolTip = "";
			this.analyticalButton.UseVisualStyleBackColor = false;
			// 
			// trappingButton
			// 
			this.trappingButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
			this.trappingButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.USE_BRUSH;
			this.trappingButton.ConsoleFontStyle = ElveZa.FontStyleType.USE_FONT;
			this.trappingButton.Exclusive = false;
			resources.ApplyResources(this.trappingButton, "trappingButton");
			this.trappingButton.ForeColor = System.Drawing.Color.Navy;
			this.trappingButton.HasError = false;
			this.trappingButton.Name = "trappingButton";
			this.trappingButton.Offline = false;
			this.trappingButton.TabStop = true;
			this.trappingButton.ToolTip = "";
			this.trappingButton.UseVisualStyleBackColor = false;
			// 
			// SMFlowControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.analyticalButton);
			this.Controls.Add(this.trappingButton);
			this.Name = "SMFlowControl";
			((System.ComponentModel.ISupportInitialize)(this.analyticalButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trappingButton)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion //Windows Form Designer generated code
	}
}
