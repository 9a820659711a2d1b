/*
 * Puts a single shared log viewer window into the console's navigator tree and shows it on demand.
 * Initialize stores the parent form and handlers, so it must run before LoadForms or
 * ShowLogViewer. The tree node and its callback are both keyed by TopFormNodeName. LoadForms
 * creates the static LogViewer once as an MDI child. Most other IFormManager members return null
 * or do nothing.
 */
using Crownwood.DotNetMagic.Menus;
using System;
using System.Windows.Forms;
using ElveZa.Remote;

namespace ElveZa
{
    public class LogViewerManager : IFormManager
    {
        private bool useLongName = false;
        /// <summary>
        /// Set only in LoadForms by casting parentForm, so ShowLogViewer relies on LoadForms having
        /// run first.
        /// </summary>
        private IParentForm iParentForm = null;
        private object syncObject = new object();
        private Form parentForm = null;
        private EventHandler showSystem = null;
        private EventHandler showPage = null;
        private string instrumentId = "Log Viewer";

        public LogViewerManager()
        {
        }

        /// <summary>
        /// Null until LoadForms has run on any instance.
        /// </summary>
        public static LogViewer TheLogsForm
        {
            get { return logsForm; }
        }

        #region IFormManager Members

        public void Initialize(string instId, Form mdiParentForm, EventHandler showSystemHandler, EventHandler showPageHandler)
        {
            parentForm = mdiParentForm;
            showSystem = showSystemHandler;
            showPage = showPageHandler;
            instrumentId = instId;
        }

        public void RegisterCallbacks(ConsoleTreeView navigatorTree)
        {
            // The callback key is read under EnglishResourceContext, matching the node Name set in
            // GetSubSystemNavigatorNode; the node's Text is read outside it.
            using (new EnglishResourceContext())
            {
                //Register to a callback which takes no parameters and doesn't return any value.
                navigatorTree.SetCallback(TopFormNodeName, new ConsoleTreeView.TreeViewDelegate(ShowLogViewer));
            }
        }

        public TreeNode GetSubSystemNavigatorNode(string configuration)
        {
            TreeNode defaultLogsNode = new TreeNode(TopFormNodeName);

            using (new EnglishResourceContext())
            {
                defaultLogsNode.Name = TopFormNodeName;
            }
            return defaultLogsNode;
        }

        public void LoadForms()
        {
            iParentForm = (IParentForm)parentForm;

            // The lock and null check create only one LogViewer. Because the field is static, only
            // the first instance to load attaches its parent form and its showSystem handler.
            lock (syncObject)
            {
                if (logsForm == null)
                {
                    logsForm = new LogViewer();
                    logsForm.MdiParent = parentForm;

                    logsForm.Dock = System.Windows.Forms.DockStyle.Fill;

                    logsForm.toolbar.ToolButtonClick += showSystem;

                }
            }

        }

        public string TopFormNodeName
        {
            get { return Resources.GetString("LogsName"); }
        }

        public bool UseLongName { set { useLongName = value; } }

        public void ShowForm(string formName)
        {
            if (formName == TopFormNodeName)
                ShowLogViewer();
        }

        public string[] AdditionalForms { get { return null; } }

        public void SetSystemToolBar(ConsoleToolBar toolBar)
        {
        }

        public void SetSystemMenu(MenuControl systemMenu)
        {
        }

        public void UpdateSystemGui()
        {
        }

        /// <summary>
        /// Always reports failure and leaves textOut empty.
        /// </summary>
        public bool XmlToText(string xmlIn, out string textOut)
        {
            textOut = "";
            return false;
        }

        public UserControl ControlPanel { get { return null; } }

        public UserControl StatusControl { get { return null; } }

        public ElveZa.ICounterControl[] CounterControls
        {
            get { return null; }
        }

        public IInstrumentBase Instrument { get { return null; } }

        public InstrumentImage Image { get { return null; } }

        public string InstrumentId
        {
            get { return instrumentId; }
        }

        #endregion

        private void ShowLogViewer()
        {
            Cursor.Current = Cursors.WaitCursor;

            // This runs on every show, but a form is only built on the first call, so later shows
            // skip the creation work.
            LoadForms();

            Cursor.Current = Cursors.Default;

            if (logsForm != null)
            {
                // Painting is frozen only around Show and BringToFront, then released before the
                // caption is set.
                iParentForm.FreezePainting = true;

                logsForm.Show();
                logsForm.BringToFront();

                iParentForm.FreezePainting = false;

                iParentForm.SetFormCaption(TopFormNodeName);
            }
        }

        /// <summary>
        /// Static, so every LogViewerManager instance shares one viewer.
        /// </summary>
        private static LogViewer logsForm = null;
    }
}
