using System;
using System.Collections;
using System.Xml;

namespace ElveZa.TalriLia {

    //This class is used to parse .xsd generated xml for extracting Validation 
    //information about the attributes that define Plot properties. 
    public class SchemaParser {

        public SchemaParser() {
        }


        //Returns an arraylist containing validation information for 
        //the plot properties defined in the xml node [xNode] that was passed.
        public static ArrayList GetValidationTypes(XmlNode xNode) {
            ArrayList result = new ArrayList();
                        
            // Searches from xNode downward, so only named elements under xNode are
            // returned.
            string xPathQuery = @".//element[@name]";
        
            //Setup a manager and assign it a namespace
            XmlNamespaceManager nsmgr = new XmlNamespaceManager(xNode.OwnerDocument.NameTable);
            // The "nl" prefix is registered only so nl:-prefixed names can be used in queries.
            // Unprefixed steps such as "element" match only elements in no namespace.
            nsmgr.AddNamespace("nl", "Nl.nouri");

            //Get the elements that define the Plot properties 
            XmlNodeList elemNodeList = xNode.SelectNodes(xPathQuery, nsmgr);                   
      
            //Processing each of these XmlNodes to extract the pertinent schem information
            foreach ( XmlNode xn in elemNodeList )                         
            {
                string name             = (string)xn.Attributes["name"].Value;
                XmlAttribute nlNameAttr = xn.Attributes["nl:name"];
                string nlName           = "";

                //Get the default value that's specified in the schema.
                string defaultValue = "";
                XmlAttribute defaultAttr = xn.Attributes["default"];
                if (defaultAttr != null)
                   defaultValue = defaultAttr.Value;
                                               

                //Grabbing out name with namespace nl (used to display beautified names to user)
                //Used to display beautified attribute name
                if (nlNameAttr != null)
                {
                    nlName = nlNameAttr.Value;
                }
                else
                    nlName = name;

                // A restriction base overrides the element's own type attribute. For example,
                // simpleType/restriction base="token" chooses EnumSchema.
                XmlNode xRestrictNode = xn.SelectSingleNode("simpleType/restriction[@base]", nsmgr);
                string xBase;

                if (xRestrictNode != null)
                {
                    xBase = xRestrictNode.Attributes["base"].Value;
                }
                else
                    xBase = xn.Attributes["type"] != null ? xn.Attributes["type"].Value : "";

                ValidationParams pMatch = null;
                // The labels are compared against the exact base string, so a prefixed base such
                // as "xs:string" matches no case.
                switch (xBase)
                {
                    case "string":
                        pMatch = StringSchema(xn);
                        break;

                    case "int":
                    case "integer":
                        pMatch = IntegerSchema(xn);
                        break;

                    case "decimal":
                    case "float":
                        pMatch = DecimalSchema(xn);
                        break;

                    case "token":
                        pMatch = EnumSchema(xn);
                        break;

                    case "boolean":
                        pMatch = BoolSchema(xn);
                        break;

                    case "dateTime":
                        pMatch = DateTimeSchema(xn);
                        break;
                }

                if (pMatch != null)
                {
                    // These assignments repeat the name and nlName that the helper already set;
                    // nodeXml keeps the raw element markup.
                    pMatch.name = name;
                    pMatch.nlName = nlName;
                    pMatch.nodeXml = xn.OuterXml;
                    result.Add(pMatch);
                }

            }       

            return result;
        }

        // Just grabs restriction params for a string
        public static StringValidationParams StringSchema( XmlNode sNode ) {
            StringValidationParams result = new StringValidationParams();
            result.name = sNode.Attributes["name"].Value;

            XmlAttribute xa = sNode.Attributes["nl:name"];
                
            if (xa != null)
            {
               result.nlName = xa.Value;
            } else
                result.nlName = result.name;


            // Get the default value
            XmlAttribute defAttr = sNode.Attributes["default"];
            if (defAttr != null)
                result.DefaultValue = defAttr.Value;


            XmlNode rNode = sNode.SelectSingleNode("simpleType/restriction");
            if (rNode != null) {
                string minLength = GetValueAttrForNode(rNode, "minLength", "value");
                if (minLength != "") result.min = minLength;   

                string maxLength = GetValueAttrForNode(rNode, "maxLength", "value");
                if (maxLength != "") result.max = maxLength;

                string xmlPattern = GetValueAttrForNode(rNode, "pattern", "value");
                if (xmlPattern != "") result.pattern = xmlPattern;
            }

            return result;
        }

