/*
 * Saves and loads AMTLabel objects as "label" XML elements through the GoDiagrams XML transformer,
 * writing each label's id and position and reading positions back either as attributes or from a
 * list of XML nodes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.Globalization;
using Northwoods.Go;
using Northwoods.Go.Xml;

namespace ElveZa
{
	/// <summary>
	/// Summary description for TransformLabel.
	/// </summary>
	public class TransformLabel : GoXmlTransformer
	{
        public TransformLabel()
            : base()
        {
            this.TransformerType = typeof(AMTLabel);
            this.ElementName = "label";
        }

        public override void GenerateAttributes(object obj)
        {
            base.GenerateAttributes(obj);
            AMTLabel n = (AMTLabel)obj;
            WriteAttrVal("id", n.Name);
            WriteAttrVal("position", n.Position);
        }

        public override void ConsumeAttributes(object obj)
        {
            base.ConsumeAttributes(obj);
            AMTLabel n = (AMTLabel)obj;
            // Only the position is read back; the id is written but not applied here, and a
            // missing position puts the label at (0, 0).
            n.Position = PointFAttr("position", new PointF(0, 0));
        }

        /// <summary>
        /// Moves the label to the first element whose id equals its name; with no match the label
        /// stays put. The position text is two invariant-culture numbers split on a space, so
        /// "120.5 40" gives (120.5, 40).
        /// </summary>
        public void Restore(AMTLabel node, XmlNodeList nodes)
        {
            foreach (XmlNode n in nodes)
                if (n.Attributes["id"].InnerText == node.Name)
                {
                    string pos;
                    string[] pt;
                    float hPos, wPos;
                    pos = n.Attributes["position"].InnerText;
                    pt = pos.Split(' ');
                    hPos = Convert.ToSingle(pt[0], NumberFormatInfo.InvariantInfo);
                    wPos = Convert.ToSingle(pt[1], NumberFormatInfo.InvariantInfo);
                    node.Position = new PointF(hPos, wPos);
                    break;
                }
        }

	}
}
