/*
 * Collects a contact name, phone, email and problem description, then on OK turns them into one
 * labelled text string for a report-status form. OK_Click checks the fields, hides this dialog and
 * shows a save-file dialog, marshalled onto the form's thread when needed. The report form is
 * shown with the chosen zip path only if the save is confirmed. The Settings button swaps in a new
 * service-profile settings list, which later goes to the report form. SetNonInsightMode must run
 * before the user clicks OK, because it switches validation to require only the description.
 */
#region Using Directives

using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

using ElveZa;
using Xceed.Zip;
using Xceed.FileSystem;

#endregion

namespace ElveZa
{
  /// <summary>
  /// This form contains the fields used to capture customer support information.
  /// It is designed for use with the Connections Insight service, but can be
  /// customized by using the SetNonInsightMode() method.
  /// </summary>
  public class InsightData : ConsoleForm
  {
    public const string CONNECTIONSINSIGHTDIR = "c:\\ConnectionsInsight\\";
    public const string CONNECTIONSINSIGHTFILE = "Connections Insight Profile.zip";

    ///<summary>Insight data string</summary>
    public string DataString = "";

    ///<summary>Service profile settings</summary>
    public ArrayList serviceProfileSettings = new ArrayList();

    /// <summary>
    /// Text box tab order runs name, phone, email, description (TabIndex 0 to 3), then OK at 4.
    /// </summary>
    private ConsoleTextBox nameEdit;
    private ConsoleTextBox phoneEdit;
    private ConsoleTextBox emailEdit;
    private ConsoleButton button1;
    private ConsoleButton OK;
    private ConsoleTextBox descEdit;
    private ConsoleLabel consoleLabel9;
    private ConsoleLabel consoleLabel4;
    private ConsoleLabel consoleLabel1;
    private ConsoleLabel consoleLabel2;
    private ConsoleButton settings;

    /// <summary>Indicates whether the insight data or fault entry version is being used.</summary>
    private bool insightMode = true;

    /// <summary>Previous help file name</summary>
    private string filename;

    /// <summary>Previous help keyword</summary>
    private string keyword;

    /// <summary>Previous help chm file name</summary>
    private string chmfilename;
    private Microsoft.Samples.LocalizationFilter localizationFilter1;

    /// <summary>
    /// Stays None until SaveProc runs; OK_Click reads it right after Save returns to decide whether
    /// to show the report form.
    /// </summary>
    private System.Windows.Forms.DialogResult saveResult = DialogResult.None;
    /// <summary>
    /// Lets Save pass SaveProc to Control.Invoke so the file dialog opens on the thread that owns
    /// this form.
    /// </summary>
    private delegate void ShowSaveFileDialogDelegate();
    private ShowSaveFileDialogDelegate showSaveFileDialogDelegate;
    private System.Windows.Forms.SaveFileDialog saveFileDialog = new SaveFileDialog();

    /// <summary>
    /// Help button for screen
    /// </summary>
    private ConsoleButton helpButton;
    /// <summary>
    /// Dispose checks this for null; InitializeComponent never assigns it.
    /// </summary>
    private System.ComponentModel.Container components = null;

