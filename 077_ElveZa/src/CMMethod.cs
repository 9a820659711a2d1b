/*
 * Wraps a method XML document and reads its selected column and column temperature, using parsing
 * rules chosen by whether the XML holds a Startup element, a SetColumnParameters element, or
 * neither. Matches compares two such methods on those values.
 */
using System;
using System.Xml;
using ElveZa;
using ElveZa.Remote;

namespace ElveZa
{
	class CMMethod
	{
		XmlDocument doc = new XmlDocument();
		bool isStartupXml = false;
		bool isColumnXml = false;		// Column Components / Cmpcolprm methods are different from CY/CMBLNRATIO/STARTUP methods

		public CMMethod(string xml)
		{
			doc.LoadXml(xml);
			// The leading // searches the whole document, so these flags hold wherever the element
			// sits.
			isStartupXml = doc.DocumentElement.SelectSingleNode("//Startup") != null;
			isColumnXml = doc.DocumentElement.SelectSingleNode("//SetColumnParameters") != null;
		}

		public bool IsStartup
		{
			get
			{
				return isStartupXml;
			}
		}

		public float Temperature
		{
			get
			{
				float temperature = 0;
				if (isStartupXml)
				{
					XmlNode n = doc.SelectSingleNode("//Temperature");
					temperature = Convert.ToSingle(n.InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);					
					// A startup value of 0 becomes -1, the same value the HeaterOff_-1 text gives
					// in other methods, so the two compare equal.
					if (temperature == 0) temperature = -1;
				}
				else if (!isColumnXml)
				{
					XmlNode n = doc.SelectSingleNode("//SetColumnTemperature");
					if (n.InnerText == "HeaterOff_-1") temperature = -1;
					else temperature = Convert.ToSingle(n.InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
				}
				return temperature;
			}
		}

		public int SelectedColumn
		{
			get
			{
				XmlNode n = doc.SelectSingleNode("//ValvePosition");
				if (isStartupXml) // START-UP METHOD
				{
					// Startup and column XML store a 1-based number, so "3" gives index 2.
					int i = Convert.ToInt32(n.InnerText);
					return i - 1;
				}
				else if (isColumnXml) // COLUMN CONFIGURATION METHOD
				{
					int i = Convert.ToInt32(n.InnerText);
					return i - 1;
				}
				else	// ANOTHER METHOD
				{
					switch (n.InnerText)
					{
						case "ValvePosition_1":
							return 0;
						case "ValvePosition_2":
							return 1;
						case "ValvePosition_3":
							return 2;
						case "ValvePosition_4":
							return 3;
						case "ValvePosition_5":
							return 4;
						case "ValvePosition_6":
							return 5;
						default:
							// Any other text yields -1.
							return -1;
					}
				}
			}
		}

		/// <summary>
		/// Compares this method with another to see whether they use the same column and thermostat temperature
		/// </summary>
		public bool Matches(CMMethod method2)
		{
			// For column XML, Temperature always returns 0 on this side, so only the column is
			// compared.
			if (isColumnXml) // COLUMN CONFIGURATION METHOD
				return SelectedColumn == method2.SelectedColumn;
			else
				return (SelectedColumn == method2.SelectedColumn) && (this.Temperature == method2.Temperature);
		}
	}
}
