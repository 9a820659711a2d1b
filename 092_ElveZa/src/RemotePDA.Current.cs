/*
 * Adapts the W2998-based PDA driver to the present PDA contract. Most members forward under Pda
 * spellings or convert between ServerLibEnum values and the driver's own types.
 * Configuration-derived properties parse PDAConfig again on every read, and status text parses
 * PDAStatusXml. The preference getters and setters wrap iW2998Diag calls and log failures. The
 * role members share roleRoot, roleIndex and roleID, and reading RoleID fills an empty roleID
 * through ApplyRole.
 */
using System;
using System.Diagnostics;
using System.Xml;

using ElveZa.Remote;
using W2998ServerLib;

namespace ElveZa
{
	/// <summary>
	/// The members of the present PDA contract (IRemotePDA, IInstrumentBase2) that this older driver lacks:
	/// the Pda spellings of its own members, the ServerLibEnum forms of shutter and calibration calls, the
	/// configuration's detector type and options, and the role.
	/// </summary>
	public partial class RemotePDA
	{
		private string roleRoot = "PDA", roleID = string.Empty, roleName = string.Empty;
		private int roleIndex, roleCount = 1;
		/// <summary>
		/// This is the last position set successfully through this class, starting at OPEN. The
		/// contract's getter returns it and never reads the detector.
		/// </summary>
		private ServerLibEnum.PDAShutterPosition shutterPosition = ServerLibEnum.PDAShutterPosition.OPEN;

		/// <summary>
		/// The status texts the driver compares the detector's status with: the W2998's own ("W2998") and the PDA
		/// family's ("AcquityPDA"), registered as the UPLC driver's Resources registers its identity's.
		/// </summary>
		static RemotePDA()
		{
			// A static constructor runs once, before the first instance or static member is used,
			// so both resource sets are registered before any status comparison.
			AcquityResources.AddICSResources("W2998", "W2998", "W2998-Resource-r100.xml");
			AcquityResources.AddICSResources("ACQ-PDA", "AcquityPDA", "AcquityPDA-Resource-r100.xml");
		}

		public string PdaName { get { return PDAName; } }
		public string PdaConfig { get { return PDAConfig; } }
		public string PdaStatusXml { get { return PDAStatusXml; } }
		public void AbortPda() { AbortPDA(); }
		public void ResetPda() { ResetPDA(); }
		public bool CalibratePdaLeakDetector() { return CalibratePDALeakDetector(); }
		public void EnablePdaLeakDetector(bool enable) { EnablePDALeakDetector(enable); }
		public bool GetPdaLeakDetectorCalibResults(out string resultsXml) { return GetPDALeakDetectorCalibResults(out resultsXml); }
		/// <summary>
		/// The cast to PDASwitches sends the call to the enum overload instead of back into this
		/// int overload.
		/// </summary>
		public void SetSwitchState(int sw, bool bOn) { SetSwitchState((PDASwitches)sw, bOn); }

		/// <summary>The driver's shutter positions of the contract's ones (the W2998 has no order filter).</summary>
		static Remote.ShutterPosition Position(ServerLibEnum.PDAShutterPosition pos)
		{
			switch (pos)
			{
				case ServerLibEnum.PDAShutterPosition.ERBIUM: return ShutterPosition.PositionSource;
				case ServerLibEnum.PDAShutterPosition.SHUTTER: return ShutterPosition.PositionUnknown;
				case ServerLibEnum.PDAShutterPosition.OPEN: return ShutterPosition.PositionSolvent;
				// Any other value throws, and so do ReadEnergy and SetShutterPosition when passed
				// one.
				default: throw new NotSupportedException(pos.ToString());
			}
		}

		public bool ReadEnergy(out float[] energy, float exposureTime, ServerLibEnum.PDAShutterPosition pos)
		{
			return ReadEnergy(out energy, exposureTime, Position(pos));
		}

		public bool SetShutterPosition(ServerLibEnum.PDAShutterPosition pos)
		{
			bool done = SetShutterPosition(Position(pos));
			// The cached position changes only when the driver reports success, so a failed move
			// leaves the old value.
			if (done)
				shutterPosition = pos;
			return done;
		}

