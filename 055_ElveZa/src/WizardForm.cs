namespace ElveZa
{
	using System;
	using System.Data;
	using System.Drawing;
	using System.Windows.Forms;
	using AeroWizard;

	//---------------------------------------------------------------------------
	// WizardForm
	//---------------------------------------------------------------------------
	public class WizardForm : System.Windows.Forms.Form
	{
		//-----------------------------------------------------------------------
		// Protected data members
		//-----------------------------------------------------------------------
		protected RealtimeThread		realtimeThread;
		/// <summary>
		/// The timer refreshes the UI once a second, while realtimeThread polls the instrument
		/// status.
		/// </summary>
		protected System.Windows.Forms.Timer	timer;

		protected string			previousMainHelpFileName;
		protected string			previousSubHelpFileName;
		protected string			previousHelpTopic;
		protected string			functionName;
		protected string			instrumentName;

		/// <summary>
		/// These are set in Commit or Rollback and cleared once the next page's Enter handler has
		/// run, so OnNavigatingToWizardPage can tell whether Next or Previous brought it there.
		/// </summary>
		protected bool				wizardPageNavigationViaNextButton = false;
		protected bool				wizardPageNavigationViaPreviousButton = false;

		protected WizardPage			mostRecentWizardPage = null;


		//-----------------------------------------------------------------------
		// WizardForm
		//-----------------------------------------------------------------------
		public WizardForm()
		{
			// Exit if we are in design mode.
			if (DesignMode)
				return;

			// Wire up the required events
			this.Load += new System.EventHandler(WizardForm_Load);
			// FormClosing uses realtimeThread and timer, which Load creates; a form that closes
			// before Load has run throws a null reference.
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(WizardForm_FormClosing);
		}


		//-----------------------------------------------------------------------
		// WizardForm_Load
		//-----------------------------------------------------------------------
		protected void WizardForm_Load(object sender, System.EventArgs e)
		{
			// Do nothing if we are in design mode
			if (DesignMode)
				return;

			// Find the WizarControl control
			WizardControl wizardControl = null;
			// Only direct children are searched, so the WizardControl has to sit on the form
			// itself and not inside a panel.
			foreach (Control control in Controls)
			{
				if (control is WizardControl)
				{
					wizardControl = (WizardControl)control;
					break;
				}
			}
			// Every derived form must contain a WizardControl; without one, loading the form
			// fails.
			if (wizardControl == null)
				throw new System.NullReferenceException("WizardControl object not found");

			// Wire up the required events associated with the WizardControl
			wizardControl.Finished += new System.EventHandler(WizardControl_Finished);
			wizardControl.Cancelling += new System.ComponentModel.CancelEventHandler(WizardControl_Cancelling);

			// Wire up the required events associated with the WizardPage
			foreach (WizardPage wizardPage in wizardControl.Pages)
			{
				// Pages added after Load get none of these handlers.
				wizardPage.Enter += new System.EventHandler(WizardPage_Enter);
				wizardPage.Leave += new System.EventHandler(WizardPage_Leave);
				wizardPage.Commit += new System.EventHandler<WizardPageConfirmEventArgs>(WizardPage_Commit);
				wizardPage.Rollback += new System.EventHandler<WizardPageConfirmEventArgs>(WizardPage_Rollback);

			}
            
			// Thread to poll instrument status
			realtimeThread = new RealtimeThread(this);
			// The thread calls OnGetInstrumentStatus for data and then OnProcessInstrumentStatus
			// to show it.
			realtimeThread.RealTimeThreadEvent += new RealtimeThread.RealTimeThreadHandler(RealtimeThread_RealTimeThreadEvent);
			realtimeThread.DisplayStatusDataEvent += new RealtimeThread.DisplayStatusDataHandler(RealtimeThread_DisplayStatusDataEvent);

			// Timer to update the user interface
			timer = new System.Windows.Forms.Timer();
			timer.Interval = 1000; // Default is one second
			timer.Tick += new System.EventHandler(Timer_Tick);


			// Get the previous help file and topic IDs
			F1HelpFilter.GetHelpID(
				ref previousSubHelpFileName,
				ref previousHelpTopic,
				ref previousMainHelpFileName);

			// Let derived class do their stuff
			OnFormOpening();


			// Enable the instrument status thread update
			realtimeThread.EnableUpdates = true;

			// Start the timer
			timer.Enabled = true;
		}


		//-----------------------------------------------------------------------
		// WizardForm_FormClosing
		//-----------------------------------------------------------------------
		protected void WizardForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// Disable the instrument status thread update
			realtimeThread.EnableUpdates = false;

			// Stop the timer
			timer.Enabled = false;

			// Let derived classes do their stuff
			OnFormClosing();

			// Restore previous help file
			F1HelpFilter.SetPreviousHelpID(
				previousSubHelpFileName,
				previousHelpTopic,
				previousMainHelpFileName);
		}
        

		//-----------------------------------------------------------------------
		// WizardControl_Finished
		//-----------------------------------------------------------------------
		protected void WizardControl_Finished(object sender, System.EventArgs e)
		{
			// Let derived classes do their stuff
			OnWizardFinishButtonClicked();
		}


		//-----------------------------------------------------------------------
		// WizardControl_Cancelling
		//-----------------------------------------------------------------------
		protected void WizardControl_Cancelling(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Let derived classes do their stuff
			OnWizardCancelButtonClicked();
		}


		//-----------------------------------------------------------------------
		// WizardPage_Enter
		//-----------------------------------------------------------------------
		protected void WizardPage_Enter(object sender, System.EventArgs e)
		{
			// Let derived class do their stuff
			OnNavigatingToWizardPage((WizardPage)sender);

			// clear the flags
			wizardPageNavigationViaNextButton = false;
			// The flags are cleared only after the derived class has read them in
			// OnNavigatingToWizardPage.
			wizardPageNavigationViaPreviousButton = false;

			// Save the mostRecentWizardPage
			mostRecentWizardPage = (WizardPage)sender;
		}


		//-----------------------------------------------------------------------
		// WizardPage_Leave
		//-----------------------------------------------------------------------
		protected void WizardPage_Leave(object sender, System.EventArgs e)
		{
			// Let derived class do their stuff
			OnNavigatingAwayFromWizardPage((WizardPage)sender);
		}


		//-----------------------------------------------------------------------
		// WizardPage_Commit
		//-----------------------------------------------------------------------
		protected void WizardPage_Commit(object sender,  WizardPageConfirmEventArgs e)
		{
			// Ask the derived class if its okay to move to the next page
			e.Cancel = ! CanNavigateToNextWizardPage((WizardPage)sender);

			// determine whether navigation was via Next button
			if( e.Cancel == false )
				wizardPageNavigationViaNextButton = true;
		}


		//-----------------------------------------------------------------------
		// WizardPage_Rollback
		//-----------------------------------------------------------------------
		protected void WizardPage_Rollback(object sender, WizardPageConfirmEventArgs e)
		{
			// Ask the derived class if its okay to move to the previous page
			e.Cancel = ! CanNavigateToPreviousWizardPage((WizardPage)sender);

			// determine whether navigation was via Previous button
			if( e.Cancel == false )
				wizardPageNavigationViaPreviousButton = true;
		}


		//-----------------------------------------------------------------------
		// RealtimeThread_RealTimeThreadEvent
		//-----------------------------------------------------------------------
		protected void RealtimeThread_RealTimeThreadEvent(out object statusObject)
		{
			// Let derived classes get the status
			OnGetInstrumentStatus(out statusObject);
		}


		//-----------------------------------------------------------------------
		// RealtimeThread_DisplayStatusDataEvent
		//-----------------------------------------------------------------------
		protected void RealtimeThread_DisplayStatusDataEvent(object statusObject)
		{
			// Let derived classes process the status
			OnProcessInstrumentStatus(statusObject);
		}


		//-----------------------------------------------------------------------
		// Timer_Tick
		//-----------------------------------------------------------------------
		protected void Timer_Tick(object sender, System.EventArgs e)
		{
			// Let derived classes update the user interface
			OnUpdateUserInterface();
		}


		//-----------------------------------------------------------------------
		// OnFormOpening
		//-----------------------------------------------------------------------
		protected virtual void OnFormOpening()
		{
			// Function must be overriden by derived class
		}


		//-----------------------------------------------------------------------
		// OnFormClosing
		//-----------------------------------------------------------------------
		protected virtual void OnFormClosing()
		{
			// Function must be overriden by derived class
		}


		//-----------------------------------------------------------------------
		// OnWizardFinishButtonClicked
		//-----------------------------------------------------------------------
		protected virtual void OnWizardFinishButtonClicked()
		{
			// Function must be overriden by derived class
		}


		//-----------------------------------------------------------------------
		// OnWizardCancelButtonClicked
		//-----------------------------------------------------------------------
		protected virtual void OnWizardCancelButtonClicked()
		{
			// Function must be overriden by derived class
		}


		//-----------------------------------------------------------------------
		// OnNavigatingToWizardPage
		//-----------------------------------------------------------------------
		protected virtual void OnNavigatingToWizardPage(WizardPage wizardPage)
		{
			// Function must be overriden by derived class
		}


		//-----------------------------------------------------------------------
		// OnNavigatingAwayFromWizardPage
		//-----------------------------------------------------------------------
		protected virtual void OnNavigatingAwayFromWizardPage(WizardPage wizardPage)
		{
			// Function must be overriden by derived class
		}


		//-----------------------------------------------------------------------
		// CanNavigateToNextWizardPage
		//-----------------------------------------------------------------------
		protected virtual bool CanNavigateToNextWizardPage(WizardPage wizardPage)
		{
			// Function must be overriden by derived class
			return true;
		}


		//-----------------------------------------------------------------------
		// CanNavigateToPreviousWizardPage
		//-----------------------------------------------------------------------
		protected virtual bool CanNavigateToPreviousWizardPage(WizardPage wizardPage)
		{
			// Function must be overriden by derived class
			return true;
		}


		//-----------------------------------------------------------------------
		// OnGetInstrumentStatus
		//-----------------------------------------------------------------------
		protected virtual void OnGetInstrumentStatus(out object statusObject)
		{
			// Function must be overriden by derived class
			statusObject = null;
		}


		//-----------------------------------------------------------------------
		// OnProcessInstrumentStatus
		//-----------------------------------------------------------------------
		protected virtual void OnProcessInstrumentStatus(object statusObject)
		{
			// Function must be overriden by derived class
		}


		//-----------------------------------------------------------------------
		// OnUpdateUserInterface
		//-----------------------------------------------------------------------
		protected virtual void OnUpdateUserInterface()
		{
			// Function must be overriden by derived class
		}

		//-----------------------------------------------------------------------
		// Print
		//-----------------------------------------------------------------------
		protected virtual void Print(string body)
		{
			// Uses functionName as the title; a derived class has to set it.
			Print(functionName, body);
		}


		//-----------------------------------------------------------------------
		// Print
		//-----------------------------------------------------------------------
		protected virtual void Print(string body, Image image)
		{
			Print(functionName, body, image);
		}


		//-----------------------------------------------------------------------
		// Print
		//-----------------------------------------------------------------------
		protected virtual void Print(string title, string body)
		{
			Print(title, body, null);
		}


		//-----------------------------------------------------------------------
		// Print
		//-----------------------------------------------------------------------
		protected virtual void Print(string title, string body, Image image)
		{
			// Create a string for the header
			string header = GetPrintHeader();

			// Create the AcquityPrintDocument class object
			AcquityPrintDocument acquityPrintDocument = new AcquityPrintDocument(title, header);

			// Add body text
			acquityPrintDocument.AddText(body);

			// Add image, if valid
			if (image != null)
			{
				// Add the image
				acquityPrintDocument.AddImage(image, true);
			}

			// Show the print dialog
			PrintDialog printDialog = new PrintDialog();
			// The header is built when Print is called, not when the page is printed.
			printDialog.Document = (System.Drawing.Printing.PrintDocument)acquityPrintDocument;
			DialogResult dialogResult = printDialog.ShowDialog();

			// Check for ok from user
			if (dialogResult == DialogResult.OK)
			{
				// Save the PrinterSettings from the PrintDialog
				((System.Drawing.Printing.PrintDocument)acquityPrintDocument).PrinterSettings = printDialog.PrinterSettings;

				// Print
				acquityPrintDocument.Print();
			}
		}


		//-----------------------------------------------------------------------
		// GetPrintHeader
		//-----------------------------------------------------------------------
		protected string GetPrintHeader()
		{
			// Create a string builder class object
			System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();

			// Get data
			string user = Globals.User;
			// User, system name and instrumentName must not be null, since Length is read on each;
			// empty values leave out their header line.
			string system = Globals.systemStyle.Name;
			string instrument = instrumentName;

			// Add to string builder object
			if (user.Length > 0){
				stringBuilder.AppendFormat(Resources.GetString("DiagBase_User"), user);
			}
			if (system.Length > 0){
				stringBuilder.AppendFormat(Resources.GetString("DiagBase_System"), system);
			}
			if (instrument.Length > 0){
				stringBuilder.AppendFormat(Resources.GetString("DiagBase_Instrument"), instrument);
			}
			// The trailing line break separates the header from the body text.
			stringBuilder.Append("\r\n");

			// Return the result
			return stringBuilder.ToString();
		}
	}
}
