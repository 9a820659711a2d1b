/*
 * Holds an automation object, one XML document and run flags for an instrument's setup. The long
 * constructor parses the XML and stores it as startup XML if a Startup element appears anywhere,
 * or as method XML otherwise. MethodXML returns whichever is set, preferring method XML. Settings
 * passes that text to the automation object along with a flag that is true for startup XML.
 */
using System;
using System.Xml;
using ElveZa.Remote;

namespace ElveZa
{
    public class SetupMethodParameters
    {

        #region Members
        public IAutomationBase AB = null;
        private String _methodXML = null;
        private String _startupXML = null;
        public bool ApplyInitialConditions = false;
        public bool DoNotRunEvents = true;
        public String XmlMethodParameters = null;
        #endregion

        #region Constructors
        public SetupMethodParameters(IAutomationBase ab, String methodXML,
                                        bool bApplyInitialConditions, bool bDoNotRunEvents,
                                        String xmlMethodParameters)
        {
            this.AB = ab;
            this.ApplyInitialConditions = bApplyInitialConditions;
            this.DoNotRunEvents = bDoNotRunEvents;
            this.XmlMethodParameters = xmlMethodParameters;

            XmlDocument d = new XmlDocument();
            // With no resolver, external resources are not fetched during parsing. LoadXml throws
            // on malformed XML, so no object is constructed then.
            d.XmlResolver = null;
            d.LoadXml(methodXML);

            // Older schemas don't have a Startup node, newer ones do.
            if (d.DocumentElement.SelectSingleNode("//Startup") != null)
                this._startupXML = methodXML;
            else
                this._methodXML = methodXML;
        }

        /// <summary>
        /// Stores the text as startup XML without parsing it. ApplyInitialConditions stays false,
        /// DoNotRunEvents stays true, and XmlMethodParameters stays null.
        /// </summary>
        public SetupMethodParameters(IAutomationBase ab, String startupXML)
		{
            this.AB = ab;
            this._startupXML = startupXML;
		}
        #endregion

        #region Properties

        /// <summary>
        /// Returns method XML if set, otherwise startup XML, or null when neither is set.
        /// </summary>
        public String MethodXML
        {
            get
            {
                if (this._methodXML != null)
                    return this._methodXML;
                else
                    return this._startupXML;
            }
        }

        /// <summary>
        /// Returns an empty string when AB is null or no XML is set. Method XML is passed with
        /// false and startup XML with true.
        /// </summary>
        public String Settings
        {
            get
            {
                String s = "";

                if (AB != null)
                {
                    if (this._methodXML != null)
                        s = AB.MethodAutomationSettings
                            (this._methodXML, false);
                    else
                        if (this._startupXML != null)
                        s = AB.MethodAutomationSettings
                            (this._startupXML, true);
                }

                return s;
            }
        }

        #endregion
    }
}
