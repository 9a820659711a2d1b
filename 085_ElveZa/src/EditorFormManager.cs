/*
 * Supplies the editor plugin's navigator tree node and its single MDI child editor window through
 * the IFormManager interface. Initialize must run first, because LoadForms casts the stored parent
 * form to IParentForm and creates the editor form lazily under a lock. The navigator node, the
 * tree callback and ShowForm all key on TopFormNodeName. That path ends in
 * ShowInstrumentEditorForm, which loads, shows and raises the form, then resizes the parent when a
 * registered instrument reports type "ACQ-FLR". Many of the other interface members return null or
 * have empty bodies.
 */
using System;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Docking;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Menus;
using System.Threading;

using ElveZa.Remote;
using ElveZa.RunManagement;
using ElveZa.InstrumentDataMemory;
using ElveZa.LogFile;
using ElveZa.I18N;
using ElveZa.InstrumentDataValidation;
using IQInstruments = ElveZa.InstrumentQueue.Instruments;

namespace ElveZa
{
    /// <summary>
    /// Forms Manager for Editor system plugin.
    /// </summary>
    internal class EditorFormManager : IFormManager
    {

        /// <summary>
        /// Built once by LoadForms and reused on later shows; it stays null while
        /// Globals.ShowSampleList is false, and the show path then does nothing.
        /// </summary>
        private EditorForm instrumentEditorForm = null;
        private bool useLongName = false;
        private IParentForm iParentForm = null;
        /// <summary>
        /// Guards LoadForms so that concurrent calls cannot each pass the null check and create two
        /// editor forms.
        /// </summary>
        private object syncObject = new Object();

        /// <summary>
        /// .NET main form window
        /// </summary>
        private Form parentForm = null;

        /// <summary>
        /// Set by Initialize and attached to the editor toolbar's ToolButtonClick in LoadForms.
        /// </summary>
        private EventHandler showSystem = null;

        private EventHandler showPage = null;

        /// <summary>
        /// Holds this default until Initialize stores the caller's id, which InstrumentId then
        /// returns.
        /// </summary>
        private string instrumentId = "EditorForm";

        #region IFormManager Members

        public string[] AdditionalForms
        {
            get
            {
                return null;
            }
        }

        public System.Windows.Forms.UserControl ControlPanel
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

        /// <summary>
        /// Returns one top node when Globals.ShowSampleList is true and null otherwise; an
        /// exception while building the node also yields null.
        /// </summary>
        public TreeNode GetSubSystemNavigatorNode(string configuration)
        {
            try
            {
                if (Globals.ShowSampleList)
                {
                    TreeNode TopNode = new TreeNode(((IFormManager)this).TopFormNodeName);
                    // The name is read again inside EnglishResourceContext, so the node's Name can
                    // differ from its displayed Text; RegisterCallbacks reads the key under the
                    // same context, so the two match.
                    using (new EnglishResourceContext())
                    {
                        TopNode.Name = ((IFormManager)this).TopFormNodeName;
                    }

                    return TopNode;
                }
            }
            catch (Exception )
            {
            }
            return null;
        }

        /// <summary>
        /// Must precede LoadForms and any show request, since those depend on the parent form and
        /// handler stored here.
        /// </summary>
        public void Initialize(string instId, Form mdiParentForm, EventHandler showSystemHandler, EventHandler showPageHandler)
        {
            parentForm = mdiParentForm;
            showSystem = showSystemHandler;
            showPage = showPageHandler;
            instrumentId = instId;
        }

        public IInstrumentBase Instrument
        {
            get
            {
                return null;
            }
        }

        public void LoadForms()
        {
            // Runs on every call and throws InvalidCastException if the parent form does not
            // implement IParentForm.
            iParentForm = (IParentForm)parentForm;
            object syncRoot = this.syncObject;

            Monitor.Enter(syncRoot);
            try
            {
                // Checked inside the lock so that only the first call with ShowSampleList true
                // creates the form.
                if (instrumentEditorForm == null && Globals.ShowSampleList)
                {
                    instrumentEditorForm = new EditorForm(parentForm);
                    instrumentEditorForm.MdiParent = parentForm;
                    instrumentEditorForm.Dock = DockStyle.Fill;
                    // Toolbar button clicks go straight to the host's show-system handler.
                    instrumentEditorForm.toolbar.ToolButtonClick += showSystem;
                }
            }
            finally
            {
                Monitor.Exit(syncRoot);
            }
        }

        public void RegisterCallbacks(ConsoleTreeView navigatorTree)
        {
            using (new EnglishResourceContext())
            {
                // Set callback on nodes
                navigatorTree.SetCallback(((IFormManager)this).TopFormNodeName, new ConsoleTreeView.TreeViewDelegate(ShowInstrumentEditorForm));
            }
        }

        public void SetSystemMenu(Crownwood.DotNetMagic.Menus.MenuControl systemMenu)
        {
        }

        public void SetSystemToolBar(ConsoleToolBar toolBar)
        {
        }

        /// <summary>
        /// Only the top node name is acted on; any other name is ignored.
        /// </summary>
        public void ShowForm(string formName)
        {
            if (formName == ((IFormManager)this).TopFormNodeName)
                ShowInstrumentEditorForm();
        }

        public System.Windows.Forms.UserControl StatusControl
        {
            get
            {
                return null;
            }
        }

        public string TopFormNodeName
        {
            get
            {
                // A localized resource string that serves as both the node text and the lookup key
                // for navigator callbacks.
                return Properties.Resources.Navigator_Methods;
            }
        }

        public void UpdateSystemGui()
        {
        }

        public bool UseLongName
        {
            set
            {
                useLongName = value;
            }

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


        /// <summary>
        /// Called by the navigator callback and by ShowForm.
        /// </summary>
        private void ShowInstrumentEditorForm()
        {
            Cursor.Current = Cursors.WaitCursor;

            (this as IFormManager).LoadForms();

            Cursor.Current = Cursors.Default;

            if (instrumentEditorForm != null)
            {
                // Painting stays frozen while the form is shown and brought to the front, then
                // resumes.
                iParentForm.FreezePainting = true;
                instrumentEditorForm.Show();
                instrumentEditorForm.BringToFront();
                iParentForm.FreezePainting = false;
                
                string instType = string.Empty;
                IFormManager instrumentFormManager = null;
                // Checks every registered form manager and skips those whose Instrument is null.
                // Each "ACQ-FLR" match sets the parent to 885x570 when it implements
                // IParentFormSize, and the loop keeps running after a match.
                for (int i = 0; i < Globals.InstrumentFormList.Keys.Count; i++)
                {
                    instrumentFormManager = (IFormManager)Globals.InstrumentFormList.GetByIndex(i);
                    if (instrumentFormManager.Instrument != null)
                    {
                        instType = instrumentFormManager.Instrument.InstrumentType;
                        if (instType == "ACQ-FLR")
                        {
                            IParentFormSize parentFormSize = iParentForm as IParentFormSize;
                            if (parentFormSize != null)
                            {
                                parentFormSize.SetSize(885, 570);
                            }
                        }
                    }
                }
            }
        }
    }
}
