/*
 * Writes an AMTFlowModule as a "module" element whose position is taken from its child node named
 * "instrument", falling back to the module's own position. That same point is stored as the offset
 * on every MultiPortNode and AMTLink child before the child is written, so link points are saved
 * relative to it. Restore finds the module's element by id and places the module at the stored
 * point.
 */
using System;
using System.Xml;
using System.Drawing;
using System.Globalization;

namespace ElveZa
{
	public class TransformModule : Northwoods.Go.Xml.GoXmlTransformer
	{
		public TransformModule()
		{
			TransformerType				= typeof(AMTFlowModule);
			ElementName					= "module";
			BodyConsumesChildElements	= true;
		}
		
	    public override void GenerateAttributes(object obj)
	    {
		    base.GenerateAttributes(obj);
		    AMTFlowModule module		= (AMTFlowModule)obj;
		    WriteAttrVal("id", module.Name);

			// we'll calculate the group position from the instrument child's position 
			bool found			= false;
			PointF? offsetAmount= null;

			// The first child node named "instrument" supplies the position; the search stops
			// there.
			foreach(Northwoods.Go.GoObject o in module)
				if(o is ElveZa.MultiPortNode)
				{
					MultiPortNode n = (ElveZa.MultiPortNode)o;
					if(n.Name == "instrument")
					{
						WriteAttrVal("position", n.Position);
						offsetAmount	= n.Position;
						found			= true;
						break;
					}
				}

			if(!found)
			{
				// this case can't really happen
				WriteAttrVal("position", module.Position);
				offsetAmount	= module.Position;
			}

			foreach(Northwoods.Go.GoObject o in module)
			{
				if(o is ElveZa.MultiPortNode)
				{
					MultiPortNode n	= (ElveZa.MultiPortNode)o;
					n.offset		= offsetAmount;
					Writer.GenerateObject(o);}
				else
				if(o is ElveZa.AMTLink)
				{
					((ElveZa.AMTLink)o).offset = offsetAmount;
					Writer.GenerateObject(o);}
			}
		}

		public override void ConsumeAttributes(object obj)
		{
			base.ConsumeAttributes(obj);
		}

		/// <summary>
		/// Besides returning the stored point, this sets module.Position. With no element matching
		/// the module's name it returns (0,0) and leaves the module where it is.
		/// </summary>
		public PointF Position(AMTFlowModule module, XmlNodeList nodes)
		{
			PointF	result = new PointF(0,0);
		    foreach(XmlNode node in nodes)
			{
				if(node.Attributes["id"].InnerText == module.Name)
				{
					string	xml;
					xml		= node.Attributes["position"].InnerText;
					string[] temp;	temp	= xml.Split(' ');
					float point_X = Convert.ToSingle(temp[0],NumberFormatInfo.InvariantInfo);
					float point_Y = Convert.ToSingle(temp[1],NumberFormatInfo.InvariantInfo);

					//get the position of the node
					result.X = point_X;
					result.Y = point_Y;
		
					// apply to the module before restoring the children, since it has special behavior
					module.Position	= result;
					return result;
				}
			}
			return result;
		}

		public void Restore(AMTFlowModule module, XmlNodeList nodes)
		{
			// Left and Top are then set to the same point, so a module with no matching element
			// ends up at (0,0).
			PointF	position = Position(module, nodes);
			module.Left = position.X;
			module.Top = position.Y;
		}
	}
}
