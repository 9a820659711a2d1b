/*
 * Saves and loads AMTLink objects as "link" XML elements. On writing, the link's position and each
 * of its points are stored with the link's offset subtracted, along with a point count. Restore
 * adds the offset back when it reads the points from a list of XML nodes, whereas
 * ConsumeAttributes sets the stored points as they are.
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
    public class TransformLink : GoXmlTransformer
    {
        public TransformLink() : base()
        {
            this.TransformerType = typeof(AMTLink);
            this.ElementName = "link";
        }
        public override void GenerateAttributes(object obj)
        {
            base.GenerateAttributes(obj);
            AMTLink n = (AMTLink)obj;
            WriteAttrVal("id", n.Name);
            PointF position = n.Position;
            // Subtracting the offset stores coordinates relative to it: offset (100, 50) and
            // position (130, 70) are written as (30, 20).
            if(n.offset.HasValue == true)
            {
                position.X -= n.offset.Value.X;
                position.Y -= n.offset.Value.Y;
            }
            WriteAttrVal("position", position);
            // Points are written as point0, point1 and so on, after pointsCount, which both
            // readers use to know how many to fetch.
            PointF[] points = n.CopyPointsArray();
            WriteAttrVal("pointsCount", points.Length);
            for (int i = 0; i < points.Length; i++)
            {
                position = points[i];
                if (n.offset.HasValue == true)
                {
                    position.X -= n.offset.Value.X;
                    position.Y -= n.offset.Value.Y;
                }
                WriteAttrVal(String.Format("point{0}", i), position);
            }
        }

        public override void ConsumeAttributes(object obj)
        {
            base.ConsumeAttributes(obj);
            AMTLink n = (AMTLink)obj;
            int points = Int32Attr("pointsCount", 0);
            // With no pointsCount, or a count of 0, the link keeps its current points.
            if(points > 0)
            {
                PointF[] arr = new PointF[points];
                for (int i = 0; i < points; i++)
                {
                    arr[i] = PointFAttr(String.Format("point{0}", i), new PointF(0, 0));
                }
                n.SetPoints(arr);
            }
        }
        /// <summary>
        /// Adds the offset back, undoing GenerateAttributes: stored (30, 20) with offset (100, 50)
        /// gives (130, 70); with no offset the point is used unchanged.
        /// </summary>
        private PointF OffsetPosition(PointF? offset, Single X, Single Y)
        {
            PointF position = new PointF(X, Y);
            if (offset.HasValue == true)
            {
                position.X += offset.Value.X;
                position.Y += offset.Value.Y;
            }
            return position;
        }

        /// <summary>
        /// Only the first element whose id equals the link's name is used, and it must carry
        /// pointsCount and every pointN attribute up to that count; the stored position attribute
        /// is not read here.
        /// </summary>
        public void Restore(AMTLink link, XmlNodeList links)
        {
            foreach (XmlNode l in links)
                if (l.Attributes["id"].InnerText == link.Name)
                {
                    Int32 points = Convert.ToInt32(l.Attributes["pointsCount"].InnerText);
                    if (points > 0)
                    {
                        PointF[] arr = new PointF[points];
                        string pos;
                        string[] pt;
                        float hPos, wPos;
                        for (int i = 0; i < points; i++)
                        {
                            pos = "point"+i;
                            pos = l.Attributes[pos].InnerText;
                            pt = pos.Split(' ');
                            hPos = Convert.ToSingle(pt[0], NumberFormatInfo.InvariantInfo);
                            wPos = Convert.ToSingle(pt[1], NumberFormatInfo.InvariantInfo);
                            arr[i] = OffsetPosition(link.offset, hPos, wPos);
                        }
                        link.SetPoints(arr);
                     }
                     break;
                 }
        }
        
    }
}
