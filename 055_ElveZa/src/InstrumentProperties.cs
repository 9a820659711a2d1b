/*
 * Holds an instrument's identity and role details as a value type, built either from the
 * attributes of an XML element or from explicit values. The XML constructor reads most attributes
 * through a helper that gives an empty string when an attribute is absent, parses the role into
 * SystemRole, and turns missing or non-numeric integer attributes into zero. Name, role, serial
 * number, software version and type are fixed once built, while rank and the role fields stay
 * settable.
 */
using System;
using System.Xml.Linq;
using ElveZa.Remote;

namespace ElveZa
{
    // Value semantics are preferred.
    public struct InstrumentProperties
    {
        // ***** private static methods ************************************

        private static string GetXElementAttribute(XElement element, string attributeName)
        {
            // Starting from an empty string means a missing attribute yields "" rather than null,
            // so the string fields from XML are never null and the integer parses simply fail.
            string value = "";
            XAttribute attribute = element.Attribute(attributeName);
            if (attribute != null)
            {
                value = attribute.Value.ToString();
            }
            return value;
        }

        // ***** constructors  *********************************************
        public InstrumentProperties(XElement propertyXml)
        {
            name = GetXElementAttribute(propertyXml, "name");
            // Unlike the other fields, the role is read directly: the element must carry a role
            // attribute, or a NullReferenceException is thrown, and its text must name or number a
            // SystemRole member, or Enum.Parse throws.
            role = (SystemRole)Enum.Parse(typeof(SystemRole), propertyXml.Attribute("role").Value.ToString());
            serialNumber = GetXElementAttribute(propertyXml, "serialNumber");
            softwareVersion = GetXElementAttribute(propertyXml, "softwareVersion");
            type = GetXElementAttribute(propertyXml, "type");

            //Some fields are integers and are not always provided (for instance, a custom
            //"Role View" entry may have no ID or rank).  Use TryParse to ensure there are meaningful values
            if (!Int32.TryParse(GetXElementAttribute(propertyXml, "rank"), out rank))
            {
                // For example, rank="7" gives 7, while a missing attribute ("") or rank="abc"
                // fails to parse and lands here, giving 0.
                rank = 0;
            }
            if (!int.TryParse(GetXElementAttribute(propertyXml, "roleIndex"), out roleIndex))
            {
                roleIndex = 0;
            }
            if (!Int32.TryParse(GetXElementAttribute(propertyXml, "roleCount"), out roleCount))
            {
                roleCount = 0;
            }

            // These stay "" when absent, matching the helper's default.
            roleID = GetXElementAttribute(propertyXml, "roleID");
            roleRoot = GetXElementAttribute(propertyXml, "roleRoot");
            roleName = GetXElementAttribute(propertyXml, "roleName");
        }

        /// <summary>
        /// Stores each value as given with no checks, so strings here may be null, unlike the XML
        /// path.
        /// </summary>
        public InstrumentProperties(
            string name, 
            SystemRole role, 
            string serialNumber, 
            string softwareVersion, 
            int rank, 
            string productName,
            string type,
            int roleCount,
            string roleID,
            string roleRoot,
            string roleName,
            int roleIndex)
        {
            this.name = name;
            this.role = role;
            this.serialNumber = serialNumber;
            this.softwareVersion = softwareVersion;
            this.rank = rank;
            this.type = type;
            this.roleCount = roleCount;
            this.roleID = roleID;
            this.roleRoot = roleRoot;
            this.roleName = roleName;
            this.roleIndex = roleIndex;
        }

        public string Name { get { return name; } }
        public SystemRole Role { get { return role; } }
        public string SerialNumber { get { return serialNumber; } }
        public string SoftwareVersion { get { return softwareVersion; } }
        /// <summary>
        /// Because this is a struct, setting Rank or a role property on a copy, such as one read
        /// from a collection, changes only that copy.
        /// </summary>
        public int Rank { get { return rank; } set { rank = value; } }
        public string Type { get { return type; } }
        public int RoleCount { get { return roleCount; } set { roleCount = value; } }
        public string RoleID { get { return roleID; } set { roleID = value; } }
        public string RoleRoot { get { return roleRoot; } set { roleRoot = value; } }
        public string RoleName { get { return roleName; } set { roleName = value; } }
        public int RoleIndex { get { return roleIndex; } set { roleIndex = value; } }



        // ***** private members  ******************************************
        private string name;
        private SystemRole role;
        private string serialNumber;
        private string softwareVersion;
        private int rank;
        private string type;
        private int roleCount;
        private string roleID;
        private string roleRoot;
        private string roleName;
        private int roleIndex;

    }
}
