using System.Collections.Generic;
using System.Text;
using System.Xml;

namespace ElveZa
{
    /// <summary>
    /// The column manager's diagnostic values (the server's &lt;DiagnosticData&gt;&lt;Item name=".."&gt;value&lt;/Item&gt;...),
    /// written out as an XML property list for the maintenance report.
    /// </summary>
    public class CoreCMDiagnosticData
    {
        readonly string instName;
        readonly List<KeyValuePair<string, string>> items = new List<KeyValuePair<string, string>>();

        public CoreCMDiagnosticData(string instrumentName)
        {
            instName = instrumentName;
        }

        /// <summary>
        /// Reads the items of the diagnostic XML; false when it is no XML.
        /// </summary>
        public bool Parse(string detailXml)
        {
            XmlDocument doc = new XmlDocument();
            try
            {
                doc.LoadXml(detailXml);
            }
            catch (XmlException)
            {
                return false;
            }
            items.Clear();
            foreach (XmlElement item in doc.DocumentElement.SelectNodes("Item"))
                items.Add(new KeyValuePair<string, string>(item.GetAttribute("name"), item.InnerText));
            return true;
        }

        public string GetXml()
        {
            StringBuilder sb = new StringBuilder();
            using (XmlWriter w = XmlWriter.Create(sb, new XmlWriterSettings { OmitXmlDeclaration = true }))
            {
                w.WriteStartElement("PropertyList");
                w.WriteAttributeString("name", instName);
                foreach (KeyValuePair<string, string> item in items)
                {
                    w.WriteStartElement("Property");
                    w.WriteAttributeString("name", item.Key);
                    w.WriteString(item.Value);
                    w.WriteEndElement();
                }
                w.WriteEndElement();
            }
            return sb.ToString();
        }
    }
}
