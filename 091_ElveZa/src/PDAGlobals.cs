using System;
using System.Windows.Forms;
using System.Xml;
using ElveZa.Remote;
namespace ElveZa
{
	/// <summary>
	///  PDAGlobals extension of InstrumentGlobals
	/// </summary>
	public class PDAGlobals : InstrumentGlobals<IRemotePDA>
	{
		/// <summary>
		/// Availability and role are cached per instance so the static query methods below can
		/// answer without a remote call; until the first refresh they stay false and empty.
		/// </summary>
		private bool cachedIsAvailable = false;
		private string cachedRoleName = "";
		#region Public methods
		public PDAGlobals(IRemotePDA iremote) : base(iremote) {}
		#endregion
		#region Protected methods
		protected override void updateAdditionalRemotingCalls(string configID)
		{
			// Values are copied into the cache only when the remote interface resolves; otherwise
			// the previous cached values are kept.
			IRemotePDA iremote = RemoteInterface(configID) as IRemotePDA;
			if (iremote != null) {
				string roleName = "";
				roleName = iremote.RoleName;
				bool isAvailable = iremote.IsAvailable;
				cachedIsAvailable = isAvailable;
				cachedRoleName = roleName;
			}
		}
		#endregion
		#region Static Methods
		/// <summary>
		/// Get PDA Form manager compatibilty interface
		/// </summary>
		/// <param name="configID"></param>
		/// <returns></returns>
		public static IPDAFormManagerCompatibility Compat(string configID) { return Globals.GetFormManager(configID) as IPDAFormManagerCompatibility; }

		/// <summary>
		/// SetLamp: toggles lamp on/off state
		/// </summary>
		/// <param name="iRemote"></param>
		/// <param name="doTurnOff"></param>
		public static void SetLamp(IRemotePDA iRemote, bool doTurnOff)
		{
			// The confirmation text is built from doTurnOff, and the call below sends its
			// negation, so SetLamp(true) is what follows a Yes when doTurnOff is false.
			DialogResult result = AcquityMessageBox.Show(
				String.Format(
				Resources.GetString("PDAControlPanel_SetLampCaption"), 
				doTurnOff?Resources.GetString("PDAControlPanel_SetLampOn"):
					Resources.GetString("PDAControlPanel_SetLampOff")),
					Resources.GetString("PDAControlPanel_SetLampPrompt"),
				MessageBoxButtons.YesNo,
				AcquityMessageBox.MessageType.Warning, 
				null, 
				"Preparing_the_System/Working_with_Instrument_Methods/turning_on_or_off_the_lamp.htm");
			// Any answer other than Yes leaves the lamp untouched.
			if (result == DialogResult.Yes) {				
				try {
					iRemote.SetLamp(!doTurnOff);
				}
				catch (Exception ex) {
					// A failed remote call is only logged; the caller gets no error.
					TraceLog.WriteException(ex);
				}				
			}
		}

