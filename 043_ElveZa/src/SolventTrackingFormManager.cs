/*
 * Connects a solvent tracking screen to the console's navigator tree and MDI parent. Initialize
 * must run first, since the parent form and toolbar handler it stores are used by every later
 * call. GetSubSystemNavigatorNode offers a single top-level node when some form in the parent's
 * instrument list implements ISolventTracking, and it sets the shared
 * Globals.ShowSolventTrackingForm flag. RegisterCallbacks maps that node's name to
 * ShowSolventTrackingForm. Showing the screen builds the form lazily through LoadForms, which only
 * creates it once the flag is set.
 */
using System;
using System.Text;
using System.Windows.Forms;

using TreeNode = System.Windows.Forms.TreeNode;
using UserControl = System.Windows.Forms.UserControl;
using Control = System.Windows.Forms.Control;

using VisualHint.SmartPropertyGrid;
using Xceed.FileSystem;
using Xceed.Zip;


using ElveZa.Remote;


namespace ElveZa
{
    /// <summary>
    /// Manager form for Solvent Tracking
    /// </summary>
    public class SolventTrackingFormManager : IFormManager
    {
        /// <summary>
        /// Created at most once, under syncObject, by LoadForms and then reused for every later
        /// show.
        /// </summary>
        private SolventTrackingForm solventTrackingForm = null;
        private bool useLongName = false;
        private IParentForm iParentForm = null;
        /// <summary>
        /// Guards the null check and creation in LoadForms so two concurrent calls cannot both
        /// build the form.
        /// </summary>
        private Object syncObject = new Object();
        private Form parentForm = null;
        private EventHandler showSystem = null;
        private EventHandler showPage = null;
        private string instrumentId = "SolventTrackingForm";

        public SolventTrackingFormManager()
        {
        }

        /// <summary>
        /// Must be called before the other members: mdiParentForm is cast to IParentForm later, and
        /// showSystemHandler is attached to the form's toolbar when the form is built.
        /// </summary>
        public void Initialize(string instId, Form mdiParentForm, EventHandler showSystemHandler, EventHandler showPageHandler)
        {
            parentForm = mdiParentForm;
            showSystem = showSystemHandler;
            showPage = showPageHandler;
            instrumentId = instId;
        }

        public void RegisterCallbacks(ConsoleTreeView navigatorTree)
        {
            // Instrument Navigator for First Level - Selected Instrument 
            using (new EnglishResourceContext())
            {
                // The node name is looked up while an EnglishResourceContext is active, as is the
                // Name given to the node in GetSubSystemNavigatorNode, so the callback key and the
                // node Name come from the same lookup.
                navigatorTree.SetCallback(TopFormNodeName, new ConsoleTreeView.TreeViewDelegate(ShowSolventTrackingForm));
            }
        }

        public TreeNode GetSubSystemNavigatorNode(string configuration)
        {
            try
            {
                // Once the global flag is set, by this call or elsewhere, later calls return null
                // for as long as it stays true.
                if (!Globals.ShowSolventTrackingForm)
                {
                    iParentForm = (IParentForm)parentForm;
                    // Stops at the first instrument form that implements ISolventTracking; if none
                    // does, the flag stays false and null is returned.
                    for (int i = 0; i < iParentForm.InstrumentFormList.Count; i++)
                    {
                        ISolventTracking form = iParentForm.InstrumentFormList.GetByIndex(i) as ISolventTracking;
                        if (form != null)
                        {
                            // Setting this shared flag both suppresses further nodes and lets
                            // LoadForms create the form.
                            Globals.ShowSolventTrackingForm = true;
                            // Create parent level of the navigator node (Instrument Navigator for First Level - Selected Instrument)
                            TreeNode treeNode = new TreeNode(TopFormNodeName);
                            using (new EnglishResourceContext())
                            {
                                treeNode.Name = TopFormNodeName;
                            }
                            return treeNode;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            // Any exception, such as a parent form that is null or does not implement IParentForm,
            // ends here and yields null, meaning no navigator node.
            return null;
        }

        public void LoadForms()
        {
            // Unlike in GetSubSystemNavigatorNode, a failing cast here is not caught; the field is
            // set here so ShowSolventTrackingForm can use it right after this call.
            iParentForm = (IParentForm)parentForm;

            lock (syncObject)
            {
                // Solvent Tracking Form
                if (solventTrackingForm == null && Globals.ShowSolventTrackingForm == true)
                {
                    solventTrackingForm = new SolventTrackingForm(parentForm);
                    solventTrackingForm.MdiParent = parentForm;
                    solventTrackingForm.Dock = DockStyle.Fill;
                    // Toolbar clicks on the form go to the showSystem handler given to Initialize;
                    // this is wired once, because the block only runs while the form is still
                    // null.
                    solventTrackingForm.toolbar.ToolButtonClick += showSystem;
                }
            }
        }

        public string TopFormNodeName
        {
            get
            {
                return Resources.GetString("SolventTrackingName");
            }
        }

        public bool UseLongName
        {
            set
            {
                useLongName = value;
            }
        }

        public void ShowForm(string formName)
        {
            // Compared with the name looked up here, outside the EnglishResourceContext used when
            // registering the callback.
            if (formName == TopFormNodeName)
                ShowSolventTrackingForm();
        }

        public string[] AdditionalForms
        {
            get
            {
                return null;
            }
        }

        public void SetSystemToolBar(ConsoleToolBar toolBar)
        {
            // Set the systems toolbar
        }

        public void SetSystemMenu(Crownwood.DotNetMagic.Menus.MenuControl systemMenu)
        {
            // Set the system menu
        }

        public void UpdateSystemGui()
        {
            // Update the systems GUI
        }

        public bool XmlToText(string xmlIn, out string textOut)
        {
            textOut = "";
            return false;
        }

        public UserControl ControlPanel
        {
            get
            {
                return null;
            }
        }

        public UserControl StatusControl
        {
            get
            {
                return null;
            }
        }

        public ICounterControl[] CounterControls
        {
            get
            {
                return null;
            }
        }

        public IInstrumentBase Instrument
        {
            get
            {
                return null;
            }
        }

        public InstrumentImage Image
        {
            get
            {
                return null;
            }
        }

        public string InstrumentId
        {
            get
            {
                return instrumentId;
            }
        }

        private void ShowSolventTrackingForm()
        {
            // The wait cursor covers the possibly slow first creation of the form in LoadForms.
            Cursor.Current = Cursors.WaitCursor;

            LoadForms();

            Cursor.Current = Cursors.Default;

            // Stays null when the shared flag was never set, in which case nothing is shown.
            if (solventTrackingForm != null)
            {
                // Painting is frozen around Show and BringToFront and released before the caption
                // is set.
                iParentForm.FreezePainting = true;

                solventTrackingForm.Show();

                solventTrackingForm.BringToFront();

                iParentForm.FreezePainting = false;

                ((IParentForm)parentForm).SetFormCaption(TopFormNodeName);
            }
        }
    }
}
