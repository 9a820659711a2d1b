using System;
using System.Windows.Forms;
using System.Xml;
using Talrelor.Controls;

using ElveZa.Remote;
using ElveZa;

namespace ElveZa
{
	public class ELSDGlobals
	{
		private ELSDGlobals()
		{
		}
		
		/// <summary>
		/// Asks for confirmation and then toggles the lamp to the opposite of its reported state; a
		/// null remote does nothing and any failure is only logged.
		/// </summary>
		public static void SetLamp(IRemoteELSD iRemote)
		{
			try
			{
				if (iRemote != null)
				{
					string statusXml				= iRemote.ELSDStatusXml;
					XmlDocument statusDoc			= new XmlDocument();
					statusDoc.LoadXml(statusXml);
					XmlNode statusRoot				= statusDoc.DocumentElement;

					string lampState				= statusRoot["Lamp"].InnerText;
					string lampOnEnum				= Resources.GetICSEnumeration("tLampState", "LampOn_1");
					// Any state other than the On enumeration, including error, is treated as off,
					// so Yes would request the lamp on.
					bool IsLampOn					= (lampState == lampOnEnum);

					string message					= string.Format(Resources.GetString("ELSDControlPanel_SetLampCaption"), (IsLampOn? Resources.GetString("ELSDControlPanel_SetLampOn") : Resources.GetString("ELSDControlPanel_SetLampOff")));
					string details					= Resources.GetString("ELSDControlPanel_SetLampPrompt");

					if(AcquityMessageBox.Show(message, details, 
						MessageBoxButtons.YesNo, AcquityMessageBox.MessageType.Warning,
						null, "Preparing_the_System/Working_with_Instrument_Methods/turning_on_or_off_the_lamp.htm") == DialogResult.Yes)
					{

						iRemote.SetLamp(!IsLampOn); 
					}
				}

			}
			catch(Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}

		public static void SetLampControl(ConsoleToolBar toolBar, bool isOffLine, XmlNode XmlStatusRoot)
		{
			SetLampControl(toolBar, isOffLine, XmlStatusRoot, string.Empty );
		}

		/// <summary>
		/// Updates the lamp toolbar button from status XML; image 2 marks a lamp error, 1 the on or
		/// unavailable look, 0 off.
		/// </summary>
		public static void SetLampControl(ConsoleToolBar toolBar, bool isOffLine, XmlNode XmlStatusRoot, string instID)
		{
			if (toolBar == null)
				return;

			try
			{
				string LampState		= XmlStatusRoot["Lamp"].InnerText;
				string enumLampOn		= Resources.GetICSEnumeration("tLampState", "LampOn_1");
				bool IsLampOn			= (LampState == enumLampOn);
				bool IsLampError		= (LampState == Resources.GetICSEnumeration("tLampState", "LampError_2"));
				bool isExclusive		= (XmlStatusRoot["IsExclusive"].InnerText == "true");
				// The button is usable only when online, not held exclusively, and the lamp is not
				// in error.
				bool enabled			= !isOffLine && !isExclusive && !IsLampError;
                
                // Error is checked first so its image wins over the disabled image.
                if (IsLampError)
                {
                    toolBar.EnableButton("ELSD_SetLamp", false);
                    toolBar.SetButtonImage("ELSD_SetLamp", 2);
                }
                else if (!enabled)
                {
                    toolBar.EnableButton("ELSD_SetLamp", false);
                    toolBar.SetButtonImage("ELSD_SetLamp", 1);
                }
                else
                {
                    toolBar.EnableButton("ELSD_SetLamp", true);
                    toolBar.SetButtonImage("ELSD_SetLamp", (IsLampOn ? 1 : 0));
                }
			}
			catch(Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}

		public static void AutoZero(IRemoteELSD iRemote)
		{
			try
			{
				iRemote.Autozero();
			}
			catch(Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}
	}
}
