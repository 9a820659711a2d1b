using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;

using ElveZa.Remote;

namespace ElveZa.UI.Controls
{
	partial class IdexHST300FluidicsControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private ConsoleLabel fillVolumeLabel;
		private System.Windows.Forms.ToolTip toolTip;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ImageList syringeImageList;
		private ConsoleLabel washLabel;
		private ConsoleLabel syringeLabel;
		private ConsoleLabel emptyLabel;
		private System.Windows.Forms.PictureBox syringePictureBox;
		private ConsoleButton refillButton;
		private ConsoleButton resetButton;
		private ConsoleButton purgeButton;
		private ConsoleButton startStopInfusionButton;
		private ConsoleLabel statusLabel;
		private ConsoleLabel divertValvePositionLabel;
		private ConsoleLabel columnLabel;
		private ConsoleLabel syringeFlowRateLabel;
		private ConsoleLabel selectedReservoirLabel;
		private ConsoleLabel reservoirBLabel;
		private ConsoleLabel reservoirALabel;
		private ConsoleLabel wasteLabel;
		private ConsoleLabel lcLabel;
		private ConsoleLabel probeLabel;
		private System.Windows.Forms.PictureBox fluidicsPictureBox;
		private System.Windows.Forms.PictureBox ValvePosPictureBox;
		private ConsoleLabel consoleLabel1;
		private ConsoleLabel consoleLabel2;
		private ConsoleLabel consoleLabel3;
		private System.Windows.Forms.ImageList FludicsValvePosImageList;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IdexHST300FluidicsControl));
			this.fillVolumeLabel = new ElveZa.ConsoleLabel();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.syringeImageList = new System.Windows.Forms.ImageList(this.components);
			this.washLabel = new ElveZa.ConsoleLabel();
			this.syringeLabel = new ElveZa.ConsoleLabel();
			this.emptyLabel = new ElveZa.ConsoleLabel();
			this.syringePictureBox = new PictureBox();
			this.refillButton = new ElveZa.ConsoleButton();
			this.resetButton = new ElveZa.ConsoleButton();
			this.purgeButton = new ElveZa.ConsoleButton();
			this.startStopInfusionButton = new ElveZa.ConsoleButton();
			this.statusLabel = new ElveZa.ConsoleLabel();
			this.divertValvePositionLabel = new ElveZa.ConsoleLabel();
			this.columnLabel = new ElveZa.ConsoleLabel();
			this.syringeFlowRateLabel = new ElveZa.ConsoleLabel();
			this.selectedReservoirLabel = new ElveZa.ConsoleLabel();
			this.reservoirBLabel = new ElveZa.ConsoleLabel();
			this.reservoirALabel = new ElveZa.ConsoleLabel();
			this.wasteLabel = new ElveZa.ConsoleLabel();
			this.lcLabel = new ElveZa.ConsoleLabel();
			this.probeLabel = new ElveZa.ConsoleLabel();
			this.fluidicsPictureBox = new System.Windows.Forms.PictureBox();
			this.ValvePosPictureBox = new System.Windows.Forms.PictureBox();
			this.consoleLabel1 = new ElveZa.ConsoleLabel();
			this.consoleLabel2 = new ElveZa.ConsoleLabel();
			this.consoleLabel3 = new ElveZa.ConsoleLabel();
			this.FludicsValvePosImageList = new System.Windows.Forms.ImageList(this.components);
			((System.ComponentModel.ISupportInitialize)(this.fillVolumeLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.washLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.syringeLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptyLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.syringePictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.refillButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.resetButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.purgeButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.startStopInfusionButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.divertValvePositionLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.columnLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.syringeFlowRateLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.selectedReservoirLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.reservoirBLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.reservoirALabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.wasteLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.probeLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.fluidicsPictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ValvePosPictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel3)).BeginInit();
			this.SuspendLayout();
			// 
			// fillVolumeLabel
			// 
			this.fillVolumeLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
			this.fillVolumeLabel.ConsoleBackStyle = BackgroundStyleType.Transparent;
			this.fillVolumeLabel.ConsoleFontStyle = FontStyleType.RegularBoldBlackText;
			this.fillVolumeLabel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.fillVolumeLabel.DecimalPlaces = 0;
			this.fillVolumeLabel.Exclusive = false;
			this.fillVolumeLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline);
			this.fillVolumeLabel.ForeColor = System.Drawing.Color.Blue;
			this.fillVolumeLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.fillVolumeLabel.Location = new System.Drawing.Point(364, 128);
			this.fillVolumeLabel.Name = "fillVolumeLabel";
			this.fillVolumeLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Integer;
			this.fillVolumeLabel.Offline = false;
			this.fillVolumeLabel.Size = new System.Drawing.Size(60, 14);
			this.fillVolumeLabel.TabIndex = 242;
			this.fillVolumeLabel.Text = "250 µL";
			this.fillVolumeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.fillVolumeLabel.WordWrap = false;
			this.fillVolumeLabel.Click += new EventHandler(fillVolumeLabel_Click);
			// 
			// syringeImageList
			// 
			this.syringeImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("syringeImageList.ImageStream")));
			MSImages.AddBlanks(this.syringeImageList, 21);  // its images are absent: blank placeholders
			this.syringeImageList.TransparentColor = System.Drawing.Color.Transparent;
			this.syringeImageList.Images.SetKeyName( 0,  "FluidicsSyringe0.gif" );
			this.syringeImageList.Images.SetKeyName( 1,  "FluidicsSyringe5.gif" );
			this.syringeImageList.Images.SetKeyName( 2,  "FluidicsSyringe10.gif" );
			this.syringeImageList.Images.SetKeyName( 3,  "FluidicsSyringe15.gif" );
			this.syringeImageList.Images.SetKeyName( 4,  "FluidicsSyringe20.gif" );
			this.syringeImageList.Images.SetKeyName( 5,  "FluidicsSyringe25.gif" );
			this.syringeImageList.Images.SetKeyName( 6,  "FluidicsSyringe30.gif" );
			this.syringeImageList.Images.SetKeyName( 7,  "FluidicsSyringe35.gif" );
			this.syringeImageList.Images.SetKeyName( 8,  "FluidicsSyringe40.gif" );
			this.syringeImageList.Images.SetKeyName( 9,  "FluidicsSyringe45.gif" );
			this.syringeImageList.Images.SetKeyName( 10,  "FluidicsSyringe50.gif" );
			this.syringeImageList.Images.SetKeyName( 11,  "FluidicsSyringe55.gif" );
			this.syringeImageList.Images.SetKeyName( 12,  "FluidicsSyringe60.gif" );
			this.syringeImageList.Images.SetKeyName( 13,  "FluidicsSyringe65.gif" );
			this.syringeImageList.Images.SetKeyName( 14,  "FluidicsSyringe70.gif" );
			this.syringeImageList.Images.SetKeyName( 15,  "FluidicsSyringe75.gif" );
			this.syringeImageList.Images.SetKeyName( 16,  "FluidicsSyringe80.gif" );
			this.syringeImageList.Images.SetKeyName( 17,  "FluidicsSyringe85.gif" );
			this.syringeImageList.Images.SetKeyName( 18,  "FluidicsSyringe90.gif" );
			this.syringeImageList.Images.SetKeyName( 19,  "FluidicsSyringe95.gif" );
			this.syringeImageList.Images.SetKeyName( 20,  "FluidicsSyringe100.gif" );
			// 
			// washLabel
			// 
			this.washLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
			this.washLabel.ConsoleBackStyle = BackgroundStyleType.Transparent;
			this.washLabel.ConsoleFontStyle = FontStyleType.RegularBlackText;
			this.washLabel.DecimalPlaces = -1;
			this.washLabel.Exclusive = false;
			this.washLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.washLabel.ForeColor = System.Drawing.Color.Navy;
			this.washLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.washLabel.Location = new System.Drawing.Point(401, 330);
			this.washLabel.Name = "washLabel";
			this.washLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Integer;
			this.washLabel.Offline = false;
			this.washLabel.Size = new System.Drawing.Size(46, 16);
			this.washLabel.TabIndex = 238;
			this.washLabel.Text = "Wash";
			this.washLabel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.washLabel.WordWrap = false;
			// 
			// syringeLabel
			// 
			this.syringeLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
			this.syringeLabel.ConsoleBackStyle = BackgroundStyleType.Transparent;
			this.syringeLabel.ConsoleFontStyle = FontStyleType.RegularBlackText;
			this.syringeLabel.DecimalPlaces = -1;
			this.syringeLabel.Exclusive = false;
			this.syringeLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.syringeLabel.ForeColor = System.Drawing.Color.Navy;
			this.syringeLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.syringeLabel.Location = new System.Drawing.Point(132, 330);
			this.syringeLabel.Name = "syringeLabel";
			this.syringeLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Integer;
			this.syringeLabel.Offline = false;
			this.syringeLabel.Size = new System.Drawing.Size(43, 16);
			this.syringeLabel.TabIndex = 223;
			this.syringeLabel.Text = "Syringe";
			this.syringeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.syringeLabel.WordWrap = false;
			// 
			// emptyLabel
			// 
			this.emptyLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
			this.emptyLabel.ConsoleBackStyle = BackgroundStyleType.Transparent;
			this.emptyLabel.ConsoleFontStyle = FontStyleType.DisabledBold;
			this.emptyLabel.Cursor = System.Windows.Forms.Cursors.Default;
			this.emptyLabel.DecimalPlaces = 0;
			this.emptyLabel.Exclusive = false;
			this.emptyLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.emptyLabel.ForeColor = System.Drawing.Color.Navy;
			this.emptyLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.emptyLabel.Location = new System.Drawing.Point(168, 263);
			this.emptyLabel.Name = "emptyLabel";
			this.emptyLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Integer;
			this.emptyLabel.Offline = false;
			this.emptyLabel.Size = new System.Drawing.Size(45, 22);
			this.emptyLabel.TabIndex = 236;
			this.emptyLabel.Text = "Empty";
			this.emptyLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.emptyLabel.WordWrap = false;
			// 
			// syringePictureBox
			// 
			this.syringePictureBox.Image = ((System.Drawing.Image)(resources.GetObject("syringePictureBox.Image")));
			this.syringePictureBox.Location = new System.Drawing.Point(135, 220);
			this.syringePictureBox.Name = "syringePictureBox";
			this.syringePictureBox.Size = new System.Drawing.Size(27, 93);
			this.syringePictureBox.TabIndex = 235;
			this.syringePictureBox.TabStop = false;
			// 
			// refillButton
			// 
			this.refillButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.refillButton.ConsoleBackStyle = BackgroundStyleType.Glass;
			this.refillButton.ConsoleFontStyle = FontStyleType.DisabledBold;
			this.refillButton.Exclusive = false;
			this.refillButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.refillButton.ForeColor = System.Drawing.Color.Navy;
			this.refillButton.HasError = false;
			this.refillButton.Location = new System.Drawing.Point(425, 13);
			this.refillButton.Name = "refillButton";
			this.refillButton.Offline = false;
			this.refillButton.Size = new System.Drawing.Size(28, 28);
			this.refillButton.TabIndex = 234;
			this.refillButton.ToolTip = "";
			this.refillButton.UseVisualStyleBackColor = false;
			this.refillButton.Click += new EventHandler(refillButton_Click);
			// 
			// resetButton
			// 
			this.resetButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.resetButton.ConsoleBackStyle = BackgroundStyleType.Glass;
			this.resetButton.ConsoleFontStyle = FontStyleType.DisabledBold;
			this.resetButton.Exclusive = false;
			this.resetButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.resetButton.ForeColor = System.Drawing.Color.Navy;
			this.resetButton.HasError = false;
			this.resetButton.Location = new System.Drawing.Point(325, 13);
			this.resetButton.Name = "resetButton";
			this.resetButton.Offline = false;
			this.resetButton.Size = new System.Drawing.Size(54, 29);
			this.resetButton.TabIndex = 233;
			this.resetButton.Text = "Reset";
			this.resetButton.ToolTip = "";
			this.resetButton.UseVisualStyleBackColor = false;
			this.resetButton.Click += new EventHandler(resetButton_Click);
			// 
			// purgeButton
			// 
			this.purgeButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.purgeButton.ConsoleBackStyle = BackgroundStyleType.Glass;
			this.purgeButton.ConsoleFontStyle = FontStyleType.DisabledBold;
			this.purgeButton.Exclusive = false;
			this.purgeButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.purgeButton.ForeColor = System.Drawing.Color.Navy;
			this.purgeButton.HasError = false;
			this.purgeButton.Location = new System.Drawing.Point(459, 13);
			this.purgeButton.Name = "purgeButton";
			this.purgeButton.Offline = false;
			this.purgeButton.Size = new System.Drawing.Size(28, 28);
			this.purgeButton.TabIndex = 232;
			this.purgeButton.ToolTip = "";
			this.purgeButton.UseVisualStyleBackColor = false;
			this.purgeButton.Click += new EventHandler(purgeButton_Click);
			// 
			// startStopInfusionButton
			// 
			this.startStopInfusionButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.startStopInfusionButton.ConsoleBackStyle = BackgroundStyleType.Glass;
			this.startStopInfusionButton.ConsoleFontStyle = FontStyleType.DisabledBold;
			this.startStopInfusionButton.Exclusive = false;
			this.startStopInfusionButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.startStopInfusionButton.ForeColor = System.Drawing.Color.Navy;
			this.startStopInfusionButton.HasError = false;
			this.startStopInfusionButton.Location = new System.Drawing.Point(391, 13);
			this.startStopInfusionButton.Name = "startStopInfusionButton";
			this.startStopInfusionButton.Offline = false;
			this.startStopInfusionButton.Size = new System.Drawing.Size(28, 28);
			this.startStopInfusionButton.TabIndex = 231;
			this.startStopInfusionButton.ToolTip = "";
			this.startStopInfusionButton.UseVisualStyleBackColor = false;
			this.startStopInfusionButton.Click += new EventHandler(startStopInfusionButton_Click);
			// 
			// statusLabel
			// 
			this.statusLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
			this.statusLabel.ConsoleBackStyle = BackgroundStyleType.Transparent;
			this.statusLabel.ConsoleFontStyle = FontStyleType.DisabledBold;
			this.statusLabel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.statusLabel.DecimalPlaces = 0;
			this.statusLabel.Exclusive = false;
			this.statusLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.statusLabel.ForeColor = System.Drawing.Color.Navy;
			this.statusLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.statusLabel.Location = new System.Drawing.Point(179, 13);
			this.statusLabel.Name = "statusLabel";
			this.statusLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Integer;
			this.statusLabel.Offline = false;
			this.statusLabel.Size = new System.Drawing.Size(140, 28);
			this.statusLabel.TabIndex = 230;
			this.statusLabel.Text = "Idle";
			this.statusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.statusLabel.WordWrap = false;
			// 
			// divertValvePositionLabel
			// 
			this.divertValvePositionLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
			this.divertValvePositionLabel.ConsoleBackStyle = BackgroundStyleType.Transparent;
			this.divertValvePositionLabel.ConsoleFontStyle = FontStyleType.RegularBoldBlackText;
			this.divertValvePositionLabel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.divertValvePositionLabel.DecimalPlaces = 0;
			this.divertValvePositionLabel.Exclusive = false;
			this.divertValvePositionLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline);
			this.divertValvePositionLabel.ForeColor = System.Drawing.Color.Blue;
			this.divertValvePositionLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.divertValvePositionLabel.Location = new System.Drawing.Point(351, 70);
			this.divertValvePositionLabel.Name = "divertValvePositionLabel";
			this.divertValvePositionLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Integer;
			this.divertValvePositionLabel.Offline = false;
			this.divertValvePositionLabel.Size = new System.Drawing.Size(75, 20);
			this.divertValvePositionLabel.TabIndex = 229;
			this.divertValvePositionLabel.Text = "Combined";
			this.divertValvePositionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.divertValvePositionLabel.WordWrap = false;
			this.divertValvePositionLabel.Click += new EventHandler(divertValvePositionLabel_Click);
			// 
			// columnLabel
			// 
			this.columnLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
			this.columnLabel.ConsoleBackStyle = BackgroundStyleType.Transparent;
			this.columnLabel.ConsoleFontStyle = FontStyleType.RegularBlackText;
			this.columnLabel.DecimalPlaces = -1;
			this.columnLabel.Exclusive = false;
			this.columnLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.columnLabel.ForeColor = System.Drawing.Color.Navy;
			this.columnLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.columnLabel.Location = new System.Drawing.Point(3, 243);
			this.columnLabel.Name = "columnLabel";
			this.columnLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Integer;
			this.columnLabel.Offline = false;
			this.columnLabel.Size = new System.Drawing.Size(46, 20);
			this.columnLabel.TabIndex = 228;
			this.columnLabel.Text = "Column";
			this.columnLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.columnLabel.WordWrap = false;
			// 
			// syringeFlowRateLabel
			// 
			this.syringeFlowRateLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
			this.syringeFlowRateLabel.ConsoleBackStyle = BackgroundStyleType.Transparent;
			this.syringeFlowRateLabel.ConsoleFontStyle = FontStyleType.RegularBoldBlackText;
			this.syringeFlowRateLabel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.syringeFlowRateLabel.DecimalPlaces = 1;
			this.syringeFlowRateLabel.Exclusive = false;
			this.syringeFlowRateLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline);
			this.syringeFlowRateLabel.ForeColor = System.Drawing.Color.Blue;
			this.syringeFlowRateLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.syringeFlowRateLabel.Location = new System.Drawing.Point(180, 44);
			this.syringeFlowRateLabel.Name = "syringeFlowRateLabel";
			this.syringeFlowRateLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Integer;
			this.syringeFlowRateLabel.Offline = false;
			this.syringeFlowRateLabel.Size = new System.Drawing.Size(199, 24);
			this.syringeFlowRateLabel.TabIndex = 227;
			this.syringeFlowRateLabel.Text = "150 µL reamining at 100 µL/min";
			this.syringeFlowRateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.syringeFlowRateLabel.WordWrap = false;
			this.syringeFlowRateLabel.Click += new EventHandler(syringeFlowRateLabel_Click);
			// 
			// selectedReservoirLabel
			// 
			this.selectedReservoirLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
			this.selectedReservoirLabel.ConsoleBackStyle = BackgroundStyleType.Transparent;
			this.selectedReservoirLabel.ConsoleFontStyle = FontStyleType.RegularBoldBlackText;
			this.selectedReservoirLabel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.selectedReservoirLabel.DecimalPlaces = -1;
			this.selectedReservoirLabel.Exclusive = false;
			this.selectedReservoirLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline);
			this.selectedReservoirLabel.ForeColor = System.Drawing.Color.Blue;
			this.selectedReservoirLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.selectedReservoirLabel.Location = new System.Drawing.Point(359, 95);
			this.selectedReservoirLabel.Name = "selectedReservoirLabel";
			this.selectedReservoirLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Integer;
			this.selectedReservoirLabel.Offline = false;
			this.selectedReservoirLabel.Size = new System.Drawing.Size(66, 20);
			this.selectedReservoirLabel.TabIndex = 226;
			this.selectedReservoirLabel.Text = "A";
			this.selectedReservoirLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.selectedReservoirLabel.WordWrap = false;
			// 
			// reservoirBLabel
			// 
			this.reservoirBLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
			this.reservoirBLabel.ConsoleBackStyle = BackgroundStyleType.Transparent;
			this.reservoirBLabel.ConsoleFontStyle = FontStyleType.RegularBlackText;
			this.reservoirBLabel.DecimalPlaces = -1;
			this.reservoirBLabel.Exclusive = false;
			this.reservoirBLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.reservoirBLabel.ForeColor = System.Drawing.Color.Navy;
			this.reservoirBLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.reservoirBLabel.Location = new System.Drawing.Point(333, 330);
			this.reservoirBLabel.Name = "reservoirBLabel";
			this.reservoirBLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Integer;
			this.reservoirBLabel.Offline = false;
			this.reservoirBLabel.Size = new System.Drawing.Size(46, 16);
			this.reservoirBLabel.TabIndex = 225;
			this.reservoirBLabel.Text = "B";
			this.reservoirBLabel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.reservoirBLabel.WordWrap = false;
			// 
			// reservoirALabel
			// 
			this.reservoirALabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
			this.reservoirALabel.ConsoleBackStyle = BackgroundStyleType.Transparent;
			this.reservoirALabel.ConsoleFontStyle = FontStyleType.RegularBlackText;
			this.reservoirALabel.DecimalPlaces = -1;
			this.reservoirALabel.Exclusive = false;
			this.reservoirALabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.reservoirALabel.ForeColor = System.Drawing.Color.Navy;
			this.reservoirALabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.reservoirALabel.Location = new System.Drawing.Point(277, 330);
			this.reservoirALabel.Name = "reservoirALabel";
			this.reservoirALabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Integer;
			this.reservoirALabel.Offline = false;
			this.reservoirALabel.Size = new System.Drawing.Size(46, 16);
			this.reservoirALabel.TabIndex = 224;
			this.reservoirALabel.Text = "A";
			this.reservoirALabel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.reservoirALabel.WordWrap = false;
			// 
			// wasteLabel
			// 
			this.wasteLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
			this.wasteLabel.ConsoleBackStyle = BackgroundStyleType.Transparent;
			this.wasteLabel.ConsoleFontStyle = FontStyleType.RegularBlackText;
			this.wasteLabel.DecimalPlaces = -1;
			this.wasteLabel.Exclusive = false;
			this.wasteLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.wasteLabel.ForeColor = System.Drawing.Color.Navy;
			this.wasteLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.wasteLabel.Location = new System.Drawing.Point(41, 132);
			this.wasteLabel.Name = "wasteLabel";
			this.wasteLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Integer;
			this.wasteLabel.Offline = false;
			this.wasteLabel.Size = new System.Drawing.Size(46, 16);
			this.wasteLabel.TabIndex = 222;
			this.wasteLabel.Text = "Waste";
			this.wasteLabel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.wasteLabel.WordWrap = false;
			// 
			// lcLabel
			// 
			this.lcLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
			this.lcLabel.ConsoleBackStyle = BackgroundStyleType.Transparent;
			this.lcLabel.ConsoleFontStyle = FontStyleType.RegularBlackText;
			this.lcLabel.DecimalPlaces = -1;
			this.lcLabel.Exclusive = false;
			this.lcLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.lcLabel.ForeColor = System.Drawing.Color.Navy;
			this.lcLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lcLabel.Location = new System.Drawing.Point(15, 330);
			this.lcLabel.Name = "lcLabel";
			this.lcLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Integer;
			this.lcLabel.Offline = false;
			this.lcLabel.Size = new System.Drawing.Size(22, 16);
			this.lcLabel.TabIndex = 221;
			this.lcLabel.Text = "LC";
			this.lcLabel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.lcLabel.WordWrap = false;
			// 
			// probeLabel
			// 
			this.probeLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
			this.probeLabel.ConsoleBackStyle = BackgroundStyleType.Transparent;
			this.probeLabel.ConsoleFontStyle = FontStyleType.RegularBlackText;
			this.probeLabel.DecimalPlaces = -1;
			this.probeLabel.Exclusive = false;
			this.probeLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.probeLabel.ForeColor = System.Drawing.Color.Navy;
			this.probeLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.probeLabel.Location = new System.Drawing.Point(64, 330);
			this.probeLabel.Name = "probeLabel";
			this.probeLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Integer;
			this.probeLabel.Offline = false;
			this.probeLabel.Size = new System.Drawing.Size(39, 16);
			this.probeLabel.TabIndex = 220;
			this.probeLabel.Text = "Probe";
			this.probeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.probeLabel.WordWrap = false;
			// 
			// fluidicsPictureBox
			// 
			this.fluidicsPictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.fluidicsPictureBox.ErrorImage = ((System.Drawing.Image)(resources.GetObject("fluidicsPictureBox.ErrorImage")));
			this.fluidicsPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("fluidicsPictureBox.Image")));
			this.fluidicsPictureBox.InitialImage = null;
			this.fluidicsPictureBox.Location = new System.Drawing.Point(0, 0);
			this.fluidicsPictureBox.Name = "fluidicsPictureBox";
			this.fluidicsPictureBox.Size = new System.Drawing.Size(505, 359);
			this.fluidicsPictureBox.TabIndex = 219;
			this.fluidicsPictureBox.TabStop = false;
			// 
			// ValvePosPictureBox
			// 
			this.ValvePosPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("ValvePosPictureBox.Image")));
			this.ValvePosPictureBox.Location = new System.Drawing.Point(193, 151);
			this.ValvePosPictureBox.Name = "ValvePosPictureBox";
			this.ValvePosPictureBox.Size = new System.Drawing.Size(78, 73);
			this.ValvePosPictureBox.TabIndex = 243;
			this.ValvePosPictureBox.TabStop = false;
			// 
			// consoleLabel1
			// 
			this.consoleLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
			this.consoleLabel1.ConsoleBackStyle = BackgroundStyleType.Transparent;
			this.consoleLabel1.ConsoleFontStyle = FontStyleType.RegularBlackText;
			this.consoleLabel1.DecimalPlaces = -1;
			this.consoleLabel1.Exclusive = false;
			this.consoleLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.consoleLabel1.ForeColor = System.Drawing.Color.Navy;
			this.consoleLabel1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.consoleLabel1.Location = new System.Drawing.Point(289, 70);
			this.consoleLabel1.Name = "consoleLabel1";
			this.consoleLabel1.NumericFormat = ConsoleLabel.NumericFormatEnum.Integer;
			this.consoleLabel1.Offline = false;
			this.consoleLabel1.Size = new System.Drawing.Size(54, 18);
			this.consoleLabel1.TabIndex = 244;
			this.consoleLabel1.Text = "Position";
			this.consoleLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.consoleLabel1.WordWrap = false;
			// 
			// consoleLabel2
			// 
			this.consoleLabel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
			this.consoleLabel2.ConsoleBackStyle = BackgroundStyleType.Transparent;
			this.consoleLabel2.ConsoleFontStyle = FontStyleType.RegularBlackText;
			this.consoleLabel2.DecimalPlaces = -1;
			this.consoleLabel2.Exclusive = false;
			this.consoleLabel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.consoleLabel2.ForeColor = System.Drawing.Color.Navy;
			this.consoleLabel2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.consoleLabel2.Location = new System.Drawing.Point(293, 96);
			this.consoleLabel2.Name = "consoleLabel2";
			this.consoleLabel2.NumericFormat = ConsoleLabel.NumericFormatEnum.Integer;
			this.consoleLabel2.Offline = false;
			this.consoleLabel2.Size = new System.Drawing.Size(54, 19);
			this.consoleLabel2.TabIndex = 245;
			this.consoleLabel2.Text = "Reservoir";
			this.consoleLabel2.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.consoleLabel2.WordWrap = false;
			// 
			// consoleLabel3
			// 
			this.consoleLabel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
			this.consoleLabel3.ConsoleBackStyle = BackgroundStyleType.Transparent;
			this.consoleLabel3.ConsoleFontStyle = FontStyleType.RegularBlackText;
			this.consoleLabel3.DecimalPlaces = -1;
			this.consoleLabel3.Exclusive = false;
			this.consoleLabel3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.consoleLabel3.ForeColor = System.Drawing.Color.Navy;
			this.consoleLabel3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.consoleLabel3.Location = new System.Drawing.Point(294, 128);
			this.consoleLabel3.Name = "consoleLabel3";
			this.consoleLabel3.NumericFormat = ConsoleLabel.NumericFormatEnum.Integer;
			this.consoleLabel3.Offline = false;
			this.consoleLabel3.Size = new System.Drawing.Size(61, 14);
			this.consoleLabel3.TabIndex = 246;
			this.consoleLabel3.Text = "Fill Volume";
			this.consoleLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.consoleLabel3.WordWrap = false;
			// 
			// FludicsValvePosImageList
			// 
			this.FludicsValvePosImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("FludicsValvePosImageList.ImageStream")));
			MSImages.AddBlanks(this.FludicsValvePosImageList, 7);  // its images are absent: blank placeholders
			this.FludicsValvePosImageList.TransparentColor = System.Drawing.Color.Transparent;
			this.FludicsValvePosImageList.Images.SetKeyName(0, "HST300-Valve-P1.gif");
			this.FludicsValvePosImageList.Images.SetKeyName(1, "HST300-Valve-P3.gif");
			this.FludicsValvePosImageList.Images.SetKeyName(2, "HST300-Valve-P5.gif");
			this.FludicsValvePosImageList.Images.SetKeyName(3, "HST300-Valve-P7.gif");
			this.FludicsValvePosImageList.Images.SetKeyName(4, "HST300-Valve-P8.gif");
			this.FludicsValvePosImageList.Images.SetKeyName(5, "HST300-Valve-P9.gif");
			this.FludicsValvePosImageList.Images.SetKeyName(6, "HST300-Valve-P10.gif");
			// 
			// IdexHST300FluidicsControl
			// 
			this.Controls.Add(this.consoleLabel3);
			this.Controls.Add(this.consoleLabel2);
			this.Controls.Add(this.consoleLabel1);
			this.Controls.Add(this.ValvePosPictureBox);
			this.Controls.Add(this.fillVolumeLabel);
			this.Controls.Add(this.washLabel);
			this.Controls.Add(this.syringeLabel);
			this.Controls.Add(this.emptyLabel);
			this.Controls.Add(this.syringePictureBox);
			this.Controls.Add(this.refillButton);
			this.Controls.Add(this.resetButton);
			this.Controls.Add(this.purgeButton);
			this.Controls.Add(this.startStopInfusionButton);
			this.Controls.Add(this.statusLabel);
			this.Controls.Add(this.divertValvePositionLabel);
			this.Controls.Add(this.columnLabel);
			this.Controls.Add(this.syringeFlowRateLabel);
			this.Controls.Add(this.selectedReservoirLabel);
			this.Controls.Add(this.reservoirBLabel);
			this.Controls.Add(this.reservoirALabel);
			this.Controls.Add(this.wasteLabel);
			this.Controls.Add(this.lcLabel);
			this.Controls.Add(this.probeLabel);
			this.Controls.Add(this.fluidicsPictureBox);
			this.Name = "IdexHST300FluidicsControl";
			this.Size = new System.Drawing.Size(505, 359);
			((System.ComponentModel.ISupportInitialize)(this.fillVolumeLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.washLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.syringeLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptyLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.syringePictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.refillButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.resetButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.purgeButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.startStopInfusionButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.divertValvePositionLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.columnLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.syringeFlowRateLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.selectedReservoirLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.reservoirBLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.reservoirALabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.wasteLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.probeLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.fluidicsPictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ValvePosPictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel3)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

	}
}
