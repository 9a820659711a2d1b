using System.Windows.Forms;
using ElveZa;

namespace ElveZa
{
  partial class SysShutdownForm
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SysShutdownForm));
      this.consoleTabControl1 = new ElveZa.ConsoleTabControl();
      this.generalTab = new Crownwood.DotNetMagic.Controls.TabPage();
      this.generalOptions = new ConsoleFlowLayoutPanel();
      this.amtPanel = new ConsolePanel();
      this.shutdownStoreNone = new ConsoleRadioButton();
      this.shutdownStoreAll = new ConsoleRadioButton();
      this.shutdownStoreCurrent = new ConsoleRadioButton();
      this.setDefaultsButton = new ConsoleButton();
      this.cancelButton = new ConsoleButton();
      this.startButton = new ConsoleButton();
      this.message = new ConsoleLabel();
      this.helpButton = new ConsoleButton();
      ((System.ComponentModel.ISupportInitialize)(this.consoleTabControl1)).BeginInit();
      this.consoleTabControl1.SuspendLayout();
      this.generalTab.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.generalOptions)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.amtPanel)).BeginInit();
      this.amtPanel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.shutdownStoreNone)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.shutdownStoreAll)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.shutdownStoreCurrent)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.setDefaultsButton)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.cancelButton)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.startButton)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.message)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.helpButton)).BeginInit();
      this.SuspendLayout();
      // 
      // consoleTabControl1
      // 
      resources.ApplyResources(this.consoleTabControl1, "consoleTabControl1");
      this.consoleTabControl1.Appearance = Crownwood.DotNetMagic.Controls.VisualAppearance.MultiDocument;
      this.consoleTabControl1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
      this.consoleTabControl1.ButtonActiveColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.consoleTabControl1.ButtonInactiveColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.consoleTabControl1.ConsoleBackStyle = ElveZa.BackgroundStyleType.Soft;
      this.consoleTabControl1.ConsoleFontStyle = ElveZa.FontStyleType.Button;
      this.consoleTabControl1.Exclusive = false;
      this.consoleTabControl1.ForeColor = System.Drawing.Color.Navy;
      this.consoleTabControl1.Name = "consoleTabControl1";
      this.consoleTabControl1.Offline = false;
      this.consoleTabControl1.SelectedIndex = 0;
      this.consoleTabControl1.ShowArrows = false;
      this.consoleTabControl1.ShowClose = false;
      this.consoleTabControl1.TabPages.AddRange(new Crownwood.DotNetMagic.Controls.TabPage[] {
            this.generalTab});
      this.consoleTabControl1.TextColor = System.Drawing.Color.Navy;
      this.consoleTabControl1.TextTips = true;
      this.consoleTabControl1.ToolTip = "";
      // 
      // generalTab
      // 
      this.generalTab.Controls.Add(this.generalOptions);
      this.generalTab.InactiveBackColor = System.Drawing.Color.Empty;
      this.generalTab.InactiveTextBackColor = System.Drawing.Color.Empty;
      this.generalTab.InactiveTextColor = System.Drawing.Color.Empty;
      resources.ApplyResources(this.generalTab, "generalTab");
      this.generalTab.Name = "generalTab";
      this.generalTab.SelectBackColor = System.Drawing.Color.Empty;
      this.generalTab.SelectTextBackColor = System.Drawing.Color.Empty;
      this.generalTab.SelectTextColor = System.Drawing.Color.Empty;
      // 
      // generalOptions
      // 
      this.generalOptions.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
      this.generalOptions.ConsoleBackStyle = ElveZa.BackgroundStyleType.Soft;
      this.generalOptions.ConsoleFontStyle = ElveZa.FontStyleType.Button;
      resources.ApplyResources(this.generalOptions, "generalOptions");
      this.generalOptions.Exclusive = false;
      this.generalOptions.ForeColor = System.Drawing.Color.Navy;
      this.generalOptions.Name = "generalOptions";
      this.generalOptions.Offline = false;
      this.generalOptions.RoundedCorners = false;
      // 
      // amtPanel
      // 
      resources.ApplyResources(this.amtPanel, "amtPanel");
      this.amtPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
      this.amtPanel.ConsoleBackStyle = ElveZa.BackgroundStyleType.UserDrawn;
      this.amtPanel.ConsoleFontStyle = ElveZa.FontStyleType.Dialog;
      this.amtPanel.Controls.Add(this.shutdownStoreNone);
      this.amtPanel.Controls.Add(this.shutdownStoreAll);
      this.amtPanel.Controls.Add(this.shutdownStoreCurrent);
      this.amtPanel.Exclusive = false;
      this.amtPanel.ForeColor = System.Drawing.Color.Red;
      this.amtPanel.Name = "amtPanel";
      this.amtPanel.Offline = false;
      this.amtPanel.RoundedCorners = false;
      // 
      // shutdownStoreNone
      // 
      resources.ApplyResources(this.shutdownStoreNone, "shutdownStoreNone");
      this.shutdownStoreNone.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
      this.shutdownStoreNone.ConsoleBackStyle = ElveZa.BackgroundStyleType.UserDrawn;
      this.shutdownStoreNone.ConsoleFontStyle = ElveZa.FontStyleType.Label;
      this.shutdownStoreNone.Exclusive = false;
      this.shutdownStoreNone.ForeColor = System.Drawing.Color.Navy;
      this.shutdownStoreNone.HasError = false;
      this.shutdownStoreNone.Name = "shutdownStoreNone";
      this.shutdownStoreNone.Offline = false;
      this.shutdownStoreNone.TabStop = true;
      this.shutdownStoreNone.ToolTip = "";
      this.shutdownStoreNone.UseVisualStyleBackColor = false;
      // 
      // shutdownStoreAll
      // 
      resources.ApplyResources(this.shutdownStoreAll, "shutdownStoreAll");
      this.shutdownStoreAll.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
      this.shutdownStoreAll.ConsoleBackStyle = ElveZa.BackgroundStyleType.UserDrawn;
      this.shutdownStoreAll.ConsoleFontStyle = ElveZa.FontStyleType.Label;
      this.shutdownStoreAll.Exclusive = false;
      this.shutdownStoreAll.ForeColor = System.Drawing.Color.Navy;
      this.shutdownStoreAll.HasError = false;
      this.shutdownStoreAll.Name = "shutdownStoreAll";
      this.shutdownStoreAll.Offline = false;
      this.shutdownStoreAll.TabStop = true;
      this.shutdownStoreAll.ToolTip = "";
      this.shutdownStoreAll.UseVisualStyleBackColor = false;
      // 
      // shutdownStoreCurrent
      // 
      resources.ApplyResources(this.shutdownStoreCurrent, "shutdownStoreCurrent");
      this.shutdownStoreCurrent.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
      this.shutdownStoreCurrent.ConsoleBackStyle = ElveZa.BackgroundStyleType.UserDrawn;
      this.shutdownStoreCurrent.ConsoleFontStyle = ElveZa.FontStyleType.Label;
      this.shutdownStoreCurrent.Exclusive = false;
      this.shutdownStoreCurrent.ForeColor = System.Drawing.Color.Navy;
      this.shutdownStoreCurrent.HasError = false;
      this.shutdownStoreCurrent.Name = "shutdownStoreCurrent";
      this.shutdownStoreCurrent.Offline = false;
      this.shutdownStoreCurrent.TabStop = true;
      this.shutdownStoreCurrent.ToolTip = "";
      this.shutdownStoreCurrent.UseVisualStyleBackColor = false;
      // 
      // setDefaultsButton
      // 
      resources.ApplyResources(this.setDefaultsButton, "setDefaultsButton");
      this.setDefaultsButton.BackColor = System.Drawing.Color.White;
      this.setDefaultsButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Standard;
      this.setDefaultsButton.ConsoleFontStyle = ElveZa.FontStyleType.ButtonBold;
      this.setDefaultsButton.Exclusive = false;
      this.setDefaultsButton.ForeColor = System.Drawing.Color.Black;
      this.setDefaultsButton.HasError = false;
      this.setDefaultsButton.Name = "setDefaultsButton";
      this.setDefaultsButton.Offline = false;
      this.setDefaultsButton.ToolTip = "";
      this.setDefaultsButton.UseVisualStyleBackColor = false;
      // 
      // cancelButton
      // 
      resources.ApplyResources(this.cancelButton, "cancelButton");
      this.cancelButton.BackColor = System.Drawing.Color.White;
      this.cancelButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Standard;
      this.cancelButton.ConsoleFontStyle = ElveZa.FontStyleType.ButtonBold;
      this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.cancelButton.Exclusive = false;
      this.cancelButton.ForeColor = System.Drawing.Color.Black;
      this.cancelButton.HasError = false;
      this.cancelButton.Name = "cancelButton";
      this.cancelButton.Offline = false;
      this.cancelButton.ToolTip = "";
      this.cancelButton.UseVisualStyleBackColor = false;
      // 
      // startButton
      // 
      resources.ApplyResources(this.startButton, "startButton");
      this.startButton.BackColor = System.Drawing.Color.White;
      this.startButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Standard;
      this.startButton.ConsoleFontStyle = ElveZa.FontStyleType.ButtonBold;
      this.startButton.Exclusive = false;
      this.startButton.ForeColor = System.Drawing.Color.Black;
      this.startButton.HasError = false;
      this.startButton.Name = "startButton";
      this.startButton.Offline = false;
      this.startButton.ToolTip = "";
      this.startButton.UseVisualStyleBackColor = false;
      this.startButton.Click += new System.EventHandler(this.startButton_Click);
      // 
      // message
      // 
      resources.ApplyResources(this.message, "message");
      this.message.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
      this.message.ConsoleBackStyle = ElveZa.BackgroundStyleType.Soft;
      this.message.ConsoleFontStyle = ElveZa.FontStyleType.LoggingInformation;
      this.message.DecimalPlaces = -1;
      this.message.Exclusive = false;
      this.message.ForeColor = System.Drawing.Color.Navy;
      this.message.Name = "message";
      this.message.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Fixed;
      this.message.Offline = false;
      this.message.WordWrap = false;
      // 
      // helpButton
      // 
      resources.ApplyResources(this.helpButton, "helpButton");
      this.helpButton.BackColor = System.Drawing.Color.GreenYellow;
      this.helpButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Default;
      this.helpButton.ConsoleFontStyle = ElveZa.FontStyleType.ButtonBold;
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
      // SysShutdownForm
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
      this.ControlBox = false;
      this.Controls.Add(this.helpButton);
      this.Controls.Add(this.message);
      this.Controls.Add(this.cancelButton);
      this.Controls.Add(this.startButton);
      this.Controls.Add(this.setDefaultsButton);
      this.Controls.Add(this.amtPanel);
      this.Controls.Add(this.consoleTabControl1);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.Name = "SysShutdownForm";
      this.ShowInTaskbar = false;
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SysShutdownForm_FormClosing);
      this.Load += new System.EventHandler(this.SysShutdownForm_Load);
      ((System.ComponentModel.ISupportInitialize)(this.consoleTabControl1)).EndInit();
      this.consoleTabControl1.ResumeLayout(false);
      this.generalTab.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.generalOptions)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.amtPanel)).EndInit();
      this.amtPanel.ResumeLayout(false);
      this.amtPanel.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.shutdownStoreNone)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.shutdownStoreAll)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.shutdownStoreCurrent)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.setDefaultsButton)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.cancelButton)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.startButton)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.message)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.helpButton)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion

    private ConsoleTabControl consoleTabControl1;
    private Crownwood.DotNetMagic.Controls.TabPage generalTab;
    private ElveZa.ConsolePanel amtPanel;
    private ConsoleRadioButton shutdownStoreNone;
    private ConsoleRadioButton shutdownStoreAll;
    private ConsoleRadioButton shutdownStoreCurrent;
    private ElveZa.ConsoleButton setDefaultsButton;
    private ElveZa.ConsoleButton cancelButton;
    private ElveZa.ConsoleButton startButton;
    private ConsoleLabel message;
    private ConsoleFlowLayoutPanel generalOptions;
    private ConsoleButton helpButton;

  }
}
