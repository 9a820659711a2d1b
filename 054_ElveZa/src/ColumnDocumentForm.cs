/*
 * Shows a column document in an embedded web browser under a header of column name, part number
 * and serial number, with a toolbar for printing and returning home. The manager sets the header
 * with SetHeader and then assigns Document, which navigates the browser to that address. Printing
 * writes tighter margins and its own header and footer into the current user's Internet Explorer
 * page setup values. It then shows the browser's print dialog and writes the earlier values back
 * afterwards.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;

namespace ElveZa
{
    /// <summary>
    /// Form that displays column documents.
    /// </summary>
    public class ColumnDocumentForm : System.Windows.Forms.Form
    {
        #region Class Variables

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components;
        /// <summary>
        /// Hosts the document; Document navigates it and print_Click prints from it.
        /// </summary>
        private System.Windows.Forms.WebBrowser documentBrowser;
        private Crownwood.DotNetMagic.Menus.MenuControl topMenu;
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// The three header labels sit on panel1 and are filled only by SetHeader.
        /// </summary>
        private ConsoleLabel columnName;
        private ConsoleLabel partNumber;
        private ConsoleLabel serialNumber;

        /// <summary> 
        /// column toolbar
        /// </summary>
        /// ****************************************************************
        public ConsoleToolBar toolbar;
        /// ****************************************************************

        /// <summary>
        /// the instance of the column top form
        /// </summary>
        public ColumnTopForm columnTopForm;

        /// <summary>
        /// the column document displayed
        /// </summary>
        private string document = "";
        #endregion
        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public ColumnDocumentForm()
        {
            // Exceptions from designer setup are caught and discarded, so the form is still
            // created even if some controls failed to build.
            try
            {
                InitializeComponent();
            }
            catch (System.Exception)
            {
            }
		}

        /// <summary>
        /// Constructor with column top form
        /// </summary>
        /// <param name="f">column top form</param>
        public ColumnDocumentForm(ColumnTopForm f)
        {
            try
            {
                InitializeComponent();
                columnTopForm = f;
                topMenu = f.AddMenu(this);
                // Built after InitializeComponent because AddToolbar sizes the toolbar from
                // this.Size and adds it to Controls.
                toolbar=AddToolbar();
                ConsoleStyles.ChangeBackground(this, BackgroundStyleType.FormNormal);
                ConsoleStyles.ChangeBackground(topMenu, BackgroundStyleType.FormNormal);
                ConsoleStyles.ChangeFont(topMenu, FontStyleType.MenuBar);
            }
            catch (System.Exception)
            {
            }
		}
        #endregion
		#region Class Methods

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the designer container is released here; child controls are disposed by the
			// base Form.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ColumnDocumentForm));
            this.documentBrowser = new System.Windows.Forms.WebBrowser();
            this.panel1 = new System.Windows.Forms.Panel();
            this.serialNumber = new ElveZa.ConsoleLabel();
            this.partNumber = new ElveZa.ConsoleLabel();
            this.columnName = new ElveZa.ConsoleLabel();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.serialNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.partNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnName)).BeginInit();
            this.SuspendLayout();
            // 
            // documentBrowser
            // 
            resources.ApplyResources(this.documentBrowser, "documentBrowser");
            this.documentBrowser.Name = "documentBrowser";
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.serialNumber);
            this.panel1.Controls.Add(this.partNumber);
            this.panel1.Controls.Add(this.columnName);
            this.panel1.Name = "panel1";
            // 
            // serialNumber
            // 
            this.serialNumber.BackColor = System.Drawing.Color.White;
            this.serialNumber.ConsoleBackStyle = ElveZa.BackgroundStyleType.FormNormal;
            this.serialNumber.ConsoleFontStyle = ElveZa.FontStyleType.BlackHeader;
            this.serialNumber.DecimalPlaces = -1;
            this.serialNumber.Exclusive = false;
            resources.ApplyResources(this.serialNumber, "serialNumber");
            this.serialNumber.ForeColor = System.Drawing.Color.SlateGray;
            this.serialNumber.Name = "serialNumber";
            this.serialNumber.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Values;
            this.serialNumber.Offline = false;
            this.serialNumber.WordWrap = false;
            // 
            // partNumber
            // 
            this.partNumber.BackColor = System.Drawing.Color.White;
            this.partNumber.ConsoleBackStyle = ElveZa.BackgroundStyleType.FormNormal;
            this.partNumber.ConsoleFontStyle = ElveZa.FontStyleType.BlackHeader;
            this.partNumber.DecimalPlaces = -1;
            this.partNumber.Exclusive = false;
            resources.ApplyResources(this.partNumber, "partNumber");
            this.partNumber.ForeColor = System.Drawing.Color.SlateGray;
            this.partNumber.Name = "partNumber";
            this.partNumber.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Values;
            this.partNumber.Offline = false;
            this.partNumber.WordWrap = false;
            // 
            // columnName
            // 
            this.columnName.BackColor = System.Drawing.Color.White;
            this.columnName.ConsoleBackStyle = ElveZa.BackgroundStyleType.FormNormal;
            this.columnName.ConsoleFontStyle = ElveZa.FontStyleType.BlackHeader;
            this.columnName.DecimalPlaces = -1;
            this.columnName.Exclusive = false;
            resources.ApplyResources(this.columnName, "columnName");
            this.columnName.ForeColor = System.Drawing.Color.SlateGray;
            this.columnName.Name = "columnName";
            this.columnName.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Values;
            this.columnName.Offline = false;
            this.columnName.WordWrap = false;
            // 
            // ColumnDocumentForm
            // 
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.documentBrowser);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ColumnDocumentForm";
            this.Activated += new System.EventHandler(this.ColumnDocumentForm_Activated);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.serialNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.partNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnName)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion

        #region Event Handlers
        /// <summary>
        /// Event handler - column document form activated
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ColumnDocumentForm_Activated(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Nothing in InitializeComponent subscribes this handler to the browser.
        /// </summary>
        private void documentBrowser_DocumentComplete(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
 
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// html document uri
        /// </summary>
        public string Document
        {
            // Write-only; the value must be an absolute URI string, because new Uri throws on a
            // relative or malformed string before any navigation happens.
            set
            {
                document = value;
                Uri url = new Uri(document);
                // Set before Navigate, so script errors in the loaded page raise no dialogs.
                documentBrowser.ScriptErrorsSuppressed = true;
                documentBrowser.Navigate(url);
            }
        }

        /// <summary>
        /// Creates Print, Reset and ReturnHome buttons but attaches handlers here only to Print and
        /// ReturnHome.
        /// </summary>
        public ConsoleToolBar AddToolbar()
        {
            ConsoleToolBar toolbar = new ConsoleToolBar(this.Size,
                new ConsoleToolBar.ToolButton[] { ConsoleToolBar.ToolButton.Print,ConsoleToolBar.ToolButton.Reset, ConsoleToolBar.ToolButton.ReturnHome });
            this.Controls.Add(toolbar);
            toolbar.SetButtonDelegate(ConsoleToolBar.ToolButton.Print, new ConsoleToolBar.ToolButtonDelegate(print_Click));
            toolbar.SetButtonDelegate(ConsoleToolBar.ToolButton.ReturnHome, new ConsoleToolBar.ToolButtonDelegate(Globals.ReturnHome_Click));
            return toolbar;
        }
        /// <summary>
        /// set the header of the document
        /// </summary>
        /// <param name="colName">column name</param>
        /// <param name="pn">part number</param>
        /// <param name="sn">serial number</param>
        public void SetHeader(string colName, string pn, string sn)
        {
            // The prefix resource strings carry the labels, and each value is appended with no
            // separator added.
            columnName.Text = colName;
            partNumber.Text =Resources.GetString("ColumnDocument_PartNumber")  + pn;
            serialNumber.Text = Resources.GetString("ColumnDocument_SerialNumber") + sn;
        }

        /// <summary>
        /// Helper method to update the registry settings
        /// </summary>
        /// <param name="key">The registry key being modified</param>
        /// <param name="valueName">The name of the value being written</param>
        /// <param name="newValue">The value being written</param>
        /// <param name="originalValue">The original value in the registry</param>
        private void UpdateRegistry(RegistryKey key, string valueName, string newValue, ref string originalValue)
        {
			try
			{
				// GetValue returns the passed default when the value is absent. The caller's local
				// therefore keeps its initial default, and that default is what gets restored
				// later.
				originalValue = key.GetValue(valueName, originalValue).ToString();
				key.SetValue(valueName, newValue);
			}
			catch (Exception ex)
			{
				// A failure on one value is logged and skipped, so the remaining values are still
				// written.
				TraceLog.WriteException(ex);
			}
        }

        #endregion

        #region ToolBar Functions

        private void print_Click(object sender, System.EventArgs e)
        {
			//Store the original registry values
			string  footer = "&w&b&d",
					header = "&w&bPage &p of &P",
					margin_bottom = "0.75000",
					margin_left = "0.75000",
					margin_right = "0.75000",
					margin_top = "0.75000";
			// All four margins share this value during printing. For example, margin_bottom read
			// as 0.75000 is set to 0.50000 for the dialog and written back as 0.75000 afterwards.
			string newPrintValue = "0.50000";
			// The WebBrowser control prints with the page setup values stored under this
			// current-user key.
			string keyName = @"Software\Microsoft\Internet Explorer\PageSetup";

			//Open the appropriate registry key
			RegistryKey key = null;
            try
            {
                // Opened writable (true) because the same handle is used both to change the values
                // and to restore them.
                key = Registry.CurrentUser.OpenSubKey(keyName, true);

                //If the key is null, IE may have never been run from this user account
                // in this case create the key so IE will pick up our changes
                if (key == null)
				{
					// CreateSubKey returns a writable key, so the updates below work on a fresh
					// account.
					key = Registry.CurrentUser.CreateSubKey(keyName);
				}

				if (key != null)
				{
					//Set up the print page to suit our needs
					UpdateRegistry(key, "margin_bottom", newPrintValue, ref margin_bottom);
					UpdateRegistry(key, "margin_left", newPrintValue, ref margin_left);
					UpdateRegistry(key, "margin_right", newPrintValue, ref margin_right);
					UpdateRegistry(key, "margin_top", newPrintValue, ref margin_top);
					// The originals are captured through ref here, before the new values are
					// written.
					UpdateRegistry(key, "footer", @"&b&d &t&b&bPage: &p of &P", ref footer);
					UpdateRegistry(key, "header", "&b&w&b", ref header);
				}
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
			}

			try
			{
				// The original values are restored in finally after this call returns, whether or
				// not it throws.
				documentBrowser.ShowPrintDialog();
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
			}

			finally
			{
				//Put the original page setup values back
				if (key != null)
				{
					// The restore pass does not need the replaced values, so they all go into this
					// throwaway variable.
					string previous = "";
					UpdateRegistry(key, "margin_bottom", margin_bottom, ref previous);
					UpdateRegistry(key, "margin_left", margin_left, ref previous);
					UpdateRegistry(key, "margin_right", margin_right, ref previous);
					UpdateRegistry(key, "margin_top", margin_top, ref previous);
					UpdateRegistry(key, "footer", footer, ref previous);
					UpdateRegistry(key, "header", header, ref previous);
				}

				//Close the registry key
                key?.Close();
			}
        }
        #endregion
        #endregion
	}
}
