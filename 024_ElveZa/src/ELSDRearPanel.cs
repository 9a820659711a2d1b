/*
 * Shows a remote device's rear-panel switch and input states as images and lets the user toggle
 * two of the switches. The constructor wires two RealtimeThread events to this form.
 * RealTimeThreadEvent is answered with the device's status XML string, and
 * DisplayStatusDataEvent's payload is parsed into on/off images. Updates are enabled in Activated
 * and disabled in Deactivate and Dispose. A switch click pauses updates, flips the cached flag,
 * sends it to the device, waits, then resumes. The switchOn and stopFlowOn fields are shared
 * between the display handler, which sets them from each status, and the click handlers, which
 * invert them.
 */
using System;
using System.Resources;
using System.Diagnostics;
using System.ComponentModel;
using System.Drawing;

using ElveZa;
using ElveZa.Remote;

namespace ElveZa
{
	[System.Runtime.InteropServices.ComVisible(false)]
	public class ELSDRearPanel : System.Windows.Forms.Form
	{
		#region Attributes
		/// <summary>
		/// Stays null when the parameterless constructor is used; RealTimeThreadEvent checks for
		/// that and returns a null status.
		/// </summary>
		private IRemoteELSD iRemoteELSD = null;
		private RealtimeThread realtimeThread = null;
		/// <summary>
		/// Last auxiliary switch state parsed from the status XML; true selects image 1 of
		/// ContactClosureImages, false image 0, and a click inverts it before sending.
		/// </summary>
		private bool switchOn = false;
		private bool stopFlowOn = false;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.PictureBox pictureBox2;
		private ConsoleLabel label2;
		private System.Windows.Forms.PictureBox pictureBox5;
		private ConsoleLabel label8;
		private ConsoleLabel label14;
		private System.Windows.Forms.PictureBox pictureBox6;
		private ConsoleLabel label4;
		private ConsoleLabel label5;
		private System.Windows.Forms.PictureBox injectStartInput;
		private System.Windows.Forms.ImageList ContactClosureImages;
		private ConsoleLabel label9;
		private System.Windows.Forms.PictureBox pictureBox3;
		private System.Windows.Forms.PictureBox pictureBox4;
		private System.Windows.Forms.PictureBox pictureBox11;
		private System.Windows.Forms.PictureBox pictureBox12;
		private ConsoleLabel label10;
		private ConsoleLabel label1;
		private System.Windows.Forms.ImageList inputImages;
		private System.Windows.Forms.PictureBox switchImage;
		private System.Windows.Forms.PictureBox stopFlowImage;
		private ConsoleLabel injectStartLabel;
		private ConsoleLabel autoZeroLabel;
		private ConsoleLabel chartMarkLabel;
		private ConsoleLabel lampLabel;
		private System.Windows.Forms.PictureBox lampInput;
		private System.Windows.Forms.PictureBox chartMarkInput;
		private System.Windows.Forms.PictureBox autoZeroInput;
		private ConsoleButton closeButton;
		private System.ComponentModel.IContainer components;
		private ConsoleLabel right2;
		private ConsoleLabel right3;
		private ConsoleLabel right4;
		private ConsoleLabel right5;
		private ConsoleLabel right6;
		private ConsoleLabel right8;
		private ConsoleLabel right9;
		private ConsoleLabel right7;
		private ConsoleLabel right10;
		private ConsoleLabel right1;
		private ConsoleLabel consoleLabel1;
		private ConsoleLabel consoleLabel2;
		private ConsoleLabel consoleLabel3;
		private ConsoleLabel consoleLabel4;
		private ConsoleLabel consoleLabel5;
		private ConsoleLabel consoleLabel6;
		private ConsoleLabel consoleLabel7;
		private ConsoleLabel consoleLabel8;
		private ConsoleLabel consoleLabel9;
		private ConsoleLabel consoleLabel10;
		private ConsoleLabel switchLabel;
		private ConsoleLabel stopFlowLabel;
		/// <summary>
		/// Together with keyword, holds the help ID in force before activation so Deactivate can
		/// restore it.
		/// </summary>
		private string filename;
		private string keyword;
		private IdentityInfo identityInfo = Identity.Info();
		#endregion	
		
		#region Methods

		/// <summary>
		/// Only builds the controls, so realtimeThread and iRemoteELSD stay null.
		/// </summary>
		public	ELSDRearPanel(){
			try{
				//    
				// Required for Windows Form Designer support
				//    
				InitializeComponent();    
			}catch(Exception exp){
				 TraceLog.WriteException(exp);
			}
		}

		/// <summary>
		/// Any exception is swallowed, so a failure part-way leaves the later fields and event
		/// hookups unset.
		/// </summary>
		public ELSDRearPanel(IRemoteELSD iRemote)
		{
			try
			{
				InitializeComponent();			
				ConsoleStyles.ChangeBackground(this, BackgroundStyleType.DiapliteFlat);
				iRemoteELSD = iRemote ;
				realtimeThread = new RealtimeThread(this);
				realtimeThread.DisplayStatusDataEvent += new RealtimeThread.DisplayStatusDataHandler(realtimeThread_DisplayStatusDataEvent);
				realtimeThread.RealTimeThreadEvent +=new RealtimeThread.RealTimeThreadHandler(realtimeThread_RealTimeThreadEvent);
			}
			catch (Exception)
			{
			}
		}

