using System ;
using System.Drawing ;
using System.Globalization ;

using System.Xml ;

using Northwoods.Go ;
using Northwoods.Go.Xml ;
using ElveZa ;

namespace ElveZa
{
	/// <summary>
	/// Writes an AMTFlowModule as a "module" element whose child objects are emitted inside it, so
	/// nodes and links are nested under the module's id and position.
	/// </summary>
	public class TransformModule : GoXmlTransformer
	{
		public TransformModule()
		{
			TransformerType = typeof(AMTFlowModule) ;
			ElementName = "module" ;
			BodyConsumesChildElements = true ;
		}

		public override void GenerateAttributes(Object obj)
		{
			base.GenerateAttributes(obj) ;
			AMTFlowModule mod = (AMTFlowModule) obj ;
			WriteAttrVal("id", mod.Name) ;

			// The saved position is the instrument node's position when the module has one,
			// otherwise the module's own position; the same point becomes the offset given to
			// every child.
			bool foundInstrument = false ;
			PointF? requiredOffset = null ;

			foreach (GoObject o in mod)
			{
				if (o is MultiPortNode)
				{
					MultiPortNode node = (MultiPortNode) o ;
					if (node.Name == AMTFlowModule.NodeNames.Instrument)
					{
						WriteAttrVal("position",  node.Position) ;
						requiredOffset = node.Position ;
						foundInstrument = true ;
						// Only the first node named Instrument counts; later ones are ignored.
						break ;
					}
				}
			}
			
			if (! foundInstrument)
			{
				WriteAttrVal("position", mod.Position) ;
				requiredOffset = mod.Position ;
			}

			// Only MultiPortNode and AMTLink children are written; other children such as images
			// are skipped here.
			foreach (GoObject o in mod)
			{
				// Need to adjust the locations of the ends of all links
				// so that the positions of internal links stay fixed
				// even when the module moves.
				//
				// AMTImage positions do not need to be adjusted
				//
				if (o is MultiPortNode)
				{
					MultiPortNode node = (MultiPortNode) o ;
					// requiredOffset is always set by this point, either by the instrument node or
					// by the fallback above, so Value cannot throw.
					node.offset = requiredOffset.Value ;
					Writer.GenerateObject(o) ;
				}
				else if (o is AMTLink)
				{
					AMTLink link = (AMTLink) o ;
					link.offset = requiredOffset.Value ;
					Writer.GenerateObject(o) ;
				}
			}
		}
		public override void ConsumeAttributes(Object obj)
		{
			base.ConsumeAttributes(obj) ;
		}

		/// <summary>
		/// Looks up the element whose id matches the module name and reads "position" as two
		/// space-separated floats, for example "120.5 40" gives X 120.5 and Y 40. If no element
		/// matches, (0,0) is returned and the module is left unmoved.
		/// </summary>
		public PointF Position(AMTFlowModule module, XmlNodeList nodes)
		{
			// Do not assert that module.Position == module.Top/Left

			PointF val = new PointF(0.0F,0.0F) ;
			foreach (XmlNode xn in nodes)
			{
				// An element with no id or position attribute throws a NullReferenceException here
				// or below.
				if (xn.Attributes["id"].InnerText == module.Name)
				{
					string positionString = xn.Attributes["position"].InnerText ;
					string[] intermediate = positionString.Split(' ') ;

					// extract the float parameters using invariant culture
					float valX = Convert.ToSingle(intermediate[0], System.Globalization.NumberFormatInfo.InvariantInfo) ;
					float valY = Convert.ToSingle(intermediate[1], System.Globalization.NumberFormatInfo.InvariantInfo) ;
					val.X = valX ;
					val.Y = valY ;
					module.Position = val ;

					// Do not assert that module.Position == module.Top/Left

					return val ;
				}
			}
			return val ;
		}

		/// <summary>
		/// Sets Position and then Left/Top from the same point; the two can differ, so both are
		/// applied.
		/// </summary>
		public void Restore(AMTFlowModule module, XmlNodeList nodes)
		{
			PointF val = Position(module, nodes) ;
			module.Left = val.X ;
			module.Top = val.Y ;
		}
	}
}
