/*
 * Reads and writes AMTLink objects as "link" elements holding the id, the position and each stroke
 * point as point0, point1 and so on. Every position and point is made relative by subtracting the
 * link's offset when one is set. ConsumeAttributes loads the points as stored, while Restore finds
 * the element whose id matches the link's name and adds the offset back before SetPoints. Example:
 * with offset (100,50), the point (130,80) is saved as (30,30) and restored as (130,80).
 */
using System;
using System.Xml;
using System.Drawing;
using System.Globalization;

namespace ElveZa
{
	public class TransformLink : Northwoods.Go.Xml.GoXmlTransformer
	{
		public TransformLink()
		{
			TransformerType				= typeof(AMTLink);
			ElementName					= "link";
		}
		
	    public override void GenerateAttributes(object obj)
	    {
		    base.GenerateAttributes(obj);
		    AMTLink link				= (AMTLink)obj;
		    WriteAttrVal("id", link.Name);
			PointF position				= link.Position;
			if(link.offset != null)
			{
				position.X -= link.offset.Value.X;
				position.Y -= link.offset.Value.Y;
			}
			WriteAttrVal("position", position);
			PointF[] arraypoint	= link.CopyPointsArray();
			WriteAttrVal("pointsCount", arraypoint.Length);
			for (int n = 0; n < arraypoint.Length; n++)
			{
				position	= arraypoint[n];
				if(link.offset != null)
				{
					position.X -= link.offset.Value.X;
					position.Y -= link.offset.Value.Y;
				}
				WriteAttrVal("point" + n, position);
			}
		}


		public override void ConsumeAttributes(object obj)
		{
		    base.ConsumeAttributes(obj);
		    AMTLink link				= (AMTLink)obj;
			// A count of zero, or no count at all, leaves the link's existing points unchanged; a
			// missing point attribute reads as (0,0).
			int count					= Int32Attr("pointsCount", 0);
			if(count > 0 )
			{
				PointF[] points			= new PointF[count];
				for(int i = 0; i < count; i++)
					points[i]			= PointFAttr("point" + i, new PointF(0, 0));
				link.SetPoints(points);
			}
		}

		private PointF OffsetPosition(Nullable<PointF> offset, float X, float Y)
		{
			PointF p				= new PointF(X, Y);
			if(offset != null)
			{
				p.X					+= offset.Value.X;
				p.Y					+= offset.Value.Y;
			}
			
			return p;
		}

		public void Restore(AMTLink link, XmlNodeList links)
		{
			foreach(XmlNode n in links)
			{
				if(n.Attributes["id"].InnerText == link.Name)
				{
					string	xml;
					int		count = Convert.ToInt32(n.Attributes["pointsCount"].InnerText);
					if(count > 0)
					{
						PointF[] points		= new PointF[count];
						for(int i = 0; i < count; i++)
						{
							string point	= "point" + i;
							xml				= n.Attributes[point].InnerText;
							string[] temp;	temp	= xml.Split(' ');
							float point_X = Convert.ToSingle(temp[0],NumberFormatInfo.InvariantInfo);
							float point_Y = Convert.ToSingle(temp[1],NumberFormatInfo.InvariantInfo);
		
							points[i]	= OffsetPosition(link.offset, point_X, point_Y);
						}
						link.SetPoints(points);
					}
					// Only the first element with a matching id is used.
					break;
				}
			}
		}
	}
}