		// Explicit: the driver's own code names the deprecated enum ShutterPosition inside this class.
		ServerLibEnum.PDAShutterPosition IRemotePDA.ShutterPosition
		{
			get { return shutterPosition; }
			set { SetShutterPosition(value); }
		}

		public string ShutterPositionStatusText
		{
			// Unlike the cached shutterPosition, this reads the live status each time and gives an
			// empty string if the element is missing or unreadable.
			get { return StatusElement("FilterPosition"); }
		}

		/// <summary>Calibration constants set by a calibration are the W2998's "unknown" kind; empty ones stay empty.</summary>
		public bool SetCalibrationConstants(float lambda1, float lambda512, ServerLibEnum.PDACalType calType)
		{
			// Unknown maps to CalConsEmpty and every other type to CalConsUnknown. Setting with
			// Unknown therefore reads back as Unknown from GetCalibrationConstants.
			return SetCalibrationConstants(lambda1, lambda512, calType == ServerLibEnum.PDACalType.Unknown ? CalibrationType.CalConsEmpty : CalibrationType.CalConsUnknown);
		}

		public bool GetCalibrationConstants(out float lambda1, out float lambda512, out ServerLibEnum.PDACalType calType)
		{
			CalibrationType type;
			bool done = GetCalibrationConstants(out lambda1, out lambda512, out type);
			// CalConsEmpty becomes Unknown and every other stored type becomes Erbium. The mapping
			// is applied even when done is false.
			calType = type == CalibrationType.CalConsEmpty ? ServerLibEnum.PDACalType.Unknown : ServerLibEnum.PDACalType.Erbium;
			return done;
		}

		public void ResetAllDiagnostics()
		{
			ResetPDA();
		}

		#region The configuration

		string ConfigElement(string name)
		{
			try
			{
				XmlDocument doc = new XmlDocument();
				doc.LoadXml(PDAConfig);
				XmlElement e = doc.DocumentElement[name];
				// A missing element or any parse failure gives null, and failures are logged under
				// the element name.
				return e == null ? null : e.InnerText;
			}
			catch (Exception ex)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :" + ex.Message, "RemotePDA." + name);
				return null;
			}
		}

		string StatusElement(string name)
		{
			try
			{
				XmlDocument doc = new XmlDocument();
				doc.LoadXml(PDAStatusXml);
				XmlElement e = doc.DocumentElement[name];
				return e == null ? "" : e.InnerText;
			}
			catch (Exception)
			{
				return "";
			}
		}

		bool ConfigFlag(string name)
		{
			// Only the exact text "true" counts. "True", a missing element or a failed parse all
			// give false.
			return ConfigElement(name) == "true";
		}

		public ServerLibEnum.PDADetType DetectorType
		{
			get
			{
				switch (ConfigElement("DetectorType"))
				{
					case "DetectorType_0": return ServerLibEnum.PDADetType.UPLC_LG_500NM;
					case "DetectorType_1": return ServerLibEnum.PDADetType.HPLC_2998_800NM;
					case "DetectorType_2": return ServerLibEnum.PDADetType.UPLC_EWPDA_800NM;
					default: return ServerLibEnum.PDADetType.Type_Unknown;
				}
			}
		}

		public int MaxInstrumentWavelength
		{
			// The configuration is parsed twice here. The two 800 nm types give 800, and every
			// other type, Type_Unknown included, gives 500.
			get { return DetectorType == ServerLibEnum.PDADetType.HPLC_2998_800NM || DetectorType == ServerLibEnum.PDADetType.UPLC_EWPDA_800NM ? 800 : 500; }
		}

		public bool ShutterIdleEnabled { get { return ConfigFlag("ShutterIdleEnabled"); } }
		public bool SupportsReducedIO { get { return ConfigFlag("SupportsReducedIO"); } }
		public bool SupportsTempControl { get { return ConfigFlag("SupportsTempControl"); } }
		public bool SupportsLampMemDevice { get { return ConfigFlag("SupportsLampMemDevice"); } }
		public bool SupportsFlowCellMemDevice { get { return ConfigFlag("SupportsFlowCellMemDevice"); } }
		public bool SupportCoolerHardware { get { return ConfigFlag("SupportsCoolerHardware"); } }

		#endregion

		#region The preferences the configuration says the detector supports

