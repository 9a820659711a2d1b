/*
 * Forwards each member unchanged to iFormManager, exposing its screens, navigator node, menus,
 * toolbar and status controls through this partial class. Nothing is stored or changed on the way,
 * so results, out values and exceptions are those of iFormManager. Every member reads iFormManager
 * at the moment it is called.
 */
using System;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Menus;

namespace ElveZa
{
    /// <summary>
    /// The form manager half of the compatibility startup for older servers: the screens, navigator
    /// nodes and system menus are the owning CM form manager's.
    /// </summary>
    public partial class CMFormManagerCompatibility
    {
        /// <summary>
        /// The four arguments pass through in the same order. The show handlers are handed on, not
        /// subscribed here.
        /// </summary>
        public void Initialize(string instrumentId, Form mdiParentForm, EventHandler showControlPanelHandler, EventHandler showPageHandler)
        {
            iFormManager.Initialize(instrumentId, mdiParentForm, showControlPanelHandler, showPageHandler);
        }

        public void LoadForms() { iFormManager.LoadForms(); }
        public void ShowForm(string formName) { iFormManager.ShowForm(formName); }
        public TreeNode GetSubSystemNavigatorNode(string configuration) { return iFormManager.GetSubSystemNavigatorNode(configuration); }
        public void RegisterCallbacks(ConsoleTreeView navigatorTree) { iFormManager.RegisterCallbacks(navigatorTree); }
        public string TopFormNodeName { get { return iFormManager.TopFormNodeName; } }
        /// <summary>
        /// This property is write-only, so the current value can't be read back through this class.
        /// </summary>
        public bool UseLongName { set { iFormManager.UseLongName = value; } }
        public string[] AdditionalForms { get { return iFormManager.AdditionalForms; } }
        public void SetSystemToolBar(ConsoleToolBar toolBar) { iFormManager.SetSystemToolBar(toolBar); }
        public void SetSystemMenu(MenuControl systemMenu) { iFormManager.SetSystemMenu(systemMenu); }
        public void UpdateSystemGui() { iFormManager.UpdateSystemGui(); }
        public bool XmlToText(string xmlIn, out string textOut) { return iFormManager.XmlToText(xmlIn, out textOut); }
        public UserControl ControlPanel { get { return iFormManager.ControlPanel; } }
        public UserControl StatusControl { get { return iFormManager.StatusControl; } }
        public ICounterControl[] CounterControls { get { return iFormManager.CounterControls; } }
        public InstrumentImage Image { get { return iFormManager.Image; } }
        /// <summary>
        /// The arguments keep their height, width order.
        /// </summary>
        public Panel ControlPanelViewPort(int height, int width) { return iFormManager.ControlPanelViewPort(height, width); }
        public IParameterControl FlowControl { get { return iFormManager.FlowControl; } }
    }
}
