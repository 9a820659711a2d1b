/*
 * Exposes the company name, brand name, help file names and help keywords, read from an XML string
 * supplied by BrandResourcesClass.BrandXml. Each static property calls GetSingleton, which parses
 * that XML once under a lock into the static doc. The property then runs an XPath query through
 * the single shared instance. Missing elements give null, except where a property supplies a
 * default.
 */
using System;
using System.Text;
using System.Resources;
using System.Reflection;
using System.Xml;

namespace ElveZa
{
	public class CompanyBrand
	{

		public CompanyBrand()
		{
		}

		ResourceManager rm = null;

		static CompanyBrand theBrand = null;
		static Object sync = new Object ();

		// XmlDocument to read -Brand.xml resource into
        static XmlDocument doc = null;

		internal static void GetSingleton()
		{
			lock (sync)
			{
				// The lock makes the first parse happen only once, even when threads race on the
				// first property access.
				if (theBrand == null)
				{
                    ResourceManager rm = new ResourceManager("ElveZa", typeof(BrandResourcesClass).Assembly);

					String sxml = BrandResourcesClass.BrandXml; 

					theBrand = new CompanyBrand();
					doc = new XmlDocument();
					doc.LoadXml(sxml);
				}
			}
		}

		internal string GetString(string xpath)
		{
			XmlNode n = doc.SelectSingleNode(xpath);
			if (n != null)
				return (n.InnerText);
			else
				return null;
		}

		internal bool GetBool(string xpath)
		{
			XmlNode n = doc.SelectSingleNode(xpath);
			// Any text other than exactly "false" counts as true, so "False" or "0" gives true; a
			// missing element also gives true.
			if (n != null)
				return ((n.InnerText == "false") ? false : true);
			else
				return true;
		}

		internal int GetInt(string xpath)
		{
			XmlNode n = doc.SelectSingleNode(xpath);
			// Non-numeric text throws FormatException from Convert.ToInt32; -1 marks a missing
			// element.
			if (n != null)
				return (Convert.ToInt32(n.InnerText));
			else
				return -1;
		}

		/// <summary>
		/// Falls back to "Talrelor" when the element is missing or empty.
		/// </summary>
		public static string Company
		{
			get
			{
				GetSingleton();

				string sCompany = theBrand.GetString("//Company");
				if (string.IsNullOrEmpty(sCompany))
					sCompany = "Talrelor";

				return sCompany;
			}
		}

        public static string Brand
        {
            get
            {
                GetSingleton();

                // The // query takes the first Brand element anywhere in the document.
                string sBrand = theBrand.GetString("//Brand");
                if (string.IsNullOrEmpty(sBrand))
                    sBrand = "ACQUITY";

                return sBrand;
            }
        }

		public static string HelpFile
		{
			get
			{
				GetSingleton();

				return theBrand.GetString("//HelpFiles/HelpFile[@type='main']");
			}
		}

		public static string SystemHelpFile
		{
			get
			{
				GetSingleton();

				return theBrand.GetString("//HelpFiles/HelpFile[@type='system']");
			}
		}

		public static string StandaloneHelpFile
		{
			get
			{
				GetSingleton();

				return theBrand.GetString("//HelpFiles/HelpFile[@type='standalone']");
			}
		}

		public static string CalculatorHelpFile
		{
			get
			{
				GetSingleton();

				return theBrand.GetString("//HelpFiles/HelpFile[@type='calculator']");
			}
		}

        // this single method breaks the modularity of having the brand file
        // having all knowledge of what it contains
		public static string HelpKeyword(string id, ref string file)
		{
            // Cleared first so that file is null on every failure path.
            file = null;
            string topic = null;

			GetSingleton();

            try
            {
                XmlNode x = doc.SelectSingleNode(
                    string.Format("//HelpKeywords/Keyword[@id='{0}']", id));

                if (x != null)
                {
                    topic = x.InnerText;
                    // A keyword without a chm attribute throws NullReferenceException here, and an
                    // id containing a quote makes the XPath invalid. Both cases end in the catch,
                    // with null topic and null file.
                    file = x.Attributes["chm"].InnerText;
                }
            }
            catch (Exception)
            {
                file = null;
                topic = null;
            }

            return topic;
		}
	}
}
