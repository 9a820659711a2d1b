using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using Crownwood.DotNetMagic.Menus;
using System.Windows.Forms;
using System.Xml;

using ElveZa.Remote;

namespace ElveZa
{
	/// <summary>
	/// SOFormManager handles the form initialization, registration of callbacks
	///		and related code 
	/// </summary>
	public class SOFormManager : IFormManager, IDependentInstrument
	{
		private SampleOrganizerTopForm		soTopForm;
		private SOSchematicForm				soSchematicForm;
		private IRemoteSM					iRemoteSM;
		private bool						useLongName;
		private IParentForm					iParentForm;
		private Form						parentForm;
		private EventHandler				showSystem;
		private EventHandler				showPage;
		private object						syncObject			= new object();
		private string						serialNumber		= string.Empty;
		private string						instrumentId		= "SO";
		private InstrumentImage				instrumentImage		= null;
		private string						productName;
		private string						softwareVersion;
		private string						sn;


		/// <summary>
		/// Default constructor
		/// </summary>
		public SOFormManager()
		{
		}


		/// <summary>
		/// Initializes the Form Manager object
		/// </summary>
		/// <param name="instId">The instrument ID.</param>
		/// <param name="mdiParentForm">The parent form instance.</param>
		/// <param name="showSystemHandler">An EventHandler that this class can use when it needs to call another class that cannot reference it directly.</param>
		/// <param name="showPageHandler">An EventHandler that this class can use when it needs to call another class that cannot reference it directly.</param>
		public void Initialize(	string	instId,
								Form	mdiParentForm,
								EventHandler showSystemHandler,
								EventHandler showPageHandler)
		{
			parentForm		= mdiParentForm;
			showSystem		= showSystemHandler;
			showPage		= showPageHandler;			
			instrumentId	= instId;
			
			// The machine name is everything after the first '@'. With no '@', IndexOf gives -1,
			// nothing is removed, and the whole id is used, e.g. "SO" stays "SO".
			int atIndex = instrumentId.IndexOf("@");
			string machineName = instrumentId.Remove(0, atIndex+1);
			iRemoteSM = 
				Globals.GetRemoteInstrument<CachedRemoterFTNAdapter>(machineName) as
				IRemoteSM;	

			// The serial number is everything after the first '#'. A '#' at position 0, or no '#'
			// at all, leaves serialNumber empty.
			int pndIndex= instrumentId.IndexOf("#");	
			if (pndIndex > 0)
			{
				serialNumber = instrumentId.Remove(0, pndIndex+1);
			}
			
		}	//	SOFormManager.Initialize()


		/// <summary>
		/// Registers the navigator callbacks for the forms of this instrument
		/// </summary>
		/// <param name="navigatorTree">The navigator tree.</param>
		public void RegisterCallbacks(ConsoleTreeView navigatorTree)
		{
			// Callback keys are built from English resource strings so they match the node Names
			// that GetSubSystemNavigatorNode sets under the same context, whatever the UI
			// language.
			using (new EnglishResourceContext())
			{
				navigatorTree.SetCallback(TopFormNodeName, new ConsoleTreeView.TreeViewDelegate(ShowSOTopForm));
				navigatorTree.SetCallback(TopFormNodeName + "|" + Resources.GetString("InteractiveDisplayName"), new ConsoleTreeView.TreeViewDelegate(
					ShowSOSchematicForm));
			}
		}	//	SOFormManager.RegisterCallbacks()


		/// <summary>
		/// Returns a subtree of nodes to be placed on the system navigator
		/// </summary>
		/// <param name="configuration">The configuration (not used)</param>
		/// <returns>The top node of the subtree</returns>
		public TreeNode GetSubSystemNavigatorNode(string configuration)
		{
			// This is a trivial level treeview because theres nothing below this item
			string navName = Resources.GetString("InteractiveDisplayName");
			TreeNode treeNode = new TreeNode(navName);
			treeNode.Name = navName;
			TreeNode[] treeNodes = new TreeNode[] { treeNode };
			TreeNode topNode = new TreeNode(TopFormNodeName, treeNodes);

			// Node Text keeps the localized caption, while Name is reassigned in English so it
			// matches the keys passed to SetCallback in RegisterCallbacks.
			using (new EnglishResourceContext())
			{
				treeNode.Name = Resources.GetString("InteractiveDisplayName");
				topNode.Name = TopFormNodeName;
			}

			return topNode;
		}	//	SOFormManager.GetSubSystemNavigatorNode()


