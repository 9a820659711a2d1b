/*
 * Connects a WPC instrument to the console through IFormManager. Initialize must run first: it
 * stores the instrument id, parent form and handlers, fetches the remote WPC interface, sets its
 * product name, and takes a serial number from the id. Most other members are empty or return
 * null. ControlPanel builds a panel only when the remote reports modules, passing it the
 * ConsoleArguments value current at that moment.
 */
using System;
using System.Xml;
using System.Drawing;
using System.Windows.Forms;
using ElveZa.Remote;
using Talrelor.WPC.IRemote;
using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Docking;
using Crownwood.DotNetMagic.Menus;

namespace ElveZa
{
	/// <summary>
	/// Summary description for WPCFormManager.
	/// </summary>
	public class WPCFormManager : IFormManager, IConsoleArguments
	{
		/// <summary>
		/// Null until Initialize runs; ControlPanel checks for null, while Instrument returns the
		/// field as is.
		/// </summary>
		private IRemoteWPC					iRemoteWPC = null;

		private bool						useLongName = false;
		/// <summary>
		/// Stays empty unless the instrument id has a '#' after its first character.
		/// </summary>
		private string						serialNumber = string.Empty;
		private string						instrumentId = "WPC";
		private Form						parentForm = null;

		private EventHandler				showSystem = null;
		private EventHandler				showPage = null;
		private string						consoleArgs = string.Empty;
		#region Construction/Destruction
		public WPCFormManager()
		{
		}
		#endregion

		#region Interface Implementations

		public void Initialize(string instId, Form mdiParentForm, EventHandler showSystemHandler, EventHandler showPageHandler)
		{
			instrumentId = instId;
			parentForm = mdiParentForm;
			showSystem = showSystemHandler;
			showPage = showPageHandler;
			// The cast throws InvalidCastException if the returned interface is not an IRemoteWPC.
			iRemoteWPC = (IRemoteWPC)Globals.s_IRemote.GetRemoteInterface(instId);
			iRemoteWPC.ProductName = TopFormNodeName;
			int nDelimPos = instId.IndexOf("#");
			// A '#' at index 0 is ignored; for "WPC#1234" the index is 3, and Remove(0,4) leaves
			// "1234".
			if (nDelimPos > 0)
			{
				serialNumber = instId.Remove(0,nDelimPos+1);
			}
		}

		public void RegisterCallbacks(ConsoleTreeView navigatorTree)
		{
		}

		public TreeNode GetSubSystemNavigatorNode(string configuration)
		{
			return null;
		}
	
		public void LoadForms()
		{
		}

		public string TopFormNodeName
		{
			get
			{
				return "WPC";
			}
		}

		public bool UseLongName
		{
			set
			{
				useLongName = value;
			}
		}

		public void ShowForm(string formName)
		{
		}
		/// <summary>
		/// Get the additional forms
		/// </summary>
		public string[] AdditionalForms
		{
			get {return null;}
		}

		public void SetSystemToolBar(ConsoleToolBar toolBar)
		{
		}

		public void SetSystemMenu(Crownwood.DotNetMagic.Menus.MenuControl systemMenu)
		{
		}

		public void UpdateSystemGui()
		{
		}


		public bool XmlToText(string xmlIn, out string textOut)
		{
			bool bRetVal = false;
			try 
			{
				XmlDocument doc = new XmlDocument();
				// With no resolver, external resources named in the XML are not fetched while
				// loading.
				doc.XmlResolver = null;
				doc.LoadXml(xmlIn);
				XmlElement root = doc.DocumentElement;
				// Whether parsing succeeds or throws, the method returns false with empty text;
				// the catch also makes sure the out parameter is assigned.
				textOut = "";
				bRetVal = false;
			}
			catch
			{
				textOut = "";
				bRetVal = false;
			}
			return bRetVal;
		}
		#endregion

		#region Object Properties


		public System.Windows.Forms.UserControl ControlPanel
		{
			get
			{
                // Each get creates a new panel and returns null when Initialize has not run or
                // there are no modules.
                if (iRemoteWPC != null && iRemoteWPC.ModuleCount > 0)
                {
                    WPCControlPanel p = new WPCControlPanel();
                    p.RoundedCorners = true;
                    p.ConnectToServer(ConsoleArguments);
                    return p;
                }
                return null;
			}
		}

		public System.Windows.Forms.UserControl StatusControl
		{
			get{return null;}
		}

		public ICounterControl[] CounterControls
		{
			get {return null;}
		}

		public ElveZa.Remote.IInstrumentBase Instrument
		{
			get{return iRemoteWPC;}
		}

		public InstrumentImage Image
		{
			get{return null;}
		}

		public System.String InstrumentId
		{
			get{return instrumentId;}
		}

		private string PrefixRoleName(string caption) 
		{ 
			// For role "Left" and caption "WPC" the result is "Left - WPC"; an empty role, or one
			// equal to the caption, leaves the caption unchanged.
			string role = ((ElveZa.Remote.IInstrumentBase2)Instrument).RoleName;
			if(!String.IsNullOrEmpty(role) && role != caption)
			{    
				caption = role+" - "+caption;      
			}
			return caption;
		}

		public string ConsoleArguments
		{
			get
			{
				return consoleArgs;
			}
			set
			{
				consoleArgs = value;
			}
		}
		#endregion
	}
}
