/*
 * Shows a web document in an embedded browser under a header of column name, part number and
 * serial number, with an LED image, a state caption and a toolbar holding one Print button. The
 * constructor builds the designer controls, records the designer size and adds the toolbar. Each
 * activation restores that size, sets the help topic and sets enableThread; deactivation sends the
 * form to the back and clears it. Setting Document navigates the browser, or hides it when the
 * value is empty or not an absolute URI. Printing overwrites the per-user Internet Explorer
 * page-setup margins, header and footer, shows the browser's print dialog, then writes back the
 * values it read.
 */
namespace ElveZa
{
	using System;
	using System.Windows.Forms;
	using System.ComponentModel;
	using System.Drawing;
	using Microsoft.Win32;

	/// <summary>
	/// The document browser form.
	/// </summary>
	public class CMDocumentForm : ConsoleForm
	{
		private System.Windows.Forms.WebBrowser documentBrowser;
		private System.Windows.Forms.Panel panel1;
		private ElveZa.ConsoleLabel columnName;
		private ElveZa.ConsoleLabel partNumber;
		private ElveZa.ConsoleLabel serialNumber;
		private string document = "";
		public PictureBox eCordLED;
		public ElveZa.ConsoleLabel eCordStateText;
		public ConsoleToolBar toolbar = null;
		public bool enableThread = false;
		private CMEcordForm ecordForm = null;
		private Size dialogSize;

		#region Default Windows Form Designer Code
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="parent">Parent form.</param>
		public CMDocumentForm(CMEcordForm parent)
		{
			// Any exception here is swallowed, so a failure before AddToolbar returns leaves
			// toolbar null instead of stopping construction.
			try
			{
				//
				// Required for Windows Form Designer support.
				//
				InitializeComponent();

				//
				// store the initial size
				//
				dialogSize = this.Size;

				//
				// build a toolbar
				//
				ecordForm = parent;
				// AddToolbar sizes the bar from this.Size, so it must run after
				// InitializeComponent has applied the resource size.
				toolbar = AddToolbar();
				ConsoleStyles.ChangeBackground(this, BackgroundStyleType.Form);
			}
			catch (Exception )
			{
			}
		}

		/// <summary>
		/// Deactivate.
		/// </summary>
		private void ColumnDocumentForm_Deactivate(object sender, EventArgs e)
		{
			//
			// Send it to back
			//
			this.SendToBack();
			// Cleared on every deactivation and set again on activation, so the flag is true only
			// while this form is the active one.
			enableThread = false;
			F1HelpFilter.SetDefaultHelpID();
		}

