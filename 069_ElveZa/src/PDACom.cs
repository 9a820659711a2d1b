/*
 * Builds the PDA control page's XML skeleton: it names the page, adds crl_State with Text and
 * Error, lsc_Lamp with Selection, crl_ShutterPosition with Text, and a LampOn general-status node,
 * all of which GetControlStatusXml later fills by name.
 */
namespace ElveZa
{
    public partial class PDACom : CorePDACom
    {
        public PDACom()
        {
        }

        // Methods
        protected override void XmlInitialization()
        {
            base.PageRoot["Name"].InnerText = "PDAControl";
            base.PageControlsState.AppendChild(base.XD.CreateElement("crl_State"));
            base.PageControlsState.AppendChild(base.XD.CreateElement("lsc_Lamp"));
            base.PageControlsState.AppendChild(base.XD.CreateElement("crl_ShutterPosition"));
            // Children are appended by looking up their parent by name, so each parent must be
            // added above first.
            base.PageControlsState["crl_State"].AppendChild(base.XD.CreateElement("Text"));
            base.PageControlsState["crl_State"].AppendChild(base.XD.CreateElement("Error"));
            base.PageControlsState["lsc_Lamp"].AppendChild(base.XD.CreateElement("Selection"));
            base.PageControlsState["crl_ShutterPosition"].AppendChild(base.XD.CreateElement("Text"));
            base.PageGeneralStatus.AppendChild(base.XD.CreateElement("LampOn"));
            base.XmlInitialization();
        }
    }
}
