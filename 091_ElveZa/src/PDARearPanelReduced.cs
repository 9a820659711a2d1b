/*
 * Shows the rear-panel status of a remote device and lets the user flip its switch. A
 * RealtimeThread calls realtimeThread_RealTimeThreadEvent to fetch status XML, then passes that
 * XML to realtimeThread_DisplayStatusDataEvent, which picks each image from the parsed states.
 * Clicking the switch image toggles the state through OnClickSwitch, which pauses updates while
 * the command runs. Activating the form turns updates on and saves the previous F1 help ID;
 * deactivating turns updates off and restores that ID.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Resources;
using System.Xml;
using ElveZa.Remote;

namespace ElveZa
{
	[System.Runtime.InteropServices.ComVisible(false)]
	public class PDARearPanelReduced : System.Windows.Forms.Form
  {
    private RealtimeThread realtimeThread;
		private System.Windows.Forms.PictureBox pictureBox1;
    private ConsoleLabel switch1Label;
    private ConsoleLabel analog1Label;
    private System.Windows.Forms.PictureBox analog1Image;
    private System.Windows.Forms.PictureBox switch1Image;
		private System.ComponentModel.IContainer components;
    private System.Windows.Forms.ImageList ContactClosureImages;
    private System.Windows.Forms.PictureBox injectStartInput;
    private System.Windows.Forms.ImageList inputImages;
    private ConsoleLabel injectStartLabel;
    private ConsoleButton closeButton;
    private ConsoleLabel consoleLabel1;
    private ConsoleLabel consoleLabel2;
    private ConsoleLabel consoleLabel3;
    private ConsoleLabel consoleLabel4;
    private ConsoleLabel consoleLabel5;
    private ConsoleLabel consoleLabel6;
    private string filename;
    private string keyword;
    private ConsoleButton helpButton;

    private IRemotePDA iRemotePDA = null;
    private bool switch1On = false;
    private bool switch2On = false;

    /// <summary>
    /// Builds the controls only: no realtime thread or remote device is attached.
    /// </summary>
    public PDARearPanelReduced()
    {
      try
      {
        InitializeComponent();
      }
      catch(Exception e)
      {
        TraceLog.WriteException(e);
      }
    }  
  
    /// <summary>
    /// The remote device given here is what the poll callback reads status from. Any exception
    /// during setup is swallowed.
    /// </summary>
    public PDARearPanelReduced(IRemotePDA iRemote)
    {
      try
      {
        InitializeComponent();
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;

        iRemotePDA = iRemote;
        ConsoleStyles.ChangeBackground(this, BackgroundStyleType.Normal);

        realtimeThread = new RealtimeThread(this);
        realtimeThread.DisplayStatusDataEvent += new ElveZa.RealtimeThread.DisplayStatusDataHandler(realtimeThread_DisplayStatusDataEvent);
        realtimeThread.RealTimeThreadEvent += new RealtimeThread.RealTimeThreadHandler(realtimeThread_RealTimeThreadEvent);
      }
      catch(Exception)
      {
      }
    }
    
		/// <summary>
		/// Stops updates and unhooks both thread events before releasing components, so the thread
		/// stops calling back into this form.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
      try
      {
        realtimeThread.EnableUpdates = false;
        realtimeThread.DisplayStatusDataEvent -= new RealtimeThread.DisplayStatusDataHandler(realtimeThread_DisplayStatusDataEvent);
        realtimeThread.RealTimeThreadEvent -= new RealtimeThread.RealTimeThreadHandler(realtimeThread_RealTimeThreadEvent);

        if(disposing)
        {
          if(components != null)
          {
            components.Dispose();
          }
        }
        base.Dispose(disposing);
      }
      catch(Exception)
      {
      }
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PDARearPanelReduced));
			this.closeButton = new ElveZa.ConsoleButton();
			this.injectStartLabel = new ElveZa.ConsoleLabel();
			this.switch1Label = new ElveZa.ConsoleLabel();
			this.switch1Image = new System.Windows.Forms.PictureBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.analog1Label = new ElveZa.ConsoleLabel();
			this.analog1Image = new System.Windows.Forms.PictureBox();
			this.injectStartInput = new System.Windows.Forms.PictureBox();
			this.inputImages = new System.Windows.Forms.ImageList(this.components);
			this.consoleLabel1 = new ElveZa.ConsoleLabel();
			this.consoleLabel2 = new ElveZa.ConsoleLabel();
			this.consoleLabel3 = new ElveZa.ConsoleLabel();
			this.consoleLabel4 = new ElveZa.ConsoleLabel();
			this.consoleLabel5 = new ElveZa.ConsoleLabel();
			this.consoleLabel6 = new ElveZa.ConsoleLabel();
			this.ContactClosureImages = new System.Windows.Forms.ImageList(this.components);
			this.helpButton = new ElveZa.ConsoleButton();
			((System.ComponentModel.ISupportInitialize)(this.closeButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.injectStartLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.switch1Label)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.switch1Image)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.analog1Label)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.analog1Image)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.injectStartInput)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.helpButton)).BeginInit();
			this.SuspendLayout();
			// 
			// closeButton
			// 
			resources.ApplyResources(this.closeButton, "closeButton");
			this.closeButton.BackColor = System.Drawing.Color.GreenYellow;
			this.closeButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.NA;
			this.closeButton.ConsoleFontStyle = ElveZa.FontStyleType.Bold;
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
			this.injectStartLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.injectStartLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Normal;
			this.injectStartLabel.ConsoleFontStyle = ElveZa.FontStyleType.Italic;
			this.injectStartLabel.DecimalPlaces = -1;
			this.injectStartLabel.Exclusive = false;
			resources.ApplyResources(this.injectStartLabel, "injectStartLabel");
			this.injectStartLabel.ForeColor = System.Drawing.Color.Navy;
			this.injectStartLabel.Name = "injectStartLabel";
			this.injectStartLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Text;
			this.injectStartLabel.Offline = false;
			this.injectStartLabel.WordWrap = false;
			// 
			// switch1Label
			// 
			this.switch1Label.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.switch1Label.ConsoleBackStyle = ElveZa.BackgroundStyleType.Normal;
			this.switch1Label.ConsoleFontStyle = ElveZa.FontStyleType.Italic;
			this.switch1Label.DecimalPlaces = -1;
			this.switch1Label.Exclusive = false;
			resources.ApplyResources(this.switch1Label, "switch1Label");
			this.switch1Label.ForeColor = System.Drawing.Color.Navy;
			this.switch1Label.Name = "switch1Label";
			this.switch1Label.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Text;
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
			// pictureBox1
			// 
			resources.ApplyResources(this.pictureBox1, "pictureBox1");
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.TabStop = false;
			// 
			// analog1Label
			// 
			this.analog1Label.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.analog1Label.ConsoleBackStyle = ElveZa.BackgroundStyleType.Normal;
			this.analog1Label.ConsoleFontStyle = ElveZa.FontStyleType.Italic;
			this.analog1Label.DecimalPlaces = -1;
			this.analog1Label.Exclusive = false;
			resources.ApplyResources(this.analog1Label, "analog1Label");
			this.analog1Label.ForeColor = System.Drawing.Color.Navy;
			this.analog1Label.Name = "analog1Label";
			this.analog1Label.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Text;
			this.analog1Label.Offline = false;
			this.analog1Label.WordWrap = false;
			// 
			// analog1Image
			// 
			resources.ApplyResources(this.analog1Image, "analog1Image");
			this.analog1Image.Name = "analog1Image";
			this.analog1Image.TabStop = false;
			// 
			// injectStartInput
			// 
			resources.ApplyResources(this.injectStartInput, "injectStartInput");
			this.injectStartInput.Name = "injectStartInput";
			this.injectStartInput.TabStop = false;
			// 
			// inputImages
			// 
			this.inputImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("inputImages.ImageStream")));
			this.inputImages.TransparentColor = System.Drawing.Color.Transparent;
			this.inputImages.Images.SetKeyName(0, "");
			this.inputImages.Images.SetKeyName(1, "");
			// 
			// consoleLabel1
			// 
			this.consoleLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.consoleLabel1.ConsoleBackStyle = ElveZa.BackgroundStyleType.Normal;
			this.consoleLabel1.ConsoleFontStyle = ElveZa.FontStyleType.Heading;
			this.consoleLabel1.DecimalPlaces = 0;
			this.consoleLabel1.Exclusive = false;
			resources.ApplyResources(this.consoleLabel1, "consoleLabel1");
			this.consoleLabel1.ForeColor = System.Drawing.Color.Navy;
			this.consoleLabel1.Name = "consoleLabel1";
			this.consoleLabel1.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Text;
			this.consoleLabel1.Offline = false;
			this.consoleLabel1.WordWrap = false;
			// 
			// consoleLabel2
			// 
			this.consoleLabel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.consoleLabel2.ConsoleBackStyle = ElveZa.BackgroundStyleType.Normal;
			this.consoleLabel2.ConsoleFontStyle = ElveZa.FontStyleType.Heading;
			this.consoleLabel2.DecimalPlaces = 0;
			this.consoleLabel2.Exclusive = false;
			resources.ApplyResources(this.consoleLabel2, "consoleLabel2");
			this.consoleLabel2.ForeColor = System.Drawing.Color.Navy;
			this.consoleLabel2.Name = "consoleLabel2";
			this.consoleLabel2.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Text;
			this.consoleLabel2.Offline = false;
			this.consoleLabel2.WordWrap = false;
			// 
			// consoleLabel3
			// 
			this.consoleLabel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.consoleLabel3.ConsoleBackStyle = ElveZa.BackgroundStyleType.Normal;
			this.consoleLabel3.ConsoleFontStyle = ElveZa.FontStyleType.Heading;
			this.consoleLabel3.DecimalPlaces = 0;
			this.consoleLabel3.Exclusive = false;
			resources.ApplyResources(this.consoleLabel3, "consoleLabel3");
			this.consoleLabel3.ForeColor = System.Drawing.Color.Navy;
			this.consoleLabel3.Name = "consoleLabel3";
			this.consoleLabel3.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Text;
			this.consoleLabel3.Offline = false;
			this.consoleLabel3.WordWrap = false;
			// 
			// consoleLabel4
			// 
			this.consoleLabel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.consoleLabel4.ConsoleBackStyle = ElveZa.BackgroundStyleType.Normal;
			this.consoleLabel4.ConsoleFontStyle = ElveZa.FontStyleType.Heading;
			this.consoleLabel4.DecimalPlaces = 0;
			this.consoleLabel4.Exclusive = false;
			resources.ApplyResources(this.consoleLabel4, "consoleLabel4");
			this.consoleLabel4.ForeColor = System.Drawing.Color.Navy;
			this.consoleLabel4.Name = "consoleLabel4";
			this.consoleLabel4.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Text;
			this.consoleLabel4.Offline = false;
			this.consoleLabel4.WordWrap = false;
			// 
			// consoleLabel5
			// 
			this.consoleLabel5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.consoleLabel5.ConsoleBackStyle = ElveZa.BackgroundStyleType.Normal;
			this.consoleLabel5.ConsoleFontStyle = ElveZa.FontStyleType.Heading;
			this.consoleLabel5.DecimalPlaces = 0;
			this.consoleLabel5.Exclusive = false;
			resources.ApplyResources(this.consoleLabel5, "consoleLabel5");
			this.consoleLabel5.ForeColor = System.Drawing.Color.Navy;
			this.consoleLabel5.Name = "consoleLabel5";
			this.consoleLabel5.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Text;
			this.consoleLabel5.Offline = false;
			this.consoleLabel5.WordWrap = false;
			// 
			// consoleLabel6
			// 
			this.consoleLabel6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.consoleLabel6.ConsoleBackStyle = ElveZa.BackgroundStyleType.Normal;
			this.consoleLabel6.ConsoleFontStyle = ElveZa.FontStyleType.Heading;
			this.consoleLabel6.DecimalPlaces = 0;
			this.consoleLabel6.Exclusive = false;
			resources.ApplyResources(this.consoleLabel6, "consoleLabel6");
			this.consoleLabel6.ForeColor = System.Drawing.Color.Navy;
			this.consoleLabel6.Name = "consoleLabel6";
			this.consoleLabel6.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Text;
			this.consoleLabel6.Offline = false;
			this.consoleLabel6.WordWrap = false;
			// 
			// ContactClosureImages
			// 
			this.ContactClosureImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ContactClosureImages.ImageStream")));
			this.ContactClosureImages.TransparentColor = System.Drawing.Color.Transparent;
			this.ContactClosureImages.Images.SetKeyName(0, "");
			this.ContactClosureImages.Images.SetKeyName(1, "");
			// 
			// helpButton
			// 
			resources.ApplyResources(this.helpButton, "helpButton");
			this.helpButton.BackColor = System.Drawing.Color.GreenYellow;
			this.helpButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.NA;
			this.helpButton.ConsoleFontStyle = ElveZa.FontStyleType.Bold;
			this.helpButton.Exclusive = false;
			this.helpButton.ForeColor = System.Drawing.Color.Black;
			this.helpButton.HasError = false;
			this.helpButton.Name = "helpButton";
			this.helpButton.Offline = false;
			this.helpButton.ToolTip = "";
			this.helpButton.UseVisualStyleBackColor = false;
			this.helpButton.Click += new System.EventHandler(this.helpButton_Click);
			this.helpButton.Visible = false;
			// 
			// PDARearPanelReduced
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.CancelButton = this.closeButton;
			resources.ApplyResources(this, "$this");
			this.ControlBox = false;
			this.Controls.Add(this.helpButton);
			this.Controls.Add(this.consoleLabel2);
			this.Controls.Add(this.consoleLabel3);
			this.Controls.Add(this.consoleLabel4);
			this.Controls.Add(this.consoleLabel5);
			this.Controls.Add(this.consoleLabel6);
			this.Controls.Add(this.consoleLabel1);
			this.Controls.Add(this.injectStartInput);
			this.Controls.Add(this.analog1Label);
			this.Controls.Add(this.analog1Image);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.switch1Image);
			this.Controls.Add(this.injectStartLabel);
			this.Controls.Add(this.closeButton);
			this.Controls.Add(this.switch1Label);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PDARearPanelReduced";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Activated += new System.EventHandler(this.PDARearPanel_Activated);
			this.Deactivate += new System.EventHandler(this.PDARearPanel_Deactivate);
			this.Load += new System.EventHandler(this.PDARearPanel_Load);
			((System.ComponentModel.ISupportInitialize)(this.closeButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.injectStartLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.switch1Label)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.switch1Image)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.analog1Label)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.analog1Image)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.injectStartInput)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.helpButton)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		private void ContactScreenOKButton_Click(object sender, System.EventArgs e) 
		{
			this.Close();
		}

    /// <summary>
    /// Parses the polled XML and compares each state's text with the "on" enumeration string. For
    /// example, if SwitchState1 matches it, switch1On becomes true and image 1 is shown; any other
    /// text shows image 0. Missing nodes or bad XML are logged, not thrown.
    /// </summary>
    private void realtimeThread_DisplayStatusDataEvent(object oStatusXml)
    {
      try
      {
        if(oStatusXml != null)
        {
          string tempStr;
          string xmlStr                        = (string)oStatusXml;
          XmlDocument doc                      = new XmlDocument();
          doc.LoadXml(xmlStr);
          XmlNode rootNode                     = doc.DocumentElement;
          String booleanOptionOn                   = Resources.GetICSEnumeration("gBoolean","BooleanOn_1B");
          tempStr                              = rootNode["SwitchState1"].InnerText;
          // Keeping the polled state here means the next click toggles from what the device last
          // reported.
          this.switch1On                       = tempStr == booleanOptionOn;
          this.switch1Image.Image              = this.ContactClosureImages.Images[this.switch1On ? 1 : 0];

          tempStr                              = rootNode["RemoteInputState"].InnerText;
          this.injectStartInput.Image          = this.inputImages.Images[tempStr == booleanOptionOn ? 1 : 0];
        }
      }
      catch(Exception e)
      {
        TraceLog.WriteException(e);
      }
    }

    /// <summary>
    /// Inverts val before sending, so the device gets the new state. Updates stay disabled through
    /// the 2700 ms wait, so polling does not redraw during it. The sleep runs on the calling
    /// thread. On failure val is flipped back, and the finally block always re-enables updates.
    /// </summary>
    private void OnClickSwitch(ref bool val, int sw)
    {
      Cursor.Current = Cursors.WaitCursor;
      realtimeThread.EnableUpdates = false;
      val = !val;
      try
      {
        // sw is a zero-based switch index: switch 1 sends 0.
        PDAGlobals.Compat(iRemotePDA.Name).SetSwitchState(sw, val);
        System.Threading.Thread.Sleep(2700);
      }
      catch(Exception e)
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
    private void OnClickSwitch1(object sender, System.EventArgs e)
    {
      this.OnClickSwitch(ref this.switch1On, 0);
    }

    /// <summary>
    /// Toggles switch2On at index 1 through the same path.
    /// </summary>
    private void OnClickSwitch2(object sender, System.EventArgs e)
    {
      this.OnClickSwitch(ref this.switch2On, 1);
    }

    private void PDARearPanel_Activated(object sender, System.EventArgs e)
    {
      // Saves the current help file and keyword before pointing F1 at this panel, so Deactivate
      // can restore them.
      this.realtimeThread.EnableUpdates = true;
      // The following two lines retain the form's action in the event the form is accessed
      // by pressing F1. Should there be additional sub dialogues, similar lines should be 
      // added in the sub dialog's load event.
      F1HelpFilter.GetHelpID(ref this.filename, ref this.keyword);
      F1HelpFilter.SetHelpID(Identity.Info(), this, "HelpID_RearPanel");
    }

    private void PDARearPanel_Deactivate(object sender, System.EventArgs e)
    {
      // Pauses polling and puts back the help ID saved on activation.
      this.realtimeThread.EnableUpdates = false;
      F1HelpFilter.SetPreviousHelpID(this.filename, this.keyword);
    }

    /// <summary>
    /// Runs when the thread polls. The status stays null when there is no remote device, and the
    /// display handler then does nothing.
    /// </summary>
    private void realtimeThread_RealTimeThreadEvent(out object statusObject)
    {
      statusObject = null;
      if(iRemotePDA != null)
      {
        string statusXmlStr = PDAGlobals.Compat(iRemotePDA.Name).PDAStatusXml;
        statusObject = statusXmlStr;
      }
    }
    private void helpButton_Click(object sender, System.EventArgs e)
    {
      F1HelpFilter.ShowContextHelp();
    }

    private void PDARearPanel_Load(object sender, EventArgs e)
    {

    }
  }
}
