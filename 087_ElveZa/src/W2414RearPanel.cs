using System;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;
using System.Runtime.InteropServices;
using System.Xml;

namespace ElveZa
{

	[ComVisible(false)]
	public class W2414RearPanel : System.Windows.Forms.Form
	{
		private RealtimeThread realtimeThread;

		private ConsoleLabel switch1Label;
		private ConsoleLabel detectorOutLabel;
		private PictureBox analog1Image;
		private PictureBox switch1Image;
		private System.ComponentModel.IContainer components;
		private ImageList ContactClosureImages;
		private System.Windows.Forms.PictureBox injectStartInputState;
		private System.Windows.Forms.ImageList inputImages;
		private ConsoleLabel injectStartLabel;
		private ConsoleButton closeButton;
		private ElveZa.Remote.IRemoteRI iRemoteRI = null;
		private bool switch1On = false;
		private string filename;
		private string keyword;
		private System.Windows.Forms.PictureBox pictureBox2;
		private ConsoleLabel consoleLabel7;
		private ConsoleLabel consoleLabel8;
		private ConsoleLabel consoleLabel9;
		private ConsoleLabel consoleLabel10;
		private ConsoleLabel consoleLabel11;
		private ConsoleLabel consoleLabel12;
		private ConsoleLabel consoleLabel13;
		private ConsoleLabel consoleLabel14;
		private ConsoleLabel consoleLabel15;
		private ConsoleLabel consoleLabel16;
		private ConsoleLabel consoleLabel17;
		private ConsoleLabel consoleLabel18;
		private ConsoleLabel label10;
		private System.Windows.Forms.PictureBox pictureBox12;
		private ConsoleLabel label4;
		private System.Windows.Forms.PictureBox pictureBox3;
		private ConsoleLabel consoleLabel20;
		private System.Windows.Forms.PictureBox pictureBox4;
		private ConsoleLabel consoleLabel21;
		private System.Windows.Forms.PictureBox purgeInputState;
		private ConsoleLabel purgeLabel;
		private System.Windows.Forms.PictureBox polarityInputState;
		private ConsoleLabel polarityLabel;
		private System.Windows.Forms.PictureBox chartMarkInputState;
		private ConsoleLabel chartMarkLabel;
		private System.Windows.Forms.PictureBox polarityEnableInputState;
		private ConsoleLabel polarityEnableLabel;
		private System.Windows.Forms.PictureBox recycleValveInputState;
		private ConsoleLabel recycleValveLabel;
		private System.Windows.Forms.PictureBox pictureBox9;
		private ConsoleLabel consoleLabel3;
		private System.Windows.Forms.PictureBox pictureBox10;
		private ConsoleLabel consoleLabel4;
		private System.Windows.Forms.PictureBox pictureBox11;
		private ConsoleLabel consoleLabel5;
		private ConsoleLabel consoleLabel6;
		private ConsoleLabel consoleLabel25;
		private ConsoleLabel consoleLabel26;
		private ConsoleLabel consoleLabel27;
		private ConsoleLabel consoleLabel28;
		private ConsoleLabel consoleLabel29;
		private ConsoleLabel consoleLabel30;
		private ConsoleLabel consoleLabel31;
		private ConsoleLabel consoleLabel32;
		private ConsoleLabel consoleLabel33;
		private ConsoleLabel consoleLabel34;
		private ConsoleLabel consoleLabel35;
		private ConsoleLabel consoleLabel36;
		private System.Windows.Forms.PictureBox pictureBox13;
		private System.Windows.Forms.PictureBox autoZeroInputState;
		private ConsoleLabel autoZeroLabel;
		private ConsoleLabel auxilliaryOutLabel;
		private System.Windows.Forms.PictureBox pictureBox15;
		private ConsoleLabel consoleLabel39;
		private ConsoleLabel consoleLabel19;

		public W2414RearPanel()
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

		public W2414RearPanel(ElveZa.Remote.IRemoteRI iRemote)
		{
			try
			{
				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();

// Euro localization changes for Screens
AutoScaleMode = AutoScaleMode.Font;
	// This reference is used both for polling status and for sending the switch command.
	iRemoteRI = iRemote;

           ConsoleStyles.ChangeBackground(this, BackgroundStyleType.Secondary);

		// The thread is created after InitializeComponent because its callbacks set images on
		// controls made there; if anything in this constructor throws, the exception is swallowed
		// and realtimeThread may stay null.
		realtimeThread = new RealtimeThread(this);
		realtimeThread.DisplayStatusDataEvent += new RealtimeThread.DisplayStatusDataHandler(realtimeThread_DisplayStatusDataEvent);
		realtimeThread.RealTimeThreadEvent += new RealtimeThread.RealTimeThreadHandler(realtimeThread_RealTimeThreadEvent);
			}
			catch (Exception)
			{
			}
		}