    public InsightData()
    {
      // A failure while building the controls is logged and swallowed, so the form can still be
      // created with some controls missing.
      try { InitializeComponent(); }
      catch (Exception ex) { TraceLog.WriteException(ex); }
    }
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing) { if (components != null) { components.Dispose(); } }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InsightData));
      this.nameEdit = new ElveZa.ConsoleTextBox();
      this.phoneEdit = new ElveZa.ConsoleTextBox();
      this.emailEdit = new ElveZa.ConsoleTextBox();
      this.descEdit = new ElveZa.ConsoleTextBox();
      this.button1 = new ElveZa.ConsoleButton();
      this.OK = new ElveZa.ConsoleButton();
      this.consoleLabel9 = new ElveZa.ConsoleLabel();
      this.consoleLabel4 = new ElveZa.ConsoleLabel();
      this.consoleLabel1 = new ElveZa.ConsoleLabel();
      this.consoleLabel2 = new ElveZa.ConsoleLabel();
      this.settings = new ElveZa.ConsoleButton();
      this.localizationFilter1 = new Microsoft.Samples.LocalizationFilter();
      this.helpButton = new ElveZa.ConsoleButton();
      ((System.ComponentModel.ISupportInitialize)(this.nameEdit)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.phoneEdit)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.emailEdit)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.descEdit)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.button1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.OK)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.consoleLabel9)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.consoleLabel4)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.consoleLabel2)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.settings)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.helpButton)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
      this.SuspendLayout();
      // 
      // nameEdit
      // 
      this.nameEdit.BackColor = System.Drawing.Color.White;
      this.nameEdit.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.nameEdit.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
      this.nameEdit.ConsoleFontStyle = ElveZa.FontStyleType.Small_Navy_No_Decimal;
      this.nameEdit.Exclusive = false;
      this.nameEdit.Font = new System.Drawing.Font("Tahoma", 8.25F);
      this.nameEdit.ForeColor = System.Drawing.Color.Navy;
      this.nameEdit.HasError = false;
      this.nameEdit.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.None;
      this.nameEdit.InvariantText = "";
      this.nameEdit.IsSimpleText = true;
      resources.ApplyResources(this.nameEdit, "nameEdit");
      this.nameEdit.Name = "nameEdit";
      this.nameEdit.OffIsZero = false;
      this.nameEdit.Offline = false;
      this.nameEdit.TabIndex = 0;
      this.nameEdit.ToolTip = "";
      this.nameEdit.ValidationElement = null;
      this.nameEdit.ValidationSchema = null;
      this.nameEdit.ValidationXPath = null;
      this.nameEdit.Value = 0F;
      // 
      // phoneEdit
      // 
      this.phoneEdit.BackColor = System.Drawing.Color.White;
      this.phoneEdit.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.phoneEdit.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
      this.phoneEdit.ConsoleFontStyle = ElveZa.FontStyleType.Small_Navy_No_Decimal;
      this.phoneEdit.Exclusive = false;
      this.phoneEdit.Font = new System.Drawing.Font("Tahoma", 8.25F);
      this.phoneEdit.ForeColor = System.Drawing.Color.Navy;
      this.phoneEdit.HasError = false;
      this.phoneEdit.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.None;
      this.phoneEdit.InvariantText = "";
      this.phoneEdit.IsSimpleText = true;
      resources.ApplyResources(this.phoneEdit, "phoneEdit");
      this.phoneEdit.Name = "phoneEdit";
      this.phoneEdit.OffIsZero = false;
      this.phoneEdit.Offline = false;
      this.phoneEdit.TabIndex = 1;
      this.phoneEdit.ToolTip = "";
      this.phoneEdit.ValidationElement = null;
      this.phoneEdit.ValidationSchema = null;
      this.phoneEdit.ValidationXPath = null;
      this.phoneEdit.Value = 0F;
      // 
      // emailEdit
      // 
      this.emailEdit.BackColor = System.Drawing.Color.White;
      this.emailEdit.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.emailEdit.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
      this.emailEdit.ConsoleFontStyle = ElveZa.FontStyleType.Small_Navy_No_Decimal;
      this.emailEdit.Exclusive = false;
      this.emailEdit.Font = new System.Drawing.Font("Tahoma", 8.25F);
      this.emailEdit.ForeColor = System.Drawing.Color.Navy;
      this.emailEdit.HasError = false;
      this.emailEdit.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.None;
      this.emailEdit.InvariantText = "";
      this.emailEdit.IsSimpleText = true;
      resources.ApplyResources(this.emailEdit, "emailEdit");
      this.emailEdit.Name = "emailEdit";
      this.emailEdit.OffIsZero = false;
      this.emailEdit.Offline = false;
      this.emailEdit.TabIndex = 2;
      this.emailEdit.ToolTip = "";
      this.emailEdit.ValidationElement = null;
      this.emailEdit.ValidationSchema = null;
      this.emailEdit.ValidationXPath = null;
      this.emailEdit.Value = 0F;
      // 
      // descEdit
      // 
      this.descEdit.BackColor = System.Drawing.Color.White;
      this.descEdit.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.descEdit.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
      this.descEdit.ConsoleFontStyle = ElveZa.FontStyleType.Small_Navy_No_Decimal;
      this.descEdit.Exclusive = false;
      this.descEdit.Font = new System.Drawing.Font("Tahoma", 8.25F);
      this.descEdit.ForeColor = System.Drawing.Color.Navy;
      this.descEdit.HasError = false;
      this.descEdit.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.None;
      this.descEdit.InvariantText = "";
      this.descEdit.IsSimpleText = true;
      resources.ApplyResources(this.descEdit, "descEdit");
      this.descEdit.Multiline = true;
      this.descEdit.Name = "descEdit";
      this.descEdit.OffIsZero = false;
      this.descEdit.Offline = false;
      this.descEdit.TabIndex = 3;
      this.descEdit.ToolTip = "";
      this.descEdit.ValidationElement = null;
      this.descEdit.ValidationSchema = null;
      this.descEdit.ValidationXPath = null;
      this.descEdit.Value = 0F;
      // 
      // button1
      // 
      this.button1.BackColor = System.Drawing.Color.GreenYellow;
      this.button1.ConsoleBackStyle = ElveZa.BackgroundStyleType.SubPanel;
      this.button1.ConsoleFontStyle = ElveZa.FontStyleType.SmallBold;
      this.button1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.button1.Exclusive = false;
      this.button1.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.button1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.button1.ForeColor = System.Drawing.Color.Black;
      this.button1.HasError = false;
      this.button1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      resources.ApplyResources(this.button1, "button1");
      this.button1.Name = "button1";
      this.button1.Offline = false;
      this.button1.TabIndex = 5;
      this.button1.ToolTip = "";
      this.button1.UseVisualStyleBackColor = false;
      // 
      // OK
      // 
      this.OK.BackColor = System.Drawing.Color.GreenYellow;
      this.OK.ConsoleBackStyle = ElveZa.BackgroundStyleType.SubPanel;
      this.OK.ConsoleFontStyle = ElveZa.FontStyleType.SmallBold;
      this.OK.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.OK.Exclusive = false;
      this.OK.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.OK.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.OK.ForeColor = System.Drawing.Color.Black;
      this.OK.HasError = false;
      this.OK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      resources.ApplyResources(this.OK, "OK");
      this.OK.Name = "OK";
      this.OK.Offline = false;
      this.OK.TabIndex = 4;
      this.OK.ToolTip = "";
      this.OK.UseVisualStyleBackColor = false;
      this.OK.Click += new System.EventHandler(this.OK_Click);
      // 
      // consoleLabel9
      // 
      this.consoleLabel9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
      this.consoleLabel9.ConsoleBackStyle = ElveZa.BackgroundStyleType.Text;
      this.consoleLabel9.ConsoleFontStyle = ElveZa.FontStyleType.SubOrTotalValue;
      this.consoleLabel9.DecimalPlaces = -1;
      this.consoleLabel9.Exclusive = false;
      this.consoleLabel9.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
      this.consoleLabel9.ForeColor = System.Drawing.Color.Navy;
      this.consoleLabel9.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      resources.ApplyResources(this.consoleLabel9, "consoleLabel9");
      this.consoleLabel9.Name = "consoleLabel9";
      this.consoleLabel9.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Small_Decimal_3_Places_Navy;
      this.consoleLabel9.Offline = false;
      this.consoleLabel9.TabIndex = 6;
      this.consoleLabel9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.consoleLabel9.WordWrap = false;
      // 
      // consoleLabel4
      // 
      this.consoleLabel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
      this.consoleLabel4.ConsoleBackStyle = ElveZa.BackgroundStyleType.Text;
      this.consoleLabel4.ConsoleFontStyle = ElveZa.FontStyleType.SubOrTotalValue;
      this.consoleLabel4.DecimalPlaces = -1;
      this.consoleLabel4.Exclusive = false;
      this.consoleLabel4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
      this.consoleLabel4.ForeColor = System.Drawing.Color.Navy;
      this.consoleLabel4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      resources.ApplyResources(this.consoleLabel4, "consoleLabel4");
      this.consoleLabel4.Name = "consoleLabel4";
      this.consoleLabel4.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Small_Decimal_3_Places_Navy;
      this.consoleLabel4.Offline = false;
      this.consoleLabel4.TabIndex = 7;
      this.consoleLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.consoleLabel4.WordWrap = false;
      // 
      // consoleLabel1
      // 
      this.consoleLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
      this.consoleLabel1.ConsoleBackStyle = ElveZa.BackgroundStyleType.Text;
      this.consoleLabel1.ConsoleFontStyle = ElveZa.FontStyleType.SubOrTotalValue;
      this.consoleLabel1.DecimalPlaces = -1;
      this.consoleLabel1.Exclusive = false;
      this.consoleLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
      this.consoleLabel1.ForeColor = System.Drawing.Color.Navy;
      this.consoleLabel1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      resources.ApplyResources(this.consoleLabel1, "consoleLabel1");
      this.consoleLabel1.Name = "consoleLabel1";
      this.consoleLabel1.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Small_Decimal_3_Places_Navy;
      this.consoleLabel1.Offline = false;
      this.consoleLabel1.TabIndex = 8;
      this.consoleLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.consoleLabel1.WordWrap = false;
      // 
      // consoleLabel2
      // 
      this.consoleLabel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
      this.consoleLabel2.ConsoleBackStyle = ElveZa.BackgroundStyleType.Text;
      this.consoleLabel2.ConsoleFontStyle = ElveZa.FontStyleType.SubOrTotalValue;
      this.consoleLabel2.DecimalPlaces = -1;
      this.consoleLabel2.Exclusive = false;
      this.consoleLabel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
      this.consoleLabel2.ForeColor = System.Drawing.Color.Navy;
      this.consoleLabel2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      resources.ApplyResources(this.consoleLabel2, "consoleLabel2");
      this.consoleLabel2.Name = "consoleLabel2";
      this.consoleLabel2.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Small_Decimal_3_Places_Navy;
      this.consoleLabel2.Offline = false;
      this.consoleLabel2.TabIndex = 9;
      this.consoleLabel2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
      this.consoleLabel2.WordWrap = false;
      // 
      // settings
      // 
      this.settings.BackColor = System.Drawing.Color.GreenYellow;
      this.settings.ConsoleBackStyle = ElveZa.BackgroundStyleType.SubPanel;
      this.settings.ConsoleFontStyle = ElveZa.FontStyleType.SmallBold;
      this.settings.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.settings.Exclusive = false;
      this.settings.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.settings.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.settings.ForeColor = System.Drawing.Color.Black;
      this.settings.HasError = false;
      this.settings.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      resources.ApplyResources(this.settings, "settings");
      this.settings.Name = "settings";
      this.settings.Offline = false;
      this.settings.TabIndex = 5;
      this.settings.ToolTip = "";
      this.settings.UseVisualStyleBackColor = false;
      this.settings.Click += new System.EventHandler(this.settings_Click);
      // 
      // helpButton
      // 
      this.helpButton.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
      this.helpButton.BackColor = System.Drawing.Color.GreenYellow;
      this.helpButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.SubPanel;
      this.helpButton.ConsoleFontStyle = ElveZa.FontStyleType.SmallBold;
      this.helpButton.Exclusive = false;
      this.helpButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.helpButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.helpButton.ForeColor = System.Drawing.Color.Black;
      this.helpButton.HasError = false;
      this.helpButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      resources.ApplyResources(this.helpButton, "helpButton");
      this.helpButton.Name = "helpButton";
      this.helpButton.Offline = false;
      this.helpButton.TabIndex = 254;
      this.helpButton.ToolTip = "";
      this.helpButton.UseVisualStyleBackColor = false;
      this.helpButton.Visible = false;
      this.helpButton.Click += new System.EventHandler(this.helpButton_Click);
      // 
      // InsightData
      // 
      this.AcceptButton = this.OK;
      this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
      this.CancelButton = this.button1;
      this.ClientSize = new System.Drawing.Size(362, 360);
      this.ControlBox = false;
      this.Controls.Add(this.helpButton);
      this.Controls.Add(this.consoleLabel2);
      this.Controls.Add(this.consoleLabel1);
      this.Controls.Add(this.consoleLabel4);
      this.Controls.Add(this.consoleLabel9);
      this.Controls.Add(this.nameEdit);
      this.Controls.Add(this.OK);
      this.Controls.Add(this.button1);
      this.Controls.Add(this.descEdit);
      this.Controls.Add(this.emailEdit);
      this.Controls.Add(this.phoneEdit);
      this.Controls.Add(this.settings);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "InsightData";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      resources.ApplyResources(this, "$this");
      this.Activated += new System.EventHandler(this.InsightData_Activated);
      this.Deactivate += new System.EventHandler(this.InsightData_Deactivate);
      ((System.ComponentModel.ISupportInitialize)(this.nameEdit)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.phoneEdit)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.emailEdit)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.descEdit)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.button1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.OK)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.consoleLabel9)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.consoleLabel4)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.consoleLabel2)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.settings)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.helpButton)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion
    #region Events

    /// <summary>
    /// Handles click of OK button, validates the information and saves the service request.
    /// </summary>
    /// <param name="sender">Reference to click event object.</param>
    /// <param name="e">Event arguments.</param>
    private void OK_Click(object sender, System.EventArgs e)
    {
      string msg = Resources.GetString("Insight_MissingEntriesMessage");
      if (insightMode)
      {
        // Any blank field asks Yes/No; Yes goes on with the blank values, and No resets
        // DialogResult so the OK button's own DialogResult.OK does not close the dialog.
        if (nameEdit.Text == "" || phoneEdit.Text == "" || emailEdit.Text == "" || descEdit.Text == "")
          if (AcquityMessageBox.Show(2, msg, Resources.GetString("Insight_BlankFieldCaption"),
            MessageBoxButtons.YesNo, AcquityMessageBox.MessageType.Warning) == DialogResult.No)
          {
            DialogResult = DialogResult.None;
            return;
          }
      }
      else
      {
        // Without insight mode only the description is required, and the OK-only warning gives no
        // way to go on with it blank.
        msg = Resources.GetString("Insight_MissingDescriptionMessage");
        if (descEdit.Text == "")
        {
          AcquityMessageBox.Show(2, msg, Resources.GetString("Insight_BlankFieldCaption"),
            MessageBoxButtons.OK, AcquityMessageBox.MessageType.Warning);
          DialogResult = DialogResult.None;
          return;
        }
      }

      //strings for use with insight service
      DataString = Resources.GetString("Insight_Name") + nameEdit.Text
          + Resources.GetString("Insight_Phone") + phoneEdit.Text
          + Resources.GetString("Insight_Email") + emailEdit.Text
          + Resources.GetString("Insight_Description") + descEdit.Text;

      //send strings to the report status form
      ComprehensiveReportStatus mr = new ComprehensiveReportStatus(DataString);
      // send service profile settings
      mr.SetSettings(serviceProfileSettings);

      // The dialog is set up again on every click, so an earlier chosen name is replaced by the
      // default file name.
      saveFileDialog.Filter = Resources.GetString("SaveProfile_FileFilter");
      saveFileDialog.FileName = "Talrelor Service Profile.zip";
      saveFileDialog.InitialDirectory =
        Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
      saveFileDialog.Title = Resources.GetString("SaveProfileMenuItem");

      // The delegate must exist before Save runs, because the Invoke path uses it.
      showSaveFileDialogDelegate = new ShowSaveFileDialogDelegate(SaveProc);

      Hide();

      Save();

      // If the save dialog is cancelled, the report form is never created on screen and DataString
      // is left built but unsent.
      if (saveResult == DialogResult.OK)
      {
        mr.ZipFile = saveFileDialog.FileName;  //Rapid Diagnostic File
        mr.ShowDialog();  // send Insight data AFTER zipfile to get right filesize
      }
    }

    /// <summary>Shows the save file dialog and stores its result.</summary>
    private void SaveProc()
    {
      saveResult = saveFileDialog.ShowDialog();
    }

    private void Save()
    {
      // Invoke blocks until SaveProc returns, so saveResult is set by the time Save returns on
      // either path.
      if (InvokeRequired)
      {
        Invoke(showSaveFileDialogDelegate);
      }
      else
      {
        SaveProc();
      }
    }

    /// <summary>
    /// Stores the current help ID and sets the help context when the dialog is activated.
    /// </summary>
    /// <param name="sender">Reference to event object.</param>
    /// <param name="e">Event arguments.</param>
    private void InsightData_Activated(object sender, System.EventArgs e)
    {
      // Keeps the help context that was active before this dialog took over, so the Deactivate
      // handler can put it back.
      F1HelpFilter.GetHelpID(ref filename, ref keyword, ref chmfilename);
      F1HelpFilter.SetContextID(this, "HelpID_SaveService");
    }

    /// <summary>
    /// Restores the previous help ID when the dialog is deactivated.
    /// </summary>
    /// <param name="sender">Reference to event object.</param>
    /// <param name="e">Event arguments.</param>
    private void InsightData_Deactivate(object sender, System.EventArgs e)
    {
      F1HelpFilter.SetPreviousHelpID(filename, keyword, chmfilename);
    }

    /// <summary>
    /// Displays context help.
    /// </summary>
    /// <param name="sender">Reference to event object.</param>
    /// <param name="e">Event arguments.</param>
    private void helpButton_Click(object sender, System.EventArgs e)
    {
      // The help button is created hidden, so this runs only if other code makes it visible.
      F1HelpFilter.ShowContextHelp();
    }

    #endregion // Events

    /// <summary>
    /// Customizes the dialog to not use the "Connections Insight service" terminology.
    /// </summary>
    public void SetNonInsightMode()
    {
      // Changes the caption and the OK button text, and OK_Click's validation then requires only
      // the description.
      Text = Resources.GetString("InsightData_ProblemDescription");
      OK.Text = Resources.GetString("DallenorMessageBox_OK");
      insightMode = false;
    }

    /// <summary>
    /// Set up profile settings for extraction
    /// </summary>
    /// <param name="sender">Reference to event object.</param>
    /// <param name="e">Event arguments.</param>
    private void settings_Click(object sender, System.EventArgs e)
    {
      // The Settings button carries DialogResult.Cancel, so this reset keeps the dialog open after
      // the click.
      DialogResult = DialogResult.None;
      // The current list is handed to the settings dialog, and it is replaced only when that
      // dialog returns OK; otherwise the old list stays.
      InsightSettings iSettings = new InsightSettings(serviceProfileSettings);
      if (iSettings.ShowDialog() == DialogResult.OK)
        serviceProfileSettings = iSettings.Settings;
    }
  }
}