		/// <summary>
		/// Loads the forms.
		/// </summary>
		public void LoadForms()
		{
			// Need to cast here so we can call special public members
			iParentForm = (IParentForm)parentForm;

			// The check-and-create below happens under the lock, so each form is built only once
			// and showSystem is attached to each toolbar only once.
			lock(syncObject)
			{
				if (soTopForm == null)
				{
					soTopForm	= new SampleOrganizerTopForm(iRemoteSM);
					soTopForm.MdiParent	= parentForm;

					soTopForm.Dock = DockStyle.Fill;
					soTopForm.toolbar.ToolButtonClick	+= showSystem;
				}
				
				// The schematic form takes the top form as an argument, so it must be created
				// after it.
				if (soSchematicForm == null)
				{
					soSchematicForm	= new SOSchematicForm(iRemoteSM,soTopForm);
					soSchematicForm.MdiParent	= parentForm;

					soSchematicForm.Dock = DockStyle.Fill;
					soSchematicForm.toolbar.ToolButtonClick	+= showSystem;
				}
			}

		}	//	SOFormManager.LoadForms()


		/// <summary>
		/// Gets the form name
		/// </summary>
		public string TopFormNodeName
		{
			get	
			{
				// With the long name, the serial number fills {0} of the SOSerialNumber format.
				// UseLongName should be set before RegisterCallbacks and
				// GetSubSystemNavigatorNode, since they use this name as a key.
				if (useLongName)
				{
					return string.Format(Resources.GetString("SOName")+Resources.GetString("SOSerialNumber"), serialNumber);
				}
				else
				{
					return Resources.GetString("SOName");
				}
			}
		}


		/// <summary>
		/// Sets a flag to indicate that the long name should be used
		/// </summary>
		public bool UseLongName
		{
			set	{ useLongName = value; }
		}


		/// <summary>
		/// Activates the form in the docking container
		/// </summary>
		/// <param name="formName">The name of the form to activate.</param>
		public void ShowForm(string formName)
		{
			
			// The name is compared against the current TopFormNodeName, so it depends on
			// UseLongName as it is now.
			if (formName == TopFormNodeName)
			{
				ShowSOTopForm();
			}
			else if (formName == Resources.GetString("InteractiveDisplayName"))
			{
				ShowSOSchematicForm();
			}

		}	//	SOFormManager.ShowForm()


		/// <summary>
		/// Object to handle additional forms for different SO types.
		/// </summary>
		public string[] AdditionalForms
		{
			get {return null;}
		}

		/// <summary>
		/// Attaches the System toolbar to the main form.
		/// </summary>
		/// <param name="toolBar">the toolbar instance.</param>
		public void SetSystemToolBar(ConsoleToolBar toolBar)
		{
		}


		/// <summary>
		/// Attaches the System menu to the main form.
		/// </summary>
		/// <param name="systemMenu">the systemMenu instance.</param>
		public void SetSystemMenu(MenuControl systemMenu)
		{
		}


		/// <summary>
		/// Updates the Sample Organizer module status image
		/// </summary>
		public void UpdateSystemGui()
		{
			// The first LED is always shown flashing green. The second stays "Red" unless LedState
			// can be read.
			string green = "Green Flashing";
			string red = "Red";

			// Any failure while fetching or parsing the status is swallowed, and the default
			// colours are kept.
			try
			{
				string moduleStatus = iRemoteSM.StatusXml;
				XmlDocument xmlDoc = new XmlDocument();
				// A null resolver stops the parser from fetching external DTDs or entities named
				// in the status XML.
				xmlDoc.XmlResolver = null;
				xmlDoc.LoadXml(moduleStatus);
				red = xmlDoc.DocumentElement["LedState"].InnerText;
			}
			catch {}

			// Nothing is drawn until Image has been read once and has created the image.
			if (instrumentImage != null)
				instrumentImage.UpdateLedStates(new string[]{green, red});
		}


		/// <summary>
		/// Converts a xml data into text format for IFD viewing.
		/// </summary>
		/// <param name="xmlIn">The xml string.</param>
		/// <param name="textOut">The text string.</param>
		/// <returns>A bool which is true if conversion okay, otherwise, false.</returns>
		public bool XmlToText(string xmlIn, out string textOut)
		{
			textOut = "";
			return false;
		}


