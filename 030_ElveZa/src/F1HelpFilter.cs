using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;

namespace ElveZa
{
  /// <summary>
  /// Summary description for F1HelpFilter.
  /// </summary>
  public class F1HelpFilter : IMessageFilter
  {
    /// <summary>
    /// Static and shared across calls. ShowContextHelp sets it but never clears it.
    /// </summary>
    public static Form parentForm = null;

    public Form HelpParentForm = null;
    public Control HelpParentControl = null;

    public string filename;

    public string keyword;

    public string chmFileName = string.Empty;


    /// <summary>
    /// Default Constructor, need one for 'New'
    /// </summary>
    public F1HelpFilter()
    {
    }

    /// <summary>
    /// This the method that is called to implement the IMessageFilter interface, which filters out all messages except the ones we are interested in, in this case, F1
    /// </summary>
    /// <param name="m">Windows messages which will be passed in</param>
    /// <returns></returns>
    public bool PreFilterMessage(ref Message m)
    {
      // Always returns false, so F1 and every other key still reach their target control after
      // help is shown.
      if (m.Msg == 0x0100) // if it's a key down msg
      {
        if ((int)m.WParam == (int)Keys.F1)
        {
          ShowContextHelp();
        }
      }

      return false;
    }

    /// <summary>
    /// All SetXxx methods change this one shared instance, so the last call wins.
    /// </summary>
    public static F1HelpFilter Singleton = new F1HelpFilter();

    /// <summary>
    /// For open Context-Help
    /// </summary>
    /// <param name="f">Form whose Recommended Help Parent F1HelpFilter type</param>
    public static void SetHelpID(Form f)
    {
       // Only the parent form changes here. The topic set by earlier calls is kept.
       Singleton.HelpParentForm = f;
       Singleton.HelpParentControl = null;
     }

    public static void SetHelpID(Form f, string filename, string keyword)
    {
      Singleton.HelpParentForm = f;
      Singleton.HelpParentControl = null;
      Singleton.filename = filename;
      Singleton.keyword = keyword;
      Singleton.chmFileName = string.Empty;
    }

    public static void SetHelpID(Control c, string filename, string keyword)
    {
      Singleton.HelpParentForm = null;
      Singleton.HelpParentControl = c;
      Singleton.filename = filename;
      Singleton.keyword = keyword;
      Singleton.chmFileName = string.Empty;
    }

    public static void SetDriverHelp(IdentityInfo identInfo, Form f, string helpTopicIdentifier)
    {
      Singleton.HelpParentForm = f;
      Singleton.HelpParentControl = null;

      // In this branch chmFileName keeps whatever an earlier call set.
      if (identInfo == null)
      {
        // The trailing "::" lets ShowContextHelp prepend filename to the keyword. For example,
        // "abc.chm::" + "t.htm" gives "abc.chm::t.htm".
        Singleton.filename = CompanyBrand.SystemHelpFile + ".chm::";
        Singleton.keyword = SystemHelpKeyword(helpTopicIdentifier);
      }
      else
      {
         Singleton.filename = identInfo.HelpSubFile + ".chm::";
         Singleton.chmFileName = identInfo.HelpFile + ".chm";
         Singleton.keyword = identInfo.HelpKeyword(helpTopicIdentifier);
      }
    }

    public static void SetDriverHelp(IdentityInfo identInfo, Control c, string helpTopicIdentifier)
    {
      Singleton.HelpParentForm = null;
      Singleton.HelpParentControl = c;

      if (identInfo == null)
      {
        Singleton.filename = CompanyBrand.SystemHelpFile + ".chm::";
        Singleton.keyword = SystemHelpKeyword(helpTopicIdentifier);
      }
      else
      {
        Singleton.filename = identInfo.HelpSubFile + ".chm::";
        Singleton.chmFileName = identInfo.HelpFile + ".chm";
        Singleton.keyword = identInfo.HelpKeyword(helpTopicIdentifier);
      }
    }

    /// <summary>
    /// Does nothing when identInfo is null or invalid, and never changes the help parent. For
    /// example, alarm 12 gives topic "HelpID_alarm_12".
    /// </summary>
    public static void SetDriverAlarmHelp(IdentityInfo identInfo, int alarmID)
    {
      if (identInfo != null && identInfo.IsValid)
      {
        Singleton.filename = identInfo.HelpSubFile + ".chm::";
        string helpTopicIdentifier = string.Format("HelpID_alarm_{0}", alarmID);
        Singleton.chmFileName = identInfo.HelpFile + ".chm";
        Singleton.keyword = identInfo.HelpKeyword(helpTopicIdentifier);
      }
    }

