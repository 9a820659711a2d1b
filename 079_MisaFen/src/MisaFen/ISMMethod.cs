/*
 * Parses an instrument method's XML once, in the constructor, into a flow rate and four solvent
 * lines, A to D. Each line is a composition percent and a valve position. Because the class
 * derives from MarshalByRefObject, remoting passes it by reference, while the serializable solvent
 * entries are copied by value.
 */
using System;
using System.Globalization;
using System.Xml;
using ElveZa.Remote;

namespace MisaFen
{
    /// <summary>
    /// The initial flow of an ISM method (IPumpBase3.InitialFlowFromMethod): its first Flow, CompositionA-D and
    /// SolventSelectionValveA-DPosition elements, the names the pump's flow XML uses. Missing elements read as 0.
    /// </summary>
    public class ISMMethod : MarshalByRefObject, IMobilePhase
    {
        private float initialFlowRate;
        private ISolventParameters[] solvent = new ISolventParameters[4];
        private string instrumentId;

        public ISMMethod(string methodXml, string instrumentId)
        {
            this.instrumentId = instrumentId;
            XmlDocument doc = new XmlDocument();
            // With no resolver, external entities and DTDs referenced in the XML are not fetched.
            doc.XmlResolver = null;
            // Null or empty XML leaves the document without a root element, so every value reads 0
            // and all four lines are 0 percent at position 0.
            if (!string.IsNullOrEmpty(methodXml))
                doc.LoadXml(methodXml);
            initialFlowRate = Value(doc, "Flow");
            string[] lines = { "A", "B", "C", "D" };
            for (int i = 0; i < lines.Length; i++)
                solvent[i] = new SolventParameters(Value(doc, "Composition" + lines[i]), (int)Value(doc, "SolventSelectionValve" + lines[i] + "Position"));
        }

        /// <summary>The instrument the method is for.</summary>
        public string InstrumentId
        {
            get { return instrumentId; }
        }

        public float InitialFlowRate
        {
            get { return initialFlowRate; }
            set { initialFlowRate = value; }
        }

        public ISolventParameters[] Solvent
        {
            // Returns the array itself, so a caller that changes an entry changes this object.
            get { return solvent; }
        }

        private static float Value(XmlDocument doc, string name)
        {
            // "//" searches the whole document, and the first element with that name wins wherever
            // it sits.
            XmlNode node = doc.DocumentElement == null ? null : doc.DocumentElement.SelectSingleNode("//" + name);
            float value;
            // Parsing uses the invariant culture, so "0.35" reads as 0.35 on any locale; missing
            // or unparsable text gives 0.
            return node != null && float.TryParse(node.InnerText, NumberStyles.Float, NumberFormatInfo.InvariantInfo, out value) ? value : 0;
        }

        [Serializable]
        private class SolventParameters : ISolventParameters
        {
            private float percent;
            private int position;

            public SolventParameters(float percent, int position)
            {
                this.percent = percent;
                this.position = position;
            }

            public float Percent
            {
                get { return percent; }
                set { percent = value; }
            }

            public int Position
            {
                get { return position; }
                set { position = value; }
            }
        }
    }
}