		/// <summary>
		/// Activate.
		/// </summary>
		private void ColumnDocumentForm_Activated(object sender, EventArgs e)
		{
			//
			// Request a document update
			//
			enableThread = true;
			F1HelpFilter.SetHelpID(this, string.Empty, "/planning_system_maintenance/maintaining_the_column/monitoring_column_use_and_history.htm");
			// Puts back the size captured in the constructor each time the form is activated.
			this.Size = dialogSize;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing)
				{
					if (components != null)
					{
						components.Dispose();
					}
				}
				base.Dispose(disposing);
			}
			catch (Exception )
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ElveZa.CMDocumentForm));
			this.documentBrowser = new System.Windows.Forms.WebBrowser();
			this.panel1 = new System.Windows.Forms.Panel();
			this.serialNumber = new ElveZa.ConsoleLabel();
			this.partNumber = new ElveZa.ConsoleLabel();
			this.columnName = new ElveZa.ConsoleLabel();
			this.eCordLED = new System.Windows.Forms.PictureBox();
			this.eCordStateText = new ElveZa.ConsoleLabel();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.serialNumber)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.partNumber)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.columnName)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.eCordLED)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.eCordStateText)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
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
			this.serialNumber.ConsoleBackStyle = ElveZa.BackgroundStyleType.TextBox;
			this.serialNumber.ConsoleFontStyle = ElveZa.FontStyleType.TextBoxRO;
			this.serialNumber.DecimalPlaces = -1;
			this.serialNumber.Exclusive = false;
			resources.ApplyResources(this.serialNumber, "serialNumber");
			this.serialNumber.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
			this.serialNumber.Name = "serialNumber";
			this.serialNumber.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Native;
			this.serialNumber.Offline = false;
			this.serialNumber.WordWrap = false;
			// 
			// partNumber
			// 
			this.partNumber.BackColor = System.Drawing.Color.White;
			this.partNumber.ConsoleBackStyle = ElveZa.BackgroundStyleType.TextBox;
			this.partNumber.ConsoleFontStyle = ElveZa.FontStyleType.TextBoxRO;
			this.partNumber.DecimalPlaces = -1;
			this.partNumber.Exclusive = false;
			resources.ApplyResources(this.partNumber, "partNumber");
			this.partNumber.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
			this.partNumber.Name = "partNumber";
			this.partNumber.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Native;
			this.partNumber.Offline = false;
			this.partNumber.WordWrap = false;
			// 
			// columnName
			// 
			this.columnName.BackColor = System.Drawing.Color.White;
			this.columnName.ConsoleBackStyle = ElveZa.BackgroundStyleType.TextBox;
			this.columnName.ConsoleFontStyle = ElveZa.FontStyleType.TextBoxRO;
			this.columnName.DecimalPlaces = -1;
			this.columnName.Exclusive = false;
			resources.ApplyResources(this.columnName, "columnName");
			this.columnName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
			this.columnName.Name = "columnName";
			this.columnName.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Native;
			this.columnName.Offline = false;
			this.columnName.WordWrap = false;
			// 
			// eCordLED
			// 
			resources.ApplyResources(this.eCordLED, "eCordLED");
			this.eCordLED.Name = "eCordLED";
			this.eCordLED.TabStop = false;
			// 
			// eCordStateText
			// 
			this.eCordStateText.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
			this.eCordStateText.ConsoleBackStyle = ElveZa.BackgroundStyleType.Form;
			this.eCordStateText.ConsoleFontStyle = ElveZa.FontStyleType.Text;
			this.eCordStateText.DecimalPlaces = -1;
			this.eCordStateText.Exclusive = false;
			resources.ApplyResources(this.eCordStateText, "eCordStateText");
			this.eCordStateText.ForeColor = System.Drawing.Color.Navy;
			this.eCordStateText.Name = "eCordStateText";
			this.eCordStateText.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Native;
			this.eCordStateText.Offline = false;
			this.eCordStateText.WordWrap = false;
			// 
			// CMDocumentForm
			// 
			this.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.eCordLED);
			this.Controls.Add(this.eCordStateText);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.documentBrowser);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Name = "CMDocumentForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Deactivate += new System.EventHandler(this.ColumnDocumentForm_Deactivate);
			this.Activated += new System.EventHandler(this.ColumnDocumentForm_Activated);
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.serialNumber)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.partNumber)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.columnName)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.eCordLED)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.eCordStateText)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#endregion

		private void documentBrowser_DocumentComplete(object sender, System.Windows.Forms.WebBrowserDocumentCompletedEventArgs e)
		{
		}

		/// <summary>
		/// Document name.
		/// </summary>
		public string Document
		{
			set
			{
				document = value;
				// Null or empty hides the browser rather than navigating.
				if (!string.IsNullOrEmpty(document))
				{
					try
					{
						documentBrowser.Visible = true;
						// The Uri constructor throws for a relative or malformed string, which
						// lands in the catch below and hides the browser instead of navigating.
						Uri u = new Uri(document);
						documentBrowser.ScriptErrorsSuppressed = true;
						documentBrowser.Navigate(u);
					}
					catch
					{
						documentBrowser.Visible = false;
					}
				}
				else
					documentBrowser.Visible = false;
			}
		}

		/// <summary>
		/// Add a toolbar for printing.
		/// </summary>
		/// <returns>The toolbar.</returns>
		public ConsoleToolBar AddToolbar()
		{
			//
			// Build a table of tools
			//
			ConsoleToolBar.ToolButton[] tools = new ConsoleToolBar.ToolButton[] {ConsoleToolBar.ToolButton.Print};

			//
			// Create an instance of the taskbar
			//
			ConsoleToolBar bar = new ConsoleToolBar(this.Size, tools);

			//
			// Add it to the dialog
			//
			this.Controls.Add(bar);

			//
			// Set up the delegates
			//
			bar.SetButtonDelegate(ConsoleToolBar.ToolButton.Print, new ConsoleToolBar.ToolButtonDelegate(this.print_Click));
			// The Print button is wired to print_Click.
			return bar;
		}

		/// <summary>
		/// Set the column header.
		/// </summary>
		/// <param name="colName">The column name.</param>
		/// <param name="pn">Part number.</param>
		/// <param name="sn">Serial number.</param>
		public void SetHeader(string colName, string pn, string sn)
		{
			columnName.Text = colName;
			// The resource text is joined directly to the value, so any separator or spacing must
			// be part of the resource string.
			partNumber.Text = Resources.GetString("ColumnDocument_PartNumber") + pn;
			serialNumber.Text = Resources.GetString("ColumnDocument_SerialNumber") + sn; 
		}

		// Registry Update
		private void UpdateRegistry(Microsoft.Win32.RegistryKey key, string valueName, string newValue, ref string originalValue)
		{
			try
			{
				// A missing value makes GetValue return null and ToString throw; the exception is
				// logged, originalValue keeps what it held and SetValue is skipped.
				originalValue = key.GetValue(valueName).ToString();
				key.SetValue(valueName, newValue);
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}

		/// <summary>
		/// Handle the print request.
		/// </summary>
		private void print_Click(object sender, System.EventArgs e)
		{
			// Each is replaced by the value read from the registry before it is changed; a value
			// that cannot be read is left untouched in both passes.
			string footerPreviousValue = "&w&b&d";
			string headerPreviousValue = "&w&bPage &p of &P";
			string topMarginPreviousValue = "0.75000";
			string leftMarginPreviousValue = "0.75000";
			string rightMarginPreviousValue = "0.75000";
			string bottomMarginPreviousValue = "0.75000";

			// These per-user values set the margins, header and footer used when the WebBrowser
			// control prints.
			const string pageSetupKey = "Software\\Microsoft\\Internet Explorer\\PageSetup";
			const string pageFooterValueName = "footer";
			const string pageHeaderValueName = "header";
			const string pageMarginTopValueName = "margin_top";
			const string pageMarginLeftValueName = "margin_left";
			const string pageMarginRightValueName = "margin_right";
			const string pageMarginBottomValueName = "margin_bottom";
			const string pageFooterValue = "&b&d &t&b&bPage: &p of &P";
			const string pageHeaderValue = "&b&w&b";
			// One value for all four margins, replacing whatever the user had set.
			const string pageMarginValue = "0.50000";

			Microsoft.Win32.RegistryKey key = null;
			
			try
			{
				// Modify the page footer and margin settings for a better printout
				key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(pageSetupKey, true);
				// Opened writable; when the key does not exist, it is created.
				if (key == null)
				{
					key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(pageSetupKey);
				}
				if (key != null)
				{
					// Each call first saves the current registry value into its ref variable and
					// then writes the new one.
					UpdateRegistry(key, pageMarginBottomValueName, pageMarginValue, ref bottomMarginPreviousValue);
					UpdateRegistry(key, pageMarginLeftValueName, pageMarginValue, ref leftMarginPreviousValue);
					UpdateRegistry(key, pageMarginRightValueName, pageMarginValue, ref rightMarginPreviousValue);
					UpdateRegistry(key, pageMarginTopValueName, pageMarginValue, ref topMarginPreviousValue);
					UpdateRegistry(key, pageFooterValueName, pageFooterValue, ref footerPreviousValue);
					UpdateRegistry(key, pageHeaderValueName, pageHeaderValue, ref headerPreviousValue);
				}
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
			}

			// The finally runs whether or not the dialog call throws, so the saved settings are
			// always written back to an open key.
			try
			{
				try
				{
					documentBrowser.ShowPrintDialog();
				}
				catch (Exception ex)
				{
					TraceLog.WriteException(ex);
				}
			}
			finally
			{
				if (key != null)
				{
					// The saved value is both the value to write and the ref target; the ref is
					// overwritten with the temporary value read back, which is not used
					// afterwards.
					UpdateRegistry(key, pageMarginBottomValueName, bottomMarginPreviousValue, ref bottomMarginPreviousValue);
					UpdateRegistry(key, pageMarginLeftValueName, leftMarginPreviousValue, ref leftMarginPreviousValue);
					UpdateRegistry(key, pageMarginRightValueName, rightMarginPreviousValue, ref rightMarginPreviousValue);
					UpdateRegistry(key, pageMarginTopValueName, topMarginPreviousValue, ref topMarginPreviousValue);
					UpdateRegistry(key, pageFooterValueName, footerPreviousValue, ref footerPreviousValue);
					UpdateRegistry(key, pageHeaderValueName, headerPreviousValue, ref headerPreviousValue);
					// The key stays open across the dialog and is closed only after the restore.
					key.Close();
				}
			}
		}

		/// <summary>
		/// Set LED data for this ECord form object
		/// </summary>
		/// <param name="text">Text</param>
		/// <param name="img">Image</param>
		/// <param name="enable">Thread state</param>
		public void SetLED(string text, System.Drawing.Bitmap img, bool enable)
		{
			// Only the text and image are applied; the enable argument does not change
			// enableThread.
			eCordStateText.Text = text;
            eCordLED.Image = img;
		}

		/// <summary>
		/// Enables thread status
		/// </summary>
		/// <param name="enable">Enable state</param>
		public void EnableThread(bool enable)
		{
			enableThread = enable;
		}
	}
}