    /// <summary>
    /// HelpParentForm is left unchanged here.
    /// </summary>
    public static void SetContextID(Control c, string id)
    {
      string htmFile = null;
      string keyword = CompanyBrand.HelpKeyword(id, ref htmFile);
      Singleton.filename = htmFile + "::";
      Singleton.chmFileName = CompanyBrand.HelpFile + ".chm";
      Singleton.keyword = keyword;
      Singleton.HelpParentControl = c;
    }

    public static void SetHelpID(Form f, string filename, string keyword, string chmFileName)
    {
      Singleton.HelpParentForm = f;
      Singleton.HelpParentControl = null;
      Singleton.filename = filename;
      Singleton.keyword = keyword;
      Singleton.chmFileName = chmFileName;
    }

    public static void SetHelpID(Control c, string filename, string keyword, string chmFileName)
    {
      Singleton.HelpParentForm = null;
      Singleton.HelpParentControl = c;
      Singleton.filename = filename;
      Singleton.keyword = keyword;
      Singleton.chmFileName = chmFileName;
    }

    public static void SetHelpID(IdentityInfo identInfo, Form f, string helpTopicIdentifier)
    {
      if (identInfo != null && identInfo.IsValid)
      {
        Singleton.HelpParentForm = f;
        Singleton.HelpParentControl = null;
        Singleton.filename = identInfo.HelpFileFullName(helpTopicIdentifier);
        Singleton.keyword = identInfo.HelpKeyword(helpTopicIdentifier);
        Singleton.chmFileName = identInfo.HelpFile + ".chm";
      }
    }

    public static void SetHelpID(IdentityInfo identInfo, Control c, string helpTopicIdentifier)
    {
      if (identInfo != null && identInfo.IsValid)
      {
        Singleton.HelpParentForm = null;
        Singleton.HelpParentControl = c;
        Singleton.filename = identInfo.HelpFileFullName(helpTopicIdentifier);
        Singleton.keyword = identInfo.HelpKeyword(helpTopicIdentifier);
        Singleton.chmFileName = identInfo.HelpFile + ".chm";
      }   
    }

    public static void SetDefaultHelpID()
    {
      Singleton.keyword = "Getting_Started_with_the_ACQUITY_UPLC_Console/monitoring_system_status_and_performance_from_the_console.htm";
      Singleton.HelpParentForm = null;
      Singleton.HelpParentControl = null;
      // With filename null, ShowContextHelp uses the keyword on its own.
      Singleton.filename = null;
      Singleton.chmFileName = string.Empty;
    }

    /// <summary>
    /// For main console help
    /// </summary>
    /// <param name="filename">help file name</param>
    /// <param name="keyword">help topic keyword</param>
    public static void SetPreviousHelpID(string filename, string keyword)
    {
      Singleton.HelpParentForm = null;
      Singleton.HelpParentControl   = null;
      Singleton.filename  = filename;
      Singleton.keyword = keyword;
      Singleton.chmFileName = string.Empty;
    }

    public static void SetPreviousHelpID(string filename, string keyword, string chmfilename)
    {
      Singleton.HelpParentForm = null;
      Singleton.HelpParentControl = null;
      Singleton.filename = filename;
      Singleton.keyword = keyword;
      Singleton.chmFileName = chmfilename;
    }

    /// <summary>
    /// Clears only the parents. The current topic and help files are kept.
    /// </summary>
    public static void SetPreviousHelpID()
    {
      Singleton.HelpParentForm = null;
      Singleton.HelpParentControl   = null;
    }

    public static void GetHelpID(ref string filename, ref string keyword)
    {
      filename = Singleton.filename;
      keyword = Singleton.keyword;
    }

    public static void GetHelpID(ref string filename, ref string keyword, ref string chmfilename)
    {
      filename = Singleton.filename;
      keyword = Singleton.keyword;
      chmfilename = Singleton.chmFileName;
    }

