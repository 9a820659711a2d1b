/*
 * Holds one pump's startup settings as public fields with defaults and converts them to and from a
 * Startup XML element. PrimeLines and PrimeLineNames pair the 24 prime flags with their element
 * names by index. Both ToString and Set walk those two arrays side by side, so the flag order and
 * the name order must stay in step. Set reads every element it finds and keeps the current value
 * for the rest, so it can apply a partial element over existing settings.
 */
using System;
using System.Globalization;
using System.Text;
using System.Xml;

namespace MisaFen
{
    /// <summary>
    /// The ISM pump's system startup parameters: the lines to prime (A1-D6), the seal-wash prime, the prime time in
    /// minutes, and the final flow, composition and solvent selection valve positions applied after priming.
    /// ToString writes them as a Startup element, which Set reads back.
    /// </summary>
    public class ISMStartupParameters
    {
        /// <summary>
        /// By default only A1 is primed, together with the seal wash.
        /// </summary>
        public bool primeA1 = true, primeA2, primeA3, primeA4, primeA5, primeA6;
        public bool primeB1, primeB2, primeB3, primeB4, primeB5, primeB6;
        public bool primeC1, primeC2, primeC3, primeC4, primeC5, primeC6;
        public bool primeD1, primeD2, primeD3, primeD4, primeD5, primeD6;
        public bool primeSealWash = true;
        /// <summary>In minutes.</summary>
        public float primeTime = 1.0f;
        /// <summary>In mL/min.</summary>
        public float finalFlowRate = 0.5f;
        /// <summary>
        /// Defaults to 100% A and 0% for B, C and D.
        /// </summary>
        public float finalPercentA = 100f, finalPercentB, finalPercentC, finalPercentD;
        /// <summary>1-based valve positions; 0 when no valve is fitted.</summary>
        public int solventSelectionValveAPosition = 1, solventSelectionValveBPosition, solventSelectionValveCPosition, solventSelectionValveDPosition;

        /// <summary>The prime flags in the order A1..A6, B1..B6, C1..C6, D1..D6.</summary>
        public bool[] PrimeLines
        {
            get
            {
                // Builds a new array on every read, so changing its elements leaves the fields
                // untouched until the array is assigned back.
                return new bool[] { primeA1, primeA2, primeA3, primeA4, primeA5, primeA6, primeB1, primeB2, primeB3, primeB4, primeB5, primeB6,
                    primeC1, primeC2, primeC3, primeC4, primeC5, primeC6, primeD1, primeD2, primeD3, primeD4, primeD5, primeD6 };
            }
            set
            {
                // Needs at least 24 elements. A shorter array throws part way through, after the
                // earlier fields have already changed.
                primeA1 = value[0]; primeA2 = value[1]; primeA3 = value[2]; primeA4 = value[3]; primeA5 = value[4]; primeA6 = value[5];
                primeB1 = value[6]; primeB2 = value[7]; primeB3 = value[8]; primeB4 = value[9]; primeB5 = value[10]; primeB6 = value[11];
                primeC1 = value[12]; primeC2 = value[13]; primeC3 = value[14]; primeC4 = value[15]; primeC5 = value[16]; primeC6 = value[17];
                primeD1 = value[18]; primeD2 = value[19]; primeD3 = value[20]; primeD4 = value[21]; primeD5 = value[22]; primeD6 = value[23];
            }
        }

        /// <summary>The element names of the prime flags, in PrimeLines order.</summary>
        public static string[] PrimeLineNames
        {
            get
            {
                string[] names = new string[24];
                for (int i = 0; i < 24; i++)
                    names[i] = String.Format("Prime{0}{1}", "ABCD"[i / 6], i % 6 + 1);
                return names;
            }
        }