		protected override void Dispose( bool disposing )
		{
			try
			{
				realtimeThread.EnableUpdates = false;
				realtimeThread.DisplayStatusDataEvent -= new RealtimeThread.DisplayStatusDataHandler(realtimeThread_DisplayStatusDataEvent);
				realtimeThread.RealTimeThreadEvent -= new RealtimeThread.RealTimeThreadHandler(realtimeThread_RealTimeThreadEvent);
				if( disposing )
				{
					if (components != null)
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(W2414RearPanel));
			this.closeButton = new ConsoleButton();
			this.injectStartLabel = new ConsoleLabel();
			this.switch1Label = new ConsoleLabel();
			this.switch1Image = new PictureBox();
			this.detectorOutLabel = new ConsoleLabel();
			this.analog1Image = new PictureBox();
			this.injectStartInputState = new System.Windows.Forms.PictureBox();
			this.inputImages = new System.Windows.Forms.ImageList(this.components);
			this.ContactClosureImages = new System.Windows.Forms.ImageList(this.components);
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.consoleLabel7 = new ConsoleLabel();
			this.consoleLabel8 = new ConsoleLabel();
			this.consoleLabel9 = new ConsoleLabel();
			this.consoleLabel10 = new ConsoleLabel();
			this.consoleLabel11 = new ConsoleLabel();
			this.consoleLabel12 = new ConsoleLabel();
			this.consoleLabel13 = new ConsoleLabel();
			this.consoleLabel14 = new ConsoleLabel();
			this.consoleLabel15 = new ConsoleLabel();
			this.consoleLabel16 = new ConsoleLabel();
			this.consoleLabel17 = new ConsoleLabel();
			this.consoleLabel18 = new ConsoleLabel();
			this.consoleLabel19 = new ConsoleLabel();
			this.label10 = new ConsoleLabel();
			this.pictureBox12 = new System.Windows.Forms.PictureBox();
			this.label4 = new ConsoleLabel();
			this.pictureBox3 = new System.Windows.Forms.PictureBox();
			this.consoleLabel20 = new ConsoleLabel();
			this.pictureBox4 = new System.Windows.Forms.PictureBox();
			this.consoleLabel21 = new ConsoleLabel();
			this.purgeInputState = new System.Windows.Forms.PictureBox();
			this.purgeLabel = new ConsoleLabel();
			this.polarityInputState = new System.Windows.Forms.PictureBox();
			this.polarityLabel = new ConsoleLabel();
			this.chartMarkInputState = new System.Windows.Forms.PictureBox();
			this.chartMarkLabel = new ConsoleLabel();
			this.polarityEnableInputState = new System.Windows.Forms.PictureBox();
			this.polarityEnableLabel = new ConsoleLabel();
			this.recycleValveInputState = new System.Windows.Forms.PictureBox();
			this.recycleValveLabel = new ConsoleLabel();
			this.pictureBox9 = new System.Windows.Forms.PictureBox();
			this.consoleLabel3 = new ConsoleLabel();
			this.pictureBox10 = new System.Windows.Forms.PictureBox();
			this.consoleLabel4 = new ConsoleLabel();
			this.pictureBox11 = new System.Windows.Forms.PictureBox();
			this.consoleLabel5 = new ConsoleLabel();
			this.consoleLabel6 = new ConsoleLabel();
			this.consoleLabel25 = new ConsoleLabel();
			this.consoleLabel26 = new ConsoleLabel();
			this.consoleLabel27 = new ConsoleLabel();
			this.consoleLabel28 = new ConsoleLabel();
			this.consoleLabel29 = new ConsoleLabel();
			this.consoleLabel30 = new ConsoleLabel();
			this.consoleLabel31 = new ConsoleLabel();
			this.consoleLabel32 = new ConsoleLabel();
			this.consoleLabel33 = new ConsoleLabel();
			this.consoleLabel34 = new ConsoleLabel();
			this.consoleLabel35 = new ConsoleLabel();
			this.consoleLabel36 = new ConsoleLabel();
			this.pictureBox13 = new System.Windows.Forms.PictureBox();
			this.autoZeroInputState = new System.Windows.Forms.PictureBox();
			this.autoZeroLabel = new ConsoleLabel();
			this.auxilliaryOutLabel = new ConsoleLabel();
			this.pictureBox15 = new System.Windows.Forms.PictureBox();
			this.consoleLabel39 = new ConsoleLabel();
			((System.ComponentModel.ISupportInitialize)(this.closeButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.injectStartLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.switch1Label)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.switch1Image)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.detectorOutLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.analog1Image)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.injectStartInputState)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel7)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel8)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel9)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel10)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel11)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel12)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel13)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel14)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel15)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel16)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel17)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel18)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel19)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.label10)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox12)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.label4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel20)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel21)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.purgeInputState)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.purgeLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.polarityInputState)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.polarityLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chartMarkInputState)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chartMarkLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.polarityEnableInputState)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.polarityEnableLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.recycleValveInputState)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.recycleValveLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox10)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox11)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel25)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel26)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel27)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel28)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel29)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel30)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel31)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel32)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel33)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel34)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel35)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel36)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox13)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.autoZeroInputState)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.autoZeroLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.auxilliaryOutLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox15)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel39)).BeginInit();
			this.SuspendLayout();
			// 
			// closeButton
			// 
			resources.ApplyResources(this.closeButton, "closeButton");
			this.closeButton.BackColor = System.Drawing.Color.GreenYellow;
			this.closeButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Window;
			this.closeButton.ConsoleFontStyle = ElveZa.FontStyleType.WindowButton;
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
			// injectStartLabel
			// 
			this.injectStartLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.injectStartLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Secondary;
			this.injectStartLabel.ConsoleFontStyle = ElveZa.FontStyleType.InstrumentEventTables;
			this.injectStartLabel.DecimalPlaces = -1;
			this.injectStartLabel.Exclusive = false;
			resources.ApplyResources(this.injectStartLabel, "injectStartLabel");
			this.injectStartLabel.ForeColor = System.Drawing.Color.Navy;
			this.injectStartLabel.Name = "injectStartLabel";
			this.injectStartLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.GeneralNumber;
			this.injectStartLabel.Offline = false;
			this.injectStartLabel.WordWrap = false;
			// 
			// switch1Label
			// 
			this.switch1Label.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.switch1Label.ConsoleBackStyle = ElveZa.BackgroundStyleType.Secondary;
			this.switch1Label.ConsoleFontStyle = ElveZa.FontStyleType.InstrumentEventTables;
			this.switch1Label.DecimalPlaces = -1;
			this.switch1Label.Exclusive = false;
			resources.ApplyResources(this.switch1Label, "switch1Label");
			this.switch1Label.ForeColor = System.Drawing.Color.Navy;
			this.switch1Label.Name = "switch1Label";
			this.switch1Label.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.GeneralNumber;
			this.switch1Label.Offline = false;
			this.switch1Label.WordWrap = false;
			// 
			// switch1Image
			// 
			this.switch1Image.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.switch1Image, "switch1Image");
			this.switch1Image.Name = "switch1Image";
			this.switch1Image.TabStop = false;
			this.switch1Image.Click += new System.EventHandler(this.OnClickSwitch1);
			// 
			// detectorOutLabel
			// 
			this.detectorOutLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.detectorOutLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Secondary;
			this.detectorOutLabel.ConsoleFontStyle = ElveZa.FontStyleType.InstrumentEventTables;
			this.detectorOutLabel.DecimalPlaces = -1;
			this.detectorOutLabel.Exclusive = false;
			resources.ApplyResources(this.detectorOutLabel, "detectorOutLabel");
			this.detectorOutLabel.ForeColor = System.Drawing.Color.Navy;
			this.detectorOutLabel.Name = "detectorOutLabel";
			this.detectorOutLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.GeneralNumber;
			this.detectorOutLabel.Offline = false;
			this.detectorOutLabel.WordWrap = false;
			// 
			// analog1Image
			// 
			resources.ApplyResources(this.analog1Image, "analog1Image");
			this.analog1Image.Name = "analog1Image";
			this.analog1Image.TabStop = false;
			// 
			// injectStartInputState
			// 
			resources.ApplyResources(this.injectStartInputState, "injectStartInput");
			this.injectStartInputState.Name = "injectStartInput";
			this.injectStartInputState.TabStop = false;
			// 
			// inputImages
			// 
			this.inputImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("inputImages.ImageStream")));
			this.inputImages.TransparentColor = System.Drawing.Color.Transparent;
			this.inputImages.Images.SetKeyName(0, "");
			this.inputImages.Images.SetKeyName(1, "");
			// 
			// ContactClosureImages
			// 
			this.ContactClosureImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ContactClosureImages.ImageStream")));
			this.ContactClosureImages.TransparentColor = System.Drawing.Color.Transparent;
			this.ContactClosureImages.Images.SetKeyName(0, "");
			this.ContactClosureImages.Images.SetKeyName(1, "");
			// 
			// pictureBox2
			// 
			resources.ApplyResources(this.pictureBox2, "pictureBox2");
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.TabStop = false;
			// 
			// consoleLabel7
			// 
			this.consoleLabel7.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.consoleLabel7.ConsoleBackStyle = ElveZa.BackgroundStyleType.Secondary;
			this.consoleLabel7.ConsoleFontStyle = ElveZa.FontStyleType.RearPanelBold;
			this.consoleLabel7.DecimalPlaces = 0;
			this.consoleLabel7.Exclusive = false;
			resources.ApplyResources(this.consoleLabel7, "consoleLabel7");
			this.consoleLabel7.ForeColor = System.Drawing.Color.Navy;
			this.consoleLabel7.Name = "consoleLabel7";
			this.consoleLabel7.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.GeneralNumber;
			this.consoleLabel7.Offline = false;
			this.consoleLabel7.WordWrap = false;
			// 
			// consoleLabel8
			// 
			this.consoleLabel8.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.consoleLabel8.ConsoleBackStyle = ElveZa.BackgroundStyleType.Secondary;
			this.consoleLabel8.ConsoleFontStyle = ElveZa.FontStyleType.RearPanelBold;
			this.consoleLabel8.DecimalPlaces = 0;
			this.consoleLabel8.Exclusive = false;
			resources.ApplyResources(this.consoleLabel8, "consoleLabel8");
			this.consoleLabel8.ForeColor = System.Drawing.Color.Navy;
			this.consoleLabel8.Name = "consoleLabel8";
			this.consoleLabel8.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.GeneralNumber;
			this.consoleLabel8.Offline = false;
			this.consoleLabel8.WordWrap = false;
			// 
			// consoleLabel9
			// 
			this.consoleLabel9.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.consoleLabel9.ConsoleBackStyle = ElveZa.BackgroundStyleType.Secondary;
			this.consoleLabel9.ConsoleFontStyle = ElveZa.FontStyleType.RearPanelBold;
			this.consoleLabel9.DecimalPlaces = 0;
			this.consoleLabel9.Exclusive = false;
			resources.ApplyResources(this.consoleLabel9, "consoleLabel9");
			this.consoleLabel9.ForeColor = System.Drawing.Color.Navy;
			this.consoleLabel9.Name = "consoleLabel9";
			this.consoleLabel9.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.GeneralNumber;
			this.consoleLabel9.Offline = false;
			this.consoleLabel9.WordWrap = false;
			// 
			// consoleLabel10
			// 
			this.consoleLabel10.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.consoleLabel10.ConsoleBackStyle = ElveZa.BackgroundStyleType.Secondary;
			this.consoleLabel10.ConsoleFontStyle = ElveZa.FontStyleType.RearPanelBold;
			this.consoleLabel10.DecimalPlaces = 0;
			this.consoleLabel10.Exclusive = false;
			resources.ApplyResources(this.consoleLabel10, "consoleLabel10");
			this.consoleLabel10.ForeColor = System.Drawing.Color.Navy;
			this.consoleLabel10.Name = "consoleLabel10";
			this.consoleLabel10.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.GeneralNumber;
			this.consoleLabel10.Offline = false;
			this.consoleLabel10.WordWrap = false;
			// 
			// consoleLabel11
			// 
			this.consoleLabel11.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.consoleLabel11.ConsoleBackStyle = ElveZa.BackgroundStyleType.Secondary;
			this.consoleLabel11.ConsoleFontStyle = ElveZa.FontStyleType.RearPanelBold;
			this.consoleLabel11.DecimalPlaces = 0;
			this.consoleLabel11.Exclusive = false;
			resources.ApplyResources(this.consoleLabel11, "consoleLabel11");
			this.consoleLabel11.ForeColor = System.Drawing.Color.Navy;
			this.consoleLabel11.Name = "consoleLabel11";
			this.consoleLabel11.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.GeneralNumber;
			this.consoleLabel11.Offline = false;
			this.consoleLabel11.WordWrap = false;
			// 
			// consoleLabel12
			// 
			this.consoleLabel12.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.consoleLabel12.ConsoleBackStyle = ElveZa.BackgroundStyleType.Secondary;
			this.consoleLabel12.ConsoleFontStyle = ElveZa.FontStyleType.RearPanelBold;
			this.consoleLabel12.DecimalPlaces = 0;
			this.consoleLabel12.Exclusive = false;
			resources.ApplyResources(this.consoleLabel12, "consoleLabel12");
			this.consoleLabel12.ForeColor = System.Drawing.Color.Navy;
			this.consoleLabel12.Name = "consoleLabel12";
			this.consoleLabel12.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.GeneralNumber;
			this.consoleLabel12.Offline = false;
			this.consoleLabel12.WordWrap = false;
			// 
			// consoleLabel13
			// 
			this.consoleLabel13.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.consoleLabel13.ConsoleBackStyle = ElveZa.BackgroundStyleType.Secondary;
			this.consoleLabel13.ConsoleFontStyle = ElveZa.FontStyleType.RearPanelBold;
			this.consoleLabel13.DecimalPlaces = 0;
			this.consoleLabel13.Exclusive = false;
			resources.ApplyResources(this.consoleLabel13, "consoleLabel13");
			this.consoleLabel13.ForeColor = System.Drawing.Color.Navy;
			this.consoleLabel13.Name = "consoleLabel13";
			this.consoleLabel13.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.GeneralNumber;
			this.consoleLabel13.Offline = false;
			this.consoleLabel13.WordWrap = false;
			// 
			// consoleLabel14
			// 
			this.consoleLabel14.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.consoleLabel14.ConsoleBackStyle = ElveZa.BackgroundStyleType.Secondary;
			this.consoleLabel14.ConsoleFontStyle = ElveZa.FontStyleType.RearPanelBold;
			this.consoleLabel14.DecimalPlaces = 0;
			this.consoleLabel14.Exclusive = false;
			resources.ApplyResources(this.consoleLabel14, "consoleLabel14");
			this.consoleLabel14.ForeColor = System.Drawing.Color.Navy;
			this.consoleLabel14.Name = "consoleLabel14";
			this.consoleLabel14.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.GeneralNumber;
			this.consoleLabel14.Offline = false;
			this.consoleLabel14.WordWrap = false;
			// 
			// consoleLabel15
			// 
			this.consoleLabel15.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.consoleLabel15.ConsoleBackStyle = ElveZa.BackgroundStyleType.Secondary;
			this.consoleLabel15.ConsoleFontStyle = ElveZa.FontStyleType.RearPanelBold;
			this.consoleLabel15.DecimalPlaces = 0;
			this.consoleLabel15.Exclusive = false;
			resources.ApplyResources(this.consoleLabel15, "consoleLabel15");
			this.consoleLabel15.ForeColor = System.Drawing.Color.Navy;
			this.consoleLabel15.Name = "consoleLabel15";
			this.consoleLabel15.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.GeneralNumber;
			this.consoleLabel15.Offline = false;
			this.consoleLabel15.WordWrap = false;
			// 
			// consoleLabel16
			// 
			this.consoleLabel16.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.consoleLabel16.ConsoleBackStyle = ElveZa.BackgroundStyleType.Secondary;
			this.consoleLabel16.ConsoleFontStyle = ElveZa.FontStyleType.RearPanelBold;
			this.consoleLabel16.DecimalPlaces = 0;
			this.consoleLabel16.Exclusive = false;
			resources.ApplyResources(this.consoleLabel16, "consoleLabel16");
			this.consoleLabel16.ForeColor = System.Drawing.Color.Navy;
			this.consoleLabel16.Name = "consoleLabel16";
			this.consoleLabel16.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.GeneralNumber;
			this.consoleLabel16.Offline = false;
			this.consoleLabel16.WordWrap = false;
			// 
			// consoleLabel17
			// 
			this.consoleLabel17.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.consoleLabel17.ConsoleBackStyle = ElveZa.BackgroundStyleType.Secondary;
			this.consoleLabel17.ConsoleFontStyle = ElveZa.FontStyleType.RearPanelBold;
			this.consoleLabel17.DecimalPlaces = 0;
			this.consoleLabel17.Exclusive = false;
			resources.ApplyResources(this.consoleLabel17, "consoleLabel17");
			this.consoleLabel17.ForeColor = System.Drawing.Color.Navy;
			this.consoleLabel17.Name = "consoleLabel17";
			this.consoleLabel17.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.GeneralNumber;
			this.consoleLabel17.Offline = false;
			this.consoleLabel17.WordWrap = false;
			// 
			// consoleLabel18
			// 
			this.consoleLabel18.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.consoleLabel18.ConsoleBackStyle = ElveZa.BackgroundStyleType.Secondary;
			this.consoleLabel18.ConsoleFontStyle = ElveZa.FontStyleType.RearPanelBold;
			this.consoleLabel18.DecimalPlaces = 0;
			this.consoleLabel18.Exclusive = false;
			resources.ApplyResources(this.consoleLabel18, "consoleLabel18");
			this.consoleLabel18.ForeColor = System.Drawing.Color.Navy;
			this.consoleLabel18.Name = "consoleLabel18";
			this.consoleLabel18.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.GeneralNumber;
			this.consoleLabel18.Offline = false;
			this.consoleLabel18.WordWrap = false;
			// 
			// consoleLabel19
			// 
			this.consoleLabel19.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.consoleLabel19.ConsoleBackStyle = ElveZa.BackgroundStyleType.Secondary;
			this.consoleLabel19.ConsoleFontStyle = ElveZa.FontStyleType.RearPanelBold;
			this.consoleLabel19.DecimalPlaces = 0;
			this.consoleLabel19.Exclusive = false;
			resources.ApplyResources(this.consoleLabel19, "consoleLabel19");
			this.consoleLabel19.ForeColor = System.Drawing.Color.Navy;
			this.consoleLabel19.Name = "consoleLabel19";
			this.consoleLabel19.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.GeneralNumber;
			this.consoleLabel19.Offline = false;
			this.consoleLabel19.WordWrap = false;
			// 
			// label10
			// 
			this.label10.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.label10.ConsoleBackStyle = ElveZa.BackgroundStyleType.Secondary;
			this.label10.ConsoleFontStyle = ElveZa.FontStyleType.BoldText;
			this.label10.DecimalPlaces = -1;
			this.label10.Exclusive = false;
			resources.ApplyResources(this.label10, "label10");
			this.label10.ForeColor = System.Drawing.Color.Navy;
			this.label10.Name = "label10";
			this.label10.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.GeneralNumber;
			this.label10.Offline = false;
			this.label10.WordWrap = false;
			// 
			// pictureBox12
			// 
			resources.ApplyResources(this.pictureBox12, "pictureBox12");
			this.pictureBox12.Name = "pictureBox12";
			this.pictureBox12.TabStop = false;
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.label4.ConsoleBackStyle = ElveZa.BackgroundStyleType.Secondary;
			this.label4.ConsoleFontStyle = ElveZa.FontStyleType.InstrumentEventTables;
			this.label4.DecimalPlaces = -1;
			this.label4.Exclusive = false;
			resources.ApplyResources(this.label4, "label4");
			this.label4.ForeColor = System.Drawing.Color.Navy;
			this.label4.Name = "label4";
			this.label4.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.GeneralNumber;
			this.label4.Offline = false;
			this.label4.WordWrap = false;
			// 
			// pictureBox3
			// 
			resources.ApplyResources(this.pictureBox3, "pictureBox3");
			this.pictureBox3.Name = "pictureBox3";
			this.pictureBox3.TabStop = false;
			// 
			// consoleLabel20
			// 
			this.consoleLabel20.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.consoleLabel20.ConsoleBackStyle = ElveZa.BackgroundStyleType.Secondary;
			this.consoleLabel20.ConsoleFontStyle = ElveZa.FontStyleType.InstrumentEventTables;
			this.consoleLabel20.DecimalPlaces = -1;
			this.consoleLabel20.Exclusive = false;
			resources.ApplyResources(this.consoleLabel20, "consoleLabel20");
			this.consoleLabel20.ForeColor = System.Drawing.Color.Navy;
			this.consoleLabel20.Name = "consoleLabel20";
			this.consoleLabel20.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.GeneralNumber;
			this.consoleLabel20.Offline = false;
			this.consoleLabel20.WordWrap = false;
			// 
			// pictureBox4
			// 
			resources.ApplyResources(this.pictureBox4, "pictureBox4");
			this.pictureBox4.Name = "pictureBox4";
			this.pictureBox4.TabStop = false;
			// 
			// consoleLabel21
			// 
			this.consoleLabel21.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.consoleLabel21.ConsoleBackStyle = ElveZa.BackgroundStyleType.Secondary;
			this.consoleLabel21.ConsoleFontStyle = ElveZa.FontStyleType.InstrumentEventTables;
			this.consoleLabel21.DecimalPlaces = -1;
			this.consoleLabel21.Exclusive = false;
			resources.ApplyResources(this.consoleLabel21, "consoleLabel21");
			this.consoleLabel21.ForeColor = System.Drawing.Color.Navy;
			this.consoleLabel21.Name = "consoleLabel21";
			this.consoleLabel21.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.GeneralNumber;
			this.consoleLabel21.Offline = false;
			this.consoleLabel21.WordWrap = false;
			// 
			// purgeInputState
			// 
			resources.ApplyResources(this.purgeInputState, "purgeInputState");
			this.purgeInputState.Name = "purgeInputState";
			this.purgeInputState.TabStop = false;
			// 
			// purgeLabel
			// 
			this.purgeLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.purgeLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Secondary;
			this.purgeLabel.ConsoleFontStyle = ElveZa.FontStyleType.InstrumentEventTables;
			this.purgeLabel.DecimalPlaces = -1;
			this.purgeLabel.Exclusive = false;
			resources.ApplyResources(this.purgeLabel, "purgeLabel");
			this.purgeLabel.ForeColor = System.Drawing.Color.Navy;
			this.purgeLabel.Name = "purgeLabel";
			this.purgeLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.GeneralNumber;
			this.purgeLabel.Offline = false;
			this.purgeLabel.WordWrap = false;
			// 
			// polarityInputState
			// 
			resources.ApplyResources(this.polarityInputState, "polarityInputState");
			this.polarityInputState.Name = "polarityInputState";
			this.polarityInputState.TabStop = false;
			// 
			// polarityLabel
			// 
			this.polarityLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.polarityLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Secondary;
			this.polarityLabel.ConsoleFontStyle = ElveZa.FontStyleType.InstrumentEventTables;
			this.polarityLabel.DecimalPlaces = -1;
			this.polarityLabel.Exclusive = false;
			resources.ApplyResources(this.polarityLabel, "polarityLabel");
			this.polarityLabel.ForeColor = System.Drawing.Color.Navy;
			this.polarityLabel.Name = "polarityLabel";
			this.polarityLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.GeneralNumber;
			this.polarityLabel.Offline = false;
			this.polarityLabel.WordWrap = false;
			// 
			// chartMarkInputState
			// 
			resources.ApplyResources(this.chartMarkInputState, "chartMarkInputState");
			this.chartMarkInputState.Name = "chartMarkInputState";
			this.chartMarkInputState.TabStop = false;
			// 
			// chartMarkLabel
			// 
			this.chartMarkLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.chartMarkLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Secondary;
			this.chartMarkLabel.ConsoleFontStyle = ElveZa.FontStyleType.InstrumentEventTables;
			this.chartMarkLabel.DecimalPlaces = -1;
			this.chartMarkLabel.Exclusive = false;
			resources.ApplyResources(this.chartMarkLabel, "chartMarkLabel");
			this.chartMarkLabel.ForeColor = System.Drawing.Color.Navy;
			this.chartMarkLabel.Name = "chartMarkLabel";
			this.chartMarkLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.GeneralNumber;
			this.chartMarkLabel.Offline = false;
			this.chartMarkLabel.WordWrap = false;
			// 
			// polarityEnableInputState
			// 
			resources.ApplyResources(this.polarityEnableInputState, "polarityEnableInputState");
			this.polarityEnableInputState.Name = "polarityEnableInputState";
			this.polarityEnableInputState.TabStop = false;
			// 
			// polarityEnableLabel
			// 
			this.polarityEnableLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.polarityEnableLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Secondary;
			this.polarityEnableLabel.ConsoleFontStyle = ElveZa.FontStyleType.InstrumentEventTables;
			this.polarityEnableLabel.DecimalPlaces = -1;
			this.polarityEnableLabel.Exclusive = false;
			resources.ApplyResources(this.polarityEnableLabel, "polarityEnableLabel");
			this.polarityEnableLabel.ForeColor = System.Drawing.Color.Navy;
			this.polarityEnableLabel.Name = "polarityEnableLabel";
			this.polarityEnableLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.GeneralNumber;
			this.polarityEnableLabel.Offline = false;
			this.polarityEnableLabel.WordWrap = false;
			// 
			// recycleValveInputState
			// 
			resources.ApplyResources(this.recycleValveInputState, "recycleValveInputState");
			this.recycleValveInputState.Name = "recycleValveInputState";
			this.recycleValveInputState.TabStop = false;
			// 
			// recycleValveLabel
			// 
			this.recycleValveLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.recycleValveLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Secondary;
			this.recycleValveLabel.ConsoleFontStyle = ElveZa.FontStyleType.InstrumentEventTables;
			this.recycleValveLabel.DecimalPlaces = -1;
			this.recycleValveLabel.Exclusive = false;
			resources.ApplyResources(this.recycleValveLabel, "recycleValveLabel");
			this.recycleValveLabel.ForeColor = System.Drawing.Color.Navy;
			this.recycleValveLabel.Name = "recycleValveLabel";
			this.recycleValveLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.GeneralNumber;
			this.recycleValveLabel.Offline = false;
			this.recycleValveLabel.WordWrap = false;
			// 
			// pictureBox9
			// 
			resources.ApplyResources(this.pictureBox9, "pictureBox9");
			this.pictureBox9.Name = "pictureBox9";
			this.pictureBox9.TabStop = false;
			// 
			// consoleLabel3
			// 
			this.consoleLabel3.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.consoleLabel3.ConsoleBackStyle = ElveZa.BackgroundStyleType.Secondary;
			this.consoleLabel3.ConsoleFontStyle = ElveZa.FontStyleType.InstrumentEventTables;
			this.consoleLabel3.DecimalPlaces = -1;
			this.consoleLabel3.Exclusive = false;
			resources.ApplyResources(this.consoleLabel3, "consoleLabel3");
			this.consoleLabel3.ForeColor = System.Drawing.Color.Navy;
			this.consoleLabel3.Name = "consoleLabel3";
			this.consoleLabel3.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.GeneralNumber;
			this.consoleLabel3.Offline = false;
			this.consoleLabel3.WordWrap = false;
			// 
			// pictureBox10
			// 
			resources.ApplyResources(this.pictureBox10, "pictureBox10");
			this.pictureBox10.Name = "pictureBox10";
			this.pictureBox10.TabStop = false;
			// 
			// consoleLabel4
			// 
			this.consoleLabel4.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.consoleLabel4.ConsoleBackStyle = ElveZa.BackgroundStyleType.Secondary;
			this.consoleLabel4.ConsoleFontStyle = ElveZa.FontStyleType.InstrumentEventTables;
			this.consoleLabel4.DecimalPlaces = -1;
			this.consoleLabel4.Exclusive = false;
			resources.ApplyResources(this.consoleLabel4, "consoleLabel4");
			this.consoleLabel4.ForeColor = System.Drawing.Color.Navy;
			this.consoleLabel4.Name = "consoleLabel4";
			this.consoleLabel4.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.GeneralNumber;
			this.consoleLabel4.Offline = false;
			this.consoleLabel4.WordWrap = false;
			// 
			// pictureBox11
			// 
			resources.ApplyResources(this.pictureBox11, "pictureBox11");
			this.pictureBox11.Name = "pictureBox11";
			this.pictureBox11.TabStop = false;
			// 
			// consoleLabel5
			// 
			this.consoleLabel5.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.consoleLabel5.ConsoleBackStyle = ElveZa.BackgroundStyleType.Secondary;
			this.consoleLabel5.ConsoleFontStyle = ElveZa.FontStyleType.InstrumentEventTables;
			this.consoleLabel5.DecimalPlaces = -1;
			this.consoleLabel5.Exclusive = false;
			resources.ApplyResources(this.consoleLabel5, "consoleLabel5");
			this.consoleLabel5.ForeColor = System.Drawing.Color.Navy;
			this.consoleLabel5.Name = "consoleLabel5";
			this.consoleLabel5.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.GeneralNumber;
			this.consoleLabel5.Offline = false;
			this.consoleLabel5.WordWrap = false;
			// 
			// consoleLabel6
			// 
			this.consoleLabel6.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.consoleLabel6.ConsoleBackStyle = ElveZa.BackgroundStyleType.Secondary;
			this.consoleLabel6.ConsoleFontStyle = ElveZa.FontStyleType.RearPanelBold;
			this.consoleLabel6.DecimalPlaces = 0;
			this.consoleLabel6.Exclusive = false;
			resources.ApplyResources(this.consoleLabel6, "consoleLabel6");
			this.consoleLabel6.ForeColor = System.Drawing.Color.Navy;
			this.consoleLabel6.Name = "consoleLabel6";
			this.consoleLabel6.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.GeneralNumber;
			this.consoleLabel6.Offline = false;
			this.consoleLabel6.WordWrap = false;
			// 
			// consoleLabel25
			// 
			this.consoleLabel25.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.consoleLabel25.ConsoleBackStyle = ElveZa.BackgroundStyleType.Secondary;
			this.consoleLabel25.ConsoleFontStyle = ElveZa.FontStyleType.RearPanelBold;
			this.consoleLabel25.DecimalPlaces = 0;
			this.consoleLabel25.Exclusive = false;
			resources.ApplyResources(this.consoleLabel25, "consoleLabel25");
			this.consoleLabel25.ForeColor = System.Drawing.Color.Navy;
			this.consoleLabel25.Name = "consoleLabel25";
			this.consoleLabel25.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.GeneralNumber;
			this.consoleLabel25.Offline = false;
			this.consoleLabel25.WordWrap = false;
			// 
			// consoleLabel26
			// 
			this.consoleLabel26.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.consoleLabel26.ConsoleBackStyle = ElveZa.BackgroundStyleType.Secondary;
			this.consoleLabel26.ConsoleFontStyle = ElveZa.FontStyleType.RearPanelBold;
			this.consoleLabel26.DecimalPlaces = 0;
			this.consoleLabel26.Exclusive = false;
			resources.ApplyResources(this.consoleLabel26, "consoleLabel26");
			this.consoleLabel26.ForeColor = System.Drawing.Color.Navy;
			this.consoleLabel26.Name = "consoleLabel26";
			this.consoleLabel26.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.GeneralNumber;
			this.consoleLabel26.Offline = false;
			this.consoleLabel26.WordWrap = false;
			// 
			// consoleLabel27
			// 
			this.consoleLabel27.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.consoleLabel27.ConsoleBackStyle = ElveZa.BackgroundStyleType.Secondary;
			this.consoleLabel27.ConsoleFontStyle = ElveZa.FontStyleType.RearPanelBold;
			this.consoleLabel27.DecimalPlaces = 0;
			this.consoleLabel27.Exclusive = false;
			resources.ApplyResources(this.consoleLabel27, "consoleLabel27");
			this.consoleLabel27.ForeColor = System.Drawing.Color.Navy;
			this.consoleLabel27.Name = "consoleLabel27";
			this.consoleLabel27.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.GeneralNumber;
			this.consoleLabel27.Offline = false;
			this.consoleLabel27.WordWrap = false;
			// 
			// consoleLabel28
			// 
			this.consoleLabel28.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.consoleLabel28.ConsoleBackStyle = ElveZa.BackgroundStyleType.Secondary;
			this.consoleLabel28.ConsoleFontStyle = ElveZa.FontStyleType.RearPanelBold;
			this.consoleLabel28.DecimalPlaces = 0;
			this.consoleLabel28.Exclusive = false;
			resources.ApplyResources(this.consoleLabel28, "consoleLabel28");
			this.consoleLabel28.ForeColor = System.Drawing.Color.Navy;
			this.consoleLabel28.Name = "consoleLabel28";
			this.consoleLabel28.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.GeneralNumber;
			this.consoleLabel28.Offline = false;
			this.consoleLabel28.WordWrap = false;
			// 
			// consoleLabel29
			// 
			this.consoleLabel29.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.consoleLabel29.ConsoleBackStyle = ElveZa.BackgroundStyleType.Secondary;
			this.consoleLabel29.ConsoleFontStyle = ElveZa.FontStyleType.RearPanelBold;
			this.consoleLabel29.DecimalPlaces = 0;
			this.consoleLabel29.Exclusive = false;
			resources.ApplyResources(this.consoleLabel29, "consoleLabel29");
			this.consoleLabel29.ForeColor = System.Drawing.Color.Navy;
			this.consoleLabel29.Name = "consoleLabel29";
			this.consoleLabel29.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.GeneralNumber;
			this.consoleLabel29.Offline = false;
			this.consoleLabel29.WordWrap = false;
			// 
			// consoleLabel30
			// 
			this.consoleLabel30.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.consoleLabel30.ConsoleBackStyle = ElveZa.BackgroundStyleType.Secondary;
			this.consoleLabel30.ConsoleFontStyle = ElveZa.FontStyleType.RearPanelBold;
			this.consoleLabel30.DecimalPlaces = 0;
			this.consoleLabel30.Exclusive = false;
			resources.ApplyResources(this.consoleLabel30, "consoleLabel30");
			this.consoleLabel30.ForeColor = System.Drawing.Color.Navy;
			this.consoleLabel30.Name = "consoleLabel30";
			this.consoleLabel30.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.GeneralNumber;
			this.consoleLabel30.Offline = false;
			this.consoleLabel30.WordWrap = false;
			// 
			// consoleLabel31
			// 
			this.consoleLabel31.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.consoleLabel31.ConsoleBackStyle = ElveZa.BackgroundStyleType.Secondary;
			this.consoleLabel31.ConsoleFontStyle = ElveZa.FontStyleType.RearPanelBold;
			this.consoleLabel31.DecimalPlaces = 0;
			this.consoleLabel31.Exclusive = false;
			resources.ApplyResources(this.consoleLabel31, "consoleLabel31");
			this.consoleLabel31.ForeColor = System.Drawing.Color.Navy;
			this.consoleLabel31.Name = "consoleLabel31";
			this.consoleLabel31.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.GeneralNumber;
			this.consoleLabel31.Offline = false;
			this.consoleLabel31.WordWrap = false;
			// 
			// consoleLabel32
			// 
			this.consoleLabel32.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.consoleLabel32.ConsoleBackStyle = ElveZa.BackgroundStyleType.Secondary;
			this.consoleLabel32.ConsoleFontStyle = ElveZa.FontStyleType.RearPanelBold;
			this.consoleLabel32.DecimalPlaces = 0;
			this.consoleLabel32.Exclusive = false;
			resources.ApplyResources(this.consoleLabel32, "consoleLabel32");
			this.consoleLabel32.ForeColor = System.Drawing.Color.Navy;
			this.consoleLabel32.Name = "consoleLabel32";
			this.consoleLabel32.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.GeneralNumber;
			this.consoleLabel32.Offline = false;
			this.consoleLabel32.WordWrap = false;
			// 
			// consoleLabel33
			// 
			this.consoleLabel33.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.consoleLabel33.ConsoleBackStyle = ElveZa.BackgroundStyleType.Secondary;
			this.consoleLabel33.ConsoleFontStyle = ElveZa.FontStyleType.RearPanelBold;
			this.consoleLabel33.DecimalPlaces = 0;
			this.consoleLabel33.Exclusive = false;
			resources.ApplyResources(this.consoleLabel33, "consoleLabel33");
			this.consoleLabel33.ForeColor = System.Drawing.Color.Navy;
			this.consoleLabel33.Name = "consoleLabel33";
			this.consoleLabel33.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.GeneralNumber;
			this.consoleLabel33.Offline = false;
			this.consoleLabel33.WordWrap = false;
			// 
			// consoleLabel34
			// 
			this.consoleLabel34.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.consoleLabel34.ConsoleBackStyle = ElveZa.BackgroundStyleType.Secondary;
			this.consoleLabel34.ConsoleFontStyle = ElveZa.FontStyleType.RearPanelBold;
			this.consoleLabel34.DecimalPlaces = 0;
			this.consoleLabel34.Exclusive = false;
			resources.ApplyResources(this.consoleLabel34, "consoleLabel34");
			this.consoleLabel34.ForeColor = System.Drawing.Color.Navy;
			this.consoleLabel34.Name = "consoleLabel34";
			this.consoleLabel34.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.GeneralNumber;
			this.consoleLabel34.Offline = false;
			this.consoleLabel34.WordWrap = false;
			// 
			// consoleLabel35
			// 
			this.consoleLabel35.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.consoleLabel35.ConsoleBackStyle = ElveZa.BackgroundStyleType.Secondary;
			this.consoleLabel35.ConsoleFontStyle = ElveZa.FontStyleType.RearPanelBold;
			this.consoleLabel35.DecimalPlaces = 0;
			this.consoleLabel35.Exclusive = false;
			resources.ApplyResources(this.consoleLabel35, "consoleLabel35");
			this.consoleLabel35.ForeColor = System.Drawing.Color.Navy;
			this.consoleLabel35.Name = "consoleLabel35";
			this.consoleLabel35.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.GeneralNumber;
			this.consoleLabel35.Offline = false;
			this.consoleLabel35.WordWrap = false;
			// 
			// consoleLabel36
			// 
			this.consoleLabel36.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.consoleLabel36.ConsoleBackStyle = ElveZa.BackgroundStyleType.Secondary;
			this.consoleLabel36.ConsoleFontStyle = ElveZa.FontStyleType.RearPanelBold;
			this.consoleLabel36.DecimalPlaces = 0;
			this.consoleLabel36.Exclusive = false;
			resources.ApplyResources(this.consoleLabel36, "consoleLabel36");
			this.consoleLabel36.ForeColor = System.Drawing.Color.Navy;
			this.consoleLabel36.Name = "consoleLabel36";
			this.consoleLabel36.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.GeneralNumber;
			this.consoleLabel36.Offline = false;
			this.consoleLabel36.WordWrap = false;
			// 
			// pictureBox13
			// 
			resources.ApplyResources(this.pictureBox13, "pictureBox13");
			this.pictureBox13.Name = "pictureBox13";
			this.pictureBox13.TabStop = false;
			// 
			// autoZeroInputState
			// 
			resources.ApplyResources(this.autoZeroInputState, "autoZeroInputState");
			this.autoZeroInputState.Name = "autoZeroInputState";
			this.autoZeroInputState.TabStop = false;
			// 
			// autoZeroLabel
			// 
			this.autoZeroLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.autoZeroLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Secondary;
			this.autoZeroLabel.ConsoleFontStyle = ElveZa.FontStyleType.InstrumentEventTables;
			this.autoZeroLabel.DecimalPlaces = -1;
			this.autoZeroLabel.Exclusive = false;
			resources.ApplyResources(this.autoZeroLabel, "autoZeroLabel");
			this.autoZeroLabel.ForeColor = System.Drawing.Color.Navy;
			this.autoZeroLabel.Name = "autoZeroLabel";
			this.autoZeroLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.GeneralNumber;
			this.autoZeroLabel.Offline = false;
			this.autoZeroLabel.WordWrap = false;
			// 
			// auxilliaryOutLabel
			// 
			this.auxilliaryOutLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.auxilliaryOutLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Secondary;
			this.auxilliaryOutLabel.ConsoleFontStyle = ElveZa.FontStyleType.InstrumentEventTables;
			this.auxilliaryOutLabel.DecimalPlaces = -1;
			this.auxilliaryOutLabel.Exclusive = false;
			resources.ApplyResources(this.auxilliaryOutLabel, "auxilliaryOutLabel");
			this.auxilliaryOutLabel.ForeColor = System.Drawing.Color.Navy;
			this.auxilliaryOutLabel.Name = "auxilliaryOutLabel";
			this.auxilliaryOutLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.GeneralNumber;
			this.auxilliaryOutLabel.Offline = false;
			this.auxilliaryOutLabel.WordWrap = false;
			// 
			// pictureBox15
			// 
			resources.ApplyResources(this.pictureBox15, "pictureBox15");
			this.pictureBox15.Name = "pictureBox15";
			this.pictureBox15.TabStop = false;
			// 
			// consoleLabel39
			// 
			this.consoleLabel39.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.consoleLabel39.ConsoleBackStyle = ElveZa.BackgroundStyleType.Secondary;
			this.consoleLabel39.ConsoleFontStyle = ElveZa.FontStyleType.BoldText;
			this.consoleLabel39.DecimalPlaces = -1;
			this.consoleLabel39.Exclusive = false;
			resources.ApplyResources(this.consoleLabel39, "consoleLabel39");
			this.consoleLabel39.ForeColor = System.Drawing.Color.Navy;
			this.consoleLabel39.Name = "consoleLabel39";
			this.consoleLabel39.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.GeneralNumber;
			this.consoleLabel39.Offline = false;
			this.consoleLabel39.WordWrap = false;
			// 
			// W2414RearPanel
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.CancelButton = this.closeButton;
			resources.ApplyResources(this, "$this");
			this.ControlBox = false;
			this.Controls.Add(this.consoleLabel39);
			this.Controls.Add(this.auxilliaryOutLabel);
			this.Controls.Add(this.pictureBox15);
			this.Controls.Add(this.polarityEnableInputState);
			this.Controls.Add(this.polarityEnableLabel);
			this.Controls.Add(this.recycleValveInputState);
			this.Controls.Add(this.recycleValveLabel);
			this.Controls.Add(this.pictureBox9);
			this.Controls.Add(this.consoleLabel3);
			this.Controls.Add(this.pictureBox10);
			this.Controls.Add(this.consoleLabel4);
			this.Controls.Add(this.pictureBox11);
			this.Controls.Add(this.consoleLabel5);
			this.Controls.Add(this.consoleLabel6);
			this.Controls.Add(this.consoleLabel25);
			this.Controls.Add(this.consoleLabel26);
			this.Controls.Add(this.consoleLabel27);
			this.Controls.Add(this.consoleLabel28);
			this.Controls.Add(this.consoleLabel29);
			this.Controls.Add(this.consoleLabel30);
			this.Controls.Add(this.consoleLabel31);
			this.Controls.Add(this.consoleLabel32);
			this.Controls.Add(this.consoleLabel33);
			this.Controls.Add(this.consoleLabel34);
			this.Controls.Add(this.consoleLabel35);
			this.Controls.Add(this.consoleLabel36);
			this.Controls.Add(this.pictureBox13);
			this.Controls.Add(this.autoZeroInputState);
			this.Controls.Add(this.autoZeroLabel);
			this.Controls.Add(this.chartMarkInputState);
			this.Controls.Add(this.chartMarkLabel);
			this.Controls.Add(this.polarityInputState);
			this.Controls.Add(this.polarityLabel);
			this.Controls.Add(this.purgeInputState);
			this.Controls.Add(this.purgeLabel);
			this.Controls.Add(this.pictureBox4);
			this.Controls.Add(this.consoleLabel21);
			this.Controls.Add(this.pictureBox3);
			this.Controls.Add(this.consoleLabel20);
			this.Controls.Add(this.pictureBox12);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label10);
			this.Controls.Add(this.consoleLabel19);
			this.Controls.Add(this.consoleLabel18);
			this.Controls.Add(this.consoleLabel17);
			this.Controls.Add(this.consoleLabel7);
			this.Controls.Add(this.consoleLabel8);
			this.Controls.Add(this.consoleLabel9);
			this.Controls.Add(this.consoleLabel10);
			this.Controls.Add(this.consoleLabel11);
			this.Controls.Add(this.consoleLabel12);
			this.Controls.Add(this.consoleLabel13);
			this.Controls.Add(this.consoleLabel14);
			this.Controls.Add(this.consoleLabel15);
			this.Controls.Add(this.consoleLabel16);
			this.Controls.Add(this.pictureBox2);
			this.Controls.Add(this.injectStartInputState);
			this.Controls.Add(this.detectorOutLabel);
			this.Controls.Add(this.analog1Image);
			this.Controls.Add(this.switch1Image);
			this.Controls.Add(this.injectStartLabel);
			this.Controls.Add(this.closeButton);
			this.Controls.Add(this.switch1Label);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "W2414RearPanel";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Deactivate += new System.EventHandler(this.RIRearPanel_Deactivate);
			this.Load += new System.EventHandler(this.RIRearPanel_Load);
			this.Activated += new System.EventHandler(this.RIRearPanel_Activated);
			((System.ComponentModel.ISupportInitialize)(this.closeButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.injectStartLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.switch1Label)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.switch1Image)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.detectorOutLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.analog1Image)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.injectStartInputState)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel7)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel8)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel9)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel10)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel11)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel12)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel13)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel14)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel15)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel16)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel17)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel18)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel19)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.label10)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox12)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.label4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel20)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel21)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.purgeInputState)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.purgeLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.polarityInputState)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.polarityLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chartMarkInputState)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chartMarkLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.polarityEnableInputState)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.polarityEnableLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.recycleValveInputState)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.recycleValveLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox10)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox11)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel25)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel26)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel27)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel28)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel29)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel30)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel31)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel32)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel33)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel34)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel35)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel36)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox13)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.autoZeroInputState)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.autoZeroLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.auxilliaryOutLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox15)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel39)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