    /// <summary>
    /// Loads help file and opens to context
    /// </summary>
    public static void ShowContextHelp()
    {
      string extractedFilename;

      // An empty chmFileName selects Brand.HelpFile.
      if (String.IsNullOrEmpty(Singleton.chmFileName))
        extractedFilename = Brand.HelpFile;
      else
        extractedFilename = Singleton.chmFileName;

      // Most UPLC filenames are the same as nano.  For instance, ohst-nanoCFConnections.htm (nano version) has the identitcal content as the
      // ohst-CFConnections.htm (UPLC version).  Because we have only 1 brand-specific chm file containing both versions of each file, we need to
      // perform a filename adjustment since the brand-specific chm file has for instance; ohst-nanoCFConnections.htm in the TOC instead of
      // ohst-CFConnections.htm and meanwhile the filename defined for the topic (i.e. 'Singleton.filename' in this case) may be ohst-CFConnections.htm
      // since that's what is logically expected (adding "nano" to the filename in the program in the first place is a hack that we are trying to eliminate).
      if (extractedFilename.StartsWith("nano") &&
          (Singleton.filename != null) && !Singleton.filename.StartsWith("nano"))
      {
        // The StartsWith check keeps repeated calls from adding the prefix twice, even though
        // Singleton.filename keeps the change.
        Singleton.filename = "nano" + Singleton.filename;
      }
         
      string reg, htmldir, helpPath;
      reg = AcquitySettings.ReadHTMLDirectory();

      // The configured directory must contain "\HTML", otherwise Remove(-1) throws. For example,
      // C:\X\HTML with language "en" gives C:\X\Help\en\<chm>.
      int pos = reg.IndexOf("\\HTML");
      htmldir = reg.Remove(pos);
      helpPath = string.Format("{0}\\{1}\\{2}\\{3}", htmldir, "Help", AcquityResources.TwoCharLanguageCode, extractedFilename);

      Control parentControl = null;

      if (Singleton.HelpParentForm != null)
        parentForm = Singleton.HelpParentForm;

      if (string.IsNullOrEmpty(Singleton.keyword))
      {
        // If no keyword exists, set it to the default.
        string htmlFilename = null;
        string defaultKeyword = CompanyBrand.HelpKeyword("HelpID_DefaultHelp", ref htmlFilename);
        Singleton.filename = htmlFilename + "::";
        Singleton.chmFileName = CompanyBrand.HelpFile + ".chm";
        Singleton.keyword = defaultKeyword;
        extractedFilename = Singleton.chmFileName;
        helpPath = string.Format("{0}\\{1}\\{2}\\{3}", htmldir, "Help", AcquityResources.TwoCharLanguageCode, extractedFilename);
      }

      string keyword;
      if (!string.IsNullOrEmpty(Singleton.filename))
        keyword = Singleton.filename + Singleton.keyword;
      else
        keyword = Singleton.keyword;

      // Once any form has been set, the null-owner call below is always used. Otherwise help is
      // shown only when a parent control is set; with neither set, nothing happens.
      if (parentForm == null)
      {
        parentControl = Singleton.HelpParentControl;
        if (parentControl != null)
          Help.ShowHelp(parentControl, helpPath, HelpNavigator.Topic, keyword);
      }
      else
      {
        Help.ShowHelp(null, helpPath, HelpNavigator.Topic, keyword);
      }
    }

    /// <summary>
    /// Returns a topic keyword from the system's help keyword's file 
    /// which is of form: Xxx_Xxxx_Xxxx_Xxxxxxxx_Xxx
    /// where Xxx is the prefix null, xk, or 750;
    /// the Xxxx_Xxxx_Xxxx string through leftmost underscore is 
    /// the path including filename;
    /// Xxxxxxxx is the context name.
    /// </summary>
    /// <param name="helpTopicIdentifier">Help ID string to use for keyword value lookup</param>
    /// <returns>"Xxx_Xxxx_Xxxx_Xxxxxxxx_Xxx"</returns>
    public static string SystemHelpKeyword(string helpTopicIdentifier)
    {
      string keyword = string.Empty;
      
      XmlDocument d = new XmlDocument();
      // The brand XML is parsed again on every call.
      d.LoadXml(BrandResourcesClass.BrandXml);

      XmlNodeList nl = d.DocumentElement.SelectNodes("//HelpKeywords/Keyword");

      foreach ( XmlNode n in nl )
      {
        // The id comparison is exact and case-sensitive, and the first match wins. A Keyword
        // element without an id attribute throws.
        if ( n.Attributes["id"].Value.Equals(helpTopicIdentifier) )
        {
          keyword = n.InnerText;
          break;
        }
      }

      // Returns an empty string when no id matches.
      return keyword;
    }

  }
}
