/*
 * Fetches a health report through IRemoteMS and exposes its readiness, repair function, console
 * text and auto-repair flag as properties. Get clears those fields, asks the remote for an XML
 * string and, when that call succeeds, lets ParseHealth fill them. PreviousRepairFunction is never
 * set here; callers store it so RepeatRepairFunction can compare it with the latest result.
 */
using System.Xml;
using ElveZa.Remote;

namespace ElveZa
{
	public class MSHealthState
	{
        public MSHealthState(IRemoteMS iRemote) 
        {
            iRemoteMS = iRemote;
        }
        
		public bool Ready
		{
			get { return ready; }
			set { ready = value; }
		}
        public string RepairFunction
        {
            get { return repairFunction; }
            set { repairFunction = value; }
        }
        public string PreviousRepairFunction
        {
            get { return previousRepairFunction; }
            set { previousRepairFunction = value; }
        }
        public string ConsoleText
        {
            get { return consoleText; }
            set { consoleText = value; }
        }
        public bool RepeatRepairFunction
        {
            // True when the latest repair function equals the stored previous one, including when
            // both are empty.
            get { return (RepairFunction == PreviousRepairFunction); }
        }
        public bool AutoRepairable
        {
            get { return autoRepairable; }
            set { autoRepairable = value; }
        }
        public bool Get()
        {
            // Resetting first means a failed GetHealth or a report lacking an element leaves
            // defaults, not values from the last call.
            Ready = false;

            RepairFunction = "";
            ConsoleText = "";
            AutoRepairable = false;
            string h = "";
            if (iRemoteMS.GetHealth(ref h))
                ParseHealth(h); 

            // Returns true even when GetHealth fails. Malformed XML makes LoadXml throw out of
            // this method.
            return true;
        }

        private void ParseHealth(string healthReport)
        {
            // Load the XML
            XmlDocument doc = new XmlDocument();
            // With no resolver, external DTDs and entities are not fetched.
            doc.XmlResolver = null;
            doc.LoadXml(healthReport);

            // Get the root node from the extracted document
            XmlNode root = doc.DocumentElement;

            // Loop through and find our children.
            foreach (XmlNode n in root.ChildNodes)
            {
                // Only direct children of the root are read, and names and values match
                // case-sensitively. Unknown elements are skipped, and a repeated element's last
                // value wins.
                if ("Status" == n.Name) 
                {
                    Ready = ("READY" == n.InnerText);
                }
                else if ("ExternalFn" == n.Name) 
                {
                    RepairFunction = n.InnerText;
                }
                else if ("ConsoleText" == n.Name) 
                {
                    ConsoleText = n.InnerText;
                }
                else if ("AutoRepairable" == n.Name) 
                {
                    AutoRepairable = ("TRUE" == n.InnerText);
                }
            }
        }

        private IRemoteMS iRemoteMS;
        private bool ready = false;
        private bool autoRepairable = false;
        // Specify the repair function (will default to no specific fix)
        private string repairFunction = "";
        // Track the repair function specified previously so we can see if repeating
        private string previousRepairFunction = "";
        private string consoleText = "";
	}
}