        //Gets XmlSchema validation params for a limited integer value type xml node
        public static IntegerValidationParams IntegerSchema( XmlNode sNode ) {
            IntegerValidationParams result = new IntegerValidationParams();
            result.name = sNode.Attributes["name"].Value;

            XmlAttribute xa = sNode.Attributes["nl:name"];
                
            if (xa != null)
            {
               result.nlName = xa.Value;
            } else
                result.nlName = result.name;

            // Get the default value
            XmlAttribute defAttr = sNode.Attributes["default"];
            if (defAttr != null)
                result.DefaultValue = defAttr.Value;

            XmlNode rNode = sNode.SelectSingleNode("simpleType/restriction");
            if (rNode != null) {
                string minInc = GetValueAttrForNode(rNode, "minInclusive", "value");
                if (minInc != "") result.min = minInc;

                string maxInc = GetValueAttrForNode(rNode, "maxInclusive", "value");
                if (maxInc != "") result.max = maxInc;
            }
            return result;
        }

        // Gets XmlSchema validation params for a limited decimal value type xml node
        public static DecimalValidationParams DecimalSchema(XmlNode sNode) {
            DecimalValidationParams result = new DecimalValidationParams();
            result.name = sNode.Attributes["name"].Value;

            XmlAttribute xa = sNode.Attributes["nl:name"];
                
            if (xa != null)
            {
               result.nlName = xa.Value;
            } else
               result.nlName = result.name;

            // Get the default value
            XmlAttribute defAttr = sNode.Attributes["default"];
            if (defAttr != null)
                result.DefaultValue = defAttr.Value;

            XmlNode rNode = sNode.SelectSingleNode("simpleType/restriction");
            if (rNode != null) {
                string minInc = GetValueAttrForNode(rNode, "minInclusive", "value");
                if (minInc != "") result.min = minInc;

                string maxInc = GetValueAttrForNode(rNode, "maxInclusive", "value");
                if (maxInc != "") result.max = maxInc;

                string fracDigits = GetValueAttrForNode(rNode, "fractionDigits", "value");
                if (fracDigits != "") result.fractionDigits = fracDigits;

                string totalDigits = GetValueAttrForNode(rNode, "totalDigits", "value");
                if (totalDigits != "") result.totalDigits = totalDigits;
            }

            return result;
        }

        //Gets XmlSchema validation params for an XmlNode that defines a bool value type
        public static BoolValidationParams BoolSchema(XmlNode sNode) {
            BoolValidationParams result = new BoolValidationParams();
            result.name = sNode.Attributes["name"].Value;

            XmlAttribute xa = sNode.Attributes["nl:name"];
                
            if (xa != null)
            {
               result.nlName = xa.Value;
            } else
                result.nlName = result.name;

            // Get the default value
            XmlAttribute defAttr = sNode.Attributes["default"];
            
            if (defAttr != null)
                result.DefaultValue = defAttr.Value;

            return result;
        }

        //Gets XmlSchema validation params for an XmlNode that defines a datetime value type
        public static DateTimeValidationParams DateTimeSchema(XmlNode sNode) {

            DateTimeValidationParams result = new DateTimeValidationParams();
            result.name = sNode.Attributes["name"].Value;

            XmlAttribute xa = sNode.Attributes["nl:name"];
                
            if (xa != null)
            {
               result.nlName = xa.Value;
            } else
                result.nlName = result.name;

            // Get the default value
            XmlAttribute defAttr = sNode.Attributes["default"];
            
            if (defAttr != null)
                result.DefaultValue = defAttr.Value;

            XmlNode rNode = sNode.SelectSingleNode("simpleType/restriction");
            if (rNode != null) {
                string minInc = GetValueAttrForNode(rNode, "minInclusive", "value");
                if (minInc != "") {
                    result.min = minInc;
                    result.dateTimeMin = ParseDateTimeXml(minInc); 
                }    

                string maxInc = GetValueAttrForNode(rNode, "maxInclusive", "value");
                if (maxInc != "") {
                    result.max = maxInc;
                    result.dateTimeMax = ParseDateTimeXml(maxInc);
                }

                string xmlPattern = GetValueAttrForNode(rNode, "pattern", "value");
                if (xmlPattern != "") result.pattern = xmlPattern;
            }  

            return result;
        }

