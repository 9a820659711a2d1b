/*
 * Shows a document in an embedded web browser below a header panel with column name, part number
 * and serial number, alongside an LED image, state text and a one-button print toolbar. The owner
 * sets Document to navigate, and calls SetHeader and SetLED to fill the labels. Activation
 * restores the size captured at construction, points F1 help at a column topic and raises
 * enableThread; deactivation sends the form back and clears both. Printing writes margins, header
 * and footer into the per-user Internet Explorer PageSetup registry key, shows the browser print
 * dialog, then writes the earlier values back.
 */
namespace ElveZa
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	using Microsoft.Win32;

	/// <summary>
	/// Display an Instruction for use Document
	/// </summary>
	public class CMDocumentForm : ConsoleForm
	{
		private WebBrowser documentBrowser;
		private Panel panel1;
		private ConsoleLabel columnName;
		private ConsoleLabel partNumber;
		private ConsoleLabel serialNumber;
        public PictureBox eCordLED;
        public ConsoleLabel eCordStateText;

        private System.ComponentModel.Container components = null;

		/// <summary>
		/// Reapplied on each activation so the fixed-border form returns to the size it had when
		/// built.
		/// </summary>
		private System.Drawing.Size dialogSize;
		string document = "";

		public ConsoleToolBar   toolbar = null;

		/// <summary>
		/// Set true on Activated, false on Deactivate, or directly through EnableThread; nothing in
		/// this class reads it.
		/// </summary>
		public bool enableThread = false;
		CMEcordForm ecordForm = null;

		public CMDocumentForm( CMEcordForm parent )
		{
			try
			{
				InitializeComponent();

				// Captured after InitializeComponent and before the toolbar is added.
				dialogSize = this.Size;

				ecordForm = parent;

				
				// A failure in any step here is swallowed, so the constructor still returns a form
				// that may be only partly set up.
				toolbar = AddToolbar();

				ConsoleStyles.ChangeBackground(this, BackgroundStyleType.formBack);

			}
			catch( Exception )
			{
				//	Dont let this exceptiopn propogate
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			try
			{
				if( disposing )
				{
					if(components != null)
					{
						components.Dispose();
					}
				}
				base.Dispose( disposing );
			}
			catch( Exception )
			{
				//	Dont let this exceptiopn propogate
			}
		}

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CMDocumentForm));
            this.documentBrowser = new System.Windows.Forms.WebBrowser();
            this.panel1 = new System.Windows.Forms.Panel();
            this.serialNumber = new ConsoleLabel();
            this.partNumber = new ConsoleLabel();
            this.columnName = new ConsoleLabel();
            this.eCordLED = new System.Windows.Forms.PictureBox();
            this.eCordStateText = new ConsoleLabel();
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
            this.serialNumber.ConsoleBackStyle = BackgroundStyleType.dark;
            this.serialNumber.ConsoleFontStyle = FontStyleType.dark;
            this.serialNumber.DecimalPlaces = -1;
            this.serialNumber.Exclusive = false;
            resources.ApplyResources(this.serialNumber, "serialNumber");
            this.serialNumber.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.serialNumber.Name = "serialNumber";
            this.serialNumber.NumericFormat = ConsoleLabel.NumericFormatEnum.General;
            this.serialNumber.Offline = false;
            this.serialNumber.WordWrap = false;
            // 
            // partNumber
            // 
            this.partNumber.BackColor = System.Drawing.Color.White;
            this.partNumber.ConsoleBackStyle = BackgroundStyleType.dark;
            this.partNumber.ConsoleFontStyle = FontStyleType.dark;
            this.partNumber.DecimalPlaces = -1;
            this.partNumber.Exclusive = false;
            resources.ApplyResources(this.partNumber, "partNumber");
            this.partNumber.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.partNumber.Name = "partNumber";
            this.partNumber.NumericFormat = ConsoleLabel.NumericFormatEnum.General;
            this.partNumber.Offline = false;
            this.partNumber.WordWrap = false;
            // 
            // columnName
            // 
            this.columnName.BackColor = System.Drawing.Color.White;
            this.columnName.ConsoleBackStyle = BackgroundStyleType.dark;
            this.columnName.ConsoleFontStyle = FontStyleType.dark;
            this.columnName.DecimalPlaces = -1;
            this.columnName.Exclusive = false;
            resources.ApplyResources(this.columnName, "columnName");
            this.columnName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.columnName.Name = "columnName";
            this.columnName.NumericFormat = ConsoleLabel.NumericFormatEnum.General;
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
            this.eCordStateText.ConsoleBackStyle = BackgroundStyleType.formBack;
            this.eCordStateText.ConsoleFontStyle = FontStyleType.formTitle;
            this.eCordStateText.DecimalPlaces = -1;
            this.eCordStateText.Exclusive = false;
            resources.ApplyResources(this.eCordStateText, "eCordStateText");
            this.eCordStateText.ForeColor = System.Drawing.Color.Navy;
            this.eCordStateText.Name = "eCordStateText";
            this.eCordStateText.NumericFormat = ConsoleLabel.NumericFormatEnum.General;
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

		// ------- EVENT HANDLERS ------------------------------------

		private void ColumnDocumentForm_Activated( Object sender, System.EventArgs e)
		{
			enableThread = true;

            // Deactivate resets this to the default help ID, so the topic applies only while this
            // form is active.
            F1HelpFilter.SetHelpID( this, string.Empty, "/planning_system_maintenance/maintaining_the_column/monitoring_column_use_and_history.htm");
		
			this.Size = dialogSize;
		}

		private void ColumnDocumentForm_Deactivate(Object sender, System.EventArgs e)
		{
			this.SendToBack();
			enableThread = false;

			F1HelpFilter.SetDefaultHelpID();
		}

		private void documentBrowser_DocumentComplete( object sender, System.Windows.Forms.WebBrowserDocumentCompletedEventArgs e)
		{
		}


		// ------- PROPERTIES ------------------------------------
		public string Document
		{
			set
			{
				document = value;
				// A null or empty value hides the browser instead of navigating.
				if ( !string.IsNullOrEmpty(document) )
				{
					try
					{
						documentBrowser.Visible = true;
						// Uri throws for text it cannot parse as an absolute URI, such as a
						// relative path; the catch then hides the browser.
						Uri uri = new Uri(document);
						documentBrowser.ScriptErrorsSuppressed = true;
						documentBrowser.Navigate( uri );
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

		//-------------------------------------------------------------------

		public ConsoleToolBar AddToolbar()
		{
			// Sized from the form's current size, with only the print button, which is wired to
			// print_Click.
			ConsoleToolBar tb = new ConsoleToolBar( base.Size, new ConsoleToolBar.ToolButton[1] { ConsoleToolBar.ToolButton.print } );
			
			this.Controls.Add(tb);

			tb.SetButtonDelegate(ConsoleToolBar.ToolButton.print, new ConsoleToolBar.ToolButtonDelegate(print_Click));

			return tb;
		}

		public void SetHeader( string colName, string pn, string sn)
		{
			columnName.Text = colName;
			partNumber.Text = Resources.GetString("ColumnDocument_PartNumber") + pn;
			serialNumber.Text = Resources.GetString("ColumnDocument_SerialNumber")+ sn;
		}

		/// <summary>
		/// Copies the existing value into originalValue only when one exists, so an absent value
		/// leaves the caller's default in place, then writes newValue. A registry error is logged
		/// and swallowed, so later calls in the sequence still run.
		/// </summary>
		private void UpdateRegistry( RegistryKey key, string valueName, string newValue, ref string originalValue )
		{
			try
			{
				object currentValue = key.GetValue(valueName);
				if (currentValue != null)
					originalValue = currentValue.ToString();
				key.SetValue(valueName,newValue);
			}
			catch( Exception exc)
			{
				TraceLog.WriteException(exc);
				//	absob exception
			}
		}


		//----------------------------------------------------------------------------
		private void print_Click(object sender, System.EventArgs e)
		{
			//	On the IE pageSetup registry key, make sure that the printed pages
			//	header and footer do not get zapped.

			string header = "&w&b&d";

			string footer = "&w&bPage &p of &P";

			string margin_bottom = "0.75000";
			string margin_left = "0.75000";
			string margin_right = "0.75000";
			string margin_top = "0.75000";
			string margin = "0.50000";
			//	Try to change registry but if fails, print as is
			string ieRegKey = "Software\\Microsoft\\Internet Explorer\\PageSetup";
			// Stays null if the key can neither be opened nor created; then nothing is changed and
			// the finally block skips the restore.
			RegistryKey key = null;
		
			try
			{
				key = Registry.CurrentUser.OpenSubKey(ieRegKey, true);

				// if the sub key wasn't found, then let's create it.
				if ( key == null )
				{
					key = Registry.CurrentUser.CreateSubKey(ieRegKey);
				}
				
				if ( key != null )
				{
					// Each call puts the previous registry value into the ref local. If a value
					// was absent, the local keeps its default from above, and that default is what
					// gets written back afterwards.
					UpdateRegistry(key, "margin_bottom", margin, ref margin_bottom);
					UpdateRegistry(key, "margin_left", margin, ref margin_left);
					UpdateRegistry(key, "margin_right", margin, ref margin_right);
					UpdateRegistry(key, "margin_top", margin, ref margin_top);
					// The footer's earlier value lands in the header local and the header's in the
					// footer local; the restore below uses the same pairing, so each name gets its
					// own value back.
					UpdateRegistry(key, "footer", "&b&d &t&b&bPage: &p of &P", ref header);
					UpdateRegistry(key, "header", "&b&w&b", ref footer);
					
				}
			}
			catch( Exception exc)
			{
				TraceLog.WriteException(exc);
				//	absorb exception
			}
			try
			{
				// Print errors are only logged, so control always reaches the restore.
				try
				{
					//	Default has the print dialog show as a modal!

					documentBrowser.ShowPrintDialog();

				}
				catch( Exception exc)
				{
					TraceLog.WriteException(exc);
					//	Log print failure 
				}
			}
			finally
			{
				// Runs even if printing throws, so the page setup is changed only around the
				// dialog.
				if (key != null)
				{
					UpdateRegistry(key, "margin_bottom", margin_bottom, ref margin_bottom);
					UpdateRegistry(key, "margin_left", margin_left, ref margin_left);
					UpdateRegistry(key, "margin_right", margin_right, ref margin_right);
					UpdateRegistry(key, "margin_top", margin_top, ref margin_top);
					UpdateRegistry(key, "footer", header, ref header);
					UpdateRegistry(key, "header", footer, ref footer);
					key.Close();
				}
			}
		}
		//-----------------------------------------------------------------
		public	void	SetLED( string text, Bitmap img, bool enable)
		{
			eCordStateText.Text = text;
			eCordLED.Image = img;
		}
		//----------------------------------------------------------------------
		public void EnableThread( bool enable )	{	enableThread = enable;}

	} // class End
} // namespace End