		public void SetTemperatureControllerSetting(int tempControllerSetting)
		{
			try
			{
				iW2998Diag.SetTemperatureControllerSetting(tempControllerSetting);
			}
			catch (Exception e)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemotePDA.SetTemperatureControllerSetting");
			}
		}

		public bool GetTemperatureControllerSetting(out int tempControllerSetting)
		{
			// Out values are preset (-1 here, false below) so that a failed call still returns a
			// defined value alongside false.
			tempControllerSetting = -1;
			try
			{
				iW2998Diag.GetTemperatureControllerSetting(out tempControllerSetting);
				return true;
			}
			catch (Exception e)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemotePDA.GetTemperatureControllerSetting");
				return false;
			}
		}

		public void SetLampMemDevRequired(bool lampMemDevReq)
		{
			try
			{
				// The bool is passed to the diagnostics interface as an sbyte, 1 for true and 0
				// for false. The getters turn any non-zero value back into true.
				iW2998Diag.SetLampMemDevRequired(Convert.ToSByte(lampMemDevReq));
			}
			catch (Exception e)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemotePDA.SetLampMemDevRequired");
			}
		}

		public bool GetLampMemDevRequired(out bool lampMemDevReq)
		{
			lampMemDevReq = false;
			try
			{
				sbyte required;
				iW2998Diag.GetLampMemDevRequired(out required);
				lampMemDevReq = Convert.ToBoolean(required);
				return true;
			}
			catch (Exception e)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemotePDA.GetLampMemDevRequired");
				return false;
			}
		}

		public void SetFlowCellMemDevRequired(bool flowCellMemDevReq)
		{
			try
			{
				iW2998Diag.SetFlowCellMemDevRequired(Convert.ToSByte(flowCellMemDevReq));
			}
			catch (Exception e)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemotePDA.SetFlowCellMemDevRequired");
			}
		}

		public bool GetFlowCellMemDevRequired(out bool flowCellMemDevReq)
		{
			flowCellMemDevReq = false;
			try
			{
				sbyte required;
				iW2998Diag.GetFlowCellMemDevRequired(out required);
				flowCellMemDevReq = Convert.ToBoolean(required);
				return true;
			}
			catch (Exception e)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemotePDA.GetFlowCellMemDevRequired");
				return false;
			}
		}

		#endregion

		#region What the W2998 server has no command for

		public void SetFlowCellData(int type, string description, string partNumber, string serialNumber, float pathLength, float volume)
		{
			// This always throws NotSupportedException, whatever the arguments.
			throw new NotSupportedException("SetFlowCellData");
		}

		#endregion

		#region IInstrumentBase2 roles

		public string RoleRoot { get { return roleRoot; } set { roleRoot = value; } }
		public int RoleIndex { get { return roleIndex; } set { roleIndex = value; } }
		public int RoleCount { get { return roleCount; } set { roleCount = value; } }
		/// <summary>
		/// Null is stored as an empty string, so RoleName never returns null.
		/// </summary>
		public string RoleName { get { return roleName; } set { roleName = value == null ? "" : value; } }

		public string RoleID
		{
			get
			{
				// An empty roleID is built from the current index. For example, RoleIndex 0 gives
				// ApplyRole(1), which yields "PDA"; RoleIndex 2 gives ApplyRole(3), which yields
				// "PDA-3". This also resets RoleRoot to "PDA".
				if (roleID == string.Empty)
					ApplyRole(RoleIndex + 1);
				return roleID;
			}
			set { roleID = value; }
		}

		/// <summary>Role "PDA" for the first detector, "PDA-n" for the n-th.</summary>
		public void ApplyRole(int roleNumber)
		{
			RoleRoot = "PDA";
			// Numbers 1 and below, including zero and negatives, all map to index 0 and the plain
			// root. For example, 4 gives index 3 and "PDA-4".
			RoleIndex = roleNumber <= 1 ? 0 : roleNumber - 1;
			RoleID = roleNumber <= 1 ? RoleRoot : string.Format("{0}-{1}", RoleRoot, roleNumber);
		}

		public void ApplyRole(string roleName)
		{
			// Only the name changes; the root, index and ID are left as they are.
			RoleName = roleName;
		}

		#endregion
	}
}
