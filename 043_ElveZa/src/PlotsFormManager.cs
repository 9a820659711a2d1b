using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Timers;
using System.Text;
using System.Resources;
using System.Xml.Xsl;

using Talrelor.Controls;
using Crownwood.DotNetMagic.Controls;
using DotNetMagicLocal.Win.Controls;
using DotNetMagic = Crownwood.DotNetMagic;
using Xceed.Zip;

namespace ElveZa
{
	/// <summary>
    /// Manages the forms for the Plot Sytem
	/// </summary>
    public class PlotsFormManager : IFormManager
	{
		#region Private Data

        private PlotsForm plotsForm = null;
		private bool useLongName = false;
        private IParentForm iParentForm = null;
        /// <summary>
        /// Guards the one-time creation of plotsForm in LoadForms.
        /// </summary>
        private object syncObject = new object();
        private System.Windows.Forms.Form parentForm = null;
        private System.EventHandler showSystem = null;
        private System.EventHandler showPage = null;
        private string instrumentId = "Plots";

		#endregion //Private Data

		#region Construction

		public PlotsFormManager()
		{
		}

		#endregion //Construction

        #region Public Methods

        /// <summary>
        /// This method is called from LoadModule and will receive references to the MainForm object and the event
        /// gethandlers for the ShowSystem and ShowPage menu items
        /// </summary>
        /// <param name="mainForm"></param>
        /// <param name="showSystemHandler"></param>
        /// <param name="showPageHandler"></param>
        public void Initialize(string instId, System.Windows.Forms.Form mdiParentForm, System.EventHandler showSystemHandler, System.EventHandler showPageHandler)
        {
            parentForm = mdiParentForm;
            this.showSystem = showSystemHandler;
            this.showPage = showPageHandler;

            // Replaces the default "Plots" identifier.
            instrumentId = instId;
        }

        public void RegisterCallbacks(ConsoleTreeView navigatorTree)
        {
            // The callback key is resolved inside EnglishResourceContext, the same context used
            // for the node's Name below, so the two match. The node's Text uses the current
            // context.
            using (new EnglishResourceContext())
            {
                navigatorTree.SetCallback(this.TopFormNodeName, new ConsoleTreeView.TreeViewDelegate(this.ShowPlotsForm));
            }
        }

		public System.Windows.Forms.TreeNode GetSubSystemNavigatorNode(string configuration)
		{
			System.Windows.Forms.TreeNode topNode = new System.Windows.Forms.TreeNode(TopFormNodeName);
            using (new EnglishResourceContext())
            {
                topNode.Name = TopFormNodeName;
            }
            
			return topNode;
		}

        /// <summary>
		/// This method gets called immediately after the module is loaded (thereby allowing
		/// constructors of other modules to fire and set up any global state).
		/// </summary>
        public void LoadForms()
        {
            // The parent passed to Initialize must implement IParentForm, or this cast throws.
            // Initialize must run first.
            iParentForm = (IParentForm)parentForm;

            lock (syncObject)
            {
                // The form is created once, and later calls reuse it.
                if (plotsForm == null)
                {
                    plotsForm = new PlotsForm( Globals.s_IRemote );
                    plotsForm.MdiParent = parentForm;
                    plotsForm.Dock = DockStyle.Fill;
                    // Toolbar clicks on the plots form raise the ShowSystem handler given to
                    // Initialize.
                    plotsForm.toolbar.ToolButtonClick += this.showSystem;
                }
            }
        }

		#endregion //Public Methods

		#region Public Properties

		/// <summary>
		/// This property returns the name of the System
		/// </summary>
		public string TopFormNodeName
		{
			get {return Resources.GetString("PlotsName");}
		}

		/// <summary>
		/// This property allows the form Caption to display a Long Name in the case
		/// where the short file name is all the user sees on the Navigator Tree
		/// </summary>
		public bool UseLongName
		{
			set {useLongName = value;}
		}

		#endregion //Public Properties

		#region Public IFormManager Interface

		public void ShowForm(string formName)
		{
			// Only the name matching TopFormNodeName in the current resource context opens the
			// form.
			if (formName == TopFormNodeName)
				ShowPlotsForm();
		}

        public string[] AdditionalForms
        {
            get {return null;}
        }

		/// <summary>
		/// This method supplies a ToolBar to the Manager if it has one, in order to
		/// allow tool buttons and SimpleButton controls on the Page to access the 
		/// ToolBar's ControlCollection in order to add or remove buttons for the
		/// Page being shown.
		/// </summary>
		public void SetSystemToolBar(ConsoleToolBar toolBar)
		{
		}

		public void SetSystemMenu(DotNetMagic.Menus.MenuControl systemMenu)
		{
		}

		public void UpdateSystemGui()
		{
		}

		public bool XmlToText(string xmlIn, out string textOut)
		{
			textOut = "";
			return false;
		}

		public System.Windows.Forms.UserControl ControlPanel
		{
			get {return null;}
		}

		public System.Windows.Forms.UserControl StatusControl
		{
			get {return null;}
		}

		public ICounterControl[] CounterControls
		{
			get {return null;}
		}

		public ElveZa.Remote.IInstrumentBase Instrument
		{
			get {return null;}
		}

		public InstrumentImage Image
		{
			get {return null;}
		}

        /// <summary>
        /// Gets the Instrument Identifier.
        /// </summary>
        /// <value>Instrument Identifier.</value>
        public string InstrumentId
        {
            get { return instrumentId; }
        }

		#endregion //Public IFormManager Interface

		private void ShowPlotsForm()
		{
			// The wait cursor covers the first-time creation of the form.
			Cursor.Current = Cursors.WaitCursor;

			LoadForms();

			Cursor.Current = Cursors.Default;

			if (plotsForm != null)
			{
				// Painting is frozen while the form is shown and raised, then the caption is set.
				iParentForm.FreezePainting = true;
				plotsForm.Show();
				plotsForm.BringToFront();
				iParentForm.FreezePainting = false;
				iParentForm.SetFormCaption(TopFormNodeName);
			}
		}
	}
}