		/// <summary>
		/// SetLampControl: enables/disables the toolbar lamp button/image 
		/// accordingly to current lamp/instrument state
		/// </summary>
		/// <param name="toolBar"></param>
		/// <param name="isOffLine"></param>
		/// <param name="XmlStatusRoot"></param>
		/// <param name="instID"></param>
		public static void SetLampControl(ConsoleToolBar toolBar, bool isOffLine, XmlNode XmlStatusRoot, string instID)
		{
			try {       
				if (toolBar != null) {
					// A missing IsExclusive or Lamp element throws here and is logged by the
					// catch, leaving the button in its previous state.
					bool isExclusive = XmlStatusRoot["IsExclusive"].InnerText == "true";
					string Lamp = XmlStatusRoot["Lamp"].InnerText;
					bool lampIsOn = Lamp == Resources.GetICSEnumeration("tLampState", "LampOn_3");
					// Any lamp state other than the on and off enumerations counts as stabilizing,
					// including values not listed in tLampState.
					bool lampIsStabilizing = !(Lamp == Resources.GetICSEnumeration("tLampState", "LampOn_3")) && !(Lamp == Resources.GetICSEnumeration("tLampState", "LampOff_0"));
					bool enabled = !isOffLine && !isExclusive && !lampIsStabilizing;
					// While stabilizing the button is always disabled and shows image 2,
					// regardless of offline or exclusive state.
					if (lampIsStabilizing) {
						toolBar.EnableButton(ConsoleToolBar.ToolButton.LampControl, false, instID);
						toolBar.SetButtonImage(ConsoleToolBar.ToolButton.LampControl, 2, instID);
					}
					else {
						// When disabled for offline or exclusive, image 1 is shown whatever the
						// lamp state.
						if (!enabled) {
							toolBar.EnableButton(ConsoleToolBar.ToolButton.LampControl, false, instID);
							toolBar.SetButtonImage(ConsoleToolBar.ToolButton.LampControl, 1, instID);
						}
						else {
							toolBar.EnableButton(ConsoleToolBar.ToolButton.LampControl, true, instID);
							// Image 1 when the lamp is on, image 0 when off.
							toolBar.SetButtonImage(ConsoleToolBar.ToolButton.LampControl, lampIsOn ? 1 : 0, instID);
						}
					}
				}
			}
			catch (Exception ex) {
				TraceLog.WriteException(ex);
			}
		}
		/// <summary>
		/// Sets the wavelength mode button depending on instrument and lamp state
		/// </summary>
		/// <param name="toolBar"></param>
		/// <param name="isOffLine"></param>
		/// <param name="XmlStatusRoot"></param>
		/// <param name="instID"></param>
		public static void SetWavelengthModeButton(ConsoleToolBar toolBar, bool isOffLine, XmlNode XmlStatusRoot, string instID)
		{
			try {     
				// These elements are read before the toolbar null check, so a malformed status is
				// logged even when there is no toolbar.
				bool isExclusive = XmlStatusRoot["IsExclusive"].InnerText == "true";
				bool IsDualWavelengthEnabled = XmlStatusRoot["DataMode"].InnerText == Resources.GetICSEnumeration("tDataStatus", "DataDual_4");
				if (toolBar != null) {
					// Image 1 marks dual-wavelength data mode; every other DataMode value shows
					// image 0.
					toolBar.SetButtonImage(ConsoleToolBar.ToolButton.Wavelength, IsDualWavelengthEnabled ? 1 : 0, instID);
					bool enable = !isOffLine && !isExclusive;
					toolBar.EnableButton(ConsoleToolBar.ToolButton.Wavelength, enable, instID);
				}
			}
			catch (Exception ex) {
				TraceLog.WriteException(ex);
			}
		}
		/// <summary>
		/// Enables/disables  relevant to Autozero toolbar buttons
		/// depending on instrument state
		/// </summary>
		/// <param name="toolBar"></param>
		/// <param name="isOffLine"></param>
		/// <param name="XmlStatusRoot"></param>
		/// <param name="instID"></param>
		public static void SetAutozeroButton(ConsoleToolBar toolBar, bool isOffLine, XmlNode XmlStatusRoot, string instID)
		{
			try {     
				if (toolBar != null) {
					bool isExclusive = XmlStatusRoot["IsExclusive"].InnerText == "true";
					bool enable = !isOffLine && !isExclusive;
					toolBar.EnableButton(ConsoleToolBar.ToolButton.Autozero, enable, instID);
				}
			}
			catch (Exception ex) {
				TraceLog.WriteException(ex);
			}
		}
		/// <summary>
		/// Autozero: starts autozero remote command.
		/// </summary>
		/// <param name="iRemote"></param>
		public static void AutoZero(IRemotePDA iRemote)
		{
			try {
				iRemote.Autozero();
			}
			catch (Exception ex) {
				TraceLog.WriteException(ex);
			}
		}
		#region central instance cache access query methods
		/// <summary>
		/// Checks if the instrument is available
		/// </summary>
		/// <param name="configID"></param>
		/// <returns></returns>
		public static bool IsAvailable(string configID) 
		{
			// Null or empty IDs return false without looking up an instance.
			if (String.IsNullOrEmpty(configID))
				return false;
			// A missing instance or one of another InstrumentGlobals type also yields false.
			PDAGlobals inst = InstrumentGlobals<IRemotePDA>.GetInstance(configID) as PDAGlobals;
			return (inst != null) ? inst.cachedIsAvailable : false;
		}
		/// <summary>
		/// Returns DetectorType/RoleName of the instrument
		/// </summary>
		/// <param name="configID"></param>
		/// <returns></returns>
		public static string RoleName(string configID) 
		{
			if (String.IsNullOrEmpty(configID))
				return "";
			// As in IsAvailable, an unknown or mismatched instance yields an empty role name.
			PDAGlobals inst = InstrumentGlobals<IRemotePDA>.GetInstance(configID) as PDAGlobals;
			return (inst != null) ? inst.cachedRoleName : "";
		}
		#endregion
		#endregion
	}
}
