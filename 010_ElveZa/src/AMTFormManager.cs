/*
 * Creates and shows the two AMT child windows, the main AMT form and its log form, inside an MDI
 * parent window. The host calls Initialize first, storing the parent form, the toolbar handler and
 * the instrument id. LoadForms then creates each window once. Navigator callbacks and ShowForm
 * both go through ShowAMTForm and ShowLog, which load the forms on demand before showing them.
 * Most other members return null, false or do nothing.
 */
using System;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Resources;


using ElveZa.Remote;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Docking;
using Crownwood.DotNetMagic.Forms;
using Crownwood.DotNetMagic.Menus;

namespace ElveZa
{
    public class AMTFormManager : IFormManager, IAMTFormManager
    {
        AMTForm amtForm = null;
        AMTLogForm logForm = null;

        bool useLongName = false;
        IParentForm iParentForm = null;
        object syncObject = new object();

        System.Windows.Forms.Form parentForm = null;
        EventHandler showSystem = null;
        EventHandler showPage = null;

        /// <summary>
        /// Stays "AMT" until Initialize replaces it with the id from the host.
        /// </summary>
        string instrumentId = "AMT";

        public AMTFormManager()
        {
        }

        /// <summary>
        /// Must run before LoadForms, because LoadForms takes the parent form and the toolbar
        /// handler from these fields.
        /// </summary>
        public void Initialize(string instId, System.Windows.Forms.Form mdiParentForm, EventHandler showSystemHandler, EventHandler showPageHandler)
        {
            parentForm = mdiParentForm;
            showSystem = showSystemHandler;
            showPage = showPageHandler;

            instrumentId = instId;
        }
        public void RegisterCallbacks(ConsoleTreeView navigatorTree)
        {
            // The keys here are read inside the same EnglishResourceContext that
            // GetSubSystemNavigatorNode uses to set node Name values, so each callback key matches
            // a node's Name whatever text the node shows. The child key has the form
            // "parent|child".
            using (new EnglishResourceContext())
            {
                navigatorTree.SetCallback(TopFormNodeName, new ConsoleTreeView.TreeViewDelegate(ShowAMTForm));
                navigatorTree.SetCallback(TopFormNodeName + "|" + Resources.GetString("AMTLogForm"), new ConsoleTreeView.TreeViewDelegate(ShowLog));
            }
        }
        // returns a name of "AMT" decorated with sub element names like "AMTLog" for the Instrument Navigator 
        public System.Windows.Forms.TreeNode GetSubSystemNavigatorNode(string configuration)
        {
            // The shown text is read outside the English context, while the Name keys below are
            // set inside it.
            string s = Resources.GetString("AMTLogForm");
            TreeNode sub_node = new TreeNode(s);
            TreeNode[] inst_nodes = new TreeNode[] { sub_node };
            TreeNode inst_node = new TreeNode(TopFormNodeName, inst_nodes);

            using (new EnglishResourceContext())
            {
                sub_node.Name = Resources.GetString("AMTLogForm");
                inst_node.Name = TopFormNodeName;
            }

            return inst_node;
        }

        public void LoadForms()
        {
            // Casts whatever Initialize stored; the Show methods later use this reference to
            // freeze painting and set the caption.
            iParentForm = (IParentForm)parentForm;
            // Locking makes the null check and the creation one step, so concurrent callers create
            // each form at most once and attach showSystem to its toolbar only once.
            lock (syncObject)
            {
                if (amtForm == null)
                {
                    amtForm = new AMTForm(parentForm);
                    amtForm.MdiParent = parentForm;
                    amtForm.Dock = DockStyle.Fill;

                    amtForm.toolbar.ToolButtonClick += showSystem;
                }
                if (logForm == null)
                {
                    logForm = new AMTLogForm(parentForm);
                    logForm.MdiParent = parentForm;
                    logForm.Dock = DockStyle.Fill;
                    logForm.toolbar.ToolButtonClick += showSystem;
                }
            }
        }

        public string TopFormNodeName
        {
            get { return Resources.GetString("AMTName"); }
        }

        public bool UseLongName
        {
            set { useLongName = value; }
        }
        public void ShowForm(string formName)
        {
            // Names other than the AMT form and the log form are ignored.
            if (formName == TopFormNodeName)
                ShowAMTForm();
            else if (formName == Resources.GetString("AMTLogForm"))
                ShowLog();
        }

        /// <summary>
        /// This manager supplies no extra forms, panels, counters, instrument or image; each of
        /// these members returns null.
        /// </summary>
        public string[] AdditionalForms
        {
            get { return null; }
        }

        public void SetSystemToolBar(ConsoleToolBar toolBar)
        {
        }

        public void SetSystemMenu(MenuControl systemMenu)
        {
        }

        /// <summary>
        /// sets the look and feel of the ConsoleControl and related entities
        /// based on the sub-system
        /// </summary>
        public void UpdateSystemGui()
        {
        }

        /// <summary>
        /// Never converts anything: the output is always empty and the result is false.
        /// </summary>
        public bool XmlToText(string xmlIn, out string textOut)
        {
            textOut = "";
            return false;
        }

        /// <summary>
        /// Gets ControlPanel for Instrument Status Form
        /// </summary>
        public UserControl ControlPanel
        {
            get { return null; }
        }
        /// <summary>
        /// Gets Status control for Instrument Status Form
        /// </summary>
        public UserControl StatusControl
        {
            get { return null; }
        }

        public ICounterControl[] CounterControls
        {
            get { return null; }
        }

        public IInstrumentBase Instrument
        {
            get { return null; }
        }

        public InstrumentImage Image
        {
            get { return null; }
        }

        public string InstrumentId
        {
            get
            {
                return instrumentId;
            }
        }

        void ShowAMTForm()
        {
            // The wait cursor covers the first call, which builds the form; later calls find the
            // form already built.
            Cursor.Current = Cursors.WaitCursor;
            LoadForms();
            Cursor.Current = Cursors.Default;
            if (amtForm != null)
            {
                // Freezing the parent around Show and BringToFront makes the switch appear in one
                // repaint. Both windows set the caption to the AMT top name.
                iParentForm.FreezePainting = true;
                amtForm.Show();
                amtForm.BringToFront();
                iParentForm.FreezePainting = false;
                iParentForm.SetFormCaption(TopFormNodeName);
            }
        }
        void ShowLog()
        {
            Cursor.Current = Cursors.WaitCursor;
            LoadForms();
            Cursor.Current = Cursors.Default;
            if (logForm != null)
            {
                iParentForm.FreezePainting = true;
                logForm.Show();
                logForm.BringToFront();
                iParentForm.FreezePainting = false;
                iParentForm.SetFormCaption(TopFormNodeName);
            }
        }

        public void RestartAnimation()
        {
            // Does nothing until LoadForms has created the AMT form.
            if (amtForm != null)
                amtForm.RestartAnimation();
        }

    }
}
