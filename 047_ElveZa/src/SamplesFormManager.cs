using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Menus;
using ElveZa.Remote;

namespace ElveZa
{
    /// <summary>
    /// Summary description for SamplesFormManager.
    /// </summary>
    public class SamplesFormManager : IFormManager
    {
        #region private members

        private SamplesForm instrumentSystemTopForm = null;
        private bool useLongName = false;
        private IParentForm iParentForm = null;
        private object syncObject = new object();
        private Form parentForm = null;
        private EventHandler showSystem = null;
        private EventHandler showPage = null;
        /// <summary>
        /// Replaced by the id given to Initialize.
        /// </summary>
        private string instrumentId = "Samples";

        #endregion
        
        /// <summary>
        /// show the topForm
        /// </summary>
        private void ShowInstrumentSystemTopForm()
        {
            // LoadForms may build the form on the first call, so a wait cursor is shown meanwhile.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            LoadForms();
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

            // Still null when the samples list is off; then nothing is shown.
            if (instrumentSystemTopForm != null)
            {
                // Painting is frozen so Show and BringToFront finish before the parent redraws.
                iParentForm.FreezePainting = true;
                instrumentSystemTopForm.Show();
                instrumentSystemTopForm.BringToFront();
                iParentForm.FreezePainting = false;
            }
        }

        #region IFormManager Members

