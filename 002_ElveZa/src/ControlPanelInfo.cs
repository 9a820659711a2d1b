/*
 * Pairs a message with optional XML; the one-argument constructor leaves Xml null.
 */
namespace ElveZa
{
    class ControlPanelInfo
    {
        public string Msg = null;
        public string Xml = null;

        public ControlPanelInfo(string msg)
        {
            Msg = msg;
            Xml = null;
        }

        public ControlPanelInfo(string msg, string xml)
        {
            Msg = msg;
            Xml = xml;
        }
    }
}
