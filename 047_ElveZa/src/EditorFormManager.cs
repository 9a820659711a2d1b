/*
 * Hosts an editor form inside a parent MDI window through the IFormManager contract. The host
 * calls Initialize to store the parent form and its handlers. LoadForms then builds the EditorForm
 * once, and only when Globals.ShowSampleList is set. The navigator node named by TopFormNodeName
 * opens that form through the callback set in RegisterCallbacks or through ShowForm. Initialize
 * must run before LoadForms, which casts the stored parent to IParentForm.
 */
using System;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Docking;
using Crownwood.DotNetMagic.Menus;
using ElveZa.Properties;
using ElveZa.Remote;

namespace ElveZa
{
    class EditorFormManager : IFormManager
    {
        #region Form Data
        private EditorForm instrumentEditorForm = null;
        private bool useLongName = false;
        private IParentForm iParentForm = null;
        /// <summary>
        /// Locked in LoadForms, around the null check and the creation, so concurrent callers build
        /// at most one EditorForm.
        /// </summary>
        private object syncObject = new object();
        private Form parentForm = null;
        private EventHandler showSystem = null;
        private EventHandler showPage = null;
        /// <summary>
        /// Default id, kept only until Initialize stores the host's value.
        /// </summary>
        private string instrumentId = "EditorForm";
        #endregion

        #region IFormManager Members

        public string[] AdditionalForms
        {
            get { return null; }
        }

        public UserControl ControlPanel
        {
            get { return null; }
        }

        public ICounterControl[] CounterControls
        {
            get { return null; }
        }

        public TreeNode GetSubSystemNavigatorNode(string configuration)
        {
            // Any exception while building the node is swallowed, and null is returned, as when
            // the sample list is hidden.
            try
            {
                if (Globals.ShowSampleList)
                {
                    TreeNode instrumentEditorNode = new TreeNode(TopFormNodeName);

                    // The node's Text uses the current culture, but its Name is read under
                    // EnglishResourceContext, the same context RegisterCallbacks uses when it
                    // registers the callback under that name.
                    using (new EnglishResourceContext())
                    {
                        instrumentEditorNode.Name = TopFormNodeName;
                    }

                    return instrumentEditorNode;
                }
            }
            catch (Exception)
            {
            }

            return null;
        }

        public void Initialize(string instId, Form mdiParentForm, EventHandler showSystemHandler, EventHandler showPageHandler)
        {
            parentForm = mdiParentForm;
            showSystem = showSystemHandler;
            showPage = showPageHandler;
            instrumentId = instId;
        }

        public Remote.IInstrumentBase Instrument
        {
            get { return null; }
        }

        public void LoadForms()
        {
            // The parent given to Initialize must implement IParentForm, or this cast throws
            // InvalidCastException before anything is loaded.
            iParentForm = (IParentForm)parentForm;

            lock (syncObject)
            {
                // Later calls keep the existing form. If ShowSampleList is false, no form is
                // created, and ShowInstrumentEditorForm then shows nothing.
                if (instrumentEditorForm == null && Globals.ShowSampleList)
                {
                    // Initialize the EditorForm object
                    this.instrumentEditorForm = new EditorForm(this.parentForm);

                    // Set its parent
                    this.instrumentEditorForm.MdiParent = this.parentForm;
                    this.instrumentEditorForm.Dock = DockStyle.Fill;

                    // Toolbar clicks are passed straight to the host's showSystem handler.
                    instrumentEditorForm.toolbar.ToolButtonClick += showSystem;
                }
            }
        }

        public void RegisterCallbacks(ConsoleTreeView navigatorTree)
        {
            // Register for events
            using (new EnglishResourceContext())
            {
                navigatorTree.SetCallback(TopFormNodeName, new ConsoleTreeView.TreeViewDelegate(ShowInstrumentEditorForm));
            }
        }

        public void SetSystemMenu(MenuControl systemMenu)
        {
        }

        public void SetSystemToolBar(ConsoleToolBar toolBar)
        {
        }

        public void ShowForm(string formName)
        {
            // Matches only the localized navigator label; any other name is ignored.
            if (formName == TopFormNodeName)
                ShowInstrumentEditorForm();
        }

        public UserControl StatusControl
        {
            get { return null; }
        }

        public string TopFormNodeName
        {
            // Read from the Navigator_Methods resource on every call, so it follows the current
            // resource culture.
            get { return ElveZa.Properties.Resources.Navigator_Methods; }
        }

        public void UpdateSystemGui()
        {
        }

        public bool UseLongName
        {
            set { useLongName = value; }
        }

        public bool XmlToText(string xmlIn, out string textOut)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public InstrumentImage Image
        {
            get { return null; }
        }

        public string InstrumentId
        {
            get { return instrumentId; }
        }

        #endregion

        #region private

        private void ShowInstrumentEditorForm()
        {
            // The wait cursor covers only the possible form creation in LoadForms.
            Cursor.Current = Cursors.WaitCursor;

            LoadForms();

            Cursor.Current = Cursors.Default;

            // Verify that the form was able to load properly
            if (instrumentEditorForm != null)
            {
                // Painting of the parent is frozen while the form is shown and brought forward,
                // and released afterwards.
                iParentForm.FreezePainting = true;

                // Display the form with the appropriate UI settings for this instrument
                this.instrumentEditorForm.Show();
                this.instrumentEditorForm.BringToFront();

                iParentForm.FreezePainting = false;

                string val = string.Empty;
                IFormManager item = null;
                // Scans every registered form manager. Each one whose instrument type is "ACQ-FLR"
                // resizes the parent to 885 by 570, if the parent implements IParentFormSize. For
                // example, two such managers simply apply the same size twice.
                for (int count = 0; count < Globals.InstrumentFormList.Keys.Count; ++count)
                {
                    item = (IFormManager)Globals.InstrumentFormList.GetByIndex(count);

                    if (item.Instrument != null)
                    {
                        val = item.Instrument.InstrumentType;

                        if (val == "ACQ-FLR")
                        {
                            IParentFormSize size = iParentForm as IParentFormSize;

                            if(size != null)
                            {
                                size.SetSize(885, 570);
                            }
                        }
                    }
                }
            }
        }

        #endregion
    }
}
