/*
 * Declares what a form manager exposes to the console. Initialize takes an instrument ID, an MDI
 * parent form, and the handlers for showing the system and a page. The other members load and show
 * forms, build and hook up the navigator tree, and wire the system toolbar and menu. It also
 * exposes its control and status panels, counter controls, instrument, image and ID.
 */
using System.Windows.Forms;
using Crownwood.DotNetMagic.Menus;
using ElveZa.Remote;

namespace ElveZa
{
    public interface IFormManager
    {
        void Initialize(string instrumentId, Form mdiParentForm, 
            System.EventHandler showSystemHandler,
            System.EventHandler showPageHandler);

        void LoadForms();
        void ShowForm(string formName);

        TreeNode GetSubSystemNavigatorNode(string configuration);
        void RegisterCallbacks( ConsoleTreeView navigatorTree );

        string TopFormNodeName { get; }
        bool UseLongName { set; }
        string[] AdditionalForms { get; }

        void SetSystemToolBar(ConsoleToolBar toolBar);
        void SetSystemMenu(MenuControl systemMenu);
        void UpdateSystemGui();
        /// <summary>
        /// Returns a flag together with the converted text. Unlike IConvertXML.XmlToText, the text
        /// comes back through an out parameter.
        /// </summary>
        bool XmlToText(string xmlIn, out string textOut);

        UserControl ControlPanel { get; }
        UserControl StatusControl { get; }
        ICounterControl[] CounterControls { get; }
        IInstrumentBase Instrument { get; }
        InstrumentImage Image { get; }
        string InstrumentId { get; }
    }
}
