/*
 * Shows an instrument's rear-panel connections in a dialog with two switch contacts, two digital
 * inputs and an analog output. Two handlers are attached to a RealtimeThread: one reads
 * MSStatusXml from the remote interface, and the other parses status text. From that text the
 * parser sets the acquiring flag, enables or disables the connection images, and picks the input
 * images. Clicking a switch image flips a local flag and sends the new state to the remote, and
 * the switch pictures follow those flags. Updates and the F1 help target are switched on when the
 * dialog is activated and restored when it is deactivated.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using ElveZa.Remote;

namespace ElveZa
{
	[System.Runtime.InteropServices.ComVisible(false)]
	public class MSRearPanelSpitfire : ConsoleForm
	{
		/// <summary>
		/// May be null; every use checks it first, and with no remote both switching and status
		/// fetching do nothing.
		/// </summary>
		private ElveZa.Remote.IRemoteMS iRemoteMS;
		private RealtimeThread		realtimeThread;
		/// <summary>
		/// Local record of each switch's requested state. Both start false, and the constructor
		/// pushes that off state to the instrument.
		/// </summary>
		private bool				switch1On = false;
		private bool				switch2On = false;
		/// <summary>
		/// Two-image list for the switch pictures: index 0 is off and index 1 is on.
		/// </summary>
		private System.Windows.Forms.ImageList ContactClosureImages;
		private System.Windows.Forms.PictureBox switch1Image;
		private System.Windows.Forms.PictureBox switch2Image;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Two-image list for the digital inputs: index 1 for a positive reading, index 0
		/// otherwise.
		/// </summary>
		private System.Windows.Forms.ImageList inputImages;
		private ElveZa.ConsoleLabel switch2Label;
		private ElveZa.ConsoleLabel switch1Label;
        private ElveZa.ConsoleButton closeButton;
		private ElveZa.ConsoleLabel AnalogOutLabel;
		private System.Windows.Forms.PictureBox connect2BlockImage;
		private System.Windows.Forms.PictureBox connect1BlockImage;
		private System.Windows.Forms.PictureBox analogOutImage;
		private ElveZa.ConsoleLabel connect1Label;
		private ElveZa.ConsoleLabel connect2Label;
		private ElveZa.ConsoleLabel block2Line2Label;
		private ElveZa.ConsoleLabel block2Line3Label;
		private ElveZa.ConsoleLabel block2Line4Label;
		private ElveZa.ConsoleLabel block2Line5Label;
		private ElveZa.ConsoleLabel block2Line6Label;
		private ElveZa.ConsoleLabel block2Line8Label;
		private ElveZa.ConsoleLabel block2Line9Label;
		private ElveZa.ConsoleLabel block2Line7Label;
		private ElveZa.ConsoleLabel block2Line10Label;
		private ElveZa.ConsoleLabel block2Line1Label;
		private ElveZa.ConsoleLabel block1Line2Label;
		private ElveZa.ConsoleLabel block1Line3Label;
		private ElveZa.ConsoleLabel block1Line4Label;
		private ElveZa.ConsoleLabel block1Line5Label;
		private ElveZa.ConsoleLabel block1Line6Label;
		private ElveZa.ConsoleLabel block1Line8Label;
		private ElveZa.ConsoleLabel block1Line9Label;
		private ElveZa.ConsoleLabel block1Line7Label;
		private ElveZa.ConsoleLabel block1Line10Label;
		private ElveZa.ConsoleLabel block1Line1Label;
		private ElveZa.ConsoleLabel eventIn2Label;
		private ElveZa.ConsoleLabel eventIn1Label;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private ElveZa.ConsoleLabel consoleLabel1;
		private ElveZa.ConsoleLabel consoleLabel2;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.PictureBox eventIn1Image;
		private System.Windows.Forms.PictureBox eventIn2Image;

		/// <summary>
		/// Help target that was in force before Activated, saved there and handed back in
		/// Deactivate.
		/// </summary>
		private string filename;
		private string keyword;

		public MSRearPanelSpitfire(ElveZa.Remote.IRemoteMS iRemote)
		{
			InitializeComponent();// Required for Windows Form Designer support

			iRemoteMS = iRemote;

			//Switchs
			this.OnClickSwitch(this.switch1On, ElveZa.Remote.MSSwitches.Switch1);
			// Both flags are still false here, so this call and the one above send an off state
			// for each switch as the form opens. They must follow the iRemoteMS assignment, or
			// nothing is sent.
			this.OnClickSwitch(this.switch2On, ElveZa.Remote.MSSwitches.Switch2);

			// Console Style Changes
			ConsoleStyles.ChangeBackground(this, BackgroundStyleType.CommonForms);


			// Handlers are attached here but updates stay off until the form is activated.
			realtimeThread = new RealtimeThread(this);
			realtimeThread.DisplayStatusDataEvent +=new RealtimeThread.DisplayStatusDataHandler(this.realtimeThread_DisplayStatusDataEvent);
			// Supplies the status object; it is null when there is no remote.
			realtimeThread.RealTimeThreadEvent +=new RealtimeThread.RealTimeThreadHandler(realtimeThread_RealTimeThreadEvent);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Updates are stopped and handlers detached before the base dispose so no status
			// callback reaches a disposed form.
			realtimeThread.EnableUpdates=false;
			realtimeThread.DisplayStatusDataEvent -=new RealtimeThread.DisplayStatusDataHandler(this.realtimeThread_DisplayStatusDataEvent);
			realtimeThread.RealTimeThreadEvent -=new RealtimeThread.RealTimeThreadHandler(realtimeThread_RealTimeThreadEvent);

			// The designer container, which holds both image lists, is released only on an
			// explicit dispose.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MSRearPanelSpitfire));
			this.closeButton = new ElveZa.ConsoleButton();
			this.switch2Label = new ElveZa.ConsoleLabel();
			this.switch1Label = new ElveZa.ConsoleLabel();
			this.switch2Image = new System.Windows.Forms.PictureBox();
			this.switch1Image = new System.Windows.Forms.PictureBox();
			this.connect2BlockImage = new System.Windows.Forms.PictureBox();
			this.connect1BlockImage = new System.Windows.Forms.PictureBox();
			this.AnalogOutLabel = new ElveZa.ConsoleLabel();
			this.analogOutImage = new System.Windows.Forms.PictureBox();
			this.eventIn2Label = new ElveZa.ConsoleLabel();
			this.ContactClosureImages = new System.Windows.Forms.ImageList(this.components);
			this.connect1Label = new ElveZa.ConsoleLabel();
			this.connect2Label = new ElveZa.ConsoleLabel();
			this.inputImages = new System.Windows.Forms.ImageList(this.components);
			this.block2Line2Label = new ElveZa.ConsoleLabel();
			this.block2Line3Label = new ElveZa.ConsoleLabel();
			this.block2Line4Label = new ElveZa.ConsoleLabel();
			this.block2Line5Label = new ElveZa.ConsoleLabel();
			this.block2Line6Label = new ElveZa.ConsoleLabel();
			this.block2Line8Label = new ElveZa.ConsoleLabel();
			this.block2Line9Label = new ElveZa.ConsoleLabel();
			this.block2Line7Label = new ElveZa.ConsoleLabel();
			this.block2Line10Label = new ElveZa.ConsoleLabel();
			this.block2Line1Label = new ElveZa.ConsoleLabel();
			this.block1Line2Label = new ElveZa.ConsoleLabel();
			this.block1Line3Label = new ElveZa.ConsoleLabel();
			this.block1Line4Label = new ElveZa.ConsoleLabel();
			this.block1Line5Label = new ElveZa.ConsoleLabel();
			this.block1Line6Label = new ElveZa.ConsoleLabel();
			this.block1Line8Label = new ElveZa.ConsoleLabel();
			this.block1Line9Label = new ElveZa.ConsoleLabel();
			this.block1Line7Label = new ElveZa.ConsoleLabel();
			this.block1Line10Label = new ElveZa.ConsoleLabel();
			this.block1Line1Label = new ElveZa.ConsoleLabel();
			this.eventIn1Label = new ElveZa.ConsoleLabel();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.consoleLabel1 = new ElveZa.ConsoleLabel();
			this.consoleLabel2 = new ElveZa.ConsoleLabel();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.eventIn1Image = new System.Windows.Forms.PictureBox();
			this.eventIn2Image = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.closeButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.switch2Label)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.switch1Label)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.switch2Image)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.switch1Image)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.connect2BlockImage)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.connect1BlockImage)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.AnalogOutLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.analogOutImage)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.eventIn2Label)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.connect1Label)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.connect2Label)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.block2Line2Label)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.block2Line3Label)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.block2Line4Label)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.block2Line5Label)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.block2Line6Label)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.block2Line8Label)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.block2Line9Label)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.block2Line7Label)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.block2Line10Label)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.block2Line1Label)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.block1Line2Label)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.block1Line3Label)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.block1Line4Label)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.block1Line5Label)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.block1Line6Label)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.block1Line8Label)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.block1Line9Label)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.block1Line7Label)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.block1Line10Label)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.block1Line1Label)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.eventIn1Label)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.eventIn1Image)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.eventIn2Image)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// closeButton
			// 
			resources.ApplyResources(this.closeButton, "closeButton");
			this.closeButton.BackColor = System.Drawing.Color.GreenYellow;
			this.closeButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Custom;
			this.closeButton.ConsoleFontStyle = ElveZa.FontStyleType.Normal;
			this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.closeButton.Exclusive = false;
			this.closeButton.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.closeButton.HasError = false;
			this.closeButton.Name = "closeButton";
			this.closeButton.Offline = false;
			this.closeButton.ToolTip = "";
			this.closeButton.UseVisualStyleBackColor = false;
			this.closeButton.Click += new System.EventHandler(this.ContactScreenOKButton_Click);
			// 
			// switch2Label
			// 
			this.switch2Label.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.switch2Label.ConsoleBackStyle = ElveZa.BackgroundStyleType.CommonForms;
			this.switch2Label.ConsoleFontStyle = ElveZa.FontStyleType.NarrowBold;
			this.switch2Label.DecimalPlaces = -1;
			this.switch2Label.Exclusive = false;
			resources.ApplyResources(this.switch2Label, "switch2Label");
			this.switch2Label.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.switch2Label.Name = "switch2Label";
			this.switch2Label.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Standard;
			this.switch2Label.Offline = false;
			this.switch2Label.WordWrap = false;
			// 
			// switch1Label
			// 
			this.switch1Label.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.switch1Label.ConsoleBackStyle = ElveZa.BackgroundStyleType.CommonForms;
			this.switch1Label.ConsoleFontStyle = ElveZa.FontStyleType.NarrowBold;
			this.switch1Label.DecimalPlaces = -1;
			this.switch1Label.Exclusive = false;
			resources.ApplyResources(this.switch1Label, "switch1Label");
			this.switch1Label.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.switch1Label.Name = "switch1Label";
			this.switch1Label.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Standard;
			this.switch1Label.Offline = false;
			this.switch1Label.WordWrap = false;
			// 
			// switch2Image
			// 
			this.switch2Image.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.switch2Image, "switch2Image");
			this.switch2Image.Name = "switch2Image";
			this.switch2Image.TabStop = false;
			this.switch2Image.Click += new System.EventHandler(this.OnClickSwitch2);
			// 
			// switch1Image
			// 
			this.switch1Image.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.switch1Image, "switch1Image");
			this.switch1Image.Name = "switch1Image";
			this.switch1Image.TabStop = false;
			this.switch1Image.Click += new System.EventHandler(this.OnClickSwitch1);
			// 
			// connect2BlockImage
			// 
			resources.ApplyResources(this.connect2BlockImage, "connect2BlockImage");
			this.connect2BlockImage.Name = "connect2BlockImage";
			this.connect2BlockImage.TabStop = false;
			// 
			// connect1BlockImage
			// 
			resources.ApplyResources(this.connect1BlockImage, "connect1BlockImage");
			this.connect1BlockImage.Name = "connect1BlockImage";
			this.connect1BlockImage.TabStop = false;
			// 
			// AnalogOutLabel
			// 
			this.AnalogOutLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.AnalogOutLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.CommonForms;
			this.AnalogOutLabel.ConsoleFontStyle = ElveZa.FontStyleType.NarrowBold;
			this.AnalogOutLabel.DecimalPlaces = -1;
			this.AnalogOutLabel.Exclusive = false;
			resources.ApplyResources(this.AnalogOutLabel, "AnalogOutLabel");
			this.AnalogOutLabel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.AnalogOutLabel.Name = "AnalogOutLabel";
			this.AnalogOutLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Standard;
			this.AnalogOutLabel.Offline = false;
			this.AnalogOutLabel.WordWrap = false;
			// 
			// analogOutImage
			// 
			resources.ApplyResources(this.analogOutImage, "analogOutImage");
			this.analogOutImage.Name = "analogOutImage";
			this.analogOutImage.TabStop = false;
			// 
			// eventIn2Label
			// 
			this.eventIn2Label.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.eventIn2Label.ConsoleBackStyle = ElveZa.BackgroundStyleType.CommonForms;
			this.eventIn2Label.ConsoleFontStyle = ElveZa.FontStyleType.NarrowBold;
			this.eventIn2Label.DecimalPlaces = -1;
			this.eventIn2Label.Exclusive = false;
			resources.ApplyResources(this.eventIn2Label, "eventIn2Label");
			this.eventIn2Label.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.eventIn2Label.Name = "eventIn2Label";
			this.eventIn2Label.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Standard;
			this.eventIn2Label.Offline = false;
			this.eventIn2Label.WordWrap = false;
			// 
			// ContactClosureImages
			// 
			this.ContactClosureImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ContactClosureImages.ImageStream")));
			MSImages.AddBlanks(this.ContactClosureImages, 2);  // its images are absent: blank placeholders
			this.ContactClosureImages.TransparentColor = System.Drawing.Color.Transparent;
			this.ContactClosureImages.Images.SetKeyName(0, "");
			this.ContactClosureImages.Images.SetKeyName(1, "");
			// 
			// connect1Label
			// 
			this.connect1Label.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.connect1Label.ConsoleBackStyle = ElveZa.BackgroundStyleType.CommonForms;
			this.connect1Label.ConsoleFontStyle = ElveZa.FontStyleType.NarrowError;
			this.connect1Label.DecimalPlaces = -1;
			this.connect1Label.Exclusive = false;
			resources.ApplyResources(this.connect1Label, "connect1Label");
			this.connect1Label.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.connect1Label.Name = "connect1Label";
			this.connect1Label.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Standard;
			this.connect1Label.Offline = false;
			this.connect1Label.WordWrap = false;
			// 
			// connect2Label
			// 
			this.connect2Label.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.connect2Label.ConsoleBackStyle = ElveZa.BackgroundStyleType.CommonForms;
			this.connect2Label.ConsoleFontStyle = ElveZa.FontStyleType.NarrowError;
			this.connect2Label.DecimalPlaces = -1;
			this.connect2Label.Exclusive = false;
			resources.ApplyResources(this.connect2Label, "connect2Label");
			this.connect2Label.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.connect2Label.Name = "connect2Label";
			this.connect2Label.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Standard;
			this.connect2Label.Offline = false;
			this.connect2Label.WordWrap = false;
			// 
			// inputImages
			// 
			this.inputImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("inputImages.ImageStream")));
			MSImages.AddBlanks(this.inputImages, 2);  // its images are absent: blank placeholders
			this.inputImages.TransparentColor = System.Drawing.Color.Transparent;
			this.inputImages.Images.SetKeyName(0, "");
			this.inputImages.Images.SetKeyName(1, "");
			// 
			// block2Line2Label
			// 
			this.block2Line2Label.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.block2Line2Label.ConsoleBackStyle = ElveZa.BackgroundStyleType.CommonForms;
			this.block2Line2Label.ConsoleFontStyle = ElveZa.FontStyleType.NarrowNAPBold;
			this.block2Line2Label.DecimalPlaces = 0;
			this.block2Line2Label.Exclusive = false;
			resources.ApplyResources(this.block2Line2Label, "block2Line2Label");
			this.block2Line2Label.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.block2Line2Label.Name = "block2Line2Label";
			this.block2Line2Label.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Standard;
			this.block2Line2Label.Offline = false;
			this.block2Line2Label.WordWrap = false;
			// 
			// block2Line3Label
			// 
			this.block2Line3Label.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.block2Line3Label.ConsoleBackStyle = ElveZa.BackgroundStyleType.CommonForms;
			this.block2Line3Label.ConsoleFontStyle = ElveZa.FontStyleType.NarrowNAPBold;
			this.block2Line3Label.DecimalPlaces = 0;
			this.block2Line3Label.Exclusive = false;
			resources.ApplyResources(this.block2Line3Label, "block2Line3Label");
			this.block2Line3Label.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.block2Line3Label.Name = "block2Line3Label";
			this.block2Line3Label.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Standard;
			this.block2Line3Label.Offline = false;
			this.block2Line3Label.WordWrap = false;
			// 
			// block2Line4Label
			// 
			this.block2Line4Label.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.block2Line4Label.ConsoleBackStyle = ElveZa.BackgroundStyleType.CommonForms;
			this.block2Line4Label.ConsoleFontStyle = ElveZa.FontStyleType.NarrowNAPBold;
			this.block2Line4Label.DecimalPlaces = 0;
			this.block2Line4Label.Exclusive = false;
			resources.ApplyResources(this.block2Line4Label, "block2Line4Label");
			this.block2Line4Label.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.block2Line4Label.Name = "block2Line4Label";
			this.block2Line4Label.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Standard;
			this.block2Line4Label.Offline = false;
			this.block2Line4Label.WordWrap = false;
			// 
			// block2Line5Label
			// 
			this.block2Line5Label.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.block2Line5Label.ConsoleBackStyle = ElveZa.BackgroundStyleType.CommonForms;
			this.block2Line5Label.ConsoleFontStyle = ElveZa.FontStyleType.NarrowNAPBold;
			this.block2Line5Label.DecimalPlaces = 0;
			this.block2Line5Label.Exclusive = false;
			resources.ApplyResources(this.block2Line5Label, "block2Line5Label");
			this.block2Line5Label.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.block2Line5Label.Name = "block2Line5Label";
			this.block2Line5Label.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Standard;
			this.block2Line5Label.Offline = false;
			this.block2Line5Label.WordWrap = false;
			// 
			// block2Line6Label
			// 
			this.block2Line6Label.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.block2Line6Label.ConsoleBackStyle = ElveZa.BackgroundStyleType.CommonForms;
			this.block2Line6Label.ConsoleFontStyle = ElveZa.FontStyleType.NarrowNAPBold;
			this.block2Line6Label.DecimalPlaces = 0;
			this.block2Line6Label.Exclusive = false;
			resources.ApplyResources(this.block2Line6Label, "block2Line6Label");
			this.block2Line6Label.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.block2Line6Label.Name = "block2Line6Label";
			this.block2Line6Label.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Standard;
			this.block2Line6Label.Offline = false;
			this.block2Line6Label.WordWrap = false;
			// 
			// block2Line8Label
			// 
			this.block2Line8Label.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.block2Line8Label.ConsoleBackStyle = ElveZa.BackgroundStyleType.CommonForms;
			this.block2Line8Label.ConsoleFontStyle = ElveZa.FontStyleType.NarrowNAPBold;
			this.block2Line8Label.DecimalPlaces = 0;
			this.block2Line8Label.Exclusive = false;
			resources.ApplyResources(this.block2Line8Label, "block2Line8Label");
			this.block2Line8Label.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.block2Line8Label.Name = "block2Line8Label";
			this.block2Line8Label.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Standard;
			this.block2Line8Label.Offline = false;
			this.block2Line8Label.WordWrap = false;
			// 
			// block2Line9Label
			// 
			this.block2Line9Label.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.block2Line9Label.ConsoleBackStyle = ElveZa.BackgroundStyleType.CommonForms;
			this.block2Line9Label.ConsoleFontStyle = ElveZa.FontStyleType.NarrowNAPBold;
			this.block2Line9Label.DecimalPlaces = 0;
			this.block2Line9Label.Exclusive = false;
			resources.ApplyResources(this.block2Line9Label, "block2Line9Label");
			this.block2Line9Label.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.block2Line9Label.Name = "block2Line9Label";
			this.block2Line9Label.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Standard;
			this.block2Line9Label.Offline = false;
			this.block2Line9Label.WordWrap = false;
			// 
			// block2Line7Label
			// 
			this.block2Line7Label.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.block2Line7Label.ConsoleBackStyle = ElveZa.BackgroundStyleType.CommonForms;
			this.block2Line7Label.ConsoleFontStyle = ElveZa.FontStyleType.NarrowNAPBold;
			this.block2Line7Label.DecimalPlaces = 0;
			this.block2Line7Label.Exclusive = false;
			resources.ApplyResources(this.block2Line7Label, "block2Line7Label");
			this.block2Line7Label.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.block2Line7Label.Name = "block2Line7Label";
			this.block2Line7Label.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Standard;
			this.block2Line7Label.Offline = false;
			this.block2Line7Label.WordWrap = false;
			// 
			// block2Line10Label
			// 
			this.block2Line10Label.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.block2Line10Label.ConsoleBackStyle = ElveZa.BackgroundStyleType.CommonForms;
			this.block2Line10Label.ConsoleFontStyle = ElveZa.FontStyleType.NarrowNAPBold;
			this.block2Line10Label.DecimalPlaces = 0;
			this.block2Line10Label.Exclusive = false;
			resources.ApplyResources(this.block2Line10Label, "block2Line10Label");
			this.block2Line10Label.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.block2Line10Label.Name = "block2Line10Label";
			this.block2Line10Label.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Standard;
			this.block2Line10Label.Offline = false;
			this.block2Line10Label.WordWrap = false;
			// 
			// block2Line1Label
			// 
			this.block2Line1Label.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.block2Line1Label.ConsoleBackStyle = ElveZa.BackgroundStyleType.CommonForms;
			this.block2Line1Label.ConsoleFontStyle = ElveZa.FontStyleType.NarrowNAPBold;
			this.block2Line1Label.DecimalPlaces = 0;
			this.block2Line1Label.Exclusive = false;
			resources.ApplyResources(this.block2Line1Label, "block2Line1Label");
			this.block2Line1Label.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.block2Line1Label.Name = "block2Line1Label";
			this.block2Line1Label.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Standard;
			this.block2Line1Label.Offline = false;
			this.block2Line1Label.WordWrap = false;
			// 
			// block1Line2Label
			// 
			this.block1Line2Label.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.block1Line2Label.ConsoleBackStyle = ElveZa.BackgroundStyleType.CommonForms;
			this.block1Line2Label.ConsoleFontStyle = ElveZa.FontStyleType.NarrowNAPBold;
			this.block1Line2Label.DecimalPlaces = 0;
			this.block1Line2Label.Exclusive = false;
			resources.ApplyResources(this.block1Line2Label, "block1Line2Label");
			this.block1Line2Label.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.block1Line2Label.Name = "block1Line2Label";
			this.block1Line2Label.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Standard;
			this.block1Line2Label.Offline = false;
			this.block1Line2Label.WordWrap = false;
			// 
			// block1Line3Label
			// 
			this.block1Line3Label.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.block1Line3Label.ConsoleBackStyle = ElveZa.BackgroundStyleType.CommonForms;
			this.block1Line3Label.ConsoleFontStyle = ElveZa.FontStyleType.NarrowNAPBold;
			this.block1Line3Label.DecimalPlaces = 0;
			this.block1Line3Label.Exclusive = false;
			resources.ApplyResources(this.block1Line3Label, "block1Line3Label");
			this.block1Line3Label.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.block1Line3Label.Name = "block1Line3Label";
			this.block1Line3Label.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Standard;
			this.block1Line3Label.Offline = false;
			this.block1Line3Label.WordWrap = false;
			// 
			// block1Line4Label
			// 
			this.block1Line4Label.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.block1Line4Label.ConsoleBackStyle = ElveZa.BackgroundStyleType.CommonForms;
			this.block1Line4Label.ConsoleFontStyle = ElveZa.FontStyleType.NarrowNAPBold;
			this.block1Line4Label.DecimalPlaces = 0;
			this.block1Line4Label.Exclusive = false;
			resources.ApplyResources(this.block1Line4Label, "block1Line4Label");
			this.block1Line4Label.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.block1Line4Label.Name = "block1Line4Label";
			this.block1Line4Label.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Standard;
			this.block1Line4Label.Offline = false;
			this.block1Line4Label.WordWrap = false;
			// 
			// block1Line5Label
			// 
			this.block1Line5Label.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.block1Line5Label.ConsoleBackStyle = ElveZa.BackgroundStyleType.CommonForms;
			this.block1Line5Label.ConsoleFontStyle = ElveZa.FontStyleType.NarrowNAPBold;
			this.block1Line5Label.DecimalPlaces = 0;
			this.block1Line5Label.Exclusive = false;
			resources.ApplyResources(this.block1Line5Label, "block1Line5Label");
			this.block1Line5Label.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.block1Line5Label.Name = "block1Line5Label";
			this.block1Line5Label.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Standard;
			this.block1Line5Label.Offline = false;
			this.block1Line5Label.WordWrap = false;
			// 
			// block1Line6Label
			// 
			this.block1Line6Label.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.block1Line6Label.ConsoleBackStyle = ElveZa.BackgroundStyleType.CommonForms;
			this.block1Line6Label.ConsoleFontStyle = ElveZa.FontStyleType.NarrowNAPBold;
			this.block1Line6Label.DecimalPlaces = 0;
			this.block1Line6Label.Exclusive = false;
			resources.ApplyResources(this.block1Line6Label, "block1Line6Label");
			this.block1Line6Label.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.block1Line6Label.Name = "block1Line6Label";
			this.block1Line6Label.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Standard;
			this.block1Line6Label.Offline = false;
			this.block1Line6Label.WordWrap = false;
			// 
			// block1Line8Label
			// 
			this.block1Line8Label.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.block1Line8Label.ConsoleBackStyle = ElveZa.BackgroundStyleType.CommonForms;
			this.block1Line8Label.ConsoleFontStyle = ElveZa.FontStyleType.NarrowNAPBold;
			this.block1Line8Label.DecimalPlaces = 0;
			this.block1Line8Label.Exclusive = false;
			resources.ApplyResources(this.block1Line8Label, "block1Line8Label");
			this.block1Line8Label.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.block1Line8Label.Name = "block1Line8Label";
			this.block1Line8Label.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Standard;
			this.block1Line8Label.Offline = false;
			this.block1Line8Label.WordWrap = false;
			// 
			// block1Line9Label
			// 
			this.block1Line9Label.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.block1Line9Label.ConsoleBackStyle = ElveZa.BackgroundStyleType.CommonForms;
			this.block1Line9Label.ConsoleFontStyle = ElveZa.FontStyleType.NarrowNAPBold;
			this.block1Line9Label.DecimalPlaces = 0;
			this.block1Line9Label.Exclusive = false;
			resources.ApplyResources(this.block1Line9Label, "block1Line9Label");
			this.block1Line9Label.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.block1Line9Label.Name = "block1Line9Label";
			this.block1Line9Label.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Standard;
			this.block1Line9Label.Offline = false;
			this.block1Line9Label.WordWrap = false;
			// 
			// block1Line7Label
			// 
			this.block1Line7Label.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.block1Line7Label.ConsoleBackStyle = ElveZa.BackgroundStyleType.CommonForms;
			this.block1Line7Label.ConsoleFontStyle = ElveZa.FontStyleType.NarrowNAPBold;
			this.block1Line7Label.DecimalPlaces = 0;
			this.block1Line7Label.Exclusive = false;
			resources.ApplyResources(this.block1Line7Label, "block1Line7Label");
			this.block1Line7Label.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.block1Line7Label.Name = "block1Line7Label";
			this.block1Line7Label.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Standard;
			this.block1Line7Label.Offline = false;
			this.block1Line7Label.WordWrap = false;
			// 
			// block1Line10Label
			// 
			this.block1Line10Label.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.block1Line10Label.ConsoleBackStyle = ElveZa.BackgroundStyleType.CommonForms;
			this.block1Line10Label.ConsoleFontStyle = ElveZa.FontStyleType.NarrowNAPBold;
			this.block1Line10Label.DecimalPlaces = 0;
			this.block1Line10Label.Exclusive = false;
			resources.ApplyResources(this.block1Line10Label, "block1Line10Label");
			this.block1Line10Label.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.block1Line10Label.Name = "block1Line10Label";
			this.block1Line10Label.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Standard;
			this.block1Line10Label.Offline = false;
			this.block1Line10Label.WordWrap = false;
			// 
			// block1Line1Label
			// 
			this.block1Line1Label.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.block1Line1Label.ConsoleBackStyle = ElveZa.BackgroundStyleType.CommonForms;
			this.block1Line1Label.ConsoleFontStyle = ElveZa.FontStyleType.NarrowNAPBold;
			this.block1Line1Label.DecimalPlaces = 0;
			this.block1Line1Label.Exclusive = false;
			resources.ApplyResources(this.block1Line1Label, "block1Line1Label");
			this.block1Line1Label.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.block1Line1Label.Name = "block1Line1Label";
			this.block1Line1Label.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Standard;
			this.block1Line1Label.Offline = false;
			this.block1Line1Label.WordWrap = false;
			// 
			// eventIn1Label
			// 
			this.eventIn1Label.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.eventIn1Label.ConsoleBackStyle = ElveZa.BackgroundStyleType.CommonForms;
			this.eventIn1Label.ConsoleFontStyle = ElveZa.FontStyleType.NarrowBold;
			this.eventIn1Label.DecimalPlaces = -1;
			this.eventIn1Label.Exclusive = false;
			resources.ApplyResources(this.eventIn1Label, "eventIn1Label");
			this.eventIn1Label.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.eventIn1Label.Name = "eventIn1Label";
			this.eventIn1Label.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Standard;
			this.eventIn1Label.Offline = false;
			this.eventIn1Label.WordWrap = false;
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// consoleLabel1
			// 
			this.consoleLabel1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.consoleLabel1.ConsoleBackStyle = ElveZa.BackgroundStyleType.CommonForms;
			this.consoleLabel1.ConsoleFontStyle = ElveZa.FontStyleType.NarrowBold;
			this.consoleLabel1.DecimalPlaces = -1;
			this.consoleLabel1.Exclusive = false;
			resources.ApplyResources(this.consoleLabel1, "consoleLabel1");
			this.consoleLabel1.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.consoleLabel1.Name = "consoleLabel1";
			this.consoleLabel1.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Standard;
			this.consoleLabel1.Offline = false;
			this.consoleLabel1.WordWrap = false;
			// 
			// consoleLabel2
			// 
			this.consoleLabel2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.consoleLabel2.ConsoleBackStyle = ElveZa.BackgroundStyleType.CommonForms;
			this.consoleLabel2.ConsoleFontStyle = ElveZa.FontStyleType.NarrowBold;
			this.consoleLabel2.DecimalPlaces = -1;
			this.consoleLabel2.Exclusive = false;
			resources.ApplyResources(this.consoleLabel2, "consoleLabel2");
			this.consoleLabel2.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.consoleLabel2.Name = "consoleLabel2";
			this.consoleLabel2.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Standard;
			this.consoleLabel2.Offline = false;
			this.consoleLabel2.WordWrap = false;
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			// 
			// label6
			// 
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			// 
			// eventIn1Image
			// 
			resources.ApplyResources(this.eventIn1Image, "eventIn1Image");
			this.eventIn1Image.Name = "eventIn1Image";
			this.eventIn1Image.TabStop = false;
			// 
			// eventIn2Image
			// 
			resources.ApplyResources(this.eventIn2Image, "eventIn2Image");
			this.eventIn2Image.Name = "eventIn2Image";
			this.eventIn2Image.TabStop = false;
			// 
			// MSRearPanelSpitfire
			// 
			resources.ApplyResources(this, "$this");
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.CancelButton = this.closeButton;
			this.ControlBox = false;
			this.Controls.Add(this.eventIn2Image);
			this.Controls.Add(this.eventIn1Image);
			this.Controls.Add(this.consoleLabel2);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.consoleLabel1);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.eventIn1Label);
			this.Controls.Add(this.block1Line2Label);
			this.Controls.Add(this.block1Line3Label);
			this.Controls.Add(this.block1Line4Label);
			this.Controls.Add(this.block1Line5Label);
			this.Controls.Add(this.block1Line6Label);
			this.Controls.Add(this.block1Line8Label);
			this.Controls.Add(this.block1Line9Label);
			this.Controls.Add(this.block1Line7Label);
			this.Controls.Add(this.block1Line10Label);
			this.Controls.Add(this.block1Line1Label);
			this.Controls.Add(this.block2Line2Label);
			this.Controls.Add(this.block2Line3Label);
			this.Controls.Add(this.block2Line4Label);
			this.Controls.Add(this.block2Line5Label);
			this.Controls.Add(this.block2Line6Label);
			this.Controls.Add(this.block2Line8Label);
			this.Controls.Add(this.block2Line9Label);
			this.Controls.Add(this.block2Line7Label);
			this.Controls.Add(this.block2Line10Label);
			this.Controls.Add(this.block2Line1Label);
			this.Controls.Add(this.connect1Label);
			this.Controls.Add(this.connect2Label);
			this.Controls.Add(this.eventIn2Label);
			this.Controls.Add(this.AnalogOutLabel);
			this.Controls.Add(this.analogOutImage);
			this.Controls.Add(this.connect1BlockImage);
			this.Controls.Add(this.connect2BlockImage);
			this.Controls.Add(this.switch1Image);
			this.Controls.Add(this.switch2Image);
			this.Controls.Add(this.switch2Label);
			this.Controls.Add(this.closeButton);
			this.Controls.Add(this.switch1Label);
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MSRearPanelSpitfire";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Deactivate += new System.EventHandler(this.MSRearPanelSpitfire_Deactivate);
			this.Activated += new System.EventHandler(this.MSRearPanelSpitfire_Activated);
			((System.ComponentModel.ISupportInitialize)(this.closeButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.switch2Label)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.switch1Label)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.switch2Image)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.switch1Image)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.connect2BlockImage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.connect1BlockImage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.AnalogOutLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.analogOutImage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.eventIn2Label)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.connect1Label)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.connect2Label)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.block2Line2Label)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.block2Line3Label)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.block2Line4Label)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.block2Line5Label)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.block2Line6Label)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.block2Line8Label)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.block2Line9Label)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.block2Line7Label)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.block2Line10Label)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.block2Line1Label)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.block1Line2Label)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.block1Line3Label)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.block1Line4Label)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.block1Line5Label)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.block1Line6Label)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.block1Line8Label)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.block1Line9Label)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.block1Line7Label)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.block1Line10Label)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.block1Line1Label)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.eventIn1Label)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.eventIn1Image)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.eventIn2Image)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// closeButton is also the form's CancelButton, so pressing Escape reaches this handler
		/// too.
		/// </summary>
		private void ContactScreenOKButton_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void realtimeThread_DisplayStatusDataEvent(object oStatusXml)
		{
			try
			{
				if ( oStatusXml != null )
				{
					// A non-string status object throws here; the exception is caught and logged
					// below.
					string sStatusXml = (string)oStatusXml;

					System.Xml.XmlDocument xmlStatus = new System.Xml.XmlDocument();
					// A null resolver keeps the parser from fetching any external DTD or entity
					// referenced in the status text.
					xmlStatus.XmlResolver = null;
					// Malformed text throws here, and the panel keeps its previous images and
					// enable states.
					xmlStatus.LoadXml(sStatusXml);
					// Child elements are read by name from the root. Input values parse with the
					// invariant culture, so "0.5" reads as 0.5 and selects image 1, while "0"
					// selects image 0.
					System.Xml.XmlNode status = xmlStatus.DocumentElement;
			    
					// Throws if the status XML has no ACQUIRING element; the catch below logs it
					// and this whole refresh is skipped, leaving the panel as it was.
					MSGlobals.isAcquiring = status["ACQUIRING"].InnerText == "true";

					// While acquiring the form is marked Exclusive and every connection image is
					// disabled, so switches cannot be toggled mid-run.
					this.Exclusive = MSGlobals.isAcquiring;

					// The five connection images share this single enable state; the close button
					// is left enabled.
					bool isEnabled = MSGlobals.isAcquiring ? false : true;
					this.analogOutImage.Enabled = isEnabled;
					this.switch1Image.Enabled = isEnabled;
					this.switch2Image.Enabled = isEnabled;
					this.eventIn1Image.Enabled = isEnabled;
					this.eventIn2Image.Enabled = isEnabled;

					// Switch images come from the local switch1On/switch2On flags, not from the
					// status XML; index 1 is the on picture, 0 the off picture.
					this.switch1Image.Image = this.ContactClosureImages.Images[this.switch1On ? 1:0];
					// Because these images are reapplied on every refresh, a click shows its new
					// picture only when the next status arrives.
					this.switch2Image.Image = this.ContactClosureImages.Images[this.switch2On ? 1:0];

					//digital input image
					this.eventIn1Image.Image = this.inputImages.Images[Convert.ToDouble( status["DIGITAL_INPUT_1_STATUS"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo) > 0 ? 1:0];
					// Any input value above zero shows image 1; zero or negative shows image 0. A
					// non-numeric value throws and is logged below.
					this.eventIn2Image.Image = this.inputImages.Images[Convert.ToDouble( status["DIGITAL_INPUT_2_STATUS"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo) > 0 ? 1:0];
				}
			}
			catch ( Exception exc)
			{
				// The exception is swallowed after logging, so the next refresh simply tries
				// again.
				TraceLog.WriteException(exc);
			}
		}

		/// <summary>
		/// With no remote connection the request is dropped silently, while the caller's flag has
		/// already been toggled.
		/// </summary>
		private void OnClickSwitch(bool val, ElveZa.Remote.MSSwitches sw)
		{
			if ( this.iRemoteMS != null)
				this.iRemoteMS.SetSwitchState(sw,val);
		}

		/// <summary>
		/// The flag flips before the request is sent, so the shown image changes on the next status
		/// refresh even if the instrument ignores the request.
		/// </summary>
		private void OnClickSwitch1(object sender, System.EventArgs e)
		{
			// The flag is flipped before the remote call, so what is shown stays in step with what
			// was requested, not with what the instrument confirmed.
			this.switch1On = !this.switch1On;
			this.OnClickSwitch(this.switch1On, ElveZa.Remote.MSSwitches.Switch1);
		}

		/// <summary>
		/// Same toggle as OnClickSwitch1, for the second switch.
		/// </summary>
		private void OnClickSwitch2(object sender, System.EventArgs e)
		{
			this.switch2On = !this.switch2On;
			this.OnClickSwitch(this.switch2On, ElveZa.Remote.MSSwitches.Switch2);
		}

		private void MSRearPanelSpitfire_Activated(object sender, System.EventArgs e)
		{
			// Polling runs only while this dialog is the active window; Deactivate turns it off
			// again.
			realtimeThread.EnableUpdates=true;

			// Saves the current help target so Deactivate can restore it after this dialog's help
			// topic was in force.
			F1HelpFilter.GetHelpID(ref filename, ref keyword);
			// Installs this dialog's troubleshooting topic as the F1 target while it is active.
			F1HelpFilter.SetHelpID(this, MSGlobals.HelpFile(), MSGlobals.HelpLink("TroubleShoot_RearPanelConnections"), MSGlobals.HelpFileChm());
		}
		/// <summary>
		/// Reverses Activated: it stops updates and restores the help target saved there.
		/// </summary>
		private void MSRearPanelSpitfire_Deactivate(object sender, System.EventArgs e)
		{
			realtimeThread.EnableUpdates=false;
			F1HelpFilter.SetPreviousHelpID(filename, keyword);
		}

        /// <summary>
        /// Runs to fetch status for the realtime thread; a null result, when no remote is set, is
        /// ignored by the display handler.
        /// </summary>
        private void realtimeThread_RealTimeThreadEvent(out object statusObject)
        {
 			// An out parameter must be assigned on every path, so it starts as null and stays null
 			// without a remote.
 			statusObject =null; 
			//if connected to spitfire, call this
            if (iRemoteMS != null)
            {
                string msStatusXml = iRemoteMS.MSStatusXml;
				statusObject = msStatusXml;
            }           
        }

	}
}
