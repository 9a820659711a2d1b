/*
 * Holds a name-to-text lookup of help links that XmlSerializer can read and write. The root
 * element carries HelpFileChm and Initialised as attributes, and each HelpLinkItem appears as a
 * repeated HelpLinkItems element with LinkName and LinkText children. Entries are appended with
 * AddHelpLinkItem and found by exact name with RetrieveHelpLinkItem.
 */
using System.Xml;
using System.Xml.Serialization;
using System.Collections;
using System.Windows.Forms;

namespace ElveZa
{
	// HelpLinks is an XML-serializable list of HelpLinkItem objects
	// that map link names to help link texts.
	[System.Xml.Serialization.XmlRoot("HelpLinks")]
	public class HelpLinks
	{
		/// <summary>
		/// Only HelpLinkItem entries belong here, because RetrieveHelpLinkItem casts every element
		/// to that type while scanning.
		/// </summary>
		private System.Collections.ArrayList helpLinkItems;
        private string helpFileChm = "";
        private bool initialised = false;

		public HelpLinks()
		{
			helpLinkItems = new System.Collections.ArrayList();
		}

		[System.Xml.Serialization.XmlElement("HelpLinkItems", typeof(HelpLinkItem))]
		public System.Collections.ArrayList HelpLinkItems
		{
			get { return helpLinkItems; }
			set	{ helpLinkItems = value; }
		}

        /// <summary>
        /// Scans in order with a case-sensitive exact match, and the first match wins. An unknown
        /// name returns an empty string, not null.
        /// </summary>
        public string RetrieveHelpLinkItem(string itemLinkName)
        {
            foreach (HelpLinkItem tempItem in helpLinkItems)
            {
                if (tempItem.LinkName == itemLinkName)
                {
                    return tempItem.LinkText;
                }
            }
            return "";
        }

        /// <summary>
        /// Appends without checking for an existing name, so a repeated name never replaces the
        /// earlier text in lookups.
        /// </summary>
        public void AddHelpLinkItem(string itemLinkName, string itemLinkText)
        {
            HelpLinkItem helpLinkItem = new HelpLinkItem(itemLinkName, itemLinkText);
            helpLinkItems.Add(helpLinkItem);
        }

        [System.Xml.Serialization.XmlAttribute("HelpFileChm")]
        public string HelpFileChm
        {
            get
            {
                return this.helpFileChm;
            }
            set
            {
                this.helpFileChm = value;
            }
        }

        [System.Xml.Serialization.XmlAttribute("Initialised")]
        public bool Initialised
        {
            get
            {
                return this.initialised;
            }
            set
            {
                this.initialised = value;
            }
        }
    }

    [System.Xml.Serialization.XmlRoot("HelpLinkItem")]
    public class HelpLinkItem
    {
        private string linkName = "";
        private string linkText = "";

        /// <summary>
        /// XmlSerializer needs this parameterless constructor. A field stays an empty string when
        /// its element is missing from the XML.
        /// </summary>
        public HelpLinkItem()
        {
            linkName = "";
            linkText = "";
        }

        public HelpLinkItem(string itemLinkName, string itemLinkText)
        {
            linkName = itemLinkName;
            linkText = itemLinkText;
        }

        [System.Xml.Serialization.XmlElement("LinkName")]
        public string LinkName
		{
			get { return linkName; }
			set	{ linkName = value; }
		}

		[System.Xml.Serialization.XmlElement("LinkText")]
        public string LinkText
		{
            get { return linkText; }
            set { linkText = value; }
		}
    }
}
