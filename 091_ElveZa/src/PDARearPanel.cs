/*
 * Shows the rear-panel connections of a remote device: two output switches you can click to
 * toggle, and four inputs shown only as on/off images. A RealtimeThread created in the second
 * constructor raises RealTimeThreadEvent to get a status object and DisplayStatusDataEvent to
 * display one. The handlers here fetch the status XML through PDAGlobals.Compat and turn its flags
 * into images. switch1On and switch2On are shared by the display handler and the toggle code.
 * Updates are turned on in Activated and off in Deactivate, in Dispose and during a toggle.
 */
using System;
using System.Windows.Forms;
using ElveZa;
using ElveZa.Remote;
using System.Xml;
using System.Threading;

namespace ElveZa
{
  [System.Runtime.InteropServices.ComVisible(false)]
  public class PDARearPanel : Form
  {
    /// <summary>
    /// Left null by the parameterless constructor; Load, the status handler and the toggle code all
    /// read its Name.
    /// </summary>
    private IRemotePDA iRemotePDA = null;
    private RealtimeThread realtimeThread;
    /// <summary>
    /// Holds the last SwitchState1 shown; OnClickSwitch flips it through a ref argument.
    /// </summary>
    private bool switch1On = false;
    private bool switch2On = false;
    /// <summary>
    /// With parentHelpID, keeps the help context that was current before this form was activated,
    /// so Deactivate can put it back.
    /// </summary>
    private string filename;
    private string parentHelpID;

    private ConsoleLabel label9;
    private PictureBox pictureBox1;
    private PictureBox pictureBox2;
    private ConsoleLabel label2;
    private PictureBox pictureBox5;
    private ConsoleLabel label8;
    private ConsoleLabel label14;
    private PictureBox pictureBox6;
    private ConsoleLabel label4;
    private ConsoleLabel label5;
    private ImageList ContactClosureImages;
    private PictureBox switch1Image;
    private PictureBox switch2Image;
    private PictureBox pictureBox3;
    private PictureBox pictureBox4;
    private PictureBox pictureBox11;
    private PictureBox pictureBox12;
    private ConsoleLabel label10;
    private ConsoleLabel label1;
    private System.ComponentModel.IContainer components;
    private PictureBox injectStartInput;
    private ImageList inputImages;
    private ConsoleLabel switch2Label;
    private ConsoleLabel injectStartLabel;
    private ConsoleLabel switch1Label;
    private ConsoleLabel autoZeroLabel;
    private ConsoleLabel chartMarkLabel;
    private ConsoleLabel lampLabel;
    private PictureBox lampInput;
    private PictureBox chartMarkInput;
    private PictureBox autoZeroInput;
    private ConsoleButton closeButton;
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
    private ConsoleButton helpButton;

    /// <summary>
    /// Builds the controls only; no remote device or realtime thread is attached.
    /// </summary>
    public PDARearPanel()
    {
      try
      {
        InitializeComponent();
      }
      catch (Exception e)
      {
        TraceLog.WriteException(e);
      }
    }

    /// <summary>
    /// Exceptions while wiring the thread are swallowed, which leaves the form without live
    /// updates.
    /// </summary>
    public PDARearPanel(IRemotePDA iRemote)
    {
      try
      {
        InitializeComponent();
        this.AutoScaleMode = AutoScaleMode.Font;
        this.iRemotePDA = iRemote;
        ConsoleStyles.ChangeBackground(this, BackgroundStyleType.Console);
        this.realtimeThread = new RealtimeThread(this);
        this.realtimeThread.DisplayStatusDataEvent += this.realtimeThread_DisplayStatusDataEvent;
        this.realtimeThread.RealTimeThreadEvent += this.realtimeThread_RealTimeThreadEvent;
      }
      catch (Exception)
      {
      }
    }

    /// <summary>
    /// Updates stop and both handlers are unhooked before the controls are disposed, so the thread
    /// no longer calls into this form.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      try
      {
        this.realtimeThread.EnableUpdates = false;
        this.realtimeThread.DisplayStatusDataEvent -= this.realtimeThread_DisplayStatusDataEvent;
        this.realtimeThread.RealTimeThreadEvent -= this.realtimeThread_RealTimeThreadEvent;
        if (disposing)
        {
          if (components != null)
          {
            components.Dispose();
          }
        }
        base.Dispose(disposing);
      }
      catch (Exception)
      {
      }
    }