        //Gets XmlSchema validation params for an XmlNode that defines a limited string value type (enumeration)
        public static EnumParams EnumSchema(XmlNode sNode) {
            EnumParams result = new EnumParams();
            result.name = sNode.Attributes["name"].Value;

            XmlAttribute xa = sNode.Attributes["nl:name"];
                
            if (xa != null)
            {
               result.nlName = xa.Value;
            } else 
                result.nlName = result.name;

            // Get the default value
            XmlAttribute defAttr = sNode.Attributes["default"];
            if (defAttr != null)
                result.DefaultValue = defAttr.Value;

            XmlNode rNode = sNode.SelectSingleNode("simpleType/restriction");
            if (rNode != null) {

                XmlNodeList enumList = rNode.SelectNodes("enumeration");
                result.enumList = new EnumObject[enumList.Count];

                int i=0;
                foreach (XmlNode enumNode in enumList)
                {
                    string nlStr = "";
                    string vlStr = "";
                    if (GetEnumValueAttrForNode(enumNode, "value") != null)
                    {
                         vlStr = GetEnumValueAttrForNode(enumNode, "value");
                         nlStr = vlStr;
                    }

                     // Attributes["nl:value"] matches by qualified name, so it works only when the
                     // document uses the prefix "nl".
                     if ( GetEnumValueAttrForNode(enumNode, "nl:value") != null)
                        nlStr = GetEnumValueAttrForNode(enumNode, "nl:value");                    

                    result.enumList[i] = new EnumObject (nlStr, vlStr);
                    i++;
                }
            }   
            return result;
        }

        // Gets the 'specificProperty' value from XmlNode that contains [facetName] element as one of its child.
        // This is used to get information from derived datatypes from base datatypes
        private static string GetValueAttrForNode(XmlNode xNode, string facetName, string attrName) {
            string attrVal     = "";

            XmlNode specificPropertyNode = xNode.SelectSingleNode(facetName + "[@"+attrName+"]");
            if (specificPropertyNode != null)
            {
                attrVal = specificPropertyNode.Attributes["value"].Value;
            }            
            return attrVal ;
        }

        // Sometimes when parsing I am parsing a passed in XmlNode to grab out a certain attribute.  For an enum
        // type (so far anyway) values can be displayed in different languages.  So, the user gets the
        // nl:value version or the value version.  Where nl is just an abbreviation of some locale.  So, if the
        // attribute is nl:value, and you look for value within the same XmlNode then you get null and this method
        // does exactly this.
        private static string GetEnumValueAttrForNode(XmlNode xNode, string attrName)
        {
            string attrVal = "";

            if (xNode != null)
            {
                if (xNode.Attributes[attrName] != null)
                    attrVal = xNode.Attributes[attrName].Value;
                else
                    attrVal = null;
            }

            return attrVal;
        }

        // Need to parse an XmlSchema dateTime value type to a .NET TimeDate
        public static DateTime ParseDateTimeXml( string dateTimeXml ) {
            int year, month, day, hour, minute, second;

            string yearStr  = dateTimeXml.Substring(0,4);
            year            = Convert.ToInt32(yearStr);

            string monthStr = dateTimeXml.Substring(5,2);
            month           = Convert.ToInt32(monthStr);

            string dayStr   = dateTimeXml.Substring(8,2);
            day             = Convert.ToInt32(dayStr);

            string hourStr  = dateTimeXml.Substring(11,2);
            hour            = Convert.ToInt32(hourStr);

            string minuteStr= dateTimeXml.Substring(14,2);
            minute          = Convert.ToInt32(minuteStr);

            string secondStr= dateTimeXml.Substring(17,2);
            second          = Convert.ToInt32(secondStr);

            return new DateTime(year, month, day, hour, minute, second);
        }
    }

}
