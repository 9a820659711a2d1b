/*
 * Shows the state of four contact-closure outputs and one digital input, and lets the user toggle
 * the outputs through the remote MS interface. A RealtimeThread raises RealTimeThreadEvent, which
 * this form answers by fetching a status XML string from the remote interface. It also raises
 * DisplayStatusDataEvent, which this form answers by parsing such a string, redrawing the images
 * and caching the switch states. Clicking a switch image asks the remote side for the opposite of
 * the cached state. Updates are enabled only while the form is active, and this screen's F1 help
 * topic is set on activation and restored on deactivation.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ElveZa.Remote;
using System.Runtime.InteropServices;


namespace ElveZa
{
	/// <summary>
	/// Displays the MS block screen.
	/// </summary>
	[ComVisible(false)]
	public class MSRearPanel : ConsoleForm
	{
		/// <summary>
		/// Every use of this field is null-checked, so without a remote object the panel gets no
		/// status and clicks send nothing.
		/// </summary>
		IRemoteMS iRemoteMS;
		RealtimeThread realtimeThread;
		/// <summary>
		/// Last output states read from the status XML; they stay false until the first status
		/// arrives, so an early click requests On.
		/// </summary>
		bool switch1On;
		bool switch2On;
		bool switch3On;
		bool switch4On;
		/// <summary>
		/// Together with keyword, holds the help file and topic that were current before
		/// activation, so Deactivate can restore them.
		/// </summary>
		private string filename = null;
		private string keyword = null;

		private System.Windows.Forms.ImageList ContactClosureImages;
		private System.Windows.Forms.PictureBox switch1Image;
		private System.Windows.Forms.PictureBox switch2Image;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ImageList inputImages;
		private ConsoleLabel switch2Label;
		private ConsoleLabel injectStartLabel;
		private ConsoleLabel switch1Label;
		private ConsoleButton closeButton;
		private ConsoleLabel ground8Label;
		private ConsoleLabel ground3Label;
		private ConsoleLabel AnalogOutLabel;
		private ConsoleLabel ground3Label2;
		private ConsoleLabel ground2Label2;
		private ConsoleLabel switch3Label;
		private ConsoleLabel switch4Label;
		private System.Windows.Forms.PictureBox connect2BlockImage;
		private System.Windows.Forms.PictureBox connect1BlockImage;
		private System.Windows.Forms.PictureBox analogOutImage;
		private System.Windows.Forms.PictureBox injectStartImage;
		private System.Windows.Forms.PictureBox ground8Image2;
		private System.Windows.Forms.PictureBox ground3Image;
		private System.Windows.Forms.PictureBox ground8Image;
		private System.Windows.Forms.PictureBox ground3Image2;
		private ConsoleLabel connect1Label;
		private ConsoleLabel connect2Label;
		private ConsoleLabel block2Line2Label;
		private ConsoleLabel block2Line3Label;
		private ConsoleLabel block2Line4Label;
		private ConsoleLabel block2Line5Label;
		private ConsoleLabel block2Line6Label;
		private ConsoleLabel block2Line8Label;
		private ConsoleLabel block2Line9Label;
		private ConsoleLabel block2Line7Label;
		private ConsoleLabel block2Line10Label;
		private ConsoleLabel block2Line1Label;
		private ConsoleLabel block1Line2Label;
		private ConsoleLabel block1Line3Label;
		private ConsoleLabel block1Line4Label;
		private ConsoleLabel block1Line5Label;
		private ConsoleLabel block1Line6Label;
		private ConsoleLabel block1Line8Label;
		private ConsoleLabel block1Line9Label;
		private ConsoleLabel block1Line7Label;
		private ConsoleLabel block1Line10Label;
		private ConsoleLabel block1Line1Label;
		private System.Windows.Forms.PictureBox switch3Image;
		private ConsoleLabel eventInLabel;
		private System.Windows.Forms.PictureBox eventInImage;
		private System.Windows.Forms.PictureBox switch4Image;

		#region Constructors

		public MSRearPanel(IRemoteMS iRemote)
		{
		  /// <summary>
		  /// Constructor
		  /// </summary>
		  // Windows Form Designer functionality
		  // All other logic specific initialization is done in this section
		  InitializeComponent();
		  iRemoteMS = iRemote;
		  ConsoleStyles.ChangeBackground(this, BackgroundStyleType.Master);

		  // The thread is created and its events are subscribed only after InitializeComponent,
		  // because both handlers touch the controls it builds.
		  realtimeThread = new RealtimeThread(this);

		  realtimeThread.DisplayStatusDataEvent += new RealtimeThread.DisplayStatusDataHandler(realtimeThread_DisplayStatusDataEvent);
		  realtimeThread.RealTimeThreadEvent += new RealtimeThread.RealTimeThreadHandler(realtimeThread_RealTimeThreadEvent);
		}
		#endregion Constructors

		#region public methods
        /// <summary>
        /// Updates are stopped and both events detached before the components are disposed,
        /// whatever the disposing flag says; removing a freshly created delegate works because
        /// delegates compare by target and method.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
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

		#endregion public methods

		#region Windows Form Designer generated code
		/// <summary>
		/// In both image lists, index 0 is the off picture and index 1 the on picture, as chosen by
		/// the status handler.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MSRearPanel));
			this.closeButton = new ConsoleButton();
			this.switch2Label = new ConsoleLabel();
			this.injectStartLabel = new ConsoleLabel();
			this.switch1Label = new ConsoleLabel();
			this.ground8Label = new ConsoleLabel();
			this.switch2Image = new System.Windows.Forms.PictureBox();
			this.switch1Image = new System.Windows.Forms.PictureBox();
			this.connect2BlockImage = new System.Windows.Forms.PictureBox();
			this.connect1BlockImage = new System.Windows.Forms.PictureBox();
			this.ground3Label = new ConsoleLabel();
			this.AnalogOutLabel = new ConsoleLabel();
			this.analogOutImage = new System.Windows.Forms.PictureBox();
			this.ground3Label2 = new ConsoleLabel();
			this.ground2Label2 = new ConsoleLabel();
			this.injectStartImage = new System.Windows.Forms.PictureBox();
			this.eventInLabel = new ConsoleLabel();
			this.eventInImage = new System.Windows.Forms.PictureBox();
			this.ContactClosureImages = new System.Windows.Forms.ImageList(this.components);
			this.ground8Image2 = new System.Windows.Forms.PictureBox();
			this.ground3Image = new System.Windows.Forms.PictureBox();
			this.ground8Image = new System.Windows.Forms.PictureBox();
			this.ground3Image2 = new System.Windows.Forms.PictureBox();
			this.connect1Label = new ConsoleLabel();
			this.connect2Label = new ConsoleLabel();
			this.inputImages = new System.Windows.Forms.ImageList(this.components);
			this.block2Line2Label = new ConsoleLabel();
			this.block2Line3Label = new ConsoleLabel();
			this.block2Line4Label = new ConsoleLabel();
			this.block2Line5Label = new ConsoleLabel();
			this.block2Line6Label = new ConsoleLabel();
			this.block2Line8Label = new ConsoleLabel();
			this.block2Line9Label = new ConsoleLabel();
			this.block2Line7Label = new ConsoleLabel();
			this.block2Line10Label = new ConsoleLabel();
			this.block2Line1Label = new ConsoleLabel();
			this.block1Line2Label = new ConsoleLabel();
			this.block1Line3Label = new ConsoleLabel();
			this.block1Line4Label = new ConsoleLabel();
			this.block1Line5Label = new ConsoleLabel();
			this.block1Line6Label = new ConsoleLabel();
			this.block1Line8Label = new ConsoleLabel();
			this.block1Line9Label = new ConsoleLabel();
			this.block1Line7Label = new ConsoleLabel();
			this.block1Line10Label = new ConsoleLabel();
			this.block1Line1Label = new ConsoleLabel();
			this.switch3Image = new System.Windows.Forms.PictureBox();
			this.switch3Label = new ConsoleLabel();
			this.switch4Image = new System.Windows.Forms.PictureBox();
			this.switch4Label = new ConsoleLabel();
			((System.ComponentModel.ISupportInitialize)(this.closeButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.switch2Label)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.injectStartLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.switch1Label)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ground8Label)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.switch2Image)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.switch1Image)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.connect2BlockImage)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.connect1BlockImage)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ground3Label)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.AnalogOutLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.analogOutImage)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ground3Label2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ground2Label2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.injectStartImage)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.eventInLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.eventInImage)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ground8Image2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ground3Image)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ground8Image)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ground3Image2)).BeginInit();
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
			((System.ComponentModel.ISupportInitialize)(this.switch3Image)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.switch3Label)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.switch4Image)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.switch4Label)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// closeButton
			// 
			resources.ApplyResources(this.closeButton, "closeButton");
			this.closeButton.BackColor = System.Drawing.Color.GreenYellow;
			this.closeButton.ConsoleBackStyle = BackgroundStyleType.None;
			this.closeButton.ConsoleFontStyle = FontStyleType.ButtonText;
			this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.closeButton.Exclusive = false;
			this.closeButton.ForeColor = System.Drawing.Color.Black;
			this.closeButton.HasError = false;
			this.closeButton.Name = "closeButton";
			this.closeButton.Offline = false;
			this.closeButton.ToolTip = "";
			this.closeButton.UseVisualStyleBackColor = false;
			this.closeButton.Click += new System.EventHandler(this.ContactScreenOKButton_Click);
			// 
			// switch2Label
			// 
			this.switch2Label.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
			this.switch2Label.ConsoleBackStyle = BackgroundStyleType.Master;
			this.switch2Label.ConsoleFontStyle = FontStyleType.LabelText;
			this.switch2Label.DecimalPlaces = -1;
			this.switch2Label.Exclusive = false;
			resources.ApplyResources(this.switch2Label, "switch2Label");
			this.switch2Label.ForeColor = System.Drawing.Color.Navy;
			this.switch2Label.Name = "switch2Label";
			this.switch2Label.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
			this.switch2Label.Offline = false;
			this.switch2Label.WordWrap = false;
			// 
			// injectStartLabel
			// 
			this.injectStartLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
			this.injectStartLabel.ConsoleBackStyle = BackgroundStyleType.Master;
			this.injectStartLabel.ConsoleFontStyle = FontStyleType.LabelText;
			this.injectStartLabel.DecimalPlaces = -1;
			this.injectStartLabel.Exclusive = false;
			resources.ApplyResources(this.injectStartLabel, "injectStartLabel");
			this.injectStartLabel.ForeColor = System.Drawing.Color.Navy;
			this.injectStartLabel.Name = "injectStartLabel";
			this.injectStartLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
			this.injectStartLabel.Offline = false;
			this.injectStartLabel.WordWrap = false;
			// 
			// switch1Label
			// 
			this.switch1Label.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
			this.switch1Label.ConsoleBackStyle = BackgroundStyleType.Master;
			this.switch1Label.ConsoleFontStyle = FontStyleType.LabelText;
			this.switch1Label.DecimalPlaces = -1;
			this.switch1Label.Exclusive = false;
			resources.ApplyResources(this.switch1Label, "switch1Label");
			this.switch1Label.ForeColor = System.Drawing.Color.Navy;
			this.switch1Label.Name = "switch1Label";
			this.switch1Label.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
			this.switch1Label.Offline = false;
			this.switch1Label.WordWrap = false;
			// 
			// ground8Label
			// 
			this.ground8Label.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
			this.ground8Label.ConsoleBackStyle = BackgroundStyleType.Master;
			this.ground8Label.ConsoleFontStyle = FontStyleType.LabelText;
			this.ground8Label.DecimalPlaces = -1;
			this.ground8Label.Exclusive = false;
			resources.ApplyResources(this.ground8Label, "ground8Label");
			this.ground8Label.ForeColor = System.Drawing.Color.Navy;
			this.ground8Label.Name = "ground8Label";
			this.ground8Label.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
			this.ground8Label.Offline = false;
			this.ground8Label.WordWrap = false;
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
			// ground3Label
			// 
			this.ground3Label.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
			this.ground3Label.ConsoleBackStyle = BackgroundStyleType.Master;
			this.ground3Label.ConsoleFontStyle = FontStyleType.LabelText;
			this.ground3Label.DecimalPlaces = -1;
			this.ground3Label.Exclusive = false;
			resources.ApplyResources(this.ground3Label, "ground3Label");
			this.ground3Label.ForeColor = System.Drawing.Color.Navy;
			this.ground3Label.Name = "ground3Label";
			this.ground3Label.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
			this.ground3Label.Offline = false;
			this.ground3Label.WordWrap = false;
			// 
			// AnalogOutLabel
			// 
			this.AnalogOutLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
			this.AnalogOutLabel.ConsoleBackStyle = BackgroundStyleType.Master;
			this.AnalogOutLabel.ConsoleFontStyle = FontStyleType.LabelText;
			this.AnalogOutLabel.DecimalPlaces = -1;
			this.AnalogOutLabel.Exclusive = false;
			resources.ApplyResources(this.AnalogOutLabel, "AnalogOutLabel");
			this.AnalogOutLabel.ForeColor = System.Drawing.Color.Navy;
			this.AnalogOutLabel.Name = "AnalogOutLabel";
			this.AnalogOutLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
			this.AnalogOutLabel.Offline = false;
			this.AnalogOutLabel.WordWrap = false;
			// 
			// analogOutImage
			// 
			resources.ApplyResources(this.analogOutImage, "analogOutImage");
			this.analogOutImage.Name = "analogOutImage";
			this.analogOutImage.TabStop = false;
			// 
			// ground3Label2
			// 
			this.ground3Label2.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
			this.ground3Label2.ConsoleBackStyle = BackgroundStyleType.Master;
			this.ground3Label2.ConsoleFontStyle = FontStyleType.LabelText;
			this.ground3Label2.DecimalPlaces = -1;
			this.ground3Label2.Exclusive = false;
			resources.ApplyResources(this.ground3Label2, "ground3Label2");
			this.ground3Label2.ForeColor = System.Drawing.Color.Navy;
			this.ground3Label2.Name = "ground3Label2";
			this.ground3Label2.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
			this.ground3Label2.Offline = false;
			this.ground3Label2.WordWrap = false;
			// 
			// ground2Label2
			// 
			this.ground2Label2.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
			this.ground2Label2.ConsoleBackStyle = BackgroundStyleType.Master;
			this.ground2Label2.ConsoleFontStyle = FontStyleType.LabelText;
			this.ground2Label2.DecimalPlaces = -1;
			this.ground2Label2.Exclusive = false;
			resources.ApplyResources(this.ground2Label2, "ground2Label2");
			this.ground2Label2.ForeColor = System.Drawing.Color.Navy;
			this.ground2Label2.Name = "ground2Label2";
			this.ground2Label2.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
			this.ground2Label2.Offline = false;
			this.ground2Label2.WordWrap = false;
			// 
			// injectStartImage
			// 
			resources.ApplyResources(this.injectStartImage, "injectStartImage");
			this.injectStartImage.Name = "injectStartImage";
			this.injectStartImage.TabStop = false;
			// 
			// eventInLabel
			// 
			this.eventInLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
			this.eventInLabel.ConsoleBackStyle = BackgroundStyleType.Master;
			this.eventInLabel.ConsoleFontStyle = FontStyleType.LabelText;
			this.eventInLabel.DecimalPlaces = -1;
			this.eventInLabel.Exclusive = false;
			resources.ApplyResources(this.eventInLabel, "eventInLabel");
			this.eventInLabel.ForeColor = System.Drawing.Color.Navy;
			this.eventInLabel.Name = "eventInLabel";
			this.eventInLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
			this.eventInLabel.Offline = false;
			this.eventInLabel.WordWrap = false;
			// 
			// eventInImage
			// 
			resources.ApplyResources(this.eventInImage, "eventInImage");
			this.eventInImage.Name = "eventInImage";
			this.eventInImage.TabStop = false;
			// 
			// ContactClosureImages
			// 
			this.ContactClosureImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ContactClosureImages.ImageStream")));
			MSImages.AddBlanks(this.ContactClosureImages, 2);  // its images are absent: blank placeholders
			this.ContactClosureImages.TransparentColor = System.Drawing.Color.Transparent;
			this.ContactClosureImages.Images.SetKeyName(0, "");
			this.ContactClosureImages.Images.SetKeyName(1, "");
			// 
			// ground8Image2
			// 
			resources.ApplyResources(this.ground8Image2, "ground8Image2");
			this.ground8Image2.Name = "ground8Image2";
			this.ground8Image2.TabStop = false;
			// 
			// ground3Image
			// 
			resources.ApplyResources(this.ground3Image, "ground3Image");
			this.ground3Image.Name = "ground3Image";
			this.ground3Image.TabStop = false;
			// 
			// ground8Image
			// 
			resources.ApplyResources(this.ground8Image, "ground8Image");
			this.ground8Image.Name = "ground8Image";
			this.ground8Image.TabStop = false;
			// 
			// ground3Image2
			// 
			resources.ApplyResources(this.ground3Image2, "ground3Image2");
			this.ground3Image2.Name = "ground3Image2";
			this.ground3Image2.TabStop = false;
			// 
			// connect1Label
			// 
			this.connect1Label.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
			this.connect1Label.ConsoleBackStyle = BackgroundStyleType.Master;
			this.connect1Label.ConsoleFontStyle = FontStyleType.Heading;
			this.connect1Label.DecimalPlaces = -1;
			this.connect1Label.Exclusive = false;
			resources.ApplyResources(this.connect1Label, "connect1Label");
			this.connect1Label.ForeColor = System.Drawing.Color.Navy;
			this.connect1Label.Name = "connect1Label";
			this.connect1Label.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
			this.connect1Label.Offline = false;
			this.connect1Label.WordWrap = false;
			// 
			// connect2Label
			// 
			this.connect2Label.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
			this.connect2Label.ConsoleBackStyle = BackgroundStyleType.Master;
			this.connect2Label.ConsoleFontStyle = FontStyleType.Heading;
			this.connect2Label.DecimalPlaces = -1;
			this.connect2Label.Exclusive = false;
			resources.ApplyResources(this.connect2Label, "connect2Label");
			this.connect2Label.ForeColor = System.Drawing.Color.Navy;
			this.connect2Label.Name = "connect2Label";
			this.connect2Label.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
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
			this.block2Line2Label.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
			this.block2Line2Label.ConsoleBackStyle = BackgroundStyleType.Master;
			this.block2Line2Label.ConsoleFontStyle = FontStyleType.Small;
			this.block2Line2Label.DecimalPlaces = 0;
			this.block2Line2Label.Exclusive = false;
			resources.ApplyResources(this.block2Line2Label, "block2Line2Label");
			this.block2Line2Label.ForeColor = System.Drawing.Color.Navy;
			this.block2Line2Label.Name = "block2Line2Label";
			this.block2Line2Label.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
			this.block2Line2Label.Offline = false;
			this.block2Line2Label.WordWrap = false;
			// 
			// block2Line3Label
			// 
			this.block2Line3Label.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
			this.block2Line3Label.ConsoleBackStyle = BackgroundStyleType.Master;
			this.block2Line3Label.ConsoleFontStyle = FontStyleType.Small;
			this.block2Line3Label.DecimalPlaces = 0;
			this.block2Line3Label.Exclusive = false;
			resources.ApplyResources(this.block2Line3Label, "block2Line3Label");
			this.block2Line3Label.ForeColor = System.Drawing.Color.Navy;
			this.block2Line3Label.Name = "block2Line3Label";
			this.block2Line3Label.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
			this.block2Line3Label.Offline = false;
			this.block2Line3Label.WordWrap = false;
			// 
			// block2Line4Label
			// 
			this.block2Line4Label.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
			this.block2Line4Label.ConsoleBackStyle = BackgroundStyleType.Master;
			this.block2Line4Label.ConsoleFontStyle = FontStyleType.Small;
			this.block2Line4Label.DecimalPlaces = 0;
			this.block2Line4Label.Exclusive = false;
			resources.ApplyResources(this.block2Line4Label, "block2Line4Label");
			this.block2Line4Label.ForeColor = System.Drawing.Color.Navy;
			this.block2Line4Label.Name = "block2Line4Label";
			this.block2Line4Label.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
			this.block2Line4Label.Offline = false;
			this.block2Line4Label.WordWrap = false;
			// 
			// block2Line5Label
			// 
			this.block2Line5Label.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
			this.block2Line5Label.ConsoleBackStyle = BackgroundStyleType.Master;
			this.block2Line5Label.ConsoleFontStyle = FontStyleType.Small;
			this.block2Line5Label.DecimalPlaces = 0;
			this.block2Line5Label.Exclusive = false;
			resources.ApplyResources(this.block2Line5Label, "block2Line5Label");
			this.block2Line5Label.ForeColor = System.Drawing.Color.Navy;
			this.block2Line5Label.Name = "block2Line5Label";
			this.block2Line5Label.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
			this.block2Line5Label.Offline = false;
			this.block2Line5Label.WordWrap = false;
			// 
			// block2Line6Label
			// 
			this.block2Line6Label.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
			this.block2Line6Label.ConsoleBackStyle = BackgroundStyleType.Master;
			this.block2Line6Label.ConsoleFontStyle = FontStyleType.Small;
			this.block2Line6Label.DecimalPlaces = 0;
			this.block2Line6Label.Exclusive = false;
			resources.ApplyResources(this.block2Line6Label, "block2Line6Label");
			this.block2Line6Label.ForeColor = System.Drawing.Color.Navy;
			this.block2Line6Label.Name = "block2Line6Label";
			this.block2Line6Label.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
			this.block2Line6Label.Offline = false;
			this.block2Line6Label.WordWrap = false;
			// 
			// block2Line8Label
			// 
			this.block2Line8Label.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
			this.block2Line8Label.ConsoleBackStyle = BackgroundStyleType.Master;
			this.block2Line8Label.ConsoleFontStyle = FontStyleType.Small;
			this.block2Line8Label.DecimalPlaces = 0;
			this.block2Line8Label.Exclusive = false;
			resources.ApplyResources(this.block2Line8Label, "block2Line8Label");
			this.block2Line8Label.ForeColor = System.Drawing.Color.Navy;
			this.block2Line8Label.Name = "block2Line8Label";
			this.block2Line8Label.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
			this.block2Line8Label.Offline = false;
			this.block2Line8Label.WordWrap = false;
			// 
			// block2Line9Label
			// 
			this.block2Line9Label.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
			this.block2Line9Label.ConsoleBackStyle = BackgroundStyleType.Master;
			this.block2Line9Label.ConsoleFontStyle = FontStyleType.Small;
			this.block2Line9Label.DecimalPlaces = 0;
			this.block2Line9Label.Exclusive = false;
			resources.ApplyResources(this.block2Line9Label, "block2Line9Label");
			this.block2Line9Label.ForeColor = System.Drawing.Color.Navy;
			this.block2Line9Label.Name = "block2Line9Label";
			this.block2Line9Label.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
			this.block2Line9Label.Offline = false;
			this.block2Line9Label.WordWrap = false;
			// 
			// block2Line7Label
			// 
			this.block2Line7Label.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
			this.block2Line7Label.ConsoleBackStyle = BackgroundStyleType.Master;
			this.block2Line7Label.ConsoleFontStyle = FontStyleType.Small;
			this.block2Line7Label.DecimalPlaces = 0;
			this.block2Line7Label.Exclusive = false;
			resources.ApplyResources(this.block2Line7Label, "block2Line7Label");
			this.block2Line7Label.ForeColor = System.Drawing.Color.Navy;
			this.block2Line7Label.Name = "block2Line7Label";
			this.block2Line7Label.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
			this.block2Line7Label.Offline = false;
			this.block2Line7Label.WordWrap = false;
			// 
			// block2Line10Label
			// 
			this.block2Line10Label.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
			this.block2Line10Label.ConsoleBackStyle = BackgroundStyleType.Master;
			this.block2Line10Label.ConsoleFontStyle = FontStyleType.Small;
			this.block2Line10Label.DecimalPlaces = 0;
			this.block2Line10Label.Exclusive = false;
			resources.ApplyResources(this.block2Line10Label, "block2Line10Label");
			this.block2Line10Label.ForeColor = System.Drawing.Color.Navy;
			this.block2Line10Label.Name = "block2Line10Label";
			this.block2Line10Label.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
			this.block2Line10Label.Offline = false;
			this.block2Line10Label.WordWrap = false;
			// 
			// block2Line1Label
			// 
			this.block2Line1Label.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
			this.block2Line1Label.ConsoleBackStyle = BackgroundStyleType.Master;
			this.block2Line1Label.ConsoleFontStyle = FontStyleType.Small;
			this.block2Line1Label.DecimalPlaces = 0;
			this.block2Line1Label.Exclusive = false;
			resources.ApplyResources(this.block2Line1Label, "block2Line1Label");
			this.block2Line1Label.ForeColor = System.Drawing.Color.Navy;
			this.block2Line1Label.Name = "block2Line1Label";
			this.block2Line1Label.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
			this.block2Line1Label.Offline = false;
			this.block2Line1Label.WordWrap = false;
			// 
			// block1Line2Label
			// 
			this.block1Line2Label.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
			this.block1Line2Label.ConsoleBackStyle = BackgroundStyleType.Master;
			this.block1Line2Label.ConsoleFontStyle = FontStyleType.Small;
			this.block1Line2Label.DecimalPlaces = 0;
			this.block1Line2Label.Exclusive = false;
			resources.ApplyResources(this.block1Line2Label, "block1Line2Label");
			this.block1Line2Label.ForeColor = System.Drawing.Color.Navy;
			this.block1Line2Label.Name = "block1Line2Label";
			this.block1Line2Label.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
			this.block1Line2Label.Offline = false;
			this.block1Line2Label.WordWrap = false;
			// 
			// block1Line3Label
			// 
			this.block1Line3Label.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
			this.block1Line3Label.ConsoleBackStyle = BackgroundStyleType.Master;
			this.block1Line3Label.ConsoleFontStyle = FontStyleType.Small;
			this.block1Line3Label.DecimalPlaces = 0;
			this.block1Line3Label.Exclusive = false;
			resources.ApplyResources(this.block1Line3Label, "block1Line3Label");
			this.block1Line3Label.ForeColor = System.Drawing.Color.Navy;
			this.block1Line3Label.Name = "block1Line3Label";
			this.block1Line3Label.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
			this.block1Line3Label.Offline = false;
			this.block1Line3Label.WordWrap = false;
			// 
			// block1Line4Label
			// 
			this.block1Line4Label.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
			this.block1Line4Label.ConsoleBackStyle = BackgroundStyleType.Master;
			this.block1Line4Label.ConsoleFontStyle = FontStyleType.Small;
			this.block1Line4Label.DecimalPlaces = 0;
			this.block1Line4Label.Exclusive = false;
			resources.ApplyResources(this.block1Line4Label, "block1Line4Label");
			this.block1Line4Label.ForeColor = System.Drawing.Color.Navy;
			this.block1Line4Label.Name = "block1Line4Label";
			this.block1Line4Label.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
			this.block1Line4Label.Offline = false;
			this.block1Line4Label.WordWrap = false;
			// 
			// block1Line5Label
			// 
			this.block1Line5Label.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
			this.block1Line5Label.ConsoleBackStyle = BackgroundStyleType.Master;
			this.block1Line5Label.ConsoleFontStyle = FontStyleType.Small;
			this.block1Line5Label.DecimalPlaces = 0;
			this.block1Line5Label.Exclusive = false;
			resources.ApplyResources(this.block1Line5Label, "block1Line5Label");
			this.block1Line5Label.ForeColor = System.Drawing.Color.Navy;
			this.block1Line5Label.Name = "block1Line5Label";
			this.block1Line5Label.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
			this.block1Line5Label.Offline = false;
			this.block1Line5Label.WordWrap = false;
			// 
			// block1Line6Label
			// 
			this.block1Line6Label.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
			this.block1Line6Label.ConsoleBackStyle = BackgroundStyleType.Master;
			this.block1Line6Label.ConsoleFontStyle = FontStyleType.Small;
			this.block1Line6Label.DecimalPlaces = 0;
			this.block1Line6Label.Exclusive = false;
			resources.ApplyResources(this.block1Line6Label, "block1Line6Label");
			this.block1Line6Label.ForeColor = System.Drawing.Color.Navy;
			this.block1Line6Label.Name = "block1Line6Label";
			this.block1Line6Label.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
			this.block1Line6Label.Offline = false;
			this.block1Line6Label.WordWrap = false;
			// 
			// block1Line8Label
			// 
			this.block1Line8Label.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
			this.block1Line8Label.ConsoleBackStyle = BackgroundStyleType.Master;
			this.block1Line8Label.ConsoleFontStyle = FontStyleType.Small;
			this.block1Line8Label.DecimalPlaces = 0;
			this.block1Line8Label.Exclusive = false;
			resources.ApplyResources(this.block1Line8Label, "block1Line8Label");
			this.block1Line8Label.ForeColor = System.Drawing.Color.Navy;
			this.block1Line8Label.Name = "block1Line8Label";
			this.block1Line8Label.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
			this.block1Line8Label.Offline = false;
			this.block1Line8Label.WordWrap = false;
			// 
			// block1Line9Label
			// 
			this.block1Line9Label.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
			this.block1Line9Label.ConsoleBackStyle = BackgroundStyleType.Master;
			this.block1Line9Label.ConsoleFontStyle = FontStyleType.Small;
			this.block1Line9Label.DecimalPlaces = 0;
			this.block1Line9Label.Exclusive = false;
			resources.ApplyResources(this.block1Line9Label, "block1Line9Label");
			this.block1Line9Label.ForeColor = System.Drawing.Color.Navy;
			this.block1Line9Label.Name = "block1Line9Label";
			this.block1Line9Label.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
			this.block1Line9Label.Offline = false;
			this.block1Line9Label.WordWrap = false;
			// 
			// block1Line7Label
			// 
			this.block1Line7Label.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
			this.block1Line7Label.ConsoleBackStyle = BackgroundStyleType.Master;
			this.block1Line7Label.ConsoleFontStyle = FontStyleType.Small;
			this.block1Line7Label.DecimalPlaces = 0;
			this.block1Line7Label.Exclusive = false;
			resources.ApplyResources(this.block1Line7Label, "block1Line7Label");
			this.block1Line7Label.ForeColor = System.Drawing.Color.Navy;
			this.block1Line7Label.Name = "block1Line7Label";
			this.block1Line7Label.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
			this.block1Line7Label.Offline = false;
			this.block1Line7Label.WordWrap = false;
			// 
			// block1Line10Label
			// 
			this.block1Line10Label.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
			this.block1Line10Label.ConsoleBackStyle = BackgroundStyleType.Master;
			this.block1Line10Label.ConsoleFontStyle = FontStyleType.Small;
			this.block1Line10Label.DecimalPlaces = 0;
			this.block1Line10Label.Exclusive = false;
			resources.ApplyResources(this.block1Line10Label, "block1Line10Label");
			this.block1Line10Label.ForeColor = System.Drawing.Color.Navy;
			this.block1Line10Label.Name = "block1Line10Label";
			this.block1Line10Label.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
			this.block1Line10Label.Offline = false;
			this.block1Line10Label.WordWrap = false;
			// 
			// block1Line1Label
			// 
			this.block1Line1Label.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
			this.block1Line1Label.ConsoleBackStyle = BackgroundStyleType.Master;
			this.block1Line1Label.ConsoleFontStyle = FontStyleType.Small;
			this.block1Line1Label.DecimalPlaces = 0;
			this.block1Line1Label.Exclusive = false;
			resources.ApplyResources(this.block1Line1Label, "block1Line1Label");
			this.block1Line1Label.ForeColor = System.Drawing.Color.Navy;
			this.block1Line1Label.Name = "block1Line1Label";
			this.block1Line1Label.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
			this.block1Line1Label.Offline = false;
			this.block1Line1Label.WordWrap = false;
			// 
			// switch3Image
			// 
			this.switch3Image.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.switch3Image, "switch3Image");
			this.switch3Image.Name = "switch3Image";
			this.switch3Image.TabStop = false;
			this.switch3Image.Click += new System.EventHandler(this.OnClickSwitch3);
			// 
			// switch3Label
			// 
			this.switch3Label.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
			this.switch3Label.ConsoleBackStyle = BackgroundStyleType.Master;
			this.switch3Label.ConsoleFontStyle = FontStyleType.LabelText;
			this.switch3Label.DecimalPlaces = -1;
			this.switch3Label.Exclusive = false;
			resources.ApplyResources(this.switch3Label, "switch3Label");
			this.switch3Label.ForeColor = System.Drawing.Color.Navy;
			this.switch3Label.Name = "switch3Label";
			this.switch3Label.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
			this.switch3Label.Offline = false;
			this.switch3Label.WordWrap = false;
			// 
			// switch4Image
			// 
			this.switch4Image.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.switch4Image, "switch4Image");
			this.switch4Image.Name = "switch4Image";
			this.switch4Image.TabStop = false;
			this.switch4Image.Click += new System.EventHandler(this.OnClickSwitch4);
			// 
			// switch4Label
			// 
			this.switch4Label.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
			this.switch4Label.ConsoleBackStyle = BackgroundStyleType.Master;
			this.switch4Label.ConsoleFontStyle = FontStyleType.LabelText;
			this.switch4Label.DecimalPlaces = -1;
			this.switch4Label.Exclusive = false;
			resources.ApplyResources(this.switch4Label, "switch4Label");
			this.switch4Label.ForeColor = System.Drawing.Color.Navy;
			this.switch4Label.Name = "switch4Label";
			this.switch4Label.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
			this.switch4Label.Offline = false;
			this.switch4Label.WordWrap = false;
			// 
			// MSRearPanel
			// 
			resources.ApplyResources(this, "$this");
			this.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
			this.CancelButton = this.closeButton;
			this.ControlBox = false;
			this.Controls.Add(this.switch4Image);
			this.Controls.Add(this.switch4Label);
			this.Controls.Add(this.switch3Image);
			this.Controls.Add(this.switch3Label);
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
			this.Controls.Add(this.ground3Image2);
			this.Controls.Add(this.ground8Image);
			this.Controls.Add(this.ground3Image);
			this.Controls.Add(this.ground8Image2);
			this.Controls.Add(this.eventInImage);
			this.Controls.Add(this.eventInLabel);
			this.Controls.Add(this.injectStartImage);
			this.Controls.Add(this.ground2Label2);
			this.Controls.Add(this.ground3Label2);
			this.Controls.Add(this.AnalogOutLabel);
			this.Controls.Add(this.analogOutImage);
			this.Controls.Add(this.ground3Label);
			this.Controls.Add(this.connect1BlockImage);
			this.Controls.Add(this.connect2BlockImage);
			this.Controls.Add(this.switch1Image);
			this.Controls.Add(this.switch2Image);
			this.Controls.Add(this.ground8Label);
			this.Controls.Add(this.injectStartLabel);
			this.Controls.Add(this.switch2Label);
			this.Controls.Add(this.closeButton);
			this.Controls.Add(this.switch1Label);
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MSRearPanel";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Deactivate += new System.EventHandler(this.MSRearPanel_Deactivate);
			this.Activated += new System.EventHandler(this.MSRearPanel_Activated);
			((System.ComponentModel.ISupportInitialize)(this.closeButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.switch2Label)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.injectStartLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.switch1Label)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ground8Label)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.switch2Image)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.switch1Image)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.connect2BlockImage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.connect1BlockImage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ground3Label)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.AnalogOutLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.analogOutImage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ground3Label2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ground2Label2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.injectStartImage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.eventInLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.eventInImage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ground8Image2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ground3Image)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ground8Image)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ground3Image2)).EndInit();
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
			((System.ComponentModel.ISupportInitialize)(this.switch3Image)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.switch3Label)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.switch4Image)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.switch4Label)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion Windows Form Designer generated code

		#region event handlers
		/// <summary>
		/// closeButton is also the form's CancelButton, so pressing Escape reaches this handler
		/// too.
		/// </summary>
		private void ContactScreenOKButton_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		#region thread callbacks
		private void realtimeThread_DisplayStatusDataEvent(object oStatusXml)
		{
			try
			{
				if (oStatusXml != null)
				{
					string text = (string)oStatusXml;
					System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
					// With no resolver, external entities or DTDs named in the status text are not
					// fetched.
					doc.XmlResolver = null;
					doc.LoadXml(text);
					System.Xml.XmlNode documentElement = doc.DocumentElement;

					// The comparison is exact and case-sensitive, so "True" counts as not
					// acquiring. A missing element throws, and the exception is logged below.
					MSGlobals.isAcquiring = ("true" == documentElement["ACQUIRING"].InnerText);
                    Exclusive = MSGlobals.isAcquiring;
                    // While acquiring, every image is disabled, so a disabled switch raises no
                    // Click and its output cannot be changed.
                    bool enable = !MSGlobals.isAcquiring;
                    analogOutImage.Enabled = enable;
                    ground3Image.Enabled = enable;
                    switch1Image.Enabled = enable;
                    ground8Image.Enabled = enable;
                    switch2Image.Enabled = enable;
                    injectStartImage.Enabled = enable;
                    ground3Image2.Enabled = enable;
                    eventInImage.Enabled = enable;
                    switch3Image.Enabled = enable;
                    ground8Image2.Enabled = enable;
                    switch4Image.Enabled = enable;

					// Any invariant-culture number above zero means on: "1" selects image 1, while
					// "0" or "-1" select image 0. Non-numeric text throws, leaving this and later
					// switches with their previous state and image.
					switch1On= (Convert.ToDouble(documentElement["DIGITAL_OP1_STATUS"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo) > 0);
					switch1Image.Image = ContactClosureImages.Images[switch1On? 1 : 0];

					switch2On = (Convert.ToDouble(documentElement["DIGITAL_OP2_STATUS"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo) > 0);
					switch2Image.Image = ContactClosureImages.Images[switch2On? 1 : 0];

					switch3On = (Convert.ToDouble(documentElement["DIGITAL_OP3_STATUS"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo) > 0);
					switch3Image.Image = ContactClosureImages.Images[switch3On? 1 : 0];

					switch4On = (Convert.ToDouble(documentElement["DIGITAL_OP4_STATUS"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo) > 0);
					switch4Image.Image = ContactClosureImages.Images[switch4On? 1 : 0];

					// The input state is only displayed; unlike the outputs, it is not cached.
					eventInImage.Image = inputImages.Images[Convert.ToDouble(documentElement["DIGITAL_INPUT_1_STATUS"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo) > 0? 1 : 0];
				}
			}
			catch(Exception ex)
			{
				// Errors are logged rather than rethrown, so one bad status message does not end
				// updates.
				TraceLog.WriteException(ex);
			}
		}
		#endregion thread callbacks

		#region onclick event
		/// <summary>
		/// Sends the requested state; the image changes only when a later status reports it.
		/// </summary>
		private void OnClickSwitch( bool val, MSSwitches sw )
		{
			if (iRemoteMS != null)
			{
				iRemoteMS.SetSwitchState(sw, val);
			}
		}
		#endregion onclick event


		#region image and label click events
		private void OnClickSwitch1(object sender, System.EventArgs e)
		{
			// Requests the inverse of the last reported state rather than of what was last
			// clicked.
			OnClickSwitch(!switch1On,MSSwitches.Switch1);
		}

		private void OnClickSwitch2(object sender, System.EventArgs e)
		{
			OnClickSwitch(!switch2On,MSSwitches.Switch2);
		}

		private void OnClickSwitch3(object sender, System.EventArgs e)
		{
			OnClickSwitch(!switch3On,MSSwitches.Switch3);
		}

		private void OnClickSwitch4(object sender, System.EventArgs e)
		{
			OnClickSwitch(!switch4On,MSSwitches.Switch4);
		}
		#endregion image and label click events

		#region window events
		private void MSRearPanel_Activated(object sender, System.EventArgs e)
		{
			// GetHelpID below saves the current help file and topic before SetHelpID replaces them
			// with this screen's topic.
			realtimeThread.EnableUpdates = true;
	
			// Change the help file and topic
			F1HelpFilter.GetHelpID(ref filename, ref keyword);
			F1HelpFilter.SetHelpID(this, MSGlobals.HelpFile(), MSGlobals.HelpLink("TroubleShoot_RearPanelConnections"), MSGlobals.HelpFileChm());

		}

		private void MSRearPanel_Deactivate(object sender, System.EventArgs e)
		{
			// Stopping updates here means an inactive panel does not poll the remote interface.
			realtimeThread.EnableUpdates = false;

			// Revert to the previous help file and topic
			F1HelpFilter.SetPreviousHelpID(filename, keyword);
		}
		#endregion window events
		#endregion event handlers

		#region IStatusProvider
		/// <summary>
		/// Leaves the status object null when there is no remote object; the display handler skips
		/// null.
		/// </summary>
		void realtimeThread_RealTimeThreadEvent(out Object statusObject)
		{
			statusObject = null;

			if (iRemoteMS != null)
			{
				string str = iRemoteMS.MSStatusXml;
				statusObject = str;
			}
		}
		#endregion IStatusProvider
	}
}