        /// <summary>
        /// Reads the elements ToString writes; a missing or unreadable element keeps its current value.
        /// </summary>
        public void Set(string xml)
        {
            XmlDocument doc = new XmlDocument();
            // Malformed XML throws here, before any field changes.
            doc.LoadXml(xml);
            XmlElement root = doc.DocumentElement;
            bool[] lines = PrimeLines;
            string[] names = PrimeLineNames;
            for (int i = 0; i < lines.Length; i++)
                lines[i] = Bool(root, names[i], lines[i]);
            // The write-back is needed because PrimeLines returned a copy.
            PrimeLines = lines;
            primeSealWash = Bool(root, "PrimeSealWash", primeSealWash);
            primeTime = Float(root, "PrimeTime", primeTime);
            finalFlowRate = Float(root, "FinalFlowRate", finalFlowRate);
            finalPercentA = Float(root, "FinalCompositionA", finalPercentA);
            finalPercentB = Float(root, "FinalCompositionB", finalPercentB);
            finalPercentC = Float(root, "FinalCompositionC", finalPercentC);
            finalPercentD = Float(root, "FinalCompositionD", finalPercentD);
            // Positions are parsed as floats and then truncated, so "2.9" becomes 2.
            solventSelectionValveAPosition = (int)Float(root, "SolventSelectionValveAPosition", solventSelectionValveAPosition);
            solventSelectionValveBPosition = (int)Float(root, "SolventSelectionValveBPosition", solventSelectionValveBPosition);
            solventSelectionValveCPosition = (int)Float(root, "SolventSelectionValveCPosition", solventSelectionValveCPosition);
            solventSelectionValveDPosition = (int)Float(root, "SolventSelectionValveDPosition", solventSelectionValveDPosition);
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            XmlWriterSettings ws = new XmlWriterSettings();
            // Fragment level without a declaration yields just the Startup element, which LoadXml
            // in Set accepts as a whole document.
            ws.ConformanceLevel = ConformanceLevel.Fragment;
            ws.OmitXmlDeclaration = true;
            XmlWriter w = XmlWriter.Create(sb, ws);
            w.WriteStartElement("Startup");
            bool[] lines = PrimeLines;
            string[] names = PrimeLineNames;
            for (int i = 0; i < lines.Length; i++)
                w.WriteElementString(names[i], lines[i] ? "true" : "false");
            w.WriteElementString("PrimeSealWash", primeSealWash ? "true" : "false");
            // The fixed invariant formats round the stored text. A primeTime of 1 is written
            // "1.00", a flow of 0.12345 is written "0.123", and 33.33% is written "33.3", so Set
            // reads back the rounded values.
            w.WriteElementString("PrimeTime", primeTime.ToString("F2", NumberFormatInfo.InvariantInfo));
            w.WriteElementString("FinalFlowRate", finalFlowRate.ToString("F3", NumberFormatInfo.InvariantInfo));
            w.WriteElementString("FinalCompositionA", finalPercentA.ToString("F1", NumberFormatInfo.InvariantInfo));
            w.WriteElementString("FinalCompositionB", finalPercentB.ToString("F1", NumberFormatInfo.InvariantInfo));
            w.WriteElementString("FinalCompositionC", finalPercentC.ToString("F1", NumberFormatInfo.InvariantInfo));
            w.WriteElementString("FinalCompositionD", finalPercentD.ToString("F1", NumberFormatInfo.InvariantInfo));
            w.WriteElementString("SolventSelectionValveAPosition", solventSelectionValveAPosition.ToString());
            w.WriteElementString("SolventSelectionValveBPosition", solventSelectionValveBPosition.ToString());
            w.WriteElementString("SolventSelectionValveCPosition", solventSelectionValveCPosition.ToString());
            w.WriteElementString("SolventSelectionValveDPosition", solventSelectionValveDPosition.ToString());
            w.WriteEndElement();
            // The writer is never closed, so this Flush is what pushes its buffered output into sb
            // before sb is read.
            w.Flush();
            return sb.ToString();
        }

        private static bool Bool(XmlElement root, string name, bool current)
        {
            XmlElement e = root[name];
            // Only "true", in any letter case, gives true. A present element with any other text,
            // such as "1", gives false instead of keeping current.
            return e == null ? current : string.Equals(e.InnerText, "true", StringComparison.OrdinalIgnoreCase);
        }

        private static float Float(XmlElement root, string name, float current)
        {
            XmlElement e = root[name];
            float value;
            // Unlike Bool, an element whose text does not parse under invariant rules keeps
            // current. For example, "0,5" fails to parse and the old value stays.
            return e != null && float.TryParse(e.InnerText, NumberStyles.Float, NumberFormatInfo.InvariantInfo, out value) ? value : current;
        }
    }
}
