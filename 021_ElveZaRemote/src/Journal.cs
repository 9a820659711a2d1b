using System.Xml;

namespace ElveZa.Remote
{
    /// <summary>
    /// Shared pieces of the automation journal: the entry groups and the detail XML of an entry.
    /// </summary>
    public static class Journal
    {
        /// <summary>
        /// The group of a journal entry, stored as its number in the entry's "group" attribute.
        /// The numbers are the journal viewer's icon and filter indexes (0 journal ... 7 alarm);
        /// 7 entries show their raw message, 8 is a separator line.
        /// </summary>
        public enum Group
        {
            General = 0,            // record of automation activity
            Information = 1,
            Debug = 2,              // method received by an instrument module
            Success = 3,            // inspected the method transition, no action necessary
            Warning = 4,            // inspected the method transition, committed to act
            Action = 5,             // ran an automation action
            Error = 6,              // automation error
            InstrumentAlarm = 7,    // instrument error
            SeparatorLine = 8,

            // Other names the parts use for the same groups.
            WaitingToStart = General,
            Normal = General,
            System = General,
            Column = Action,
            AutomationRemoteApplication = Action,
            Temperature = Action,
            Fault = Error,
        }

        /// <summary>
        /// Builds the Detail element of a journal entry:
        /// &lt;Detail&gt;&lt;Params&gt;&lt;Param&gt;..&lt;/Param&gt;&lt;/Params&gt;&lt;Subs&gt;&lt;Sub&gt;..&lt;/Sub&gt;&lt;/Subs&gt;&lt;/Detail&gt;.
        /// The params fill the {0}, {1}, ... of the entry's message; the subs are shown as lines
        /// below it (one sub may be passed as a plain string). A null array leaves its block out.
        /// </summary>
        public static string Detail(string[] parameters, params string[] subs)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement detail = doc.CreateElement("Detail");
            doc.AppendChild(detail);
            AddList(detail, "Params", "Param", parameters);
            AddList(detail, "Subs", "Sub", subs);
            return detail.OuterXml;
        }

        private static void AddList(XmlElement parent, string listName, string itemName, string[] items)
        {
            if (items == null)
                return;
            XmlElement list = parent.OwnerDocument.CreateElement(listName);
            parent.AppendChild(list);
            foreach (string item in items)
            {
                XmlElement e = parent.OwnerDocument.CreateElement(itemName);
                e.InnerText = item ?? string.Empty;
                list.AppendChild(e);
            }
        }
    }
}
