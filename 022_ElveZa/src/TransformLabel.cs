/*
 * Reads and writes AMTLabel objects as "label" XML elements holding the label's id and position.
 * Restore takes a list of such elements and moves the label to the position of the first one whose
 * id matches its name, splitting the position text at spaces and parsing both numbers with the
 * invariant culture. A label with no match keeps its position.
 */
using System;
using System.Xml;
using System.Drawing;
using System.Globalization;

namespace ElveZa
{
	public class TransformLabel : Northwoods.Go.Xml.GoXmlTransformer
	{
		public TransformLabel()
		{
			TransformerType				= typeof(AMTLabel);
			ElementName					= "label";
		}
		
	    public override void GenerateAttributes(object obj)
	    {
		    base.GenerateAttributes(obj);
		    AMTLabel node				= (AMTLabel)obj;
		    WriteAttrVal("id", node.Name);
		    WriteAttrVal("position", node.Position);
		}


		public override void ConsumeAttributes(object obj)
		{
		    base.ConsumeAttributes(obj);
		    AMTLabel node			= (AMTLabel)obj;
		    // A missing position attribute places the label at (0,0).
		    node.Position			= PointFAttr("position", new PointF(0,0));
		}

		public void Restore(AMTLabel node, XmlNodeList nodes)
		{
		    foreach(XmlNode n in nodes)
			{
				if(n.Attributes["id"].InnerText == node.Name)
				{
					string	xml;
					xml		= n.Attributes["position"].InnerText;
					string[] temp;	temp	= xml.Split(' ');
					float point_X = Convert.ToSingle(temp[0],NumberFormatInfo.InvariantInfo);
					float point_Y = Convert.ToSingle(temp[1],NumberFormatInfo.InvariantInfo);

					node.Position	= new PointF(point_X, point_Y);
					break;
				}
			}
	    }
	}
}
