/*
 * A modal dialog for choosing one of three column valve positions. The result goes into
 * valvePosition as a number. The constructor fills the dropdown with localized enumeration text
 * and shows the current column from the remote autosampler's status XML. Confirming, either with
 * the OK button or the toolbar's "ok" tag, reads the number from the end of the chosen item. While
 * the form is active, the F1 help target is switched to this dialog, and the previous target is
 * restored when the form deactivates.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using System.Text ; 
using System.Data ;

using ElveZa.Remote;

namespace ElveZa
{
  /// <summary>
  /// ColumnValvePositionForm contains class methods for setting the position of the column valve.
  /// </summary>
  public class ColumnValvePositionForm : Form
  {
    ConsoleLabel modeLabel;
    ConsoleDropdown selection;
		public int valvePosition;
    Button okButton;
    Button cancelButton;
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private ParameterToolbar toolBar1;
    private string xmlResult;

    #region Global variable
    string filename, keyword, chmfilename;
    private ElveZa.Remote.IRemoteSM iRemoteSM = null;
    private IdentityInfo identityInfo = Identity.Info();
    private string instrumentID = "";

    public string InstrumentID
    {
      get
      {
        try
        {
          // The name is fetched from the remote object only once, the first time the cached value
          // is empty. If there is no remote object or the call throws, an empty string is
          // returned.
          if (string.IsNullOrEmpty(this.instrumentID))
            if (this.iRemoteSM != null)
              instrumentID = this.iRemoteSM.Name;
        }
        catch { ;}
        return this.instrumentID;
      }
    }
    #endregion 

    public ColumnValvePositionForm(ElveZa.Remote.IRemoteSM iRemote)
		{
			try
			{
        //
        // Required for Windows Form Designer support
        //
        this.InitializeComponent();
        this.AutoScaleMode = AutoScaleMode.Font;
        this.iRemoteSM = iRemote;

        selection.Items.Add(Resources.GetICSEnumeration("tValvePosition", "ValvePosition_1"));
        selection.Items.Add(Resources.GetICSEnumeration("tValvePosition", "ValvePosition_2"));
        selection.Items.Add(Resources.GetICSEnumeration("tValvePosition", "ValvePosition_3"));

				XmlDocument statusdoc = new XmlDocument();
        // A null remote object or unreadable status XML throws here. The catch below only logs it,
        // so the list stays filled but no current column is shown.
        statusdoc.LoadXml(iRemoteSM.AutosamplerStatusXml);

				//Display the current column selection
				XmlNode node = statusdoc.DocumentElement;
        // The shown text is a localized prefix joined to the ColumnSelection element's text. If
        // that element is missing, the indexer returns null and the exception is logged.
        this.selection.Text = Resources.GetString("Column") + node["ColumnSelection"].InnerText;
			}
      catch(Exception ex)
      {
        TraceLog.WriteException(ex);
      }
		}

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      try
      {
        base.Dispose(disposing);
      }
      catch(Exception ex)
      {
        TraceLog.WriteException(ex);
      }
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
		{
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ElveZa.ColumnValvePositionForm));
      this.modeLabel = new ConsoleLabel();
      this.selection = new ConsoleDropdown();
      this.toolBar1 = new ElveZa.ParameterToolbar();
      this.okButton = new System.Windows.Forms.Button();
      this.cancelButton = new System.Windows.Forms.Button();
      this.modeLabel.BeginInit();
      this.selection.BeginInit();
      this.toolBar1.BeginInit();
      this.SuspendLayout();
      // 
      // modeLabel
      // 
      this.modeLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
      this.modeLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.TransparentBackStyle;
      this.modeLabel.ConsoleFontStyle = ElveZa.FontStyleType.BodyTextFontStyle;
      this.modeLabel.DecimalPlaces = -1;
      this.modeLabel.Exclusive = false;
      resources.ApplyResources(this.modeLabel, "modeLabel");
      this.modeLabel.ForeColor = System.Drawing.Color.Navy;
      this.modeLabel.Name = "modeLabel";
      this.modeLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.ConstantText;
      this.modeLabel.Offline = false;
      this.modeLabel.WordWrap = false;
      // 
      // selection
      // 
      this.selection.AutoCompleteCustomSource.AddRange(new string[] {
                                                                      resources.GetString("selection.AutoCompleteCustomSource")});
      this.selection.BackColor = System.Drawing.Color.White;
      this.selection.ConsoleBackStyle = ElveZa.BackgroundStyleType.WhiteBackStyle;
      this.selection.ConsoleFontStyle = ElveZa.FontStyleType.EditFontStyle;
      this.selection.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
      this.selection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.selection.Exclusive = false;
      resources.ApplyResources(this.selection, "selection");
      this.selection.ForeColor = System.Drawing.Color.Navy;
      this.selection.HasError = false;
      this.selection.Images = null;
      this.selection.Name = "selection";
      this.selection.Offline = false;
      // 
      // toolBar1
      // 
      this.toolBar1.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
      this.toolBar1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
      resources.ApplyResources(this.toolBar1, "toolBar1");
      this.toolBar1.CausesValidation = false;
      this.toolBar1.Name = "toolBar1";
      this.toolBar1.Click += new System.EventHandler(this.toolBar1_Click);
      // 
      // okButton
      // 
      this.okButton.Cursor = System.Windows.Forms.Cursors.Hand;
      this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
      resources.ApplyResources(this.okButton, "okButton");
      this.okButton.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(239)), ((System.Byte)(239)), ((System.Byte)(222)));
      this.okButton.Name = "okButton";
      this.okButton.TabStop = false;
      this.okButton.Click += new System.EventHandler(this.okButton_Click);
      // 
      // cancelButton
      // 
      this.cancelButton.CausesValidation = false;
      this.cancelButton.Cursor = System.Windows.Forms.Cursors.Hand;
      this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      resources.ApplyResources(this.cancelButton, "cancelButton");
      this.cancelButton.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(239)), ((System.Byte)(239)), ((System.Byte)(222)));
      this.cancelButton.Name = "cancelButton";
      this.cancelButton.TabStop = false;
      this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
      // 
      // ColumnValvePositionForm 
      // 
      this.AcceptButton = this.okButton;
      this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
      this.CancelButton = this.cancelButton;
      resources.ApplyResources(this, "$this");
      this.ControlBox = false;
      this.Controls.Add(this.cancelButton);
      this.Controls.Add(this.okButton);
      this.Controls.Add(this.toolBar1);
      this.Controls.Add(this.selection);
      this.Controls.Add(this.modeLabel);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
      this.Name = "ColumnValvePositionForm";
      this.ShowInTaskbar = false;
      this.Activated += new System.EventHandler(this.ColumnValvePositionForm_Activated);
      this.Deactivate += new System.EventHandler(this.ColumnValvePositionForm_Deactivate);
      this.modeLabel.EndInit();
      this.selection.EndInit();
      this.toolBar1.EndInit();
      this.ResumeLayout(false);
    }
    #endregion

    /// <summary>
    /// Callers should read valvePosition only after this returns OK.
    /// </summary>
    public new DialogResult ShowDialog()
    {
      return base.ShowDialog();
    }

    #region Window's Event Methods
    private void toolBar1_Click(object sender, System.EventArgs e)
    {
      ParameterToolbar tb = sender as ParameterToolbar;
      if( tb != null )
        switch( (string)tb.Tag )
        {
          case "ok":
            this.okButton_Click(sender, e);
            break;
          case "cancel":
            this.cancelButton_Click(sender, e);
            break;
          case "help":
						F1HelpFilter.ShowContextHelp();
            break;
        }
    }

		private void okButton_Click(object sender, System.EventArgs e)
		{
			// set the position of the column valve from the last character of the selection
      if (selection.SelectedItem == null)
      {
        // No position is chosen yet, so the dialog stays open.
        this.DialogResult = DialogResult.None;
        return;
      }
      string pos = selection.SelectedItem.ToString();
			string[] temp = new string[2] ;

			int index = pos.Length - 1 ; 

			// Only the last character is kept. For example, an item ending in "3" gives 3, while
			// an item ending in a non-digit makes Convert.ToInt16 throw a FormatException.
			temp[1] = pos.Substring( index, 1 ) ;	

			valvePosition =Convert.ToInt16( temp[1] ) ;
			this.DialogResult = DialogResult.OK;
      this.Close();
		}

    private void cancelButton_Click(object sender, System.EventArgs e)
    {
      this.DialogResult = DialogResult.Cancel;
      this.Close();
    }

    private void ColumnValvePositionForm_Activated(object sender, System.EventArgs e)
    {
			// The help ID in effect before activation is saved into the fields first, so that
			// Deactivate can put it back.
			F1HelpFilter.GetHelpID( ref filename, ref keyword, ref chmfilename );
			F1HelpFilter.SetDriverHelp( Identity.Info(), this, "HelpID_Setting_ValvePosition" );
    }

    private void ColumnValvePositionForm_Deactivate(object sender, System.EventArgs e)
    {
			F1HelpFilter.SetPreviousHelpID( filename, keyword, chmfilename );
    }
    #endregion
  }
}