#region "realtimeThread_DisplayStatusDataEvent"
		/// <summary>
		/// OK button
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ContactScreenOKButton_Click(Object sender, System.EventArgs e)
		{
			// closeButton is also the CancelButton, so Escape closes the dialog through this same
			// path.
			Close();
		}

		private void realtimeThread_DisplayStatusDataEvent(object oStatusXml)
		{
			try
			{
	    	if (oStatusXml != null)
        		{
				// The payload is the string put into statusObject by
				// realtimeThread_RealTimeThreadEvent; any other type makes this cast throw, and
				// the catch logs it.
				string sMessageXml = (string)oStatusXml;
				XmlDocument messageXmlDoc = new XmlDocument();
				// With no resolver, external entities and DTDs named in the status XML are not
				// fetched.
				messageXmlDoc.XmlResolver = null;
				messageXmlDoc.LoadXml(sMessageXml);
				XmlNode messageNode = messageXmlDoc.DocumentElement;
				// Each value is compared as a string against the on text, so any other text,
				// including an empty element, shows as off.
				string ICSBoolOn = Resources.GetICSEnumeration("gBoolean","BooleanOn_1B");
				// The indexer returns null when the element is missing, so InnerText throws and
				// the catch drops every image update after that point in this message.
				string strValue = messageNode["Switch1"].InnerText;
				switch1On = ( strValue == ICSBoolOn ) ? true : false;
				// Image index 1 is the closed or on picture and 0 the open or off one; every input
				// below uses the same mapping from inputImages.
				switch1Image.Image = ContactClosureImages.Images[(switch1On) ? 1 : 0];
				strValue = messageNode["InjectStartInputState"].InnerText;
				injectStartInputState.Image = inputImages.Images[(strValue == ICSBoolOn) ? 1 : 0];
				strValue = messageNode["PurgeInputState"].InnerText;
				purgeInputState.Image = inputImages.Images[( strValue == ICSBoolOn ) ? 1 : 0 ];
				strValue = messageNode["PolarityInputState"].InnerText;
				polarityInputState.Image = inputImages.Images[( strValue == ICSBoolOn ) ? 1 : 0 ];
				strValue = messageNode["ChartMarkInputState"].InnerText;
				chartMarkInputState.Image = inputImages.Images[( strValue == ICSBoolOn ) ? 1 : 0 ];
				strValue = messageNode["AutoZeroInputState"].InnerText;
				autoZeroInputState.Image = inputImages.Images[( strValue == ICSBoolOn ) ? 1 : 0 ];
				strValue = messageNode["RecycleValveInputState"].InnerText;
				recycleValveInputState.Image = inputImages.Images[( strValue == ICSBoolOn ) ? 1 : 0 ];
				strValue = messageNode["PolarityEnableInputState"].InnerText;
				polarityEnableInputState.Image = inputImages.Images[( strValue == ICSBoolOn ) ? 1 : 0 ];
			    }

			}

			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}