        /// <summary>
        /// Gets the device specific navigator node
        /// </summary>
        /// <param name="configuration">The current configuration</param>
        /// <returns>The navigator node else null if there is no node for this device</returns>
        public TreeNode GetSubSystemNavigatorNode(string configuration)
        {
            try
            {
                // No node is offered while the samples list is switched off; null means this
                // device adds nothing to the tree.
                if (Globals.ShowSampleList)
                {
                    TreeNode node = new TreeNode(TopFormNodeName);
                    // The name is read under the same EnglishResourceContext as in
                    // RegisterCallbacks, so the node name matches the registered callback key even
                    // when the displayed text is localized.
                    using (new EnglishResourceContext())
                    {
                        node.Name = TopFormNodeName;
                    }
                    return node;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Initialise the form manager
        /// </summary>
        /// <param name="instId">The instrument ID</param>
        /// <param name="mdiParentForm">The MDI parent form</param>
        /// <param name="showSystemHandler">The show system handler</param>
        /// <param name="showPageHandler">The show page handler</param>
        public void Initialize(string instId, Form mdiParentForm, EventHandler showSystemHandler, EventHandler showPageHandler)
        {
            parentForm = mdiParentForm;
            showSystem = showSystemHandler;
            showPage = showPageHandler; 

            instrumentId = instId;
        }

        /// <summary>
        /// Gets the instrument object
        /// </summary>
        /// <value>The instrument object</value>
        public IInstrumentBase Instrument
        {
            get { return null; }
        }

        /// <summary>
        /// Load the dialogs used
        /// </summary>
        public void LoadForms()
        {
            // parentForm must also implement IParentForm, or this cast throws. It is taken from
            // the form passed to Initialize, so Initialize must run first.
            iParentForm = (IParentForm)parentForm;
            // The lock makes sure the form is created at most once.
            lock (syncObject)
            {
                // The form is built on first demand and then reused; switching the list off later
                // does not dispose it.
                if ((instrumentSystemTopForm == null) && Globals.ShowSampleList)
                {
                    instrumentSystemTopForm = new SamplesForm(parentForm);
                    instrumentSystemTopForm.MdiParent = parentForm;
                    instrumentSystemTopForm.Dock = DockStyle.Fill;

                    // Hooked only when the form is created, so the handler is attached once.
                    instrumentSystemTopForm.toolbar.ToolButtonClick +=
                       showSystem;
                }
            }
        }

        /// <summary>
        /// Register for navigator events
        /// </summary>
        /// <param name="navigatorTree">The navigator treeview</param>
        public void RegisterCallbacks(ConsoleTreeView navigatorTree)
        {
            // The key must be read in the same context as node.Name in GetSubSystemNavigatorNode,
            // or the callback will not match the node.
            using (new EnglishResourceContext())
            {
                // Register Console Navigator callbacks
                 navigatorTree.SetCallback(
                    TopFormNodeName, new ConsoleTreeView.TreeViewDelegate(ShowInstrumentSystemTopForm));
           }
        }

        /// <summary>
        /// Called once to request the device to add to the system menu
        /// </summary>
        /// <param name="systemMenu">Menu to be added to</param>
        public void SetSystemMenu(MenuControl systemMenu)
        {
            // Add menu item to options menu
            MenuCommand menuGoldenData =
                new MenuCommand(ElveZa.Properties.Resources.Menu_EnableSampleList);

            // Index 1 is the second top-level menu; this throws if the menu has fewer than two.
            systemMenu.MenuCommands[1].MenuCommands.Add(menuGoldenData);
           menuGoldenData.Click +=
               new EventHandler(EnableSamples_Click);
            menuGoldenData.Update +=
                new EventHandler(EnableSamples_Update);

        }

        protected void EnableSamples_Click(object sender, EventArgs e)
        {
            MenuCommand mi = sender as MenuCommand;
            // The check state is flipped first and then copied to the global, so the navigator is
            // rebuilt with the new setting.
            mi.Checked = !mi.Checked;
            Globals.ShowSampleList = mi.Checked;
            iParentForm.PopulateNavigator();
        }

        protected void EnableSamples_Update(object sender, EventArgs e)
        {
            MenuCommand menuEnableSamples =
                (MenuCommand)sender;
            // Re-read on each update, so the tick follows ShowSampleList even if it changes
            // elsewhere; the item appears only in service mode.
            menuEnableSamples.Checked = Globals.ShowSampleList;
            menuEnableSamples.Visible = Globals.isServiceMode;
        }


        /// <summary>
        /// Called once to request the device to add to the system toolbar
        /// </summary>
        /// <param name="toolBar">Toolbar to be added to</param>
        public void SetSystemToolBar(ConsoleToolBar toolBar)
        {
            // Not used
        }

        /// <summary>
        /// Gets an array of additional form names to be loaded
        /// </summary>
        /// <value>Array of names</value>
        public string[] AdditionalForms
        {
            // Null means no extra forms are loaded.
            get { return null; }
        }

        /// <summary>
        /// Show the requested form
        /// </summary>
        /// <param name="formName">The name of the form to show</param>
        public void ShowForm(string formName)
        {
            // Exact match against the localized node name; any other name is ignored.
            if (formName == TopFormNodeName)ShowInstrumentSystemTopForm();
        }


        /// <summary>
        /// Gets the user control to be added to the tool panel
        /// </summary>
        /// <value>The usercontrol object</value>
        public UserControl ControlPanel
        {
            get { return null; }
        }

        /// <summary>
        /// Gets the status bar control
        /// </summary>
        /// <value>The status bar control</value>
        public UserControl StatusControl
        {
            get { return null; }
        }

        /// <summary>
        /// Gets an array of counter controls
        /// </summary>
        /// <value>Array of ICounterControl objects</value>
        public ICounterControl[] CounterControls
        {
            get { return null; }
        }

        /// <summary>
        /// The top navigator node name for this device
        /// </summary>
        public string TopFormNodeName
        {
            // Read from the resources, so the text follows the current UI culture; callers that
            // need the fixed key read it inside EnglishResourceContext.
            get { return ElveZa.Properties.Resources.Menu_Samples;   }
        }

        /// <summary>
        /// Called when the instrument state changes
        /// </summary>
        public void UpdateSystemGui()
        {
            // Not used
        }

        /// <summary>
        /// Toggle use of full name or short name (where applicable)
        /// </summary>
        public bool UseLongName
        {
            set { useLongName = value; }
        }

        /// <summary>
        /// Called to transform XML (for Firmware peripherals) into
        /// readable text
        /// </summary>
        /// <param name="xmlIn">The input xml string</param>
        /// <param name="textOut">The returned output text string</param>
        /// <returns>True if parsed successfully else false</returns>
        public bool XmlToText(string xmlIn, out string textOut)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion

        #region IConfigurationManager Members

        /// <summary>
        /// The instrument image object
        /// </summary>
        /// <value>The instrument image</value>
        public InstrumentImage Image
        {
            get { return null; }
        }

        /// <summary>
        /// Retreive the instrument id
        /// </summary>
        /// <value>The instrument id</value>
        public string InstrumentId
        {
            get { return instrumentId; }
        }

        #endregion
    }
}
