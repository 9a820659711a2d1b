/*
 * Saves and restores MultiPortNode positions by node name, storing each position without the
 * node's optional offset; Restore adds that offset back. Restore scans raw XML nodes directly
 * instead of going through GoXmlReader. The two List subclasses give named types for node and link
 * collections.
 */
using System;
using System.Globalization;
using System.Drawing;
using System.Xml;
using System.Collections.Generic;
using Northwoods.Go;
using Northwoods.Go.Xml;

namespace ElveZa
{
    public class TransformMultiPortNode : GoXmlTransformer
    {
        public TransformMultiPortNode()
        {
            base.TransformerType = typeof(MultiPortNode);
            this.ElementName = "node";
        }

        public override void GenerateAttributes(object obj)
        {
            base.GenerateAttributes(obj);
            MultiPortNode node = (MultiPortNode)obj;
            base.WriteAttrVal("id", node.Name);
            PointF point = node.Position;
            if (node.offset.HasValue)
            {
                point.X = point.X - node.offset.Value.X;
                point.Y = point.Y - node.offset.Value.Y;
            }
            base.WriteAttrVal("position", point);
        }

        public override void ConsumeAttributes(object obj)
        {
            base.ConsumeAttributes(obj);
            MultiPortNode node = (MultiPortNode)obj;
            // Unlike Restore, this sets the stored position as read, with no offset added.
            node.Position = base.PointFAttr("position", new PointF(0, 0));
        }

        /// <summary>
        /// Takes the first element whose id equals the node's name, parses position as two
        /// invariant-culture numbers split by a space, and adds the offset: "10 20" with offset (5,
        /// 5) puts the node at (15, 25). An element with no id or position attribute throws a
        /// NullReferenceException; with no match, the node stays where it is.
        /// </summary>
        public void Restore(MultiPortNode node, XmlNodeList nodes)
        {
            foreach (XmlNode n in nodes)
            {
                string name = node.Name;
                if (n.Attributes["id"].InnerText == name)
                {
                    string s = n.Attributes["position"].InnerText;
                    string[] strs = s.Split(' ');
                    float x = Convert.ToSingle(strs[0], NumberFormatInfo.InvariantInfo);
                    float y = Convert.ToSingle(strs[1], NumberFormatInfo.InvariantInfo);

                    PointF point = new PointF(x, y);
                    if (node.offset.HasValue)
                    {
                        point.X = point.X + node.offset.Value.X;
                        point.Y = point.Y + node.offset.Value.Y;
                    }
                    node.Position = point;
                    break;
                }
            }
        }
    }

    public class MultiPortNodeList : List<MultiPortNode>
    {
         
    }

    public class ConnectionList : List<AMTLink>
    {

    }
}