		protected override void Dispose( bool disposing )
		{
			try
			{
				// Stops updates and detaches both handlers before the base dispose, so the
				// thread's events no longer reach this form; removal with a new delegate works
				// because delegates compare by target and method.
				realtimeThread.EnableUpdates = false;
				realtimeThread.DisplayStatusDataEvent -= new RealtimeThread.DisplayStatusDataHandler(realtimeThread_DisplayStatusDataEvent);
				realtimeThread.RealTimeThreadEvent -= new RealtimeThread.RealTimeThreadHandler(realtimeThread_RealTimeThreadEvent);

				if( disposing )
				{
					if(components != null)
					{
						components.Dispose();
					}
				}
				base.Dispose( disposing );
			}
			catch (Exception)
			{
			}
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ELSDRearPanel));
			this.closeButton = new ConsoleButton();
			this.switchLabel = new ConsoleLabel();
			this.injectStartLabel = new ConsoleLabel();
			this.stopFlowLabel = new ConsoleLabel();
			this.label9 = new ConsoleLabel();
			this.switchImage = new System.Windows.Forms.PictureBox();
			this.stopFlowImage = new System.Windows.Forms.PictureBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.label2 = new ConsoleLabel();
			this.pictureBox5 = new System.Windows.Forms.PictureBox();
			this.label8 = new ConsoleLabel();
			this.label14 = new ConsoleLabel();
			this.pictureBox6 = new System.Windows.Forms.PictureBox();
			this.label4 = new ConsoleLabel();
			this.label5 = new ConsoleLabel();
			this.injectStartInput = new System.Windows.Forms.PictureBox();
			this.autoZeroLabel = new ConsoleLabel();
			this.chartMarkLabel = new ConsoleLabel();
			this.lampLabel = new ConsoleLabel();
			this.lampInput = new System.Windows.Forms.PictureBox();
			this.chartMarkInput = new System.Windows.Forms.PictureBox();
			this.autoZeroInput = new System.Windows.Forms.PictureBox();
			this.ContactClosureImages = new System.Windows.Forms.ImageList(this.components);
			this.pictureBox3 = new System.Windows.Forms.PictureBox();
			this.pictureBox4 = new System.Windows.Forms.PictureBox();
			this.pictureBox11 = new System.Windows.Forms.PictureBox();
			this.pictureBox12 = new System.Windows.Forms.PictureBox();
			this.label10 = new ConsoleLabel();
			this.label1 = new ConsoleLabel();
			this.inputImages = new System.Windows.Forms.ImageList(this.components);
			this.right2 = new ConsoleLabel();
			this.right3 = new ConsoleLabel();
			this.right4 = new ConsoleLabel();
			this.right5 = new ConsoleLabel();
			this.right6 = new ConsoleLabel();
			this.right8 = new ConsoleLabel();
			this.right9 = new ConsoleLabel();
			this.right7 = new ConsoleLabel();
			this.right10 = new ConsoleLabel();
			this.right1 = new ConsoleLabel();
			this.consoleLabel1 = new ConsoleLabel();
			this.consoleLabel2 = new ConsoleLabel();
			this.consoleLabel3 = new ConsoleLabel();
			this.consoleLabel4 = new ConsoleLabel();
			this.consoleLabel5 = new ConsoleLabel();
			this.consoleLabel6 = new ConsoleLabel();
			this.consoleLabel7 = new ConsoleLabel();
			this.consoleLabel8 = new ConsoleLabel();
			this.consoleLabel9 = new ConsoleLabel();
			this.consoleLabel10 = new ConsoleLabel();
			((System.ComponentModel.ISupportInitialize)(this.closeButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.switchLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.injectStartLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.stopFlowLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.label9)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.label2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.label8)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.label14)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.label4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.label5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.autoZeroLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chartMarkLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lampLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.label10)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.label1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.right2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.right3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.right4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.right5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.right6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.right8)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.right9)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.right7)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.right10)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.right1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel7)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel8)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel9)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel10)).BeginInit();
			this.SuspendLayout();
			// 
			// closeButton
			// 
			this.closeButton.AccessibleDescription = resources.GetString("closeButton.AccessibleDescription");
			this.closeButton.AccessibleName = resources.GetString("closeButton.AccessibleName");
			this.closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("closeButton.Anchor")));
			this.closeButton.BackColor = System.Drawing.Color.GreenYellow;
			this.closeButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("closeButton.BackgroundImage")));
			this.closeButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Default;
			this.closeButton.ConsoleFontStyle = ElveZa.FontStyleType.SampleManagerWorksheet;
			this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.closeButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("closeButton.Dock")));
			this.closeButton.Enabled = ((bool)(resources.GetObject("closeButton.Enabled")));
			this.closeButton.Exclusive = false;
			this.closeButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("closeButton.FlatStyle")));
			this.closeButton.Font = ((System.Drawing.Font)(resources.GetObject("closeButton.Font")));
			this.closeButton.ForeColor = System.Drawing.Color.Black;
			this.closeButton.HasError = false;
			this.closeButton.Image = ((System.Drawing.Image)(resources.GetObject("closeButton.Image")));
			this.closeButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("closeButton.ImageAlign")));
			this.closeButton.ImageIndex = ((int)(resources.GetObject("closeButton.ImageIndex")));
			this.closeButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("closeButton.ImeMode")));
			this.closeButton.Location = ((System.Drawing.Point)(resources.GetObject("closeButton.Location")));
			this.closeButton.Name = "closeButton";
			this.closeButton.Offline = false;
			this.closeButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("closeButton.RightToLeft")));
			this.closeButton.Size = ((System.Drawing.Size)(resources.GetObject("closeButton.Size")));
			this.closeButton.TabIndex = ((int)(resources.GetObject("closeButton.TabIndex")));
			this.closeButton.Text = resources.GetString("closeButton.Text");
			this.closeButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("closeButton.TextAlign")));
			this.closeButton.ToolTip = "";
			this.closeButton.Visible = ((bool)(resources.GetObject("closeButton.Visible")));
			this.closeButton.Click += new System.EventHandler(this.ContactScreenOKButton_Click);
			// 
			// switchLabel
			// 
			this.switchLabel.AccessibleDescription = resources.GetString("switchLabel.AccessibleDescription");
			this.switchLabel.AccessibleName = resources.GetString("switchLabel.AccessibleName");
			this.switchLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("switchLabel.Anchor")));
			this.switchLabel.AutoSize = ((bool)(resources.GetObject("switchLabel.AutoSize")));
			this.switchLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.switchLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.DiapliteFlat;
			this.switchLabel.ConsoleFontStyle = ElveZa.FontStyleType.Plain;
			this.switchLabel.DecimalPlaces = -1;
			this.switchLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("switchLabel.Dock")));
			this.switchLabel.Enabled = ((bool)(resources.GetObject("switchLabel.Enabled")));
			this.switchLabel.Exclusive = false;
			this.switchLabel.Font = ((System.Drawing.Font)(resources.GetObject("switchLabel.Font")));
			this.switchLabel.ForeColor = System.Drawing.Color.Navy;
			this.switchLabel.Image = ((System.Drawing.Image)(resources.GetObject("switchLabel.Image")));
			this.switchLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("switchLabel.ImageAlign")));
			this.switchLabel.ImageIndex = ((int)(resources.GetObject("switchLabel.ImageIndex")));
			this.switchLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("switchLabel.ImeMode")));
			this.switchLabel.Location = ((System.Drawing.Point)(resources.GetObject("switchLabel.Location")));
			this.switchLabel.Name = "switchLabel";
			this.switchLabel.Offline = false;
			this.switchLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("switchLabel.RightToLeft")));
			this.switchLabel.Size = ((System.Drawing.Size)(resources.GetObject("switchLabel.Size")));
			this.switchLabel.TabIndex = ((int)(resources.GetObject("switchLabel.TabIndex")));
			this.switchLabel.Text = resources.GetString("switchLabel.Text");
			this.switchLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("switchLabel.TextAlign")));
			this.switchLabel.Visible = ((bool)(resources.GetObject("switchLabel.Visible")));
			this.switchLabel.WordWrap = false;
			// 
			// injectStartLabel
			// 
			this.injectStartLabel.AccessibleDescription = resources.GetString("injectStartLabel.AccessibleDescription");
			this.injectStartLabel.AccessibleName = resources.GetString("injectStartLabel.AccessibleName");
			this.injectStartLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("injectStartLabel.Anchor")));
			this.injectStartLabel.AutoSize = ((bool)(resources.GetObject("injectStartLabel.AutoSize")));
			this.injectStartLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.injectStartLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.DiapliteFlat;
			this.injectStartLabel.ConsoleFontStyle = ElveZa.FontStyleType.Plain;
			this.injectStartLabel.DecimalPlaces = -1;
			this.injectStartLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("injectStartLabel.Dock")));
			this.injectStartLabel.Enabled = ((bool)(resources.GetObject("injectStartLabel.Enabled")));
			this.injectStartLabel.Exclusive = false;
			this.injectStartLabel.Font = ((System.Drawing.Font)(resources.GetObject("injectStartLabel.Font")));
			this.injectStartLabel.ForeColor = System.Drawing.Color.Navy;
			this.injectStartLabel.Image = ((System.Drawing.Image)(resources.GetObject("injectStartLabel.Image")));
			this.injectStartLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("injectStartLabel.ImageAlign")));
			this.injectStartLabel.ImageIndex = ((int)(resources.GetObject("injectStartLabel.ImageIndex")));
			this.injectStartLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("injectStartLabel.ImeMode")));
			this.injectStartLabel.Location = ((System.Drawing.Point)(resources.GetObject("injectStartLabel.Location")));
			this.injectStartLabel.Name = "injectStartLabel";
			this.injectStartLabel.Offline = false;
			this.injectStartLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("injectStartLabel.RightToLeft")));
			this.injectStartLabel.Size = ((System.Drawing.Size)(resources.GetObject("injectStartLabel.Size")));
			this.injectStartLabel.TabIndex = ((int)(resources.GetObject("injectStartLabel.TabIndex")));
			this.injectStartLabel.Text = resources.GetString("injectStartLabel.Text");
			this.injectStartLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("injectStartLabel.TextAlign")));
			this.injectStartLabel.Visible = ((bool)(resources.GetObject("injectStartLabel.Visible")));
			this.injectStartLabel.WordWrap = false;
			// 
			// stopFlowLabel
			// 
			this.stopFlowLabel.AccessibleDescription = resources.GetString("stopFlowLabel.AccessibleDescription");
			this.stopFlowLabel.AccessibleName = resources.GetString("stopFlowLabel.AccessibleName");
			this.stopFlowLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("stopFlowLabel.Anchor")));
			this.stopFlowLabel.AutoSize = ((bool)(resources.GetObject("stopFlowLabel.AutoSize")));
			this.stopFlowLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.stopFlowLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.DiapliteFlat;
			this.stopFlowLabel.ConsoleFontStyle = ElveZa.FontStyleType.Plain;
			this.stopFlowLabel.DecimalPlaces = -1;
			this.stopFlowLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("stopFlowLabel.Dock")));
			this.stopFlowLabel.Enabled = ((bool)(resources.GetObject("stopFlowLabel.Enabled")));
			this.stopFlowLabel.Exclusive = false;
			this.stopFlowLabel.Font = ((System.Drawing.Font)(resources.GetObject("stopFlowLabel.Font")));
			this.stopFlowLabel.ForeColor = System.Drawing.Color.Navy;
			this.stopFlowLabel.Image = ((System.Drawing.Image)(resources.GetObject("stopFlowLabel.Image")));
			this.stopFlowLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("stopFlowLabel.ImageAlign")));
			this.stopFlowLabel.ImageIndex = ((int)(resources.GetObject("stopFlowLabel.ImageIndex")));
			this.stopFlowLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("stopFlowLabel.ImeMode")));
			this.stopFlowLabel.Location = ((System.Drawing.Point)(resources.GetObject("stopFlowLabel.Location")));
			this.stopFlowLabel.Name = "stopFlowLabel";
			this.stopFlowLabel.Offline = false;
			this.stopFlowLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("stopFlowLabel.RightToLeft")));
			this.stopFlowLabel.Size = ((System.Drawing.Size)(resources.GetObject("stopFlowLabel.Size")));
			this.stopFlowLabel.TabIndex = ((int)(resources.GetObject("stopFlowLabel.TabIndex")));
			this.stopFlowLabel.Text = resources.GetString("stopFlowLabel.Text");
			this.stopFlowLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("stopFlowLabel.TextAlign")));
			this.stopFlowLabel.Visible = ((bool)(resources.GetObject("stopFlowLabel.Visible")));
			this.stopFlowLabel.WordWrap = false;
			// 
			// label9
			// 
			this.label9.AccessibleDescription = resources.GetString("label9.AccessibleDescription");
			this.label9.AccessibleName = resources.GetString("label9.AccessibleName");
			this.label9.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label9.Anchor")));
			this.label9.AutoSize = ((bool)(resources.GetObject("label9.AutoSize")));
			this.label9.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.label9.ConsoleBackStyle = ElveZa.BackgroundStyleType.DiapliteFlat;
			this.label9.ConsoleFontStyle = ElveZa.FontStyleType.Plain;
			this.label9.DecimalPlaces = -1;
			this.label9.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label9.Dock")));
			this.label9.Enabled = ((bool)(resources.GetObject("label9.Enabled")));
			this.label9.Exclusive = false;
			this.label9.Font = ((System.Drawing.Font)(resources.GetObject("label9.Font")));
			this.label9.ForeColor = System.Drawing.Color.Navy;
			this.label9.Image = ((System.Drawing.Image)(resources.GetObject("label9.Image")));
			this.label9.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label9.ImageAlign")));
			this.label9.ImageIndex = ((int)(resources.GetObject("label9.ImageIndex")));
			this.label9.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label9.ImeMode")));
			this.label9.Location = ((System.Drawing.Point)(resources.GetObject("label9.Location")));
			this.label9.Name = "label9";
			this.label9.Offline = false;
			this.label9.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label9.RightToLeft")));
			this.label9.Size = ((System.Drawing.Size)(resources.GetObject("label9.Size")));
			this.label9.TabIndex = ((int)(resources.GetObject("label9.TabIndex")));
			this.label9.Text = resources.GetString("label9.Text");
			this.label9.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label9.TextAlign")));
			this.label9.Visible = ((bool)(resources.GetObject("label9.Visible")));
			this.label9.WordWrap = false;
			// 
			// switchImage
			// 
			this.switchImage.AccessibleDescription = resources.GetString("switchImage.AccessibleDescription");
			this.switchImage.AccessibleName = resources.GetString("switchImage.AccessibleName");
			this.switchImage.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("switchImage.Anchor")));
			this.switchImage.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("switchImage.BackgroundImage")));
			this.switchImage.Cursor = System.Windows.Forms.Cursors.Hand;
			this.switchImage.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("switchImage.Dock")));
			this.switchImage.Enabled = ((bool)(resources.GetObject("switchImage.Enabled")));
			this.switchImage.Font = ((System.Drawing.Font)(resources.GetObject("switchImage.Font")));
			this.switchImage.Image = ((System.Drawing.Image)(resources.GetObject("switchImage.Image")));
			this.switchImage.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("switchImage.ImeMode")));
			this.switchImage.Location = ((System.Drawing.Point)(resources.GetObject("switchImage.Location")));
			this.switchImage.Name = "switchImage";
			this.switchImage.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("switchImage.RightToLeft")));
			this.switchImage.Size = ((System.Drawing.Size)(resources.GetObject("switchImage.Size")));
			this.switchImage.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("switchImage.SizeMode")));
			this.switchImage.TabIndex = ((int)(resources.GetObject("switchImage.TabIndex")));
			this.switchImage.TabStop = false;
			this.switchImage.Text = resources.GetString("switchImage.Text");
			this.switchImage.Visible = ((bool)(resources.GetObject("switchImage.Visible")));
			this.switchImage.Click += new System.EventHandler(this.OnClickSwitch2);
			// 
			// stopFlowImage
			// 
			this.stopFlowImage.AccessibleDescription = resources.GetString("stopFlowImage.AccessibleDescription");
			this.stopFlowImage.AccessibleName = resources.GetString("stopFlowImage.AccessibleName");
			this.stopFlowImage.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("stopFlowImage.Anchor")));
			this.stopFlowImage.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("stopFlowImage.BackgroundImage")));
			this.stopFlowImage.Cursor = System.Windows.Forms.Cursors.Hand;
			this.stopFlowImage.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("stopFlowImage.Dock")));
			this.stopFlowImage.Enabled = ((bool)(resources.GetObject("stopFlowImage.Enabled")));
			this.stopFlowImage.Font = ((System.Drawing.Font)(resources.GetObject("stopFlowImage.Font")));
			this.stopFlowImage.Image = ((System.Drawing.Image)(resources.GetObject("stopFlowImage.Image")));
			this.stopFlowImage.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("stopFlowImage.ImeMode")));
			this.stopFlowImage.Location = ((System.Drawing.Point)(resources.GetObject("stopFlowImage.Location")));
			this.stopFlowImage.Name = "stopFlowImage";
			this.stopFlowImage.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("stopFlowImage.RightToLeft")));
			this.stopFlowImage.Size = ((System.Drawing.Size)(resources.GetObject("stopFlowImage.Size")));
			this.stopFlowImage.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("stopFlowImage.SizeMode")));
			this.stopFlowImage.TabIndex = ((int)(resources.GetObject("stopFlowImage.TabIndex")));
			this.stopFlowImage.TabStop = false;
			this.stopFlowImage.Text = resources.GetString("stopFlowImage.Text");
			this.stopFlowImage.Visible = ((bool)(resources.GetObject("stopFlowImage.Visible")));
			this.stopFlowImage.Click += new System.EventHandler(this.OnClickSwitch1);
			// 
			// pictureBox1
			// 
			this.pictureBox1.AccessibleDescription = resources.GetString("pictureBox1.AccessibleDescription");
			this.pictureBox1.AccessibleName = resources.GetString("pictureBox1.AccessibleName");
			this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pictureBox1.Anchor")));
			this.pictureBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1.BackgroundImage")));
			this.pictureBox1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pictureBox1.Dock")));
			this.pictureBox1.Enabled = ((bool)(resources.GetObject("pictureBox1.Enabled")));
			this.pictureBox1.Font = ((System.Drawing.Font)(resources.GetObject("pictureBox1.Font")));
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pictureBox1.ImeMode")));
			this.pictureBox1.Location = ((System.Drawing.Point)(resources.GetObject("pictureBox1.Location")));
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pictureBox1.RightToLeft")));
			this.pictureBox1.Size = ((System.Drawing.Size)(resources.GetObject("pictureBox1.Size")));
			this.pictureBox1.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("pictureBox1.SizeMode")));
			this.pictureBox1.TabIndex = ((int)(resources.GetObject("pictureBox1.TabIndex")));
			this.pictureBox1.TabStop = false;
			this.pictureBox1.Text = resources.GetString("pictureBox1.Text");
			this.pictureBox1.Visible = ((bool)(resources.GetObject("pictureBox1.Visible")));
			// 
			// pictureBox2
			// 
			this.pictureBox2.AccessibleDescription = resources.GetString("pictureBox2.AccessibleDescription");
			this.pictureBox2.AccessibleName = resources.GetString("pictureBox2.AccessibleName");
			this.pictureBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pictureBox2.Anchor")));
			this.pictureBox2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox2.BackgroundImage")));
			this.pictureBox2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pictureBox2.Dock")));
			this.pictureBox2.Enabled = ((bool)(resources.GetObject("pictureBox2.Enabled")));
			this.pictureBox2.Font = ((System.Drawing.Font)(resources.GetObject("pictureBox2.Font")));
			this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
			this.pictureBox2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pictureBox2.ImeMode")));
			this.pictureBox2.Location = ((System.Drawing.Point)(resources.GetObject("pictureBox2.Location")));
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pictureBox2.RightToLeft")));
			this.pictureBox2.Size = ((System.Drawing.Size)(resources.GetObject("pictureBox2.Size")));
			this.pictureBox2.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("pictureBox2.SizeMode")));
			this.pictureBox2.TabIndex = ((int)(resources.GetObject("pictureBox2.TabIndex")));
			this.pictureBox2.TabStop = false;
			this.pictureBox2.Text = resources.GetString("pictureBox2.Text");
			this.pictureBox2.Visible = ((bool)(resources.GetObject("pictureBox2.Visible")));
			// 
			// label2
			// 
			this.label2.AccessibleDescription = resources.GetString("label2.AccessibleDescription");
			this.label2.AccessibleName = resources.GetString("label2.AccessibleName");
			this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label2.Anchor")));
			this.label2.AutoSize = ((bool)(resources.GetObject("label2.AutoSize")));
			this.label2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.label2.ConsoleBackStyle = ElveZa.BackgroundStyleType.DiapliteFlat;
			this.label2.ConsoleFontStyle = ElveZa.FontStyleType.Plain;
			this.label2.DecimalPlaces = -1;
			this.label2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label2.Dock")));
			this.label2.Enabled = ((bool)(resources.GetObject("label2.Enabled")));
			this.label2.Exclusive = false;
			this.label2.Font = ((System.Drawing.Font)(resources.GetObject("label2.Font")));
			this.label2.ForeColor = System.Drawing.Color.Navy;
			this.label2.Image = ((System.Drawing.Image)(resources.GetObject("label2.Image")));
			this.label2.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label2.ImageAlign")));
			this.label2.ImageIndex = ((int)(resources.GetObject("label2.ImageIndex")));
			this.label2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label2.ImeMode")));
			this.label2.Location = ((System.Drawing.Point)(resources.GetObject("label2.Location")));
			this.label2.Name = "label2";
			this.label2.Offline = false;
			this.label2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label2.RightToLeft")));
			this.label2.Size = ((System.Drawing.Size)(resources.GetObject("label2.Size")));
			this.label2.TabIndex = ((int)(resources.GetObject("label2.TabIndex")));
			this.label2.Text = resources.GetString("label2.Text");
			this.label2.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label2.TextAlign")));
			this.label2.Visible = ((bool)(resources.GetObject("label2.Visible")));
			this.label2.WordWrap = false;
			// 
			// pictureBox5
			// 
			this.pictureBox5.AccessibleDescription = resources.GetString("pictureBox5.AccessibleDescription");
			this.pictureBox5.AccessibleName = resources.GetString("pictureBox5.AccessibleName");
			this.pictureBox5.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pictureBox5.Anchor")));
			this.pictureBox5.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox5.BackgroundImage")));
			this.pictureBox5.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pictureBox5.Dock")));
			this.pictureBox5.Enabled = ((bool)(resources.GetObject("pictureBox5.Enabled")));
			this.pictureBox5.Font = ((System.Drawing.Font)(resources.GetObject("pictureBox5.Font")));
			this.pictureBox5.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox5.Image")));
			this.pictureBox5.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pictureBox5.ImeMode")));
			this.pictureBox5.Location = ((System.Drawing.Point)(resources.GetObject("pictureBox5.Location")));
			this.pictureBox5.Name = "pictureBox5";
			this.pictureBox5.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pictureBox5.RightToLeft")));
			this.pictureBox5.Size = ((System.Drawing.Size)(resources.GetObject("pictureBox5.Size")));
			this.pictureBox5.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("pictureBox5.SizeMode")));
			this.pictureBox5.TabIndex = ((int)(resources.GetObject("pictureBox5.TabIndex")));
			this.pictureBox5.TabStop = false;
			this.pictureBox5.Text = resources.GetString("pictureBox5.Text");
			this.pictureBox5.Visible = ((bool)(resources.GetObject("pictureBox5.Visible")));
			// 
			// label8
			// 
			this.label8.AccessibleDescription = resources.GetString("label8.AccessibleDescription");
			this.label8.AccessibleName = resources.GetString("label8.AccessibleName");
			this.label8.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label8.Anchor")));
			this.label8.AutoSize = ((bool)(resources.GetObject("label8.AutoSize")));
			this.label8.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.label8.ConsoleBackStyle = ElveZa.BackgroundStyleType.DiapliteFlat;
			this.label8.ConsoleFontStyle = ElveZa.FontStyleType.Plain;
			this.label8.DecimalPlaces = -1;
			this.label8.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label8.Dock")));
			this.label8.Enabled = ((bool)(resources.GetObject("label8.Enabled")));
			this.label8.Exclusive = false;
			this.label8.Font = ((System.Drawing.Font)(resources.GetObject("label8.Font")));
			this.label8.ForeColor = System.Drawing.Color.Navy;
			this.label8.Image = ((System.Drawing.Image)(resources.GetObject("label8.Image")));
			this.label8.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label8.ImageAlign")));
			this.label8.ImageIndex = ((int)(resources.GetObject("label8.ImageIndex")));
			this.label8.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label8.ImeMode")));
			this.label8.Location = ((System.Drawing.Point)(resources.GetObject("label8.Location")));
			this.label8.Name = "label8";
			this.label8.Offline = false;
			this.label8.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label8.RightToLeft")));
			this.label8.Size = ((System.Drawing.Size)(resources.GetObject("label8.Size")));
			this.label8.TabIndex = ((int)(resources.GetObject("label8.TabIndex")));
			this.label8.Text = resources.GetString("label8.Text");
			this.label8.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label8.TextAlign")));
			this.label8.Visible = ((bool)(resources.GetObject("label8.Visible")));
			this.label8.WordWrap = false;
			// 
			// label14
			// 
			this.label14.AccessibleDescription = resources.GetString("label14.AccessibleDescription");
			this.label14.AccessibleName = resources.GetString("label14.AccessibleName");
			this.label14.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label14.Anchor")));
			this.label14.AutoSize = ((bool)(resources.GetObject("label14.AutoSize")));
			this.label14.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.label14.ConsoleBackStyle = ElveZa.BackgroundStyleType.DiapliteFlat;
			this.label14.ConsoleFontStyle = ElveZa.FontStyleType.Plain;
			this.label14.DecimalPlaces = -1;
			this.label14.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label14.Dock")));
			this.label14.Enabled = ((bool)(resources.GetObject("label14.Enabled")));
			this.label14.Exclusive = false;
			this.label14.Font = ((System.Drawing.Font)(resources.GetObject("label14.Font")));
			this.label14.ForeColor = System.Drawing.Color.Navy;
			this.label14.Image = ((System.Drawing.Image)(resources.GetObject("label14.Image")));
			this.label14.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label14.ImageAlign")));
			this.label14.ImageIndex = ((int)(resources.GetObject("label14.ImageIndex")));
			this.label14.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label14.ImeMode")));
			this.label14.Location = ((System.Drawing.Point)(resources.GetObject("label14.Location")));
			this.label14.Name = "label14";
			this.label14.Offline = false;
			this.label14.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label14.RightToLeft")));
			this.label14.Size = ((System.Drawing.Size)(resources.GetObject("label14.Size")));
			this.label14.TabIndex = ((int)(resources.GetObject("label14.TabIndex")));
			this.label14.Text = resources.GetString("label14.Text");
			this.label14.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label14.TextAlign")));
			this.label14.Visible = ((bool)(resources.GetObject("label14.Visible")));
			this.label14.WordWrap = false;
			// 
			// pictureBox6
			// 
			this.pictureBox6.AccessibleDescription = resources.GetString("pictureBox6.AccessibleDescription");
			this.pictureBox6.AccessibleName = resources.GetString("pictureBox6.AccessibleName");
			this.pictureBox6.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pictureBox6.Anchor")));
			this.pictureBox6.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox6.BackgroundImage")));
			this.pictureBox6.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pictureBox6.Dock")));
			this.pictureBox6.Enabled = ((bool)(resources.GetObject("pictureBox6.Enabled")));
			this.pictureBox6.Font = ((System.Drawing.Font)(resources.GetObject("pictureBox6.Font")));
			this.pictureBox6.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox6.Image")));
			this.pictureBox6.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pictureBox6.ImeMode")));
			this.pictureBox6.Location = ((System.Drawing.Point)(resources.GetObject("pictureBox6.Location")));
			this.pictureBox6.Name = "pictureBox6";
			this.pictureBox6.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pictureBox6.RightToLeft")));
			this.pictureBox6.Size = ((System.Drawing.Size)(resources.GetObject("pictureBox6.Size")));
			this.pictureBox6.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("pictureBox6.SizeMode")));
			this.pictureBox6.TabIndex = ((int)(resources.GetObject("pictureBox6.TabIndex")));
			this.pictureBox6.TabStop = false;
			this.pictureBox6.Text = resources.GetString("pictureBox6.Text");
			this.pictureBox6.Visible = ((bool)(resources.GetObject("pictureBox6.Visible")));
			// 
			// label4
			// 
			this.label4.AccessibleDescription = resources.GetString("label4.AccessibleDescription");
			this.label4.AccessibleName = resources.GetString("label4.AccessibleName");
			this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label4.Anchor")));
			this.label4.AutoSize = ((bool)(resources.GetObject("label4.AutoSize")));
			this.label4.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.label4.ConsoleBackStyle = ElveZa.BackgroundStyleType.DiapliteFlat;
			this.label4.ConsoleFontStyle = ElveZa.FontStyleType.Plain;
			this.label4.DecimalPlaces = -1;
			this.label4.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label4.Dock")));
			this.label4.Enabled = ((bool)(resources.GetObject("label4.Enabled")));
			this.label4.Exclusive = false;
			this.label4.Font = ((System.Drawing.Font)(resources.GetObject("label4.Font")));
			this.label4.ForeColor = System.Drawing.Color.Navy;
			this.label4.Image = ((System.Drawing.Image)(resources.GetObject("label4.Image")));
			this.label4.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label4.ImageAlign")));
			this.label4.ImageIndex = ((int)(resources.GetObject("label4.ImageIndex")));
			this.label4.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label4.ImeMode")));
			this.label4.Location = ((System.Drawing.Point)(resources.GetObject("label4.Location")));
			this.label4.Name = "label4";
			this.label4.Offline = false;
			this.label4.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label4.RightToLeft")));
			this.label4.Size = ((System.Drawing.Size)(resources.GetObject("label4.Size")));
			this.label4.TabIndex = ((int)(resources.GetObject("label4.TabIndex")));
			this.label4.Text = resources.GetString("label4.Text");
			this.label4.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label4.TextAlign")));
			this.label4.Visible = ((bool)(resources.GetObject("label4.Visible")));
			this.label4.WordWrap = false;
			// 
			// label5
			// 
			this.label5.AccessibleDescription = resources.GetString("label5.AccessibleDescription");
			this.label5.AccessibleName = resources.GetString("label5.AccessibleName");
			this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label5.Anchor")));
			this.label5.AutoSize = ((bool)(resources.GetObject("label5.AutoSize")));
			this.label5.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.label5.ConsoleBackStyle = ElveZa.BackgroundStyleType.DiapliteFlat;
			this.label5.ConsoleFontStyle = ElveZa.FontStyleType.Plain;
			this.label5.DecimalPlaces = -1;
			this.label5.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label5.Dock")));
			this.label5.Enabled = ((bool)(resources.GetObject("label5.Enabled")));
			this.label5.Exclusive = false;
			this.label5.Font = ((System.Drawing.Font)(resources.GetObject("label5.Font")));
			this.label5.ForeColor = System.Drawing.Color.Navy;
			this.label5.Image = ((System.Drawing.Image)(resources.GetObject("label5.Image")));
			this.label5.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label5.ImageAlign")));
			this.label5.ImageIndex = ((int)(resources.GetObject("label5.ImageIndex")));
			this.label5.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label5.ImeMode")));
			this.label5.Location = ((System.Drawing.Point)(resources.GetObject("label5.Location")));
			this.label5.Name = "label5";
			this.label5.Offline = false;
			this.label5.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label5.RightToLeft")));
			this.label5.Size = ((System.Drawing.Size)(resources.GetObject("label5.Size")));
			this.label5.TabIndex = ((int)(resources.GetObject("label5.TabIndex")));
			this.label5.Text = resources.GetString("label5.Text");
			this.label5.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label5.TextAlign")));
			this.label5.Visible = ((bool)(resources.GetObject("label5.Visible")));
			this.label5.WordWrap = false;
			// 
			// injectStartInput
			// 
			this.injectStartInput.AccessibleDescription = resources.GetString("injectStartInput.AccessibleDescription");
			this.injectStartInput.AccessibleName = resources.GetString("injectStartInput.AccessibleName");
			this.injectStartInput.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("injectStartInput.Anchor")));
			this.injectStartInput.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("injectStartInput.BackgroundImage")));
			this.injectStartInput.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("injectStartInput.Dock")));
			this.injectStartInput.Enabled = ((bool)(resources.GetObject("injectStartInput.Enabled")));
			this.injectStartInput.Font = ((System.Drawing.Font)(resources.GetObject("injectStartInput.Font")));
			this.injectStartInput.Image = ((System.Drawing.Image)(resources.GetObject("injectStartInput.Image")));
			this.injectStartInput.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("injectStartInput.ImeMode")));
			this.injectStartInput.Location = ((System.Drawing.Point)(resources.GetObject("injectStartInput.Location")));
			this.injectStartInput.Name = "injectStartInput";
			this.injectStartInput.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("injectStartInput.RightToLeft")));
			this.injectStartInput.Size = ((System.Drawing.Size)(resources.GetObject("injectStartInput.Size")));
			this.injectStartInput.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("injectStartInput.SizeMode")));
			this.injectStartInput.TabIndex = ((int)(resources.GetObject("injectStartInput.TabIndex")));
			this.injectStartInput.TabStop = false;
			this.injectStartInput.Text = resources.GetString("injectStartInput.Text");
			this.injectStartInput.Visible = ((bool)(resources.GetObject("injectStartInput.Visible")));
			// 
			// autoZeroLabel
			// 
			this.autoZeroLabel.AccessibleDescription = resources.GetString("autoZeroLabel.AccessibleDescription");
			this.autoZeroLabel.AccessibleName = resources.GetString("autoZeroLabel.AccessibleName");
			this.autoZeroLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("autoZeroLabel.Anchor")));
			this.autoZeroLabel.AutoSize = ((bool)(resources.GetObject("autoZeroLabel.AutoSize")));
			this.autoZeroLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.autoZeroLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.DiapliteFlat;
			this.autoZeroLabel.ConsoleFontStyle = ElveZa.FontStyleType.Plain;
			this.autoZeroLabel.DecimalPlaces = -1;
			this.autoZeroLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("autoZeroLabel.Dock")));
			this.autoZeroLabel.Enabled = ((bool)(resources.GetObject("autoZeroLabel.Enabled")));
			this.autoZeroLabel.Exclusive = false;
			this.autoZeroLabel.Font = ((System.Drawing.Font)(resources.GetObject("autoZeroLabel.Font")));
			this.autoZeroLabel.ForeColor = System.Drawing.Color.Navy;
			this.autoZeroLabel.Image = ((System.Drawing.Image)(resources.GetObject("autoZeroLabel.Image")));
			this.autoZeroLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("autoZeroLabel.ImageAlign")));
			this.autoZeroLabel.ImageIndex = ((int)(resources.GetObject("autoZeroLabel.ImageIndex")));
			this.autoZeroLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("autoZeroLabel.ImeMode")));
			this.autoZeroLabel.Location = ((System.Drawing.Point)(resources.GetObject("autoZeroLabel.Location")));
			this.autoZeroLabel.Name = "autoZeroLabel";
			this.autoZeroLabel.Offline = false;
			this.autoZeroLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("autoZeroLabel.RightToLeft")));
			this.autoZeroLabel.Size = ((System.Drawing.Size)(resources.GetObject("autoZeroLabel.Size")));
			this.autoZeroLabel.TabIndex = ((int)(resources.GetObject("autoZeroLabel.TabIndex")));
			this.autoZeroLabel.Text = resources.GetString("autoZeroLabel.Text");
			this.autoZeroLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("autoZeroLabel.TextAlign")));
			this.autoZeroLabel.Visible = ((bool)(resources.GetObject("autoZeroLabel.Visible")));
			this.autoZeroLabel.WordWrap = false;
			// 
			// chartMarkLabel
			// 
			this.chartMarkLabel.AccessibleDescription = resources.GetString("chartMarkLabel.AccessibleDescription");
			this.chartMarkLabel.AccessibleName = resources.GetString("chartMarkLabel.AccessibleName");
			this.chartMarkLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chartMarkLabel.Anchor")));
			this.chartMarkLabel.AutoSize = ((bool)(resources.GetObject("chartMarkLabel.AutoSize")));
			this.chartMarkLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.chartMarkLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.DiapliteFlat;
			this.chartMarkLabel.ConsoleFontStyle = ElveZa.FontStyleType.Plain;
			this.chartMarkLabel.DecimalPlaces = -1;
			this.chartMarkLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chartMarkLabel.Dock")));
			this.chartMarkLabel.Enabled = ((bool)(resources.GetObject("chartMarkLabel.Enabled")));
			this.chartMarkLabel.Exclusive = false;
			this.chartMarkLabel.Font = ((System.Drawing.Font)(resources.GetObject("chartMarkLabel.Font")));
			this.chartMarkLabel.ForeColor = System.Drawing.Color.Navy;
			this.chartMarkLabel.Image = ((System.Drawing.Image)(resources.GetObject("chartMarkLabel.Image")));
			this.chartMarkLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chartMarkLabel.ImageAlign")));
			this.chartMarkLabel.ImageIndex = ((int)(resources.GetObject("chartMarkLabel.ImageIndex")));
			this.chartMarkLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chartMarkLabel.ImeMode")));
			this.chartMarkLabel.Location = ((System.Drawing.Point)(resources.GetObject("chartMarkLabel.Location")));
			this.chartMarkLabel.Name = "chartMarkLabel";
			this.chartMarkLabel.Offline = false;
			this.chartMarkLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chartMarkLabel.RightToLeft")));
			this.chartMarkLabel.Size = ((System.Drawing.Size)(resources.GetObject("chartMarkLabel.Size")));
			this.chartMarkLabel.TabIndex = ((int)(resources.GetObject("chartMarkLabel.TabIndex")));
			this.chartMarkLabel.Text = resources.GetString("chartMarkLabel.Text");
			this.chartMarkLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chartMarkLabel.TextAlign")));
			this.chartMarkLabel.Visible = ((bool)(resources.GetObject("chartMarkLabel.Visible")));
			this.chartMarkLabel.WordWrap = false;
			// 
			// lampLabel
			// 
			this.lampLabel.AccessibleDescription = resources.GetString("lampLabel.AccessibleDescription");
			this.lampLabel.AccessibleName = resources.GetString("lampLabel.AccessibleName");
			this.lampLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lampLabel.Anchor")));
			this.lampLabel.AutoSize = ((bool)(resources.GetObject("lampLabel.AutoSize")));
			this.lampLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.lampLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.DiapliteFlat;
			this.lampLabel.ConsoleFontStyle = ElveZa.FontStyleType.Plain;
			this.lampLabel.DecimalPlaces = -1;
			this.lampLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lampLabel.Dock")));
			this.lampLabel.Enabled = ((bool)(resources.GetObject("lampLabel.Enabled")));
			this.lampLabel.Exclusive = false;
			this.lampLabel.Font = ((System.Drawing.Font)(resources.GetObject("lampLabel.Font")));
			this.lampLabel.ForeColor = System.Drawing.Color.Navy;
			this.lampLabel.Image = ((System.Drawing.Image)(resources.GetObject("lampLabel.Image")));
			this.lampLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lampLabel.ImageAlign")));
			this.lampLabel.ImageIndex = ((int)(resources.GetObject("lampLabel.ImageIndex")));
			this.lampLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lampLabel.ImeMode")));
			this.lampLabel.Location = ((System.Drawing.Point)(resources.GetObject("lampLabel.Location")));
			this.lampLabel.Name = "lampLabel";
			this.lampLabel.Offline = false;
			this.lampLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lampLabel.RightToLeft")));
			this.lampLabel.Size = ((System.Drawing.Size)(resources.GetObject("lampLabel.Size")));
			this.lampLabel.TabIndex = ((int)(resources.GetObject("lampLabel.TabIndex")));
			this.lampLabel.Text = resources.GetString("lampLabel.Text");
			this.lampLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lampLabel.TextAlign")));
			this.lampLabel.Visible = ((bool)(resources.GetObject("lampLabel.Visible")));
			this.lampLabel.WordWrap = false;
			// 
			// lampInput
			// 
			this.lampInput.AccessibleDescription = resources.GetString("lampInput.AccessibleDescription");
			this.lampInput.AccessibleName = resources.GetString("lampInput.AccessibleName");
			this.lampInput.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lampInput.Anchor")));
			this.lampInput.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("lampInput.BackgroundImage")));
			this.lampInput.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lampInput.Dock")));
			this.lampInput.Enabled = ((bool)(resources.GetObject("lampInput.Enabled")));
			this.lampInput.Font = ((System.Drawing.Font)(resources.GetObject("lampInput.Font")));
			this.lampInput.Image = ((System.Drawing.Image)(resources.GetObject("lampInput.Image")));
			this.lampInput.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lampInput.ImeMode")));
			this.lampInput.Location = ((System.Drawing.Point)(resources.GetObject("lampInput.Location")));
			this.lampInput.Name = "lampInput";
			this.lampInput.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lampInput.RightToLeft")));
			this.lampInput.Size = ((System.Drawing.Size)(resources.GetObject("lampInput.Size")));
			this.lampInput.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("lampInput.SizeMode")));
			this.lampInput.TabIndex = ((int)(resources.GetObject("lampInput.TabIndex")));
			this.lampInput.TabStop = false;
			this.lampInput.Text = resources.GetString("lampInput.Text");
			this.lampInput.Visible = ((bool)(resources.GetObject("lampInput.Visible")));
			// 
			// chartMarkInput
			// 
			this.chartMarkInput.AccessibleDescription = resources.GetString("chartMarkInput.AccessibleDescription");
			this.chartMarkInput.AccessibleName = resources.GetString("chartMarkInput.AccessibleName");
			this.chartMarkInput.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chartMarkInput.Anchor")));
			this.chartMarkInput.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chartMarkInput.BackgroundImage")));
			this.chartMarkInput.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chartMarkInput.Dock")));
			this.chartMarkInput.Enabled = ((bool)(resources.GetObject("chartMarkInput.Enabled")));
			this.chartMarkInput.Font = ((System.Drawing.Font)(resources.GetObject("chartMarkInput.Font")));
			this.chartMarkInput.Image = ((System.Drawing.Image)(resources.GetObject("chartMarkInput.Image")));
			this.chartMarkInput.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chartMarkInput.ImeMode")));
			this.chartMarkInput.Location = ((System.Drawing.Point)(resources.GetObject("chartMarkInput.Location")));
			this.chartMarkInput.Name = "chartMarkInput";
			this.chartMarkInput.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chartMarkInput.RightToLeft")));
			this.chartMarkInput.Size = ((System.Drawing.Size)(resources.GetObject("chartMarkInput.Size")));
			this.chartMarkInput.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("chartMarkInput.SizeMode")));
			this.chartMarkInput.TabIndex = ((int)(resources.GetObject("chartMarkInput.TabIndex")));
			this.chartMarkInput.TabStop = false;
			this.chartMarkInput.Text = resources.GetString("chartMarkInput.Text");
			this.chartMarkInput.Visible = ((bool)(resources.GetObject("chartMarkInput.Visible")));
			// 
			// autoZeroInput
			// 
			this.autoZeroInput.AccessibleDescription = resources.GetString("autoZeroInput.AccessibleDescription");
			this.autoZeroInput.AccessibleName = resources.GetString("autoZeroInput.AccessibleName");
			this.autoZeroInput.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("autoZeroInput.Anchor")));
			this.autoZeroInput.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("autoZeroInput.BackgroundImage")));
			this.autoZeroInput.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("autoZeroInput.Dock")));
			this.autoZeroInput.Enabled = ((bool)(resources.GetObject("autoZeroInput.Enabled")));
			this.autoZeroInput.Font = ((System.Drawing.Font)(resources.GetObject("autoZeroInput.Font")));
			this.autoZeroInput.Image = ((System.Drawing.Image)(resources.GetObject("autoZeroInput.Image")));
			this.autoZeroInput.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("autoZeroInput.ImeMode")));
			this.autoZeroInput.Location = ((System.Drawing.Point)(resources.GetObject("autoZeroInput.Location")));
			this.autoZeroInput.Name = "autoZeroInput";
			this.autoZeroInput.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("autoZeroInput.RightToLeft")));
			this.autoZeroInput.Size = ((System.Drawing.Size)(resources.GetObject("autoZeroInput.Size")));
			this.autoZeroInput.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("autoZeroInput.SizeMode")));
			this.autoZeroInput.TabIndex = ((int)(resources.GetObject("autoZeroInput.TabIndex")));
			this.autoZeroInput.TabStop = false;
			this.autoZeroInput.Text = resources.GetString("autoZeroInput.Text");
			this.autoZeroInput.Visible = ((bool)(resources.GetObject("autoZeroInput.Visible")));
			// 
			// ContactClosureImages
			// 
			this.ContactClosureImages.ImageSize = ((System.Drawing.Size)(resources.GetObject("ContactClosureImages.ImageSize")));
			this.ContactClosureImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ContactClosureImages.ImageStream")));
			this.ContactClosureImages.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// pictureBox3
			// 
			this.pictureBox3.AccessibleDescription = resources.GetString("pictureBox3.AccessibleDescription");
			this.pictureBox3.AccessibleName = resources.GetString("pictureBox3.AccessibleName");
			this.pictureBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pictureBox3.Anchor")));
			this.pictureBox3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox3.BackgroundImage")));
			this.pictureBox3.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pictureBox3.Dock")));
			this.pictureBox3.Enabled = ((bool)(resources.GetObject("pictureBox3.Enabled")));
			this.pictureBox3.Font = ((System.Drawing.Font)(resources.GetObject("pictureBox3.Font")));
			this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
			this.pictureBox3.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pictureBox3.ImeMode")));
			this.pictureBox3.Location = ((System.Drawing.Point)(resources.GetObject("pictureBox3.Location")));
			this.pictureBox3.Name = "pictureBox3";
			this.pictureBox3.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pictureBox3.RightToLeft")));
			this.pictureBox3.Size = ((System.Drawing.Size)(resources.GetObject("pictureBox3.Size")));
			this.pictureBox3.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("pictureBox3.SizeMode")));
			this.pictureBox3.TabIndex = ((int)(resources.GetObject("pictureBox3.TabIndex")));
			this.pictureBox3.TabStop = false;
			this.pictureBox3.Text = resources.GetString("pictureBox3.Text");
			this.pictureBox3.Visible = ((bool)(resources.GetObject("pictureBox3.Visible")));
			// 
			// pictureBox4
			// 
			this.pictureBox4.AccessibleDescription = resources.GetString("pictureBox4.AccessibleDescription");
			this.pictureBox4.AccessibleName = resources.GetString("pictureBox4.AccessibleName");
			this.pictureBox4.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pictureBox4.Anchor")));
			this.pictureBox4.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox4.BackgroundImage")));
			this.pictureBox4.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pictureBox4.Dock")));
			this.pictureBox4.Enabled = ((bool)(resources.GetObject("pictureBox4.Enabled")));
			this.pictureBox4.Font = ((System.Drawing.Font)(resources.GetObject("pictureBox4.Font")));
			this.pictureBox4.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox4.Image")));
			this.pictureBox4.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pictureBox4.ImeMode")));
			this.pictureBox4.Location = ((System.Drawing.Point)(resources.GetObject("pictureBox4.Location")));
			this.pictureBox4.Name = "pictureBox4";
			this.pictureBox4.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pictureBox4.RightToLeft")));
			this.pictureBox4.Size = ((System.Drawing.Size)(resources.GetObject("pictureBox4.Size")));
			this.pictureBox4.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("pictureBox4.SizeMode")));
			this.pictureBox4.TabIndex = ((int)(resources.GetObject("pictureBox4.TabIndex")));
			this.pictureBox4.TabStop = false;
			this.pictureBox4.Text = resources.GetString("pictureBox4.Text");
			this.pictureBox4.Visible = ((bool)(resources.GetObject("pictureBox4.Visible")));
			// 
			// pictureBox11
			// 
			this.pictureBox11.AccessibleDescription = resources.GetString("pictureBox11.AccessibleDescription");
			this.pictureBox11.AccessibleName = resources.GetString("pictureBox11.AccessibleName");
			this.pictureBox11.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pictureBox11.Anchor")));
			this.pictureBox11.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox11.BackgroundImage")));
			this.pictureBox11.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pictureBox11.Dock")));
			this.pictureBox11.Enabled = ((bool)(resources.GetObject("pictureBox11.Enabled")));
			this.pictureBox11.Font = ((System.Drawing.Font)(resources.GetObject("pictureBox11.Font")));
			this.pictureBox11.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox11.Image")));
			this.pictureBox11.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pictureBox11.ImeMode")));
			this.pictureBox11.Location = ((System.Drawing.Point)(resources.GetObject("pictureBox11.Location")));
			this.pictureBox11.Name = "pictureBox11";
			this.pictureBox11.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pictureBox11.RightToLeft")));
			this.pictureBox11.Size = ((System.Drawing.Size)(resources.GetObject("pictureBox11.Size")));
			this.pictureBox11.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("pictureBox11.SizeMode")));
			this.pictureBox11.TabIndex = ((int)(resources.GetObject("pictureBox11.TabIndex")));
			this.pictureBox11.TabStop = false;
			this.pictureBox11.Text = resources.GetString("pictureBox11.Text");
			this.pictureBox11.Visible = ((bool)(resources.GetObject("pictureBox11.Visible")));
			// 
			// pictureBox12
			// 
			this.pictureBox12.AccessibleDescription = resources.GetString("pictureBox12.AccessibleDescription");
			this.pictureBox12.AccessibleName = resources.GetString("pictureBox12.AccessibleName");
			this.pictureBox12.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pictureBox12.Anchor")));
			this.pictureBox12.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox12.BackgroundImage")));
			this.pictureBox12.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pictureBox12.Dock")));
			this.pictureBox12.Enabled = ((bool)(resources.GetObject("pictureBox12.Enabled")));
			this.pictureBox12.Font = ((System.Drawing.Font)(resources.GetObject("pictureBox12.Font")));
			this.pictureBox12.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox12.Image")));
			this.pictureBox12.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pictureBox12.ImeMode")));
			this.pictureBox12.Location = ((System.Drawing.Point)(resources.GetObject("pictureBox12.Location")));
			this.pictureBox12.Name = "pictureBox12";
			this.pictureBox12.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pictureBox12.RightToLeft")));
			this.pictureBox12.Size = ((System.Drawing.Size)(resources.GetObject("pictureBox12.Size")));
			this.pictureBox12.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("pictureBox12.SizeMode")));
			this.pictureBox12.TabIndex = ((int)(resources.GetObject("pictureBox12.TabIndex")));
			this.pictureBox12.TabStop = false;
			this.pictureBox12.Text = resources.GetString("pictureBox12.Text");
			this.pictureBox12.Visible = ((bool)(resources.GetObject("pictureBox12.Visible")));
			// 
			// label10
			// 
			this.label10.AccessibleDescription = resources.GetString("label10.AccessibleDescription");
			this.label10.AccessibleName = resources.GetString("label10.AccessibleName");
			this.label10.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label10.Anchor")));
			this.label10.AutoSize = ((bool)(resources.GetObject("label10.AutoSize")));
			this.label10.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.label10.ConsoleBackStyle = ElveZa.BackgroundStyleType.DiapliteFlat;
			this.label10.ConsoleFontStyle = ElveZa.FontStyleType.Bold;
			this.label10.DecimalPlaces = -1;
			this.label10.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label10.Dock")));
			this.label10.Enabled = ((bool)(resources.GetObject("label10.Enabled")));
			this.label10.Exclusive = false;
			this.label10.Font = ((System.Drawing.Font)(resources.GetObject("label10.Font")));
			this.label10.ForeColor = System.Drawing.Color.Navy;
			this.label10.Image = ((System.Drawing.Image)(resources.GetObject("label10.Image")));
			this.label10.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label10.ImageAlign")));
			this.label10.ImageIndex = ((int)(resources.GetObject("label10.ImageIndex")));
			this.label10.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label10.ImeMode")));
			this.label10.Location = ((System.Drawing.Point)(resources.GetObject("label10.Location")));
			this.label10.Name = "label10";
			this.label10.Offline = false;
			this.label10.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label10.RightToLeft")));
			this.label10.Size = ((System.Drawing.Size)(resources.GetObject("label10.Size")));
			this.label10.TabIndex = ((int)(resources.GetObject("label10.TabIndex")));
			this.label10.Text = resources.GetString("label10.Text");
			this.label10.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label10.TextAlign")));
			this.label10.Visible = ((bool)(resources.GetObject("label10.Visible")));
			this.label10.WordWrap = false;
			// 
			// label1
			// 
			this.label1.AccessibleDescription = resources.GetString("label1.AccessibleDescription");
			this.label1.AccessibleName = resources.GetString("label1.AccessibleName");
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label1.Anchor")));
			this.label1.AutoSize = ((bool)(resources.GetObject("label1.AutoSize")));
			this.label1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.label1.ConsoleBackStyle = ElveZa.BackgroundStyleType.DiapliteFlat;
			this.label1.ConsoleFontStyle = ElveZa.FontStyleType.Bold;
			this.label1.DecimalPlaces = -1;
			this.label1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label1.Dock")));
			this.label1.Enabled = ((bool)(resources.GetObject("label1.Enabled")));
			this.label1.Exclusive = false;
			this.label1.Font = ((System.Drawing.Font)(resources.GetObject("label1.Font")));
			this.label1.ForeColor = System.Drawing.Color.Navy;
			this.label1.Image = ((System.Drawing.Image)(resources.GetObject("label1.Image")));
			this.label1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.ImageAlign")));
			this.label1.ImageIndex = ((int)(resources.GetObject("label1.ImageIndex")));
			this.label1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label1.ImeMode")));
			this.label1.Location = ((System.Drawing.Point)(resources.GetObject("label1.Location")));
			this.label1.Name = "label1";
			this.label1.Offline = false;
			this.label1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label1.RightToLeft")));
			this.label1.Size = ((System.Drawing.Size)(resources.GetObject("label1.Size")));
			this.label1.TabIndex = ((int)(resources.GetObject("label1.TabIndex")));
			this.label1.Text = resources.GetString("label1.Text");
			this.label1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.TextAlign")));
			this.label1.Visible = ((bool)(resources.GetObject("label1.Visible")));
			this.label1.WordWrap = false;
			// 
			// inputImages
			// 
			this.inputImages.ImageSize = ((System.Drawing.Size)(resources.GetObject("inputImages.ImageSize")));
			this.inputImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("inputImages.ImageStream")));
			this.inputImages.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// right2
			// 
			this.right2.AccessibleDescription = resources.GetString("right2.AccessibleDescription");
			this.right2.AccessibleName = resources.GetString("right2.AccessibleName");
			this.right2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("right2.Anchor")));
			this.right2.AutoSize = ((bool)(resources.GetObject("right2.AutoSize")));
			this.right2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.right2.ConsoleBackStyle = ElveZa.BackgroundStyleType.DiapliteFlat;
			this.right2.ConsoleFontStyle = ElveZa.FontStyleType.DecimalAlignment;
			this.right2.DecimalPlaces = 0;
			this.right2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("right2.Dock")));
			this.right2.Enabled = ((bool)(resources.GetObject("right2.Enabled")));
			this.right2.Exclusive = false;
			this.right2.Font = ((System.Drawing.Font)(resources.GetObject("right2.Font")));
			this.right2.ForeColor = System.Drawing.Color.Navy;
			this.right2.Image = ((System.Drawing.Image)(resources.GetObject("right2.Image")));
			this.right2.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("right2.ImageAlign")));
			this.right2.ImageIndex = ((int)(resources.GetObject("right2.ImageIndex")));
			this.right2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("right2.ImeMode")));
			this.right2.Location = ((System.Drawing.Point)(resources.GetObject("right2.Location")));
			this.right2.Name = "right2";
			this.right2.Offline = false;
			this.right2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("right2.RightToLeft")));
			this.right2.Size = ((System.Drawing.Size)(resources.GetObject("right2.Size")));
			this.right2.TabIndex = ((int)(resources.GetObject("right2.TabIndex")));
			this.right2.Text = resources.GetString("right2.Text");
			this.right2.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("right2.TextAlign")));
			this.right2.Visible = ((bool)(resources.GetObject("right2.Visible")));
			this.right2.WordWrap = false;
			// 
			// right3
			// 
			this.right3.AccessibleDescription = resources.GetString("right3.AccessibleDescription");
			this.right3.AccessibleName = resources.GetString("right3.AccessibleName");
			this.right3.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("right3.Anchor")));
			this.right3.AutoSize = ((bool)(resources.GetObject("right3.AutoSize")));
			this.right3.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.right3.ConsoleBackStyle = ElveZa.BackgroundStyleType.DiapliteFlat;
			this.right3.ConsoleFontStyle = ElveZa.FontStyleType.DecimalAlignment;
			this.right3.DecimalPlaces = 0;
			this.right3.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("right3.Dock")));
			this.right3.Enabled = ((bool)(resources.GetObject("right3.Enabled")));
			this.right3.Exclusive = false;
			this.right3.Font = ((System.Drawing.Font)(resources.GetObject("right3.Font")));
			this.right3.ForeColor = System.Drawing.Color.Navy;
			this.right3.Image = ((System.Drawing.Image)(resources.GetObject("right3.Image")));
			this.right3.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("right3.ImageAlign")));
			this.right3.ImageIndex = ((int)(resources.GetObject("right3.ImageIndex")));
			this.right3.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("right3.ImeMode")));
			this.right3.Location = ((System.Drawing.Point)(resources.GetObject("right3.Location")));
			this.right3.Name = "right3";
			this.right3.Offline = false;
			this.right3.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("right3.RightToLeft")));
			this.right3.Size = ((System.Drawing.Size)(resources.GetObject("right3.Size")));
			this.right3.TabIndex = ((int)(resources.GetObject("right3.TabIndex")));
			this.right3.Text = resources.GetString("right3.Text");
			this.right3.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("right3.TextAlign")));
			this.right3.Visible = ((bool)(resources.GetObject("right3.Visible")));
			this.right3.WordWrap = false;
			// 
			// right4
			// 
			this.right4.AccessibleDescription = resources.GetString("right4.AccessibleDescription");
			this.right4.AccessibleName = resources.GetString("right4.AccessibleName");
			this.right4.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("right4.Anchor")));
			this.right4.AutoSize = ((bool)(resources.GetObject("right4.AutoSize")));
			this.right4.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.right4.ConsoleBackStyle = ElveZa.BackgroundStyleType.DiapliteFlat;
			this.right4.ConsoleFontStyle = ElveZa.FontStyleType.DecimalAlignment;
			this.right4.DecimalPlaces = 0;
			this.right4.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("right4.Dock")));
			this.right4.Enabled = ((bool)(resources.GetObject("right4.Enabled")));
			this.right4.Exclusive = false;
			this.right4.Font = ((System.Drawing.Font)(resources.GetObject("right4.Font")));
			this.right4.ForeColor = System.Drawing.Color.Navy;
			this.right4.Image = ((System.Drawing.Image)(resources.GetObject("right4.Image")));
			this.right4.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("right4.ImageAlign")));
			this.right4.ImageIndex = ((int)(resources.GetObject("right4.ImageIndex")));
			this.right4.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("right4.ImeMode")));
			this.right4.Location = ((System.Drawing.Point)(resources.GetObject("right4.Location")));
			this.right4.Name = "right4";
			this.right4.Offline = false;
			this.right4.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("right4.RightToLeft")));
			this.right4.Size = ((System.Drawing.Size)(resources.GetObject("right4.Size")));
			this.right4.TabIndex = ((int)(resources.GetObject("right4.TabIndex")));
			this.right4.Text = resources.GetString("right4.Text");
			this.right4.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("right4.TextAlign")));
			this.right4.Visible = ((bool)(resources.GetObject("right4.Visible")));
			this.right4.WordWrap = false;
			// 
			// right5
			// 
			this.right5.AccessibleDescription = resources.GetString("right5.AccessibleDescription");
			this.right5.AccessibleName = resources.GetString("right5.AccessibleName");
			this.right5.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("right5.Anchor")));
			this.right5.AutoSize = ((bool)(resources.GetObject("right5.AutoSize")));
			this.right5.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.right5.ConsoleBackStyle = ElveZa.BackgroundStyleType.DiapliteFlat;
			this.right5.ConsoleFontStyle = ElveZa.FontStyleType.DecimalAlignment;
			this.right5.DecimalPlaces = 0;
			this.right5.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("right5.Dock")));
			this.right5.Enabled = ((bool)(resources.GetObject("right5.Enabled")));
			this.right5.Exclusive = false;
			this.right5.Font = ((System.Drawing.Font)(resources.GetObject("right5.Font")));
			this.right5.ForeColor = System.Drawing.Color.Navy;
			this.right5.Image = ((System.Drawing.Image)(resources.GetObject("right5.Image")));
			this.right5.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("right5.ImageAlign")));
			this.right5.ImageIndex = ((int)(resources.GetObject("right5.ImageIndex")));
			this.right5.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("right5.ImeMode")));
			this.right5.Location = ((System.Drawing.Point)(resources.GetObject("right5.Location")));
			this.right5.Name = "right5";
			this.right5.Offline = false;
			this.right5.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("right5.RightToLeft")));
			this.right5.Size = ((System.Drawing.Size)(resources.GetObject("right5.Size")));
			this.right5.TabIndex = ((int)(resources.GetObject("right5.TabIndex")));
			this.right5.Text = resources.GetString("right5.Text");
			this.right5.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("right5.TextAlign")));
			this.right5.Visible = ((bool)(resources.GetObject("right5.Visible")));
			this.right5.WordWrap = false;
			// 
			// right6
			// 
			this.right6.AccessibleDescription = resources.GetString("right6.AccessibleDescription");
			this.right6.AccessibleName = resources.GetString("right6.AccessibleName");
			this.right6.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("right6.Anchor")));
			this.right6.AutoSize = ((bool)(resources.GetObject("right6.AutoSize")));
			this.right6.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.right6.ConsoleBackStyle = ElveZa.BackgroundStyleType.DiapliteFlat;
			this.right6.ConsoleFontStyle = ElveZa.FontStyleType.DecimalAlignment;
			this.right6.DecimalPlaces = 0;
			this.right6.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("right6.Dock")));
			this.right6.Enabled = ((bool)(resources.GetObject("right6.Enabled")));
			this.right6.Exclusive = false;
			this.right6.Font = ((System.Drawing.Font)(resources.GetObject("right6.Font")));
			this.right6.ForeColor = System.Drawing.Color.Navy;
			this.right6.Image = ((System.Drawing.Image)(resources.GetObject("right6.Image")));
			this.right6.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("right6.ImageAlign")));
			this.right6.ImageIndex = ((int)(resources.GetObject("right6.ImageIndex")));
			this.right6.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("right6.ImeMode")));
			this.right6.Location = ((System.Drawing.Point)(resources.GetObject("right6.Location")));
			this.right6.Name = "right6";
			this.right6.Offline = false;
			this.right6.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("right6.RightToLeft")));
			this.right6.Size = ((System.Drawing.Size)(resources.GetObject("right6.Size")));
			this.right6.TabIndex = ((int)(resources.GetObject("right6.TabIndex")));
			this.right6.Text = resources.GetString("right6.Text");
			this.right6.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("right6.TextAlign")));
			this.right6.Visible = ((bool)(resources.GetObject("right6.Visible")));
			this.right6.WordWrap = false;
			// 
			// right8
			// 
			this.right8.AccessibleDescription = resources.GetString("right8.AccessibleDescription");
			this.right8.AccessibleName = resources.GetString("right8.AccessibleName");
			this.right8.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("right8.Anchor")));
			this.right8.AutoSize = ((bool)(resources.GetObject("right8.AutoSize")));
			this.right8.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.right8.ConsoleBackStyle = ElveZa.BackgroundStyleType.DiapliteFlat;
			this.right8.ConsoleFontStyle = ElveZa.FontStyleType.DecimalAlignment;
			this.right8.DecimalPlaces = 0;
			this.right8.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("right8.Dock")));
			this.right8.Enabled = ((bool)(resources.GetObject("right8.Enabled")));
			this.right8.Exclusive = false;
			this.right8.Font = ((System.Drawing.Font)(resources.GetObject("right8.Font")));
			this.right8.ForeColor = System.Drawing.Color.Navy;
			this.right8.Image = ((System.Drawing.Image)(resources.GetObject("right8.Image")));
			this.right8.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("right8.ImageAlign")));
			this.right8.ImageIndex = ((int)(resources.GetObject("right8.ImageIndex")));
			this.right8.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("right8.ImeMode")));
			this.right8.Location = ((System.Drawing.Point)(resources.GetObject("right8.Location")));
			this.right8.Name = "right8";
			this.right8.Offline = false;
			this.right8.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("right8.RightToLeft")));
			this.right8.Size = ((System.Drawing.Size)(resources.GetObject("right8.Size")));
			this.right8.TabIndex = ((int)(resources.GetObject("right8.TabIndex")));
			this.right8.Text = resources.GetString("right8.Text");
			this.right8.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("right8.TextAlign")));
			this.right8.Visible = ((bool)(resources.GetObject("right8.Visible")));
			this.right8.WordWrap = false;
			// 
			// right9
			// 
			this.right9.AccessibleDescription = resources.GetString("right9.AccessibleDescription");
			this.right9.AccessibleName = resources.GetString("right9.AccessibleName");
			this.right9.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("right9.Anchor")));
			this.right9.AutoSize = ((bool)(resources.GetObject("right9.AutoSize")));
			this.right9.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.right9.ConsoleBackStyle = ElveZa.BackgroundStyleType.DiapliteFlat;
			this.right9.ConsoleFontStyle = ElveZa.FontStyleType.DecimalAlignment;
			this.right9.DecimalPlaces = 0;
			this.right9.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("right9.Dock")));
			this.right9.Enabled = ((bool)(resources.GetObject("right9.Enabled")));
			this.right9.Exclusive = false;
			this.right9.Font = ((System.Drawing.Font)(resources.GetObject("right9.Font")));
			this.right9.ForeColor = System.Drawing.Color.Navy;
			this.right9.Image = ((System.Drawing.Image)(resources.GetObject("right9.Image")));
			this.right9.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("right9.ImageAlign")));
			this.right9.ImageIndex = ((int)(resources.GetObject("right9.ImageIndex")));
			this.right9.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("right9.ImeMode")));
			this.right9.Location = ((System.Drawing.Point)(resources.GetObject("right9.Location")));
			this.right9.Name = "right9";
			this.right9.Offline = false;
			this.right9.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("right9.RightToLeft")));
			this.right9.Size = ((System.Drawing.Size)(resources.GetObject("right9.Size")));
			this.right9.TabIndex = ((int)(resources.GetObject("right9.TabIndex")));
			this.right9.Text = resources.GetString("right9.Text");
			this.right9.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("right9.TextAlign")));
			this.right9.Visible = ((bool)(resources.GetObject("right9.Visible")));
			this.right9.WordWrap = false;
			// 
			// right7
			// 
			this.right7.AccessibleDescription = resources.GetString("right7.AccessibleDescription");
			this.right7.AccessibleName = resources.GetString("right7.AccessibleName");
			this.right7.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("right7.Anchor")));
			this.right7.AutoSize = ((bool)(resources.GetObject("right7.AutoSize")));
			this.right7.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.right7.ConsoleBackStyle = ElveZa.BackgroundStyleType.DiapliteFlat;
			this.right7.ConsoleFontStyle = ElveZa.FontStyleType.DecimalAlignment;
			this.right7.DecimalPlaces = 0;
			this.right7.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("right7.Dock")));
			this.right7.Enabled = ((bool)(resources.GetObject("right7.Enabled")));
			this.right7.Exclusive = false;
			this.right7.Font = ((System.Drawing.Font)(resources.GetObject("right7.Font")));
			this.right7.ForeColor = System.Drawing.Color.Navy;
			this.right7.Image = ((System.Drawing.Image)(resources.GetObject("right7.Image")));
			this.right7.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("right7.ImageAlign")));
			this.right7.ImageIndex = ((int)(resources.GetObject("right7.ImageIndex")));
			this.right7.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("right7.ImeMode")));
			this.right7.Location = ((System.Drawing.Point)(resources.GetObject("right7.Location")));
			this.right7.Name = "right7";
			this.right7.Offline = false;
			this.right7.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("right7.RightToLeft")));
			this.right7.Size = ((System.Drawing.Size)(resources.GetObject("right7.Size")));
			this.right7.TabIndex = ((int)(resources.GetObject("right7.TabIndex")));
			this.right7.Text = resources.GetString("right7.Text");
			this.right7.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("right7.TextAlign")));
			this.right7.Visible = ((bool)(resources.GetObject("right7.Visible")));
			this.right7.WordWrap = false;
			// 
			// right10
			// 
			this.right10.AccessibleDescription = resources.GetString("right10.AccessibleDescription");
			this.right10.AccessibleName = resources.GetString("right10.AccessibleName");
			this.right10.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("right10.Anchor")));
			this.right10.AutoSize = ((bool)(resources.GetObject("right10.AutoSize")));
			this.right10.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.right10.ConsoleBackStyle = ElveZa.BackgroundStyleType.DiapliteFlat;
			this.right10.ConsoleFontStyle = ElveZa.FontStyleType.DecimalAlignment;
			this.right10.DecimalPlaces = 0;
			this.right10.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("right10.Dock")));
			this.right10.Enabled = ((bool)(resources.GetObject("right10.Enabled")));
			this.right10.Exclusive = false;
			this.right10.Font = ((System.Drawing.Font)(resources.GetObject("right10.Font")));
			this.right10.ForeColor = System.Drawing.Color.Navy;
			this.right10.Image = ((System.Drawing.Image)(resources.GetObject("right10.Image")));
			this.right10.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("right10.ImageAlign")));
			this.right10.ImageIndex = ((int)(resources.GetObject("right10.ImageIndex")));
			this.right10.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("right10.ImeMode")));
			this.right10.Location = ((System.Drawing.Point)(resources.GetObject("right10.Location")));
			this.right10.Name = "right10";
			this.right10.Offline = false;
			this.right10.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("right10.RightToLeft")));
			this.right10.Size = ((System.Drawing.Size)(resources.GetObject("right10.Size")));
			this.right10.TabIndex = ((int)(resources.GetObject("right10.TabIndex")));
			this.right10.Text = resources.GetString("right10.Text");
			this.right10.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("right10.TextAlign")));
			this.right10.Visible = ((bool)(resources.GetObject("right10.Visible")));
			this.right10.WordWrap = false;
			// 
			// right1
			// 
			this.right1.AccessibleDescription = resources.GetString("right1.AccessibleDescription");
			this.right1.AccessibleName = resources.GetString("right1.AccessibleName");
			this.right1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("right1.Anchor")));
			this.right1.AutoSize = ((bool)(resources.GetObject("right1.AutoSize")));
			this.right1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.right1.ConsoleBackStyle = ElveZa.BackgroundStyleType.DiapliteFlat;
			this.right1.ConsoleFontStyle = ElveZa.FontStyleType.DecimalAlignment;
			this.right1.DecimalPlaces = 0;
			this.right1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("right1.Dock")));
			this.right1.Enabled = ((bool)(resources.GetObject("right1.Enabled")));
			this.right1.Exclusive = false;
			this.right1.Font = ((System.Drawing.Font)(resources.GetObject("right1.Font")));
			this.right1.ForeColor = System.Drawing.Color.Navy;
			this.right1.Image = ((System.Drawing.Image)(resources.GetObject("right1.Image")));
			this.right1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("right1.ImageAlign")));
			this.right1.ImageIndex = ((int)(resources.GetObject("right1.ImageIndex")));
			this.right1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("right1.ImeMode")));
			this.right1.Location = ((System.Drawing.Point)(resources.GetObject("right1.Location")));
			this.right1.Name = "right1";
			this.right1.Offline = false;
			this.right1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("right1.RightToLeft")));
			this.right1.Size = ((System.Drawing.Size)(resources.GetObject("right1.Size")));
			this.right1.TabIndex = ((int)(resources.GetObject("right1.TabIndex")));
			this.right1.Text = resources.GetString("right1.Text");
			this.right1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("right1.TextAlign")));
			this.right1.Visible = ((bool)(resources.GetObject("right1.Visible")));
			this.right1.WordWrap = false;
			// 
			// consoleLabel1
			// 
			this.consoleLabel1.AccessibleDescription = resources.GetString("consoleLabel1.AccessibleDescription");
			this.consoleLabel1.AccessibleName = resources.GetString("consoleLabel1.AccessibleName");
			this.consoleLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("consoleLabel1.Anchor")));
			this.consoleLabel1.AutoSize = ((bool)(resources.GetObject("consoleLabel1.AutoSize")));
			this.consoleLabel1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.consoleLabel1.ConsoleBackStyle = ElveZa.BackgroundStyleType.DiapliteFlat;
			this.consoleLabel1.ConsoleFontStyle = ElveZa.FontStyleType.DecimalAlignment;
			this.consoleLabel1.DecimalPlaces = 0;
			this.consoleLabel1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("consoleLabel1.Dock")));
			this.consoleLabel1.Enabled = ((bool)(resources.GetObject("consoleLabel1.Enabled")));
			this.consoleLabel1.Exclusive = false;
			this.consoleLabel1.Font = ((System.Drawing.Font)(resources.GetObject("consoleLabel1.Font")));
			this.consoleLabel1.ForeColor = System.Drawing.Color.Navy;
			this.consoleLabel1.Image = ((System.Drawing.Image)(resources.GetObject("consoleLabel1.Image")));
			this.consoleLabel1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("consoleLabel1.ImageAlign")));
			this.consoleLabel1.ImageIndex = ((int)(resources.GetObject("consoleLabel1.ImageIndex")));
			this.consoleLabel1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("consoleLabel1.ImeMode")));
			this.consoleLabel1.Location = ((System.Drawing.Point)(resources.GetObject("consoleLabel1.Location")));
			this.consoleLabel1.Name = "consoleLabel1";
			this.consoleLabel1.Offline = false;
			this.consoleLabel1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("consoleLabel1.RightToLeft")));
			this.consoleLabel1.Size = ((System.Drawing.Size)(resources.GetObject("consoleLabel1.Size")));
			this.consoleLabel1.TabIndex = ((int)(resources.GetObject("consoleLabel1.TabIndex")));
			this.consoleLabel1.Text = resources.GetString("consoleLabel1.Text");
			this.consoleLabel1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("consoleLabel1.TextAlign")));
			this.consoleLabel1.Visible = ((bool)(resources.GetObject("consoleLabel1.Visible")));
			this.consoleLabel1.WordWrap = false;
			// 
			// consoleLabel2
			// 
			this.consoleLabel2.AccessibleDescription = resources.GetString("consoleLabel2.AccessibleDescription");
			this.consoleLabel2.AccessibleName = resources.GetString("consoleLabel2.AccessibleName");
			this.consoleLabel2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("consoleLabel2.Anchor")));
			this.consoleLabel2.AutoSize = ((bool)(resources.GetObject("consoleLabel2.AutoSize")));
			this.consoleLabel2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.consoleLabel2.ConsoleBackStyle = ElveZa.BackgroundStyleType.DiapliteFlat;
			this.consoleLabel2.ConsoleFontStyle = ElveZa.FontStyleType.DecimalAlignment;
			this.consoleLabel2.DecimalPlaces = 0;
			this.consoleLabel2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("consoleLabel2.Dock")));
			this.consoleLabel2.Enabled = ((bool)(resources.GetObject("consoleLabel2.Enabled")));
			this.consoleLabel2.Exclusive = false;
			this.consoleLabel2.Font = ((System.Drawing.Font)(resources.GetObject("consoleLabel2.Font")));
			this.consoleLabel2.ForeColor = System.Drawing.Color.Navy;
			this.consoleLabel2.Image = ((System.Drawing.Image)(resources.GetObject("consoleLabel2.Image")));
			this.consoleLabel2.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("consoleLabel2.ImageAlign")));
			this.consoleLabel2.ImageIndex = ((int)(resources.GetObject("consoleLabel2.ImageIndex")));
			this.consoleLabel2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("consoleLabel2.ImeMode")));
			this.consoleLabel2.Location = ((System.Drawing.Point)(resources.GetObject("consoleLabel2.Location")));
			this.consoleLabel2.Name = "consoleLabel2";
			this.consoleLabel2.Offline = false;
			this.consoleLabel2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("consoleLabel2.RightToLeft")));
			this.consoleLabel2.Size = ((System.Drawing.Size)(resources.GetObject("consoleLabel2.Size")));
			this.consoleLabel2.TabIndex = ((int)(resources.GetObject("consoleLabel2.TabIndex")));
			this.consoleLabel2.Text = resources.GetString("consoleLabel2.Text");
			this.consoleLabel2.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("consoleLabel2.TextAlign")));
			this.consoleLabel2.Visible = ((bool)(resources.GetObject("consoleLabel2.Visible")));
			this.consoleLabel2.WordWrap = false;
			// 
			// consoleLabel3
			// 
			this.consoleLabel3.AccessibleDescription = resources.GetString("consoleLabel3.AccessibleDescription");
			this.consoleLabel3.AccessibleName = resources.GetString("consoleLabel3.AccessibleName");
			this.consoleLabel3.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("consoleLabel3.Anchor")));
			this.consoleLabel3.AutoSize = ((bool)(resources.GetObject("consoleLabel3.AutoSize")));
			this.consoleLabel3.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.consoleLabel3.ConsoleBackStyle = ElveZa.BackgroundStyleType.DiapliteFlat;
			this.consoleLabel3.ConsoleFontStyle = ElveZa.FontStyleType.DecimalAlignment;
			this.consoleLabel3.DecimalPlaces = 0;
			this.consoleLabel3.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("consoleLabel3.Dock")));
			this.consoleLabel3.Enabled = ((bool)(resources.GetObject("consoleLabel3.Enabled")));
			this.consoleLabel3.Exclusive = false;
			this.consoleLabel3.Font = ((System.Drawing.Font)(resources.GetObject("consoleLabel3.Font")));
			this.consoleLabel3.ForeColor = System.Drawing.Color.Navy;
			this.consoleLabel3.Image = ((System.Drawing.Image)(resources.GetObject("consoleLabel3.Image")));
			this.consoleLabel3.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("consoleLabel3.ImageAlign")));
			this.consoleLabel3.ImageIndex = ((int)(resources.GetObject("consoleLabel3.ImageIndex")));
			this.consoleLabel3.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("consoleLabel3.ImeMode")));
			this.consoleLabel3.Location = ((System.Drawing.Point)(resources.GetObject("consoleLabel3.Location")));
			this.consoleLabel3.Name = "consoleLabel3";
			this.consoleLabel3.Offline = false;
			this.consoleLabel3.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("consoleLabel3.RightToLeft")));
			this.consoleLabel3.Size = ((System.Drawing.Size)(resources.GetObject("consoleLabel3.Size")));
			this.consoleLabel3.TabIndex = ((int)(resources.GetObject("consoleLabel3.TabIndex")));
			this.consoleLabel3.Text = resources.GetString("consoleLabel3.Text");
			this.consoleLabel3.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("consoleLabel3.TextAlign")));
			this.consoleLabel3.Visible = ((bool)(resources.GetObject("consoleLabel3.Visible")));
			this.consoleLabel3.WordWrap = false;
			// 
			// consoleLabel4
			// 
			this.consoleLabel4.AccessibleDescription = resources.GetString("consoleLabel4.AccessibleDescription");
			this.consoleLabel4.AccessibleName = resources.GetString("consoleLabel4.AccessibleName");
			this.consoleLabel4.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("consoleLabel4.Anchor")));
			this.consoleLabel4.AutoSize = ((bool)(resources.GetObject("consoleLabel4.AutoSize")));
			this.consoleLabel4.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.consoleLabel4.ConsoleBackStyle = ElveZa.BackgroundStyleType.DiapliteFlat;
			this.consoleLabel4.ConsoleFontStyle = ElveZa.FontStyleType.DecimalAlignment;
			this.consoleLabel4.DecimalPlaces = 0;
			this.consoleLabel4.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("consoleLabel4.Dock")));
			this.consoleLabel4.Enabled = ((bool)(resources.GetObject("consoleLabel4.Enabled")));
			this.consoleLabel4.Exclusive = false;
			this.consoleLabel4.Font = ((System.Drawing.Font)(resources.GetObject("consoleLabel4.Font")));
			this.consoleLabel4.ForeColor = System.Drawing.Color.Navy;
			this.consoleLabel4.Image = ((System.Drawing.Image)(resources.GetObject("consoleLabel4.Image")));
			this.consoleLabel4.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("consoleLabel4.ImageAlign")));
			this.consoleLabel4.ImageIndex = ((int)(resources.GetObject("consoleLabel4.ImageIndex")));
			this.consoleLabel4.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("consoleLabel4.ImeMode")));
			this.consoleLabel4.Location = ((System.Drawing.Point)(resources.GetObject("consoleLabel4.Location")));
			this.consoleLabel4.Name = "consoleLabel4";
			this.consoleLabel4.Offline = false;
			this.consoleLabel4.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("consoleLabel4.RightToLeft")));
			this.consoleLabel4.Size = ((System.Drawing.Size)(resources.GetObject("consoleLabel4.Size")));
			this.consoleLabel4.TabIndex = ((int)(resources.GetObject("consoleLabel4.TabIndex")));
			this.consoleLabel4.Text = resources.GetString("consoleLabel4.Text");
			this.consoleLabel4.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("consoleLabel4.TextAlign")));
			this.consoleLabel4.Visible = ((bool)(resources.GetObject("consoleLabel4.Visible")));
			this.consoleLabel4.WordWrap = false;
			// 
			// consoleLabel5
			// 
			this.consoleLabel5.AccessibleDescription = resources.GetString("consoleLabel5.AccessibleDescription");
			this.consoleLabel5.AccessibleName = resources.GetString("consoleLabel5.AccessibleName");
			this.consoleLabel5.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("consoleLabel5.Anchor")));
			this.consoleLabel5.AutoSize = ((bool)(resources.GetObject("consoleLabel5.AutoSize")));
			this.consoleLabel5.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.consoleLabel5.ConsoleBackStyle = ElveZa.BackgroundStyleType.DiapliteFlat;
			this.consoleLabel5.ConsoleFontStyle = ElveZa.FontStyleType.DecimalAlignment;
			this.consoleLabel5.DecimalPlaces = 0;
			this.consoleLabel5.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("consoleLabel5.Dock")));
			this.consoleLabel5.Enabled = ((bool)(resources.GetObject("consoleLabel5.Enabled")));
			this.consoleLabel5.Exclusive = false;
			this.consoleLabel5.Font = ((System.Drawing.Font)(resources.GetObject("consoleLabel5.Font")));
			this.consoleLabel5.ForeColor = System.Drawing.Color.Navy;
			this.consoleLabel5.Image = ((System.Drawing.Image)(resources.GetObject("consoleLabel5.Image")));
			this.consoleLabel5.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("consoleLabel5.ImageAlign")));
			this.consoleLabel5.ImageIndex = ((int)(resources.GetObject("consoleLabel5.ImageIndex")));
			this.consoleLabel5.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("consoleLabel5.ImeMode")));
			this.consoleLabel5.Location = ((System.Drawing.Point)(resources.GetObject("consoleLabel5.Location")));
			this.consoleLabel5.Name = "consoleLabel5";
			this.consoleLabel5.Offline = false;
			this.consoleLabel5.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("consoleLabel5.RightToLeft")));
			this.consoleLabel5.Size = ((System.Drawing.Size)(resources.GetObject("consoleLabel5.Size")));
			this.consoleLabel5.TabIndex = ((int)(resources.GetObject("consoleLabel5.TabIndex")));
			this.consoleLabel5.Text = resources.GetString("consoleLabel5.Text");
			this.consoleLabel5.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("consoleLabel5.TextAlign")));
			this.consoleLabel5.Visible = ((bool)(resources.GetObject("consoleLabel5.Visible")));
			this.consoleLabel5.WordWrap = false;
			// 
			// consoleLabel6
			// 
			this.consoleLabel6.AccessibleDescription = resources.GetString("consoleLabel6.AccessibleDescription");
			this.consoleLabel6.AccessibleName = resources.GetString("consoleLabel6.AccessibleName");
			this.consoleLabel6.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("consoleLabel6.Anchor")));
			this.consoleLabel6.AutoSize = ((bool)(resources.GetObject("consoleLabel6.AutoSize")));
			this.consoleLabel6.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.consoleLabel6.ConsoleBackStyle = ElveZa.BackgroundStyleType.DiapliteFlat;
			this.consoleLabel6.ConsoleFontStyle = ElveZa.FontStyleType.DecimalAlignment;
			this.consoleLabel6.DecimalPlaces = 0;
			this.consoleLabel6.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("consoleLabel6.Dock")));
			this.consoleLabel6.Enabled = ((bool)(resources.GetObject("consoleLabel6.Enabled")));
			this.consoleLabel6.Exclusive = false;
			this.consoleLabel6.Font = ((System.Drawing.Font)(resources.GetObject("consoleLabel6.Font")));
			this.consoleLabel6.ForeColor = System.Drawing.Color.Navy;
			this.consoleLabel6.Image = ((System.Drawing.Image)(resources.GetObject("consoleLabel6.Image")));
			this.consoleLabel6.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("consoleLabel6.ImageAlign")));
			this.consoleLabel6.ImageIndex = ((int)(resources.GetObject("consoleLabel6.ImageIndex")));
			this.consoleLabel6.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("consoleLabel6.ImeMode")));
			this.consoleLabel6.Location = ((System.Drawing.Point)(resources.GetObject("consoleLabel6.Location")));
			this.consoleLabel6.Name = "consoleLabel6";
			this.consoleLabel6.Offline = false;
			this.consoleLabel6.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("consoleLabel6.RightToLeft")));
			this.consoleLabel6.Size = ((System.Drawing.Size)(resources.GetObject("consoleLabel6.Size")));
			this.consoleLabel6.TabIndex = ((int)(resources.GetObject("consoleLabel6.TabIndex")));
			this.consoleLabel6.Text = resources.GetString("consoleLabel6.Text");
			this.consoleLabel6.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("consoleLabel6.TextAlign")));
			this.consoleLabel6.Visible = ((bool)(resources.GetObject("consoleLabel6.Visible")));
			this.consoleLabel6.WordWrap = false;
			// 
			// consoleLabel7
			// 
			this.consoleLabel7.AccessibleDescription = resources.GetString("consoleLabel7.AccessibleDescription");
			this.consoleLabel7.AccessibleName = resources.GetString("consoleLabel7.AccessibleName");
			this.consoleLabel7.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("consoleLabel7.Anchor")));
			this.consoleLabel7.AutoSize = ((bool)(resources.GetObject("consoleLabel7.AutoSize")));
			this.consoleLabel7.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.consoleLabel7.ConsoleBackStyle = ElveZa.BackgroundStyleType.DiapliteFlat;
			this.consoleLabel7.ConsoleFontStyle = ElveZa.FontStyleType.DecimalAlignment;
			this.consoleLabel7.DecimalPlaces = 0;
			this.consoleLabel7.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("consoleLabel7.Dock")));
			this.consoleLabel7.Enabled = ((bool)(resources.GetObject("consoleLabel7.Enabled")));
			this.consoleLabel7.Exclusive = false;
			this.consoleLabel7.Font = ((System.Drawing.Font)(resources.GetObject("consoleLabel7.Font")));
			this.consoleLabel7.ForeColor = System.Drawing.Color.Navy;
			this.consoleLabel7.Image = ((System.Drawing.Image)(resources.GetObject("consoleLabel7.Image")));
			this.consoleLabel7.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("consoleLabel7.ImageAlign")));
			this.consoleLabel7.ImageIndex = ((int)(resources.GetObject("consoleLabel7.ImageIndex")));
			this.consoleLabel7.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("consoleLabel7.ImeMode")));
			this.consoleLabel7.Location = ((System.Drawing.Point)(resources.GetObject("consoleLabel7.Location")));
			this.consoleLabel7.Name = "consoleLabel7";
			this.consoleLabel7.Offline = false;
			this.consoleLabel7.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("consoleLabel7.RightToLeft")));
			this.consoleLabel7.Size = ((System.Drawing.Size)(resources.GetObject("consoleLabel7.Size")));
			this.consoleLabel7.TabIndex = ((int)(resources.GetObject("consoleLabel7.TabIndex")));
			this.consoleLabel7.Text = resources.GetString("consoleLabel7.Text");
			this.consoleLabel7.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("consoleLabel7.TextAlign")));
			this.consoleLabel7.Visible = ((bool)(resources.GetObject("consoleLabel7.Visible")));
			this.consoleLabel7.WordWrap = false;
			// 
			// consoleLabel8
			// 
			this.consoleLabel8.AccessibleDescription = resources.GetString("consoleLabel8.AccessibleDescription");
			this.consoleLabel8.AccessibleName = resources.GetString("consoleLabel8.AccessibleName");
			this.consoleLabel8.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("consoleLabel8.Anchor")));
			this.consoleLabel8.AutoSize = ((bool)(resources.GetObject("consoleLabel8.AutoSize")));
			this.consoleLabel8.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.consoleLabel8.ConsoleBackStyle = ElveZa.BackgroundStyleType.DiapliteFlat;
			this.consoleLabel8.ConsoleFontStyle = ElveZa.FontStyleType.DecimalAlignment;
			this.consoleLabel8.DecimalPlaces = 0;
			this.consoleLabel8.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("consoleLabel8.Dock")));
			this.consoleLabel8.Enabled = ((bool)(resources.GetObject("consoleLabel8.Enabled")));
			this.consoleLabel8.Exclusive = false;
			this.consoleLabel8.Font = ((System.Drawing.Font)(resources.GetObject("consoleLabel8.Font")));
			this.consoleLabel8.ForeColor = System.Drawing.Color.Navy;
			this.consoleLabel8.Image = ((System.Drawing.Image)(resources.GetObject("consoleLabel8.Image")));
			this.consoleLabel8.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("consoleLabel8.ImageAlign")));
			this.consoleLabel8.ImageIndex = ((int)(resources.GetObject("consoleLabel8.ImageIndex")));
			this.consoleLabel8.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("consoleLabel8.ImeMode")));
			this.consoleLabel8.Location = ((System.Drawing.Point)(resources.GetObject("consoleLabel8.Location")));
			this.consoleLabel8.Name = "consoleLabel8";
			this.consoleLabel8.Offline = false;
			this.consoleLabel8.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("consoleLabel8.RightToLeft")));
			this.consoleLabel8.Size = ((System.Drawing.Size)(resources.GetObject("consoleLabel8.Size")));
			this.consoleLabel8.TabIndex = ((int)(resources.GetObject("consoleLabel8.TabIndex")));
			this.consoleLabel8.Text = resources.GetString("consoleLabel8.Text");
			this.consoleLabel8.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("consoleLabel8.TextAlign")));
			this.consoleLabel8.Visible = ((bool)(resources.GetObject("consoleLabel8.Visible")));
			this.consoleLabel8.WordWrap = false;
			// 
			// consoleLabel9
			// 
			this.consoleLabel9.AccessibleDescription = resources.GetString("consoleLabel9.AccessibleDescription");
			this.consoleLabel9.AccessibleName = resources.GetString("consoleLabel9.AccessibleName");
			this.consoleLabel9.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("consoleLabel9.Anchor")));
			this.consoleLabel9.AutoSize = ((bool)(resources.GetObject("consoleLabel9.AutoSize")));
			this.consoleLabel9.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.consoleLabel9.ConsoleBackStyle = ElveZa.BackgroundStyleType.DiapliteFlat;
			this.consoleLabel9.ConsoleFontStyle = ElveZa.FontStyleType.DecimalAlignment;
			this.consoleLabel9.DecimalPlaces = 0;
			this.consoleLabel9.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("consoleLabel9.Dock")));
			this.consoleLabel9.Enabled = ((bool)(resources.GetObject("consoleLabel9.Enabled")));
			this.consoleLabel9.Exclusive = false;
			this.consoleLabel9.Font = ((System.Drawing.Font)(resources.GetObject("consoleLabel9.Font")));
			this.consoleLabel9.ForeColor = System.Drawing.Color.Navy;
			this.consoleLabel9.Image = ((System.Drawing.Image)(resources.GetObject("consoleLabel9.Image")));
			this.consoleLabel9.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("consoleLabel9.ImageAlign")));
			this.consoleLabel9.ImageIndex = ((int)(resources.GetObject("consoleLabel9.ImageIndex")));
			this.consoleLabel9.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("consoleLabel9.ImeMode")));
			this.consoleLabel9.Location = ((System.Drawing.Point)(resources.GetObject("consoleLabel9.Location")));
			this.consoleLabel9.Name = "consoleLabel9";
			this.consoleLabel9.Offline = false;
			this.consoleLabel9.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("consoleLabel9.RightToLeft")));
			this.consoleLabel9.Size = ((System.Drawing.Size)(resources.GetObject("consoleLabel9.Size")));
			this.consoleLabel9.TabIndex = ((int)(resources.GetObject("consoleLabel9.TabIndex")));
			this.consoleLabel9.Text = resources.GetString("consoleLabel9.Text");
			this.consoleLabel9.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("consoleLabel9.TextAlign")));
			this.consoleLabel9.Visible = ((bool)(resources.GetObject("consoleLabel9.Visible")));
			this.consoleLabel9.WordWrap = false;
			// 
			// consoleLabel10
			// 
			this.consoleLabel10.AccessibleDescription = resources.GetString("consoleLabel10.AccessibleDescription");
			this.consoleLabel10.AccessibleName = resources.GetString("consoleLabel10.AccessibleName");
			this.consoleLabel10.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("consoleLabel10.Anchor")));
			this.consoleLabel10.AutoSize = ((bool)(resources.GetObject("consoleLabel10.AutoSize")));
			this.consoleLabel10.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.consoleLabel10.ConsoleBackStyle = ElveZa.BackgroundStyleType.DiapliteFlat;
			this.consoleLabel10.ConsoleFontStyle = ElveZa.FontStyleType.DecimalAlignment;
			this.consoleLabel10.DecimalPlaces = 0;
			this.consoleLabel10.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("consoleLabel10.Dock")));
			this.consoleLabel10.Enabled = ((bool)(resources.GetObject("consoleLabel10.Enabled")));
			this.consoleLabel10.Exclusive = false;
			this.consoleLabel10.Font = ((System.Drawing.Font)(resources.GetObject("consoleLabel10.Font")));
			this.consoleLabel10.ForeColor = System.Drawing.Color.Navy;
			this.consoleLabel10.Image = ((System.Drawing.Image)(resources.GetObject("consoleLabel10.Image")));
			this.consoleLabel10.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("consoleLabel10.ImageAlign")));
			this.consoleLabel10.ImageIndex = ((int)(resources.GetObject("consoleLabel10.ImageIndex")));
			this.consoleLabel10.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("consoleLabel10.ImeMode")));
			this.consoleLabel10.Location = ((System.Drawing.Point)(resources.GetObject("consoleLabel10.Location")));
			this.consoleLabel10.Name = "consoleLabel10";
			this.consoleLabel10.Offline = false;
			this.consoleLabel10.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("consoleLabel10.RightToLeft")));
			this.consoleLabel10.Size = ((System.Drawing.Size)(resources.GetObject("consoleLabel10.Size")));
			this.consoleLabel10.TabIndex = ((int)(resources.GetObject("consoleLabel10.TabIndex")));
			this.consoleLabel10.Text = resources.GetString("consoleLabel10.Text");
			this.consoleLabel10.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("consoleLabel10.TextAlign")));
			this.consoleLabel10.Visible = ((bool)(resources.GetObject("consoleLabel10.Visible")));
			this.consoleLabel10.WordWrap = false;
			// 
			// ELSDRearPanel
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.CancelButton = this.closeButton;
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.ControlBox = false;
			this.Controls.Add(this.consoleLabel1);
			this.Controls.Add(this.consoleLabel2);
			this.Controls.Add(this.consoleLabel3);
			this.Controls.Add(this.consoleLabel4);
			this.Controls.Add(this.consoleLabel5);
			this.Controls.Add(this.consoleLabel6);
			this.Controls.Add(this.consoleLabel7);
			this.Controls.Add(this.consoleLabel8);
			this.Controls.Add(this.consoleLabel9);
			this.Controls.Add(this.consoleLabel10);
			this.Controls.Add(this.right2);
			this.Controls.Add(this.right3);
			this.Controls.Add(this.right4);
			this.Controls.Add(this.right5);
			this.Controls.Add(this.right6);
			this.Controls.Add(this.right8);
			this.Controls.Add(this.right9);
			this.Controls.Add(this.right7);
			this.Controls.Add(this.right10);
			this.Controls.Add(this.right1);
			this.Controls.Add(this.label10);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.pictureBox12);
			this.Controls.Add(this.pictureBox11);
			this.Controls.Add(this.pictureBox4);
			this.Controls.Add(this.pictureBox3);
			this.Controls.Add(this.autoZeroInput);
			this.Controls.Add(this.chartMarkInput);
			this.Controls.Add(this.lampInput);
			this.Controls.Add(this.lampLabel);
			this.Controls.Add(this.chartMarkLabel);
			this.Controls.Add(this.autoZeroLabel);
			this.Controls.Add(this.injectStartInput);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label14);
			this.Controls.Add(this.pictureBox6);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.pictureBox5);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.pictureBox2);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.stopFlowImage);
			this.Controls.Add(this.switchImage);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.injectStartLabel);
			this.Controls.Add(this.switchLabel);
			this.Controls.Add(this.closeButton);
			this.Controls.Add(this.stopFlowLabel);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximizeBox = false;
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimizeBox = false;
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "ELSDRearPanel";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.Activated += new System.EventHandler(this.ELSDRearPanel_Activated);
			this.Deactivate += new System.EventHandler(this.ELSDRearPanel_Deactivate);
			((System.ComponentModel.ISupportInitialize)(this.closeButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.switchLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.injectStartLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.stopFlowLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.label9)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.label2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.label8)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.label14)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.label4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.label5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.autoZeroLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chartMarkLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lampLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.label10)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.label1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.right2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.right3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.right4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.right5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.right6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.right8)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.right9)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.right7)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.right10)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.right1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel7)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel8)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel9)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel10)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void ContactScreenOKButton_Click(object sender, System.EventArgs e)
		{
			Close();
		}
		#endregion

		#region Thread
		/// <summary>
		/// Each named element must exist: a missing one makes the indexer return null, the
		/// exception is logged, and images set before it keep their new state.
		/// </summary>
		private void realtimeThread_DisplayStatusDataEvent(Object oStatusXml)
		{
			try
			{
				if(oStatusXml!=null)
				{
					string strTemp;

					string strStatusXml = (string) oStatusXml;

					System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
					// A null resolver stops the parser from fetching any external resource named
					// in the XML.
					doc.XmlResolver = null;
					doc.LoadXml(strStatusXml);

					System.Xml.XmlNode statusNode = doc.DocumentElement;

					// A state counts as on only when its text equals this resource string exactly;
					// any other text, including empty, shows image 0.
					String boolOn = Resources.GetICSEnumeration("gBoolean", "BooleanOn_1B");

					strTemp = statusNode["SwitchState"].InnerText;
					switchOn = strTemp == boolOn;
					this.switchImage.Image = this.ContactClosureImages.Images[switchOn ? 1 : 0];

					strTemp = statusNode["StopFlowSwitchState"].InnerText;
					stopFlowOn = strTemp == boolOn;
					this.stopFlowImage.Image = this.ContactClosureImages.Images[stopFlowOn ? 1 : 0];

					strTemp = statusNode["RemoteInputState"].InnerText;
					this.injectStartInput.Image = this.inputImages.Images[strTemp == boolOn ? 1 : 0];

					strTemp = statusNode["LampInputState"].InnerText;
					this.lampInput.Image = this.inputImages.Images[strTemp == boolOn ? 1 : 0];

					strTemp = statusNode["ChartMarkInputState"].InnerText;
					this.chartMarkInput.Image = this.inputImages.Images[strTemp == boolOn ? 1 : 0];

					strTemp = statusNode["AutoZeroInputState"].InnerText;
					this.autoZeroInput.Image = this.inputImages.Images[strTemp == boolOn ? 1 : 0];
				}
			}
			catch(Exception ex)
			{
				 TraceLog.WriteException(ex);
			}
		}

		/// <summary>
		/// Takes the flag by reference so the shared field itself is inverted; e.g. stopFlowOn
		/// false becomes true and true is sent. Updates are paused so no poll redraws during the
		/// wait, and the next status overwrites the flag with the device's real state.
		/// </summary>
		private void OnClickSwitch(ref bool val,ELSDSwitches sw)
		{
			System.Windows.Forms.Cursor.Current=System.Windows.Forms.Cursors.WaitCursor;
			this.realtimeThread.EnableUpdates=false;
			val = !val ;
			iRemoteELSD.SetSwitchState(sw, val ) ;
			// The sleep runs on the UI thread, so the form does not respond for those 2.7 seconds.
			System.Threading.Thread.Sleep(2700);	//Wait for the instrument because this switches the instrument relays
			this.realtimeThread.EnableUpdates=true;
			System.Windows.Forms.Cursor.Current=System.Windows.Forms.Cursors.Default;
		}

		private void OnClickSwitch1(object sender, System.EventArgs e)
		{
			OnClickSwitch(ref stopFlowOn, ELSDSwitches.StopFlowSwitch ) ;
		}

		private void OnClickSwitch2(object sender, System.EventArgs e)
		{
			OnClickSwitch(ref switchOn, ELSDSwitches.AuxilarySwitch) ;
		}
		#endregion

		#region RealTimethread
		/// <summary>
		/// The current help ID is read into the fields before this form's own keyword replaces it.
		/// </summary>
		private void ELSDRearPanel_Activated(object sender, System.EventArgs e)
		{
			this.realtimeThread.EnableUpdates = true ;

			F1HelpFilter.GetHelpID(ref filename, ref keyword);
			F1HelpFilter.SetHelpID(this, "", identityInfo.HelpKeyword("rear_panel"));
		}
		
		private void ELSDRearPanel_Deactivate(object sender, System.EventArgs e)
		{
			this.realtimeThread.EnableUpdates = false ;

			F1HelpFilter.SetPreviousHelpID(this.filename, this.keyword);
		}

		/// <summary>
		/// Returns null rather than throwing when no remote interface was supplied, which the
		/// display handler then ignores.
		/// </summary>
		private void realtimeThread_RealTimeThreadEvent(out Object statusObject)
		{
			statusObject = null ;
			if(iRemoteELSD!=null)
			{
				string strStatusXml = iRemoteELSD.ELSDStatusXml;
				statusObject = strStatusXml ;
			}
		}
		#endregion
	}
}
