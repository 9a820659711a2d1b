/*
 * Turns an XML options document into a command-line string of key=value pairs: machine, then
 * system, then each child of Instruments numbered from 1. For a root holding MachineName m,
 * SystemName s and an Instruments element with children x and y, the result is machine=m system=s
 * 1=x 2=y.
 */
using System;
using System.Xml;

namespace ElveZa
{
	/// <summary>
	/// Summary description for OptionsToCommandLine.
	/// </summary>
	public class OptionsToCommandLine
	{
		public OptionsToCommandLine() {}

		public static string Convert(string options)
		{
			string clo = string.Empty;
			try
			{
				// Construct document from input
				XmlDocument doc = new XmlDocument();
				// With no resolver, external references in the input are not fetched while
				// loading.
				doc.XmlResolver = null;
				doc.LoadXml(options);

				XmlNode name_node = doc.DocumentElement.SelectSingleNode("./MachineName");
				if (name_node != null)
				{
					clo += string.Format("machine={0} ", name_node.InnerText);
				}

				XmlNode sys_node = doc.DocumentElement.SelectSingleNode("./SystemName");
				if (sys_node != null)
				{
					clo += string.Format("system={0}", sys_node.InnerText);
				}

				// Parse instruments if applicable
				XmlNode i_node = doc.DocumentElement.SelectSingleNode("./Instruments");
				if (i_node != null)
				{
					XmlNodeList list = i_node.ChildNodes;
					for (int j = 0; j < list.Count; j++)
					{
						// Construct command line portion
						clo += string.Format(" {0}={1}", j + 1, list.Item(j).InnerText);
					}
				}

			}
			catch (Exception)
			{
				// Any failure discards the partly built string and returns empty.
				clo = string.Empty;
			}

			return clo;
		}
	}
}
