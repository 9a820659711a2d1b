/*
 * A keyboard message filter and a static facade that share one current help target in the single
 * instance, Singleton. That target is a help file name, a keyword and an optional owning form or
 * control. Screens call a Set* method to aim the target at their topic. When an F1 key-down passes
 * PreFilterMessage, ShowContextHelp opens the topic named by filename plus keyword inside a help
 * file found from the HTML directory setting. Because the state is shared, the last setter call
 * wins. GetHelpID and SetPreviousHelpID let a caller save and later restore a filename/keyword
 * pair.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;

namespace ElveZa
{

    public class F1HelpFilter : IMessageFilter
    {
        /// <summary>
        /// Win32 key-down message. For this message WParam carries the virtual-key code, which is
        /// compared with Keys.F1.
        /// </summary>
        const int WM_KEYDOWN = 0x0100;

        // Data members
        public string filename;
        public string keyword;
        /// <summary>
        /// Each setter that touches these fields assigns at most one of them and nulls the other.
        /// </summary>
        public Form HelpParentForm = null;
        public Control HelpParentControl = null;

        // Functions
        public bool PreFilterMessage(ref Message m)
        {
            if (m.Msg == WM_KEYDOWN && (int)m.WParam == (int)(Keys.F1))
            {
                ShowContextHelp();
            }
            // Returning false lets the key-down continue to its target control after help is
            // shown.
            return false;
        }

        /// <summary>
        /// Changes only the owner and keeps the filename and keyword from earlier calls.
        /// </summary>
        public static void SetHelpID(Form f)
        {
            Singleton.HelpParentForm = f;
            Singleton.HelpParentControl = null;
        }

        public static void SetHelpID(Form f, string filename, string keyword)
        {
            const string chmExt = ".chm::";
            // An empty filename falls back to the system help file. The ".chm::" suffix is
            // appended only if missing: "X" becomes "X.chm::" and "X.chm::" stays as it is.
            // ShowContextHelp then forms "X.chm::keyword".
            if (string.IsNullOrEmpty(filename))
                filename = CompanyBrand.SystemHelpFile;
            if (!filename.EndsWith(chmExt))
                filename += chmExt;

            Singleton.HelpParentForm = f;
            Singleton.HelpParentControl = null;
            Singleton.filename = filename;
            Singleton.keyword = keyword;
        }

        public static void SetHelpID(Control c, string filename, string keyword)
        {
            const string chmExt = ".chm::";
            if (string.IsNullOrEmpty(filename))
                filename = CompanyBrand.SystemHelpFile;
            if (!filename.EndsWith(chmExt))
                filename += chmExt;

            Singleton.HelpParentForm = null;
            Singleton.HelpParentControl = c;
            Singleton.filename = filename;
            Singleton.keyword = keyword;
        }

        public static void SetDriverHelp(IdentityInfo identInfo, Form f,  string helpTopicIdentifier)
        {
            Singleton.HelpParentForm = f;
            Singleton.HelpParentControl = null;

            // With no identity, the system help file gets the suffix unconditionally and the
            // keyword is looked up in the brand XML. Otherwise IdentityInfo supplies both, and
            // HelpFileFullName already appends the suffix. The owner is set before either branch.
            if (null==identInfo)
            {
                Singleton.filename = CompanyBrand.SystemHelpFile + ".chm::";
                Singleton.keyword = SystemHelpKeyword(helpTopicIdentifier);
            }
            else
            {
                Singleton.filename = identInfo.HelpFileFullName(helpTopicIdentifier);
                Singleton.keyword = identInfo.HelpKeyword(helpTopicIdentifier);
            }
        }

        public static void SetDriverHelp(IdentityInfo identInfo, Control c, string helpTopicIdentifier)
        {
            Singleton.HelpParentForm = null;
            Singleton.HelpParentControl = c;
            if (null == identInfo)
            {
                Singleton.filename = CompanyBrand.SystemHelpFile + ".chm::";
                Singleton.keyword = SystemHelpKeyword(helpTopicIdentifier);
            }
            else
            {
                Singleton.filename = identInfo.HelpFileFullName(helpTopicIdentifier);
                Singleton.keyword = identInfo.HelpKeyword(helpTopicIdentifier);
            }
        }

        public static void SetDriverAlarmHelp(IdentityInfo identInfo, int alarmID)
        {
            // The state is changed only for a valid identity; otherwise the previous target stays
            // in force. The owner is cleared.
            if (null != identInfo && identInfo.IsValid)
            {
                Singleton.HelpParentForm = null;
                Singleton.HelpParentControl = null;
                string chmFileName = identInfo.GetIdentityString("HelpSubFile");
                Singleton.filename = chmFileName + ".chm::";
                string htmPath = identInfo.GetIdentityString("HelpSubFileAlarmPage");
                // For alarmID 12 and page directory "P", the keyword becomes
                // "P/Alarm_Help_12.htm".
                string htmFileName = string.Format("Alarm_Help_{0}", alarmID);
                Singleton.keyword = string.Format("{0}/{1}.htm", htmPath, htmFileName);
            }
        }
        public static void SetContextID(Control c, string id)
        {
            string filename = null;
            // CompanyBrand.HelpKeyword resolves the id and returns the file through the ref
            // argument. The Control overload below then applies the default file and the suffix.
            string keyword = CompanyBrand.HelpKeyword(id, ref filename);
            SetHelpID(c, filename, keyword);
        }
        public static void SetHelpID(
            Form f, 
            string filename, 
            string keyword, 
            string chmFileName)
        {
            // These overloads store filename and keyword exactly as given, with no default or
            // suffix added.
            Singleton.HelpParentForm = f;
            Singleton.HelpParentControl = null;
            Singleton.filename = filename;
            Singleton.keyword = keyword;
        }

        public static void SetHelpID(
            Control c, 
            string filename, 
            string keyword,
            string chmFileName)
        {
            Singleton.HelpParentForm = null;
            Singleton.HelpParentControl = c;
            Singleton.filename = filename;
            Singleton.keyword = keyword;
        }

        public static void SetHelpID(IdentityInfo identInfo, Form f, string helpTopicIdentifier)
        {
            // An invalid or null identity leaves the current target untouched.
            if (null != identInfo && identInfo.IsValid)
            {
                Singleton.HelpParentForm = f;
                Singleton.HelpParentControl = null;
                Singleton.filename = identInfo.HelpFileFullName(helpTopicIdentifier);
                Singleton.keyword = identInfo.HelpKeyword(helpTopicIdentifier);
            }
            
        }

        public static void SetHelpID(IdentityInfo identInfo, Control c, string helpTopicIdentifier)
        {
            if (null != identInfo && identInfo.IsValid)
            {
                Singleton.HelpParentForm = null;
                Singleton.HelpParentControl = c;
                Singleton.filename = identInfo.HelpFileFullName(helpTopicIdentifier);
                Singleton.keyword = identInfo.HelpKeyword(helpTopicIdentifier);
            }
            
        }


        public static void SetDefaultHelpID()
        {
            const string chmExt = ".chm::";
            string filename = null;

            // Both the keyword and the file come from the "HelpID_DefaultHelp" entry, and the
            // owner is cleared.
            Singleton.keyword = CompanyBrand.HelpKeyword("HelpID_DefaultHelp", ref filename);
            Singleton.HelpParentForm = null;
            Singleton.HelpParentControl = null;
            if (!filename.EndsWith(chmExt))
                filename += chmExt;
            Singleton.filename = filename;
        }

        /// <summary>
        /// Restores a pair earlier captured with GetHelpID and clears the owner.
        /// </summary>
        public static void SetPreviousHelpID(string filename, string keyword)
        {
            Singleton.HelpParentForm = null;
            Singleton.HelpParentControl = null;
            Singleton.filename = filename;
            Singleton.keyword = keyword;
        }

        public static void SetPreviousHelpID()
        {
            // Clears only the owner and keeps the current filename and keyword.
            Singleton.HelpParentForm = null;
            Singleton.HelpParentControl = null;
        }

        public static void GetHelpID(ref string filename, ref string keyword)
        {
            filename = Singleton.filename;
            keyword = Singleton.keyword;
        }

        public static void ShowContextHelp()
        {
            string helpFile = CompanyBrand.HelpFile + ".chm";
            // Calculate the name of the chm file to link to
            string help_file = AcquitySettings.ReadHTMLDirectory();

            // take out \HTML from the path
            int i = help_file.IndexOf(@"\HTML");
            // The first "\HTML" and everything after it are cut off, case-sensitively. For
            // example, "D:\App\HTML\x" becomes "D:\App", which then yields
            // "D:\App\Help\{culture}\{HelpFile}.chm".
            if (i >= 0)
                help_file = help_file.Remove(i);
            help_file = string.Format(@"{0}\{1}\{2}\{3}",
                help_file,
                "Help",
                AcquityResources.NeutralCulture,
                helpFile);

            // Check if we have a form as the parent control
            if (null != Singleton.HelpParentForm)
                parentForm = Singleton.HelpParentForm;
            else
                parentForm = null;

            // An empty keyword is replaced by the default target before the topic string is built.
            if (string.IsNullOrEmpty(Singleton.keyword))
                SetDefaultHelpID();

            string help_keyword;

            // For example, "Sub.chm::" plus "/page.htm" gives "Sub.chm::/page.htm". With no
            // filename, the keyword alone is the topic.
            if (!string.IsNullOrEmpty(Singleton.filename))
                help_keyword = Singleton.filename + Singleton.keyword;
            else
                help_keyword = Singleton.keyword;
            Control parent = null;

            // Only a recorded form becomes the help parent; a recorded control does not, and
            // parent stays null.
            if(parentForm != null)
                parent=parentForm ;

            Help.ShowHelp(parent, help_file, HelpNavigator.Topic, help_keyword);
        }

        public static string SystemHelpKeyword(string helpTopicIdentifier)
        {
            string foundKeyword = string.Empty;
            XmlDocument brandDoc = new XmlDocument();
            // Clearing the resolver stops the parser from fetching external resources while
            // loading the brand XML.
            brandDoc.XmlResolver = null;

            brandDoc.LoadXml(BrandResourcesClass.BrandXml);
            XmlNodeList nodeList = brandDoc.DocumentElement.SelectNodes("//HelpKeywords/Keyword");
            foreach (XmlNode node in nodeList)
            {
                // The first Keyword element anywhere in the document whose id attribute matches
                // wins. If none matches, an empty string is returned.
                if (node.Attributes["id"].Value.Equals(helpTopicIdentifier))
                {
                    foundKeyword = node.InnerText;
                    break;
                }
            }
            return foundKeyword;
        }


        /// <summary>
        /// Overwritten on every ShowContextHelp call with the recorded form, or null.
        /// </summary>
        public static Form parentForm = null;

        // Generic access
        public static F1HelpFilter Singleton = new F1HelpFilter();

    }

}