		/// <summary>
		/// Gets the control panel for this instrument.
		/// </summary>
		public UserControl ControlPanel 
		{ 
			get {return null;}
		}


		/// <summary>
		/// Gets the status control used to watch instrument state parameters.
		/// </summary>
		public UserControl StatusControl
		{ 
			get {return null;}
		}
		
		/// <summary>
		/// Gets the counters control used to display cycle counters and the like.
		/// </summary>
		public ICounterControl[] CounterControls 
		{ 
			get {return null;}
		}


		/// <summary>
		/// Gets the instrument remote object
		/// </summary>
		public IInstrumentBase Instrument 
		{ 
			get {return null;}
		}


		/// <summary>
		/// Gets the instrumentimage 
		/// </summary>
		public InstrumentImage Image
		{
			get
			{
				// The image is created on first access and reused after that. Its module name is,
				// e.g., "PC1_Sample Organizer" for a remote named "PC1".
				if (instrumentImage == null)
					instrumentImage = new SoInstrumentImage(string.Format(@"{0}_Sample Organizer", iRemoteSM.Name));
				return instrumentImage;
			}
		}


		/// <summary>
		/// The instrument Id
		/// </summary>
		public string InstrumentId
		{
			get { return instrumentId; }
		}


		/// <summary>
		/// Returns the product name.
		/// </summary>
		public string ProductName
		{
			get	
			{
				// Each read returns the current TopFormNodeName.
				productName = TopFormNodeName;
				return productName;
			}
			set	
			{
				productName = value;
			}
		}


		/// <summary>
		/// Returns the product serial number
		/// </summary>
		public string SerialNumber
		{
			get	
			{
				sn = "";
				// A null or empty configuration yields "". The configuration is parsed again on
				// every read, and a missing ElevatorSerialNumber element makes the read throw.
				if (!string.IsNullOrEmpty(iRemoteSM.AutosamplerConfig))
				{
					XmlDocument doc = new XmlDocument();
					doc.XmlResolver = null;
					doc.LoadXml(iRemoteSM.AutosamplerConfig);
					XmlNode node = doc.DocumentElement;
					sn = node["ElevatorSerialNumber"].InnerText;
				}
				return sn;
			}
			set	
			{
				sn = value;
			}
		}


		/// <summary>
		/// Returns the product software version.
		/// </summary>
		public string SoftwareVersion
		{
			get	
			{
				softwareVersion = "";
				// A null or empty configuration yields "". A missing ElevatorFirmwareVersion
				// element makes the read throw.
				if (!string.IsNullOrEmpty(iRemoteSM.AutosamplerConfig))
				{
					XmlDocument doc = new XmlDocument();
					doc.XmlResolver = null;
					doc.LoadXml(iRemoteSM.AutosamplerConfig);
					XmlNode node = doc.DocumentElement;
					softwareVersion = node["ElevatorFirmwareVersion"].InnerText;
				}
				return softwareVersion;
			}
			set	
			{
				softwareVersion = value;
			}
		}


		/// <summary>
		/// Shows the Sample Organizer top form
		/// </summary>
		private void ShowSOTopForm() 
		{
			Cursor.Current = Cursors.WaitCursor;

			// LoadForms also assigns iParentForm, which is used below.
			LoadForms();

			Cursor.Current = Cursors.Default;
			#region Sanity Check
			if (soTopForm == null)
			{
				return;
			}
			#endregion

			// Painting is frozen so that Show and BringToFront do not repaint the parent in
			// between.
			iParentForm.FreezePainting = true;

			soTopForm.Show();
			soTopForm.BringToFront();

			iParentForm.FreezePainting = false;

			iParentForm.SetFormCaption(TopFormNodeName);
		}

		/// <summary>
		/// Shows the Sample Organizer schematic form
		/// </summary>
		private void ShowSOSchematicForm() 
		{
			Cursor.Current = Cursors.WaitCursor;

			LoadForms();

			Cursor.Current = Cursors.Default;

			#region Sanity Check
			if (soSchematicForm == null)
			{
				return;
			}
			#endregion

			iParentForm.FreezePainting = true;

			soSchematicForm.Show();
			soSchematicForm.BringToFront();

			iParentForm.FreezePainting = false;

			iParentForm.SetFormCaption(TopFormNodeName + " " + Resources.GetString("InteractiveDisplayName"));
			// Called after the schematic is in front and the caption is set.
			iParentForm.SetSchematicSize();

		}

	}	// SOFormManager
}