#endregion

#region switch1 methods
		/// <summary>
		/// Toggle the switch1 value and send it to the detector, pausing the
		/// status updates while the switch state changes.
		/// </summary>
		private void OnClickSwitch1(object sender, System.EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;

			realtimeThread.EnableUpdates = false;

			// The new state comes from the last polled value, so a click before the first status
			// arrives sends true from the initial false.
			switch1On = !switch1On;

			//waits 2.7 sec after sending the switch command before updating the inputs' state images
			iRemoteRI.SetSwitchState( switch1On );
			// The sleep runs on the UI thread, so the dialog does not repaint or take input for
			// 2.7 s; updates stay off meanwhile so a poll taken before the detector settles cannot
			// redraw the old switch state.
			Thread.Sleep(2700);

			realtimeThread.EnableUpdates = true;
			Cursor.Current = Cursors.Default;

		}
#endregion

#region RIRearPanel_Activated
		private void RIRearPanel_Activated(object sender, System.EventArgs e)
		{
			realtimeThread.EnableUpdates = true;

			// The current help topic is saved before it is replaced so Deactivate can restore it;
			// the two handlers must stay paired.
			F1HelpFilter.GetHelpID( ref filename, ref keyword );
#if CONSOLE_RI
			F1HelpFilter.SetHelpID(this, null, ElveZa.V140.Identity.Info().HelpKeyword("rear_panel") );
#else
			F1HelpFilter.SetHelpID(this, null, Identity.Info().HelpKeyword("rear_panel") );
#endif
		}
#endregion

#region RIRearPanel_Deactivate
		private void RIRearPanel_Deactivate(object sender, System.EventArgs e)
		{
			// Polling stops while another window has focus and resumes on Activated, so a hidden
			// dialog does not keep querying the detector.
			realtimeThread.EnableUpdates = false;
			F1HelpFilter.SetPreviousHelpID( filename, keyword );
		}
#endregion

#region realtimeThread_RealTimeThreadEvent
		private void realtimeThread_RealTimeThreadEvent(out object statusObject)
		{
			// Null means no status for this poll, and the display handler then skips it; this also
			// covers a form built with the parameterless constructor, where iRemoteRI stays null.
			statusObject = null;
			if(iRemoteRI != null)
			{
				string RIStatusInfoXml = iRemoteRI.RIStatusXml;
				statusObject = RIStatusInfoXml;
			}

		}
#endregion

#region RIRearPanel_Load
		private void RIRearPanel_Load(object sender, System.EventArgs e)
		{

		}
#endregion
	}
}