    /// <summary>
    /// ContactClosureImages and inputImages each hold two images; the display code uses index 0 for
    /// off and 1 for on.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PDARearPanel));
      this.closeButton = new ConsoleButton();
      this.switch2Label = new ConsoleLabel();
      this.injectStartLabel = new ConsoleLabel();
      this.switch1Label = new ConsoleLabel();
      this.label9 = new ConsoleLabel();
      this.switch2Image = new PictureBox();
      this.switch1Image = new PictureBox();
      this.pictureBox1 = new PictureBox();
      this.pictureBox2 = new PictureBox();
      this.label2 = new ConsoleLabel();
      this.pictureBox5 = new PictureBox();
      this.label8 = new ConsoleLabel();
      this.label14 = new ConsoleLabel();
      this.pictureBox6 = new PictureBox();
      this.label4 = new ConsoleLabel();
      this.label5 = new ConsoleLabel();
      this.injectStartInput = new PictureBox();
      this.autoZeroLabel = new ConsoleLabel();
      this.chartMarkLabel = new ConsoleLabel();
      this.lampLabel = new ConsoleLabel();
      this.lampInput = new PictureBox();
      this.chartMarkInput = new PictureBox();
      this.autoZeroInput = new PictureBox();
      this.ContactClosureImages = new ImageList(this.components);
      this.pictureBox3 = new PictureBox();
      this.pictureBox4 = new PictureBox();
      this.pictureBox11 = new PictureBox();
      this.pictureBox12 = new PictureBox();
      this.label10 = new ConsoleLabel();
      this.label1 = new ConsoleLabel();
      this.inputImages = new ImageList(this.components);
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
      this.helpButton = new ConsoleButton();
      ((System.ComponentModel.ISupportInitialize)(this.closeButton)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.switch2Label)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.injectStartLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.switch1Label)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.label9)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.switch2Image)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.switch1Image)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.label2)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.label8)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.label14)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.label4)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.label5)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.injectStartInput)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.autoZeroLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chartMarkLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lampLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lampInput)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chartMarkInput)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.autoZeroInput)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox11)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox12)).BeginInit();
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
      ((System.ComponentModel.ISupportInitialize)(this.helpButton)).BeginInit();
      this.SuspendLayout();
      // 
      // closeButton
      // 
      resources.ApplyResources(this.closeButton, "closeButton");
      this.closeButton.BackColor = System.Drawing.Color.GreenYellow;
      this.closeButton.ConsoleBackStyle = BackgroundStyleType.Button;
      this.closeButton.ConsoleFontStyle = FontStyleType.ButtonText;
      this.closeButton.DialogResult = DialogResult.Cancel;
      this.closeButton.Exclusive = false;
      this.closeButton.ForeColor = System.Drawing.Color.Black;
      this.closeButton.HasError = false;
      this.closeButton.Name = "closeButton";
      this.closeButton.Offline = false;
      this.closeButton.ToolTip = "";
      this.closeButton.UseVisualStyleBackColor = false;
      this.closeButton.Click += new EventHandler(this.ContactScreenOKButton_Click);
      // 
      // switch2Label
      // 
      this.switch2Label.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
      this.switch2Label.ConsoleBackStyle = BackgroundStyleType.Console;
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
      this.injectStartLabel.ConsoleBackStyle = BackgroundStyleType.Console;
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
      this.switch1Label.ConsoleBackStyle = BackgroundStyleType.Console;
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
      // label9
      // 
      this.label9.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
      this.label9.ConsoleBackStyle = BackgroundStyleType.Console;
      this.label9.ConsoleFontStyle = FontStyleType.LabelText;
      this.label9.DecimalPlaces = -1;
      this.label9.Exclusive = false;
      resources.ApplyResources(this.label9, "label9");
      this.label9.ForeColor = System.Drawing.Color.Navy;
      this.label9.Name = "label9";
      this.label9.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
      this.label9.Offline = false;
      this.label9.WordWrap = false;
      // 
      // switch2Image
      // 
      this.switch2Image.Cursor = Cursors.Hand;
      resources.ApplyResources(this.switch2Image, "switch2Image");
      this.switch2Image.Name = "switch2Image";
      this.switch2Image.TabStop = false;
      this.switch2Image.Click += new EventHandler(this.OnClickSwitch2);
      // 
      // switch1Image
      // 
      this.switch1Image.Cursor = Cursors.Hand;
      resources.ApplyResources(this.switch1Image, "switch1Image");
      this.switch1Image.Name = "switch1Image";
      this.switch1Image.TabStop = false;
      this.switch1Image.Click += new EventHandler(this.OnClickSwitch1);
      // 
      // pictureBox1
      // 
      resources.ApplyResources(this.pictureBox1, "pictureBox1");
      this.pictureBox1.Name = "pictureBox1";
      this.pictureBox1.TabStop = false;
      // 
      // pictureBox2
      // 
      resources.ApplyResources(this.pictureBox2, "pictureBox2");
      this.pictureBox2.Name = "pictureBox2";
      this.pictureBox2.TabStop = false;
      // 
      // label2
      // 
      this.label2.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
      this.label2.ConsoleBackStyle = BackgroundStyleType.Console;
      this.label2.ConsoleFontStyle = FontStyleType.LabelText;
      this.label2.DecimalPlaces = -1;
      this.label2.Exclusive = false;
      resources.ApplyResources(this.label2, "label2");
      this.label2.ForeColor = System.Drawing.Color.Navy;
      this.label2.Name = "label2";
      this.label2.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
      this.label2.Offline = false;
      this.label2.WordWrap = false;
      // 
      // pictureBox5
      // 
      resources.ApplyResources(this.pictureBox5, "pictureBox5");
      this.pictureBox5.Name = "pictureBox5";
      this.pictureBox5.TabStop = false;
      // 
      // label8
      // 
      this.label8.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
      this.label8.ConsoleBackStyle = BackgroundStyleType.Console;
      this.label8.ConsoleFontStyle = FontStyleType.LabelText;
      this.label8.DecimalPlaces = -1;
      this.label8.Exclusive = false;
      resources.ApplyResources(this.label8, "label8");
      this.label8.ForeColor = System.Drawing.Color.Navy;
      this.label8.Name = "label8";
      this.label8.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
      this.label8.Offline = false;
      this.label8.WordWrap = false;
      // 
      // label14
      // 
      this.label14.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
      this.label14.ConsoleBackStyle = BackgroundStyleType.Console;
      this.label14.ConsoleFontStyle = FontStyleType.LabelText;
      this.label14.DecimalPlaces = -1;
      this.label14.Exclusive = false;
      resources.ApplyResources(this.label14, "label14");
      this.label14.ForeColor = System.Drawing.Color.Navy;
      this.label14.Name = "label14";
      this.label14.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
      this.label14.Offline = false;
      this.label14.WordWrap = false;
      // 
      // pictureBox6
      // 
      resources.ApplyResources(this.pictureBox6, "pictureBox6");
      this.pictureBox6.Name = "pictureBox6";
      this.pictureBox6.TabStop = false;
      // 
      // label4
      // 
      this.label4.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
      this.label4.ConsoleBackStyle = BackgroundStyleType.Console;
      this.label4.ConsoleFontStyle = FontStyleType.LabelText;
      this.label4.DecimalPlaces = -1;
      this.label4.Exclusive = false;
      resources.ApplyResources(this.label4, "label4");
      this.label4.ForeColor = System.Drawing.Color.Navy;
      this.label4.Name = "label4";
      this.label4.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
      this.label4.Offline = false;
      this.label4.WordWrap = false;
      // 
      // label5
      // 
      this.label5.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
      this.label5.ConsoleBackStyle = BackgroundStyleType.Console;
      this.label5.ConsoleFontStyle = FontStyleType.LabelText;
      this.label5.DecimalPlaces = -1;
      this.label5.Exclusive = false;
      resources.ApplyResources(this.label5, "label5");
      this.label5.ForeColor = System.Drawing.Color.Navy;
      this.label5.Name = "label5";
      this.label5.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
      this.label5.Offline = false;
      this.label5.WordWrap = false;
      // 
      // injectStartInput
      // 
      resources.ApplyResources(this.injectStartInput, "injectStartInput");
      this.injectStartInput.Name = "injectStartInput";
      this.injectStartInput.TabStop = false;
      // 
      // autoZeroLabel
      // 
      this.autoZeroLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
      this.autoZeroLabel.ConsoleBackStyle = BackgroundStyleType.Console;
      this.autoZeroLabel.ConsoleFontStyle = FontStyleType.LabelText;
      this.autoZeroLabel.DecimalPlaces = -1;
      this.autoZeroLabel.Exclusive = false;
      resources.ApplyResources(this.autoZeroLabel, "autoZeroLabel");
      this.autoZeroLabel.ForeColor = System.Drawing.Color.Navy;
      this.autoZeroLabel.Name = "autoZeroLabel";
      this.autoZeroLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
      this.autoZeroLabel.Offline = false;
      this.autoZeroLabel.WordWrap = false;
      // 
      // chartMarkLabel
      // 
      this.chartMarkLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
      this.chartMarkLabel.ConsoleBackStyle = BackgroundStyleType.Console;
      this.chartMarkLabel.ConsoleFontStyle = FontStyleType.LabelText;
      this.chartMarkLabel.DecimalPlaces = -1;
      this.chartMarkLabel.Exclusive = false;
      resources.ApplyResources(this.chartMarkLabel, "chartMarkLabel");
      this.chartMarkLabel.ForeColor = System.Drawing.Color.Navy;
      this.chartMarkLabel.Name = "chartMarkLabel";
      this.chartMarkLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
      this.chartMarkLabel.Offline = false;
      this.chartMarkLabel.WordWrap = false;
      // 
      // lampLabel
      // 
      this.lampLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
      this.lampLabel.ConsoleBackStyle = BackgroundStyleType.Console;
      this.lampLabel.ConsoleFontStyle = FontStyleType.LabelText;
      this.lampLabel.DecimalPlaces = -1;
      this.lampLabel.Exclusive = false;
      resources.ApplyResources(this.lampLabel, "lampLabel");
      this.lampLabel.ForeColor = System.Drawing.Color.Navy;
      this.lampLabel.Name = "lampLabel";
      this.lampLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
      this.lampLabel.Offline = false;
      this.lampLabel.WordWrap = false;
      // 
      // lampInput
      // 
      resources.ApplyResources(this.lampInput, "lampInput");
      this.lampInput.Name = "lampInput";
      this.lampInput.TabStop = false;
      // 
      // chartMarkInput
      // 
      resources.ApplyResources(this.chartMarkInput, "chartMarkInput");
      this.chartMarkInput.Name = "chartMarkInput";
      this.chartMarkInput.TabStop = false;
      // 
      // autoZeroInput
      // 
      resources.ApplyResources(this.autoZeroInput, "autoZeroInput");
      this.autoZeroInput.Name = "autoZeroInput";
      this.autoZeroInput.TabStop = false;
      // 
      // ContactClosureImages
      // 
      this.ContactClosureImages.ImageStream = ((ImageListStreamer)(resources.GetObject("ContactClosureImages.ImageStream")));
      this.ContactClosureImages.TransparentColor = System.Drawing.Color.Transparent;
      this.ContactClosureImages.Images.SetKeyName(0, "");
      this.ContactClosureImages.Images.SetKeyName(1, "");
      // 
      // pictureBox3
      // 
      resources.ApplyResources(this.pictureBox3, "pictureBox3");
      this.pictureBox3.Name = "pictureBox3";
      this.pictureBox3.TabStop = false;
      // 
      // pictureBox4
      // 
      resources.ApplyResources(this.pictureBox4, "pictureBox4");
      this.pictureBox4.Name = "pictureBox4";
      this.pictureBox4.TabStop = false;
      // 
      // pictureBox11
      // 
      resources.ApplyResources(this.pictureBox11, "pictureBox11");
      this.pictureBox11.Name = "pictureBox11";
      this.pictureBox11.TabStop = false;
      // 
      // pictureBox12
      // 
      resources.ApplyResources(this.pictureBox12, "pictureBox12");
      this.pictureBox12.Name = "pictureBox12";
      this.pictureBox12.TabStop = false;
      // 
      // label10
      // 
      this.label10.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
      this.label10.ConsoleBackStyle = BackgroundStyleType.Console;
      this.label10.ConsoleFontStyle = FontStyleType.LabelBold;
      this.label10.DecimalPlaces = -1;
      this.label10.Exclusive = false;
      resources.ApplyResources(this.label10, "label10");
      this.label10.ForeColor = System.Drawing.Color.Navy;
      this.label10.Name = "label10";
      this.label10.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
      this.label10.Offline = false;
      this.label10.WordWrap = false;
      // 
      // label1
      // 
      this.label1.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
      this.label1.ConsoleBackStyle = BackgroundStyleType.Console;
      this.label1.ConsoleFontStyle = FontStyleType.LabelBold;
      this.label1.DecimalPlaces = -1;
      this.label1.Exclusive = false;
      resources.ApplyResources(this.label1, "label1");
      this.label1.ForeColor = System.Drawing.Color.Navy;
      this.label1.Name = "label1";
      this.label1.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
      this.label1.Offline = false;
      this.label1.WordWrap = false;
      // 
      // inputImages
      // 
      this.inputImages.ImageStream = ((ImageListStreamer)(resources.GetObject("inputImages.ImageStream")));
      this.inputImages.TransparentColor = System.Drawing.Color.Transparent;
      this.inputImages.Images.SetKeyName(0, "");
      this.inputImages.Images.SetKeyName(1, "");
      // 
      // right2
      // 
      this.right2.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
      this.right2.ConsoleBackStyle = BackgroundStyleType.Console;
      this.right2.ConsoleFontStyle = FontStyleType.LabelSmall;
      this.right2.DecimalPlaces = 0;
      this.right2.Exclusive = false;
      resources.ApplyResources(this.right2, "right2");
      this.right2.ForeColor = System.Drawing.Color.Navy;
      this.right2.Name = "right2";
      this.right2.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
      this.right2.Offline = false;
      this.right2.WordWrap = false;
      // 
      // right3
      // 
      this.right3.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
      this.right3.ConsoleBackStyle = BackgroundStyleType.Console;
      this.right3.ConsoleFontStyle = FontStyleType.LabelSmall;
      this.right3.DecimalPlaces = 0;
      this.right3.Exclusive = false;
      resources.ApplyResources(this.right3, "right3");
      this.right3.ForeColor = System.Drawing.Color.Navy;
      this.right3.Name = "right3";
      this.right3.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
      this.right3.Offline = false;
      this.right3.WordWrap = false;
      // 
      // right4
      // 
      this.right4.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
      this.right4.ConsoleBackStyle = BackgroundStyleType.Console;
      this.right4.ConsoleFontStyle = FontStyleType.LabelSmall;
      this.right4.DecimalPlaces = 0;
      this.right4.Exclusive = false;
      resources.ApplyResources(this.right4, "right4");
      this.right4.ForeColor = System.Drawing.Color.Navy;
      this.right4.Name = "right4";
      this.right4.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
      this.right4.Offline = false;
      this.right4.WordWrap = false;
      // 
      // right5
      // 
      this.right5.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
      this.right5.ConsoleBackStyle = BackgroundStyleType.Console;
      this.right5.ConsoleFontStyle = FontStyleType.LabelSmall;
      this.right5.DecimalPlaces = 0;
      this.right5.Exclusive = false;
      resources.ApplyResources(this.right5, "right5");
      this.right5.ForeColor = System.Drawing.Color.Navy;
      this.right5.Name = "right5";
      this.right5.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
      this.right5.Offline = false;
      this.right5.WordWrap = false;
      // 
      // right6
      // 
      this.right6.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
      this.right6.ConsoleBackStyle = BackgroundStyleType.Console;
      this.right6.ConsoleFontStyle = FontStyleType.LabelSmall;
      this.right6.DecimalPlaces = 0;
      this.right6.Exclusive = false;
      resources.ApplyResources(this.right6, "right6");
      this.right6.ForeColor = System.Drawing.Color.Navy;
      this.right6.Name = "right6";
      this.right6.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
      this.right6.Offline = false;
      this.right6.WordWrap = false;
      // 
      // right8
      // 
      this.right8.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
      this.right8.ConsoleBackStyle = BackgroundStyleType.Console;
      this.right8.ConsoleFontStyle = FontStyleType.LabelSmall;
      this.right8.DecimalPlaces = 0;
      this.right8.Exclusive = false;
      resources.ApplyResources(this.right8, "right8");
      this.right8.ForeColor = System.Drawing.Color.Navy;
      this.right8.Name = "right8";
      this.right8.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
      this.right8.Offline = false;
      this.right8.WordWrap = false;
      // 
      // right9
      // 
      this.right9.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
      this.right9.ConsoleBackStyle = BackgroundStyleType.Console;
      this.right9.ConsoleFontStyle = FontStyleType.LabelSmall;
      this.right9.DecimalPlaces = 0;
      this.right9.Exclusive = false;
      resources.ApplyResources(this.right9, "right9");
      this.right9.ForeColor = System.Drawing.Color.Navy;
      this.right9.Name = "right9";
      this.right9.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
      this.right9.Offline = false;
      this.right9.WordWrap = false;
      // 
      // right7
      // 
      this.right7.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
      this.right7.ConsoleBackStyle = BackgroundStyleType.Console;
      this.right7.ConsoleFontStyle = FontStyleType.LabelSmall;
      this.right7.DecimalPlaces = 0;
      this.right7.Exclusive = false;
      resources.ApplyResources(this.right7, "right7");
      this.right7.ForeColor = System.Drawing.Color.Navy;
      this.right7.Name = "right7";
      this.right7.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
      this.right7.Offline = false;
      this.right7.WordWrap = false;
      // 
      // right10
      // 
      this.right10.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
      this.right10.ConsoleBackStyle = BackgroundStyleType.Console;
      this.right10.ConsoleFontStyle = FontStyleType.LabelSmall;
      this.right10.DecimalPlaces = 0;
      this.right10.Exclusive = false;
      resources.ApplyResources(this.right10, "right10");
      this.right10.ForeColor = System.Drawing.Color.Navy;
      this.right10.Name = "right10";
      this.right10.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
      this.right10.Offline = false;
      this.right10.WordWrap = false;
      // 
      // right1
      // 
      this.right1.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
      this.right1.ConsoleBackStyle = BackgroundStyleType.Console;
      this.right1.ConsoleFontStyle = FontStyleType.LabelSmall;
      this.right1.DecimalPlaces = 0;
      this.right1.Exclusive = false;
      resources.ApplyResources(this.right1, "right1");
      this.right1.ForeColor = System.Drawing.Color.Navy;
      this.right1.Name = "right1";
      this.right1.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
      this.right1.Offline = false;
      this.right1.WordWrap = false;
      // 
      // consoleLabel1
      // 
      this.consoleLabel1.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
      this.consoleLabel1.ConsoleBackStyle = BackgroundStyleType.Console;
      this.consoleLabel1.ConsoleFontStyle = FontStyleType.LabelSmall;
      this.consoleLabel1.DecimalPlaces = 0;
      this.consoleLabel1.Exclusive = false;
      resources.ApplyResources(this.consoleLabel1, "consoleLabel1");
      this.consoleLabel1.ForeColor = System.Drawing.Color.Navy;
      this.consoleLabel1.Name = "consoleLabel1";
      this.consoleLabel1.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
      this.consoleLabel1.Offline = false;
      this.consoleLabel1.WordWrap = false;
      // 
      // consoleLabel2
      // 
      this.consoleLabel2.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
      this.consoleLabel2.ConsoleBackStyle = BackgroundStyleType.Console;
      this.consoleLabel2.ConsoleFontStyle = FontStyleType.LabelSmall;
      this.consoleLabel2.DecimalPlaces = 0;
      this.consoleLabel2.Exclusive = false;
      resources.ApplyResources(this.consoleLabel2, "consoleLabel2");
      this.consoleLabel2.ForeColor = System.Drawing.Color.Navy;
      this.consoleLabel2.Name = "consoleLabel2";
      this.consoleLabel2.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
      this.consoleLabel2.Offline = false;
      this.consoleLabel2.WordWrap = false;
      // 
      // consoleLabel3
      // 
      this.consoleLabel3.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
      this.consoleLabel3.ConsoleBackStyle = BackgroundStyleType.Console;
      this.consoleLabel3.ConsoleFontStyle = FontStyleType.LabelSmall;
      this.consoleLabel3.DecimalPlaces = 0;
      this.consoleLabel3.Exclusive = false;
      resources.ApplyResources(this.consoleLabel3, "consoleLabel3");
      this.consoleLabel3.ForeColor = System.Drawing.Color.Navy;
      this.consoleLabel3.Name = "consoleLabel3";
      this.consoleLabel3.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
      this.consoleLabel3.Offline = false;
      this.consoleLabel3.WordWrap = false;
      // 
      // consoleLabel4
      // 
      this.consoleLabel4.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
      this.consoleLabel4.ConsoleBackStyle = BackgroundStyleType.Console;
      this.consoleLabel4.ConsoleFontStyle = FontStyleType.LabelSmall;
      this.consoleLabel4.DecimalPlaces = 0;
      this.consoleLabel4.Exclusive = false;
      resources.ApplyResources(this.consoleLabel4, "consoleLabel4");
      this.consoleLabel4.ForeColor = System.Drawing.Color.Navy;
      this.consoleLabel4.Name = "consoleLabel4";
      this.consoleLabel4.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
      this.consoleLabel4.Offline = false;
      this.consoleLabel4.WordWrap = false;
      // 
      // consoleLabel5
      // 
      this.consoleLabel5.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
      this.consoleLabel5.ConsoleBackStyle = BackgroundStyleType.Console;
      this.consoleLabel5.ConsoleFontStyle = FontStyleType.LabelSmall;
      this.consoleLabel5.DecimalPlaces = 0;
      this.consoleLabel5.Exclusive = false;
      resources.ApplyResources(this.consoleLabel5, "consoleLabel5");
      this.consoleLabel5.ForeColor = System.Drawing.Color.Navy;
      this.consoleLabel5.Name = "consoleLabel5";
      this.consoleLabel5.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
      this.consoleLabel5.Offline = false;
      this.consoleLabel5.WordWrap = false;
      // 
      // consoleLabel6
      // 
      this.consoleLabel6.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
      this.consoleLabel6.ConsoleBackStyle = BackgroundStyleType.Console;
      this.consoleLabel6.ConsoleFontStyle = FontStyleType.LabelSmall;
      this.consoleLabel6.DecimalPlaces = 0;
      this.consoleLabel6.Exclusive = false;
      resources.ApplyResources(this.consoleLabel6, "consoleLabel6");
      this.consoleLabel6.ForeColor = System.Drawing.Color.Navy;
      this.consoleLabel6.Name = "consoleLabel6";
      this.consoleLabel6.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
      this.consoleLabel6.Offline = false;
      this.consoleLabel6.WordWrap = false;
      // 
      // consoleLabel7
      // 
      this.consoleLabel7.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
      this.consoleLabel7.ConsoleBackStyle = BackgroundStyleType.Console;
      this.consoleLabel7.ConsoleFontStyle = FontStyleType.LabelSmall;
      this.consoleLabel7.DecimalPlaces = 0;
      this.consoleLabel7.Exclusive = false;
      resources.ApplyResources(this.consoleLabel7, "consoleLabel7");
      this.consoleLabel7.ForeColor = System.Drawing.Color.Navy;
      this.consoleLabel7.Name = "consoleLabel7";
      this.consoleLabel7.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
      this.consoleLabel7.Offline = false;
      this.consoleLabel7.WordWrap = false;
      // 
      // consoleLabel8
      // 
      this.consoleLabel8.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
      this.consoleLabel8.ConsoleBackStyle = BackgroundStyleType.Console;
      this.consoleLabel8.ConsoleFontStyle = FontStyleType.LabelSmall;
      this.consoleLabel8.DecimalPlaces = 0;
      this.consoleLabel8.Exclusive = false;
      resources.ApplyResources(this.consoleLabel8, "consoleLabel8");
      this.consoleLabel8.ForeColor = System.Drawing.Color.Navy;
      this.consoleLabel8.Name = "consoleLabel8";
      this.consoleLabel8.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
      this.consoleLabel8.Offline = false;
      this.consoleLabel8.WordWrap = false;
      // 
      // consoleLabel9
      // 
      this.consoleLabel9.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
      this.consoleLabel9.ConsoleBackStyle = BackgroundStyleType.Console;
      this.consoleLabel9.ConsoleFontStyle = FontStyleType.LabelSmall;
      this.consoleLabel9.DecimalPlaces = 0;
      this.consoleLabel9.Exclusive = false;
      resources.ApplyResources(this.consoleLabel9, "consoleLabel9");
      this.consoleLabel9.ForeColor = System.Drawing.Color.Navy;
      this.consoleLabel9.Name = "consoleLabel9";
      this.consoleLabel9.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
      this.consoleLabel9.Offline = false;
      this.consoleLabel9.WordWrap = false;
      // 
      // consoleLabel10
      // 
      this.consoleLabel10.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
      this.consoleLabel10.ConsoleBackStyle = BackgroundStyleType.Console;
      this.consoleLabel10.ConsoleFontStyle = FontStyleType.LabelSmall;
      this.consoleLabel10.DecimalPlaces = 0;
      this.consoleLabel10.Exclusive = false;
      resources.ApplyResources(this.consoleLabel10, "consoleLabel10");
      this.consoleLabel10.ForeColor = System.Drawing.Color.Navy;
      this.consoleLabel10.Name = "consoleLabel10";
      this.consoleLabel10.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
      this.consoleLabel10.Offline = false;
      this.consoleLabel10.WordWrap = false;
      // 
      // helpButton
      // 
      resources.ApplyResources(this.helpButton, "helpButton");
      this.helpButton.BackColor = System.Drawing.Color.GreenYellow;
      this.helpButton.ConsoleBackStyle = BackgroundStyleType.Button;
      this.helpButton.ConsoleFontStyle = FontStyleType.ButtonText;
      this.helpButton.Exclusive = false;
      this.helpButton.ForeColor = System.Drawing.Color.Black;
      this.helpButton.HasError = false;
      this.helpButton.Name = "helpButton";
      this.helpButton.Offline = false;
      this.helpButton.ToolTip = "";
      this.helpButton.UseVisualStyleBackColor = false;
      this.helpButton.Click += new EventHandler(this.helpButton_Click);
      this.helpButton.Visible = false;
      // 
      // PDARearPanel
      // 
      this.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
      this.CancelButton = this.closeButton;
      resources.ApplyResources(this, "$this");
      this.ControlBox = false;
      this.Controls.Add(this.helpButton);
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
      this.Controls.Add(this.switch1Image);
      this.Controls.Add(this.switch2Image);
      this.Controls.Add(this.label9);
      this.Controls.Add(this.injectStartLabel);
      this.Controls.Add(this.switch2Label);
      this.Controls.Add(this.closeButton);
      this.Controls.Add(this.switch1Label);
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "PDARearPanel";
      this.ShowInTaskbar = false;
      this.SizeGripStyle = SizeGripStyle.Hide;
      this.Activated += new EventHandler(this.PDARearPanel_Activated);
      this.Deactivate += new EventHandler(this.PDARearPanel_Deactivate);
      this.Load += new EventHandler(this.PDARearPanel_Load);
      ((System.ComponentModel.ISupportInitialize)(this.closeButton)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.switch2Label)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.injectStartLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.switch1Label)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.label9)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.switch2Image)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.switch1Image)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.label2)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.label8)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.label14)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.label4)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.label5)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.injectStartInput)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.autoZeroLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chartMarkLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lampLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lampInput)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chartMarkInput)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.autoZeroInput)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox11)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox12)).EndInit();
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
      ((System.ComponentModel.ISupportInitialize)(this.helpButton)).EndInit();
      this.ResumeLayout(false);
    }

    /// <summary>
    /// closeButton is also the form's CancelButton, so Escape ends up here too.
    /// </summary>
    private void ContactScreenOKButton_Click(object sender, EventArgs e)
    {
      Close();
    }

    /// <summary>
    /// Each flag counts as on only when its text equals the localized BooleanOn_1B value; any other
    /// text, including empty, shows the off image (index 0). A missing element throws inside the
    /// try, so it is logged, and the images set before it keep their new state.
    /// </summary>
    private void realtimeThread_DisplayStatusDataEvent(object oStatusXml)
    {
      try
      {
        if (oStatusXml != null)
        {
          string data;
          string statusXml = (string)oStatusXml;
          XmlDocument aXmlDoc = new XmlDocument();

          aXmlDoc.LoadXml(statusXml);

          XmlNode aXmlNode = aXmlDoc.DocumentElement;

          string boolOn = Resources.GetICSEnumeration("gBoolean", "BooleanOn_1B");
          data = aXmlNode["SwitchState1"].InnerText;
          switch1On = data == boolOn ? true : false;
          switch1Image.Image = ContactClosureImages.Images[switch1On ? 1 : 0];
          data = aXmlNode["SwitchState2"].InnerText;
          switch2On = data == boolOn ? true : false;
          switch2Image.Image = ContactClosureImages.Images[switch2On ? 1 : 0];

          data = aXmlNode["RemoteInputState"].InnerText;
          injectStartInput.Image = inputImages.Images[data == boolOn ? 1 : 0];
          data = aXmlNode["LampInputState"].InnerText;
          lampInput.Image = inputImages.Images[data == boolOn ? 1 : 0];
          data = aXmlNode["ChartMarkInputState"].InnerText;
          chartMarkInput.Image = inputImages.Images[data == boolOn ? 1 : 0];
          data = aXmlNode["AutoZeroInputState"].InnerText;
          autoZeroInput.Image = inputImages.Images[data == boolOn ? 1 : 0];

        }
      }
      catch (Exception e)
      {
        TraceLog.WriteException(e);
      }
    }

    /// <summary>
    /// Updates are paused before the flag is flipped so that a status poll cannot redraw the old
    /// state while the command is in flight. The flip goes through ref, so the caller's field
    /// changes. The sleep runs on the UI thread and blocks the form for 2.7 s. The finally block
    /// turns updates back on even when the call fails.
    /// </summary>
    private void OnClickSwitch(ref bool val, int sw)
    {
      Cursor.Current = Cursors.WaitCursor;
      realtimeThread.EnableUpdates = false;
      val = !val; // toggle
      try
      {
        // A null iRemotePDA (the parameterless constructor) or a failed call undoes the flip.
        PDAGlobals.Compat(this.iRemotePDA.Name).SetSwitchState(sw, val);
        Thread.Sleep(2700); // give it time to rest
      }
      catch (Exception e)
      {
        val = !val;
        TraceLog.WriteException(e);
      }
      finally
      {
        realtimeThread.EnableUpdates = true;
        Cursor.Current = Cursors.Default;
      }
    }

    void OnClickSwitch1(object sender, EventArgs e)
    {
      // Switch number 1 corresponds to the SwitchState1 element in the status XML.
      OnClickSwitch(ref switch1On, 1);
    }

    void OnClickSwitch2(object sender, EventArgs e)
    {
      OnClickSwitch(ref switch2On, 2);
    }

    /// <summary>
    /// The current help ID is saved before this form sets its own, so that Deactivate can restore
    /// it.
    /// </summary>
    void PDARearPanel_Activated(object sender, System.EventArgs e)
    {
      realtimeThread.EnableUpdates = true;
      F1HelpFilter.GetHelpID(ref filename, ref parentHelpID);
      F1HelpFilter.SetHelpID(Identity.Info(), this, "HelpID_RearPanel");
    }

    void PDARearPanel_Deactivate(object sender, System.EventArgs e)
    {
      realtimeThread.EnableUpdates = false;
      F1HelpFilter.SetPreviousHelpID(filename, parentHelpID);
    }

    /// <summary>
    /// When there is no device, statusObject stays null, and the display handler then does nothing.
    /// </summary>
    private void realtimeThread_RealTimeThreadEvent(out object statusObject)
    {
      statusObject = null;

      if (this.iRemotePDA != null)
      {
        string statusXml;
        statusXml = PDAGlobals.Compat(this.iRemotePDA.Name).PDAStatusXml;
        statusObject = statusXml;
      }
    }

    void helpButton_Click(object sender, EventArgs e)
    {
      F1HelpFilter.ShowContextHelp();
    }

    void PDARearPanel_Load(object sender, EventArgs e)
    {
      // For a reduced-IO device this hides switch 2 and the lamp, chart-mark and auto-zero inputs
      // with their labels and pictures. It then renumbers and renames the connections that stay
      // visible.
      if(PDAGlobals.Compat(this.iRemotePDA.Name).SupportsReducedIO)
      {
        consoleLabel2.Visible = false;
        pictureBox4.Visible = false;
        label2.Visible = false;
        consoleLabel3.Visible = false;
        consoleLabel4.Visible = false;
        pictureBox5.Visible = false;
        label8.Visible = false;
        consoleLabel6.Visible = false;
        pictureBox11.Visible = false;
        label9.Visible = false;
        consoleLabel7.Visible = false;
        consoleLabel9.Visible = false;
        switch2Image.Visible = false;
        switch2Label.Visible = false;
        right3.Visible = false;
        pictureBox12.Visible = false;
        label4.Visible = false;
        right4.Visible = false;
        right5.Visible = false;
        lampInput.Visible = false;
        lampLabel.Visible = false;
        right6.Visible = false;
        right7.Visible = false;
        chartMarkInput.Visible = false;
        chartMarkLabel.Visible = false;
        right8.Visible = false;
        pictureBox3.Visible = false;
        label5.Visible = false;
        right9.Visible = false;
        right10.Visible = false;
        autoZeroInput.Visible = false;
        autoZeroLabel.Visible = false;

        consoleLabel10.Text = "5";
        consoleLabel1.Text = "6";
        label14.Text = "Analog (Out)";
        consoleLabel5.Text = "3";
        consoleLabel8.Text = "4";
        switch1Label.Text = "Event (Out)";
      }
    }
  }
}
