/*
 * Holds per-instrument automation methods and the work and status objects built around them.
 * AMTMethod keeps one SetupMethodParameters slot per instrument key under a lock. As Add fills the
 * slots, its State moves from Initial through Collating to Ready, and it raises SetupReady once
 * every automation-enabled instrument has a method. AMTWorkItem takes an AMTMethod and asks each
 * instrument whether its SSV or CSV must change for that method's XML, caching the instruments
 * that answer yes. AMTWorkList queues these items first in, first out; ColumnParameters turns a
 * column's flush or storage solvent change into FlowParameters; and AMTStatus parses one status
 * XML snapshot into cached fields and an LED colour.
 */
using System;
using System.Collections;
using System.Xml;
using System.Windows.Forms;
using ElveZa.Remote;

namespace ElveZa
{
	/// <summary>
	/// Summary description for AMTMethod.
	/// </summary>
	public class AMTMethod
	{
		#region Constructors, Destructors, and Finalizers
		/// <summary>
		/// Create a initialize a new instance of the <see cref="AMTMethod"/> class.
		/// </summary>
		/// <param name="players">The players</param>
		public AMTMethod(Hashtable players)
		{
			instrumentList = players;
			// The capacity uses the key count at construction time. Keys added to players later
			// get no slot until Clear runs again.
			methodList = new Hashtable(players.Keys.Count);
			
			// Clear seeds a null entry for every instrument key. Without it methodList would be
			// empty, and IsFull would report true before any method arrived.
			this.Clear();
		}
		#endregion

		#region Constants and Data Members
		private Hashtable instrumentList = null;

		private Hashtable methodList = null;

		/// <summary>
		/// Guards state and methodList. Add calls IsFull, which calls IsAutomationEnabled, and each
		/// takes this lock again while Add already holds it; this works because C# lock is
		/// reentrant on the same thread.
		/// </summary>
		private object lockObject = new object();

		/// <summary>
		/// Only Initial, Collating and Ready are set inside this class (by Clear and Add). The
		/// other values reach this object only through the State setter.
		/// </summary>
		public enum MethodState
		{
			Initial = 0, // automation methods are missing AMT_Off, Flush, RunMethod, Store from the latest run
			Collating, // one or more automation methods are being gathered from the instruments
			Ready, // all the automation methods are ready
			Transitioning, // in the process of changing the hardware from a collated to a current setting
			Running, // inject has been pressed
			Function, // executing a function (AMT_Off, Flush, Store, or RunMethod)
			Busy,
			Waiting,
			Error
		}
		
		public delegate void SetupReadyEventHandler(object sender, EventArgs e);
		public event SetupReadyEventHandler SetupReady;
		#endregion

		#region Properties
		public Hashtable Instruments
		{
			get { return instrumentList; }
		}

		/// <summary>
		/// The sender argument is ignored and this is passed instead. The event is raised from
		/// inside Add's lock, so handlers run while it is held and other threads calling into this
		/// object wait for them.
		/// </summary>
		private void OnSetupReady(object sender, EventArgs e)
		{
			if(SetupReady != null)
			{
				SetupReady(this, e);
			}
		}
		/// <summary>
		/// Only used to stored the most current method state.  
		/// Change this value to refire event if setup has changed.
		/// </summary>
		public MethodState State
		{
			get { lock(lockObject) { return state; } }
			set { lock(lockObject) { state = value; } }
		}
		private MethodState state = MethodState.Initial;

		#endregion

		#region Methods
		/// <summary>
		/// Delete any retained method information.
		/// </summary>
		public void Clear()
		{
			lock(lockObject)
			{
				state = MethodState.Initial;
				// Walks instrumentList rather than methodList, so an entry Add created for an
				// unregistered id keeps its method after Clear.
				foreach(string instrumentId in instrumentList.Keys)
					methodList[instrumentId] = null;
			}
		}

		/// <summary>
		/// Add one method to the list.
		/// </summary>
		/// <param name="instrumentId">The instrument identifier</param>
		/// <param name="methodParams">The method parameters</param>
		/// <returns>True iff the method was added</returns>
		public bool Add(string instrumentId, SetupMethodParameters methodParams)
		{
			lock(lockObject)
			{
				// Ignore any existing method for this instrument
				methodList[instrumentId] = methodParams;

				// Example with enabled instruments A and B: Add(A) leaves B null, so the state
				// becomes Collating; Add(B) then makes it Ready and fires SetupReady. Every later
				// Add while full fires the event again.
				if(IsFull)
				{
					state = MethodState.Ready;
					OnSetupReady(this, new EventArgs());
				}
				else
				{
					state = MethodState.Collating;
				}
			}

			// Always returns true; the only failure path is an exception.
			return true;
		}

		/// <summary>
		/// Stores a method without changing State or raising SetupReady. Malformed XML throws from
		/// the constructor before the slot is touched.
		/// </summary>
		public void SetMethodParams(string instrumentId, IAutomationBase ab, string xml)
		{
			lock (lockObject)
			{
				methodList[instrumentId] = new SetupMethodParameters(ab, xml, false, false, null);
			}
		}

		public SetupMethodParameters MethodParams(string instrumentId)
		{
			lock (lockObject)
			{
				// Returns null both for an id with no entry (the Hashtable indexer gives null for
				// a missing key) and for a slot not yet filled.
				return (SetupMethodParameters)methodList[instrumentId];
			}
		}

		/// <summary>
		/// Has a method been specified for each registered player?
		/// </summary>
		public bool IsFull
		{
			get 
			{
				lock(lockObject)
				{
					// Instruments that are disabled, or are not IRemoteAMT, never block fullness.
					// With none enabled this returns true even when every slot is null.
					foreach(string instrumentId in methodList.Keys) 
					{
						// Check that all enabled instruments have a method specified
						if(IsAutomationEnabled(instrumentId) && methodList[instrumentId] == null)
							return false;
					}

					return true;
				}
			}
		}

		/// <summary>
		/// Is no instrument method in this method list.
		/// </summary>
		public bool IsEmpty
		{
			get
			{
				lock(lockObject)
				{
					// Unlike IsFull, this ignores whether an instrument is enabled: any non-null
					// slot makes the list non-empty.
					if(methodList != null)
					{
						foreach(SetupMethodParameters instrument in methodList.Values)
							if(instrument != null)
								return false;
					}
				}
					
				return true;
			}
		}

		/// <summary>
		/// Is the instrument (safe to) included in automated operations?
		/// </summary>
		/// <param name="id">The instrument identifier</param>
		private bool IsAutomationEnabled(string id)
		{
			lock(lockObject)
			{
				// A linear scan comparing keys with ==. Only a player implementing IRemoteAMT can
				// count as enabled; every other id falls through to false.
				foreach(string instrumentId in instrumentList.Keys)
				{
					// Find a matching instrument identifier
					if(instrumentId == id)
					{
						// Check that this instrument is safe to include in automated operations
						if(instrumentList[instrumentId] is Remote.IRemoteAMT)
							return ((Remote.IRemoteAMT) instrumentList[instrumentId]).IsAutomationEnabled();
					}
				}
			}
			return false;
		}
		#endregion
	}

	/// <summary>
	/// Keeps a method's XML in one of two slots, chosen by whether it is a startup method, together
	/// with the IAutomationBase that interprets it.
	/// </summary>
	public class SetupMethodParameters
	{
		#region Constructor & Properties
		public SetupMethodParameters(IAutomationBase ab, 
			string methodXML, bool bApplyInitialConditions, 
			bool bDoNotRunEvents, string xmlMethodParameters)
		{
			AB = ab;
			ApplyInitialConditions = bApplyInitialConditions;
			DoNotRunEvents = bDoNotRunEvents;
			XmlMethodParameters = xmlMethodParameters;

			XmlDocument xmlDoc = new XmlDocument();
			// A null resolver stops LoadXml from fetching external DTDs or entities.
			xmlDoc.XmlResolver = null;
			xmlDoc.LoadXml(methodXML);
			// The //Startup path searches the whole document, so a Startup element anywhere marks
			// the XML as a startup method.
			bool bStartupMethod = (xmlDoc.DocumentElement.SelectSingleNode("//Startup") != null);
			if (bStartupMethod)
			{
				_startupXML = methodXML;
			}
			else
			{
				_methodXML = methodXML;
			}
		}
		/// <summary>
		/// Stores the XML as startup without parsing it. ApplyInitialConditions stays false,
		/// DoNotRunEvents keeps its default of true, and XmlMethodParameters stays null.
		/// </summary>
		public SetupMethodParameters(IAutomationBase ab, string startupXML)
		{
			AB = ab;
			_startupXML = startupXML;
		}

		public IAutomationBase AB = null;
		
		public string MethodXML
		{
			get
			{
				// When both slots are set, the regular method wins.
				if (_methodXML != null) return _methodXML; return  _startupXML;
			}
		}

		/// <summary>
		/// Get the settings portion of the method
		/// </summary>
		public string Settings
		{
			get 
			{
				string settings="";
				if (AB != null)
				{
					// The second argument tells the instrument whether the XML is a startup
					// method. The result is an empty string when AB is null or neither slot is
					// set.
					if (_methodXML != null) settings = AB.MethodAutomationSettings(_methodXML, false);
					else if (_startupXML != null) settings = AB.MethodAutomationSettings(_startupXML, true);
				}
				return settings;
			}
		}

		private string _methodXML = null;
		private string _startupXML = null;

		public bool ApplyInitialConditions = false;
		
		public bool DoNotRunEvents = true;
		
		public string XmlMethodParameters = null;

		#endregion
	}

	/// <summary>
	/// Chooses the column's Flush or Store solvent change by type and exposes it as flow settings
	/// for one column.
	/// </summary>
	public class ColumnParameters
	{
		public enum ColumnParameterType
		{
			Flush, 
			Storage 
		}

		private ColumnType columnType = null;
		private ColumnParameterType type = ColumnParameterType.Flush;
		private SolventChange solventChange = null;
        /// <summary>
        /// A value of -1 means no position. The two-argument constructor leaves it at -1, and Flow
        /// copies a position only when it is 1 or more.
        /// </summary>
        private int columnPosition = -1;
		
		public ColumnParameters(ColumnParameterType _type, ColumnType _columnType, int _columnPosition)
		{
			type = _type;
			columnType = _columnType;
            columnPosition = _columnPosition;
			
			if (columnType != null)
			{
				if (type == ColumnParameterType.Flush)
					solventChange = columnType.Flush;
				else if (type == ColumnParameterType.Storage)
					solventChange = columnType.Store;
			}
		}

		public ColumnParameters(ColumnParameterType _type, ColumnType _columnType)
		{
			type = _type;
			columnType = _columnType;

			if (columnType != null)
			{
				if (type == ColumnParameterType.Flush)
					solventChange = columnType.Flush;
				else if (type == ColumnParameterType.Storage)
					solventChange = columnType.Store;
			}
		}

		public float ColumnVolume
		{
			get 
			{
				// Falls back to 0 when no column is set; the double is narrowed to float.
				double volume = (columnType == null) ? (0.0) : columnType.ColumnVolume;
				return (float) volume;
			}
		}
		
		public string ColumnName
		{
			get 
			{
				string columnNameText = string.Empty;
				if (columnType != null)
				{
                    if (columnType.Permanent)
                    {
                        // Permanent columns show the localized resource their LocalName looks up.
                        // An empty resource gives an empty name.
                        string localizedColumnName = columnType.LocalName;
                        if (!string.IsNullOrEmpty(localizedColumnName))
                            columnNameText = localizedColumnName;
                    }
                    else
                        columnNameText = columnType.LocalName;
                }
                
                return columnNameText;
			}
		}
		
		public bool Enabled
		{
			get 
			{
				bool bEnabled = ((columnType != null) && columnType.Enabled);
				if (bEnabled && (solventChange != null))
				{
					// False when the change is off, or FlowRate, Time or Volumes is below 0.001,
					// whatever the duration mode. Example: Enable true, FlowRate 0.5, Volumes 10,
					// Time 0 gives false. With no solvent change, only the column's own Enabled
					// matters.
					if (!(solventChange.Enable && 
						(!(solventChange.FlowRate < 0.001)) && 
						(!(solventChange.Time < 0.001))) || (solventChange.Volumes < 0.001))
						bEnabled = false;
				}
				return bEnabled;
			}
		}
		
		/// <summary>
		/// Returns a FlowParameters object representing the parameters for a 
		/// solvent change window.
		/// </summary>
		public FlowParameters Flow
		{
			get 
			{
				// Stays null when there is no column, or when the type picked no solvent change.
				FlowParameters flow = null;
				if (solventChange != null)
				{
					flow = new FlowParameters(FlowType.SolventChange);
					flow.InitialFlowRate = solventChange.FlowRate;
					flow.Mode = (int) solventChange.DurationMode;
					// Amount takes its value from the field matching the duration mode; any
					// unlisted mode is treated as ByTime.
					switch (solventChange.DurationMode)
					{
						case FlowParameters.VolumeMode.ByColumnVolumes:
							flow.Amount = solventChange.Volumes;
							break;
						case FlowParameters.VolumeMode.ByVolume:
							flow.Amount = solventChange.Volume;
							break;
						case FlowParameters.VolumeMode.ByTime:
						default:
							flow.Amount = solventChange.Time;
							break;
					}
					flow.ColumnVolume = ColumnVolume;
					// Solvent slots 0 to 3 hold A to D. The post-increment on each Position line
					// makes every Percent and Position pair share one index, so Solvent must have
					// at least four entries.
					int i = 0;
					flow.Solvent[i].Percent = solventChange.A;
					flow.Solvent[i++].Position = solventChange.PositionA;
					flow.Solvent[i].Percent = solventChange.B;
					flow.Solvent[i++].Position = solventChange.PositionB;
					flow.Solvent[i].Percent = solventChange.C;
					flow.Solvent[i++].Position = solventChange.PositionC;
					flow.Solvent[i].Percent = solventChange.D;
					flow.Solvent[i++].Position = solventChange.PositionD;
					if (columnType != null)
					{
						flow.SetTemperature = columnType.EnableTemperature;
						flow.Temperature = columnType.Temperature;
						flow.PressureAlarm = columnType.HighPressureAlarm;
						flow.PressureLimit = columnType.MaxPressure;
                    }

                    if (columnPosition >= 1)
                        flow.ColumnPosition = columnPosition;
				}

				return flow;
			}
		}
	}

	public class AMTWorkItem
	{
		public enum WorkSource
		{
			Automatic, 
			Startup, 
			Shutdown,
			Function,
			NotSet
		};

		public enum WorkState 
		{ 
			Disabled, 
			Waiting, 
			Running
		};
		
		public enum WorkType 
		{ 
			StartInstruments, 
			StoreColumn, 
			WashColumn, 
			Setup, 
			Equilibrate
		};

		public string Name;
        public bool Force = false;
		public WorkState State;
		public WorkType Type;
		public WorkSource Source;
		public bool StopFlow = false;
		
		#region Accessors
		public bool GetBool(string name)
		{
			// True only when the first element with the given name has inner text exactly "true",
			// compared case-sensitively. An empty xml, a missing element or any other text gives
			// false; malformed xml throws from LoadXml.
			bool? result = null;
			if (!string.IsNullOrEmpty(xml))
			{
				XmlDocument doc = new XmlDocument();
				doc.XmlResolver = null;
				doc.LoadXml(xml);
				XmlNode tagNode = doc.DocumentElement.SelectSingleNode("//"+name);
				if (tagNode != null)
					result = (tagNode.InnerText == "true");
			}

			return ((result != null) && (bool)result);
		}
		#endregion
		/// <summary>
		/// Filled by EvaluateNeedForFlushSSV and never emptied by this class. Once it is non-empty,
		/// changing Method does not re-evaluate it, though callers can clear it through
		/// SSVChangeNeeded.
		/// </summary>
		private Hashtable ssvChangeNeeded = new System.Collections.Hashtable();
		public Hashtable SSVChangeNeeded { get { return ssvChangeNeeded; } }

		private Hashtable csvChangeNeeded = new System.Collections.Hashtable();
		public Hashtable CSVChangeNeeded { get { return csvChangeNeeded; } }
		
		/// <summary>
		/// Name and xml are not copied. Assigning Method evaluates SSV and CSV needs again into
		/// this item's own fresh tables.
		/// </summary>
		public AMTWorkItem(AMTWorkItem src)
		{
            Type = src.Type;
            Force = src.Force;
			State = src.State;
			Source = src.Source;
			Method = src.method;
			StopFlow = src.StopFlow;
		}
        public AMTWorkItem(WorkType t, AMTMethod m)
		{
			Type = t;
            Force = false;
			State = WorkState.Waiting;
			Source = WorkSource.Automatic;
			Method = m;
			StopFlow = false;
		}
		
		public AMTWorkItem(WorkType t, AMTMethod m, WorkSource s)
		{
			Type = t;
			// Any source other than Automatic forces the work.
			Force = (s != WorkSource.Automatic);
			State = WorkState.Waiting;
			Source = s;
			Method = m;
			StopFlow = false;
		}

		public AMTWorkItem(WorkType t, AMTMethod m, WorkSource s, bool f, bool stop)
		{
			Type = t;
            Force = f;
			State = WorkState.Waiting;
			Source = s;
			Method = m;
			StopFlow = stop;
		}

        public bool DoFlushSSV
        {
            get
            {
                // Re-queries the instruments on every call while the table is empty; once it has
                // entries, the cached answer is reused.
                this.EvaluateNeedForFlushSSV();
                return (ssvChangeNeeded != null) && (ssvChangeNeeded.Count > 0);
            }
        }        
        
        private void EvaluateNeedForFlushSSV()
        {
            if (ssvChangeNeeded.Count == 0)
            {
                if (method != null)
                {
                    Hashtable instruments = method.Instruments;
                    foreach (String instrId in instruments.Keys)
                    {
                        // Players that are not IAutomationBase, and instruments with no method
                        // slot, are skipped.
                        IAutomationBase instrument = instruments[instrId] as IAutomationBase;
                        SetupMethodParameters methodParam = method.MethodParams(instrId);
                        if ((methodParam != null) && (instrument != null))
                        {
                            int prevPos = -1;
                            int prevPorts = -1;
                            int ssvType = -1;
                            // The out values are discarded; only the returned flag decides whether
                            // the instrument is recorded.
                            if (instrument.SSVChangeNeeded(methodParam.MethodXML, out prevPos, out prevPorts, out ssvType))
                                SSVChangeNeeded[instrId] = instrument;
                        }
                    }
                }
            }
        }
        
        public bool DoSwitchCSV
        {
            get
            {
                this.EvaluateNeedForSwitchCSV();
                return (csvChangeNeeded != null) && (csvChangeNeeded.Count > 0);
            }
        }
        
        private void EvaluateNeedForSwitchCSV()
        {
            if (csvChangeNeeded.Count == 0)
            {
                if (method != null)
                {
                    Hashtable instruments = method.Instruments;
                    foreach (String instrId in instruments.Keys)
                    {
                        IAutomationBase instrument = instruments[instrId] as IAutomationBase;
                        SetupMethodParameters methodParam = method.MethodParams(instrId);
                        if ((methodParam != null) && (instrument != null))
                        {
                            int prevPos = -1;
                            int detectCount = -1;
                            // Same caching rule as the SSV check: instruments are queried only
                            // while csvChangeNeeded is empty.
                            if (instrument.CSVChangeNeeded(methodParam.MethodXML, out prevPos, out detectCount))
                                csvChangeNeeded[instrId] = instrument;
                        }
                    }
                }
            }
        }
		private AMTMethod method = null;
		public AMTMethod Method 
		{
			get { return method;  }
			set
			{
				// Both evaluations run right away. A null method leaves the tables as they are.
				method = value;
                EvaluateNeedForFlushSSV();
				
				EvaluateNeedForSwitchCSV();
            }
        }
        /// <summary>
        /// The XML that GetBool searches.
        /// </summary>
        public string xml = null;
	}

	/// <summary>
	/// A first-in, first-out queue of AMTWorkItem.
	/// </summary>
	public class AMTWorkList : Queue
	{
		public AMTWorkList()
		{
			Clear();
		}
		public bool IsEmpty 
		{ 
			get { return Count == 0; } 
		}
		public void Add(AMTWorkItem item)
		{
			Enqueue(item);
		}
		/// <summary>
		/// Returns null instead of throwing when the queue is empty. An item of another type is
		/// also dequeued, but yields null because of the as cast.
		/// </summary>
		public AMTWorkItem Next()
		{
			AMTWorkItem next = null;

			if (!IsEmpty)
				next = Dequeue() as AMTWorkItem;

			return next;
		}
	}

	public class AMTStatus
	{
		/// <summary>
		/// Keeps every instance tied to an IRemoteAutomation.
		/// </summary>
		private AMTStatus()
		{
		}
		public AMTStatus(Remote.IRemoteAutomation a)
		{
			iAutomation = a;
		}
		public AMTStatus(Remote.IRemoteAutomation a, string xml)
		{
			iAutomation = a;
			StatusXml = xml;
		}
        /// <summary>
        /// Parses ServerVersion as major.minor; a part that fails to parse stays 0. Examples:
        /// "1.65" is true either way; "2.0" is true only with orLater; "1.6" gives minor 6, so
        /// false. A server without IServerDiagnostics gives false.
        /// </summary>
        public bool IsServer160(bool orLater)
        {
            bool result = false;

            if (iAutomation is Remote.IServerDiagnostics)
            {
                int vMajor = 0;
                int vMinor = 0;
                string version = ((Remote.IServerDiagnostics)iAutomation).ServerVersion;
                var parts = version.Split('.');
                int.TryParse(parts[0], out vMajor);
                if (parts.Length > 1) int.TryParse(parts[1], out vMinor);

                if (orLater)
                    result = (vMajor > 1) || ((vMajor == 1) && (vMinor >= 60));
                else
                    result = (vMajor == 1) && ((vMinor >= 60) && (vMinor < 70));
            }
            return result;
        }

		public string StatusXml
		{
			get { return statusXml;  }
			set 
			{ 
				// Needs root children named CurrentFunction, Error, ShutdownTime and
				// TimeRemaining; a missing one leaves root[...] null and the InnerText read
				// throws.
				statusXml = value; 
				doc = new XmlDocument();
				doc.XmlResolver = null;
				doc.LoadXml(statusXml);
				
				// Stick commonly asked for bits of the status in a local cache.
				XmlNode root = doc.DocumentElement;
				automationFunction = root["CurrentFunction"].InnerText;
				automationError = root["Error"].InnerText;

				// Keep track of shutting down (does not include startup) server
                Remote.IAutomationServer2 s = iAutomation.AutomationServer as Remote.IAutomationServer2;
                // The shutdown flag is read only from servers at 1.60 or later, through
                // IAutomationServer2; older servers report false.
                isSystemInShutdown = IsServer160(true) ? s.IsShutdownCompleted : false;

                // The invariant culture makes "12.5" parse the same way in every locale.
                shutdownTime = float.Parse(root["ShutdownTime"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
                timeRemaining = Convert.ToSingle(root["TimeRemaining"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);

                // LED rules: a disabled server is Red. A Busy function is Error and sets HasError.
                // An active server is Green. Otherwise function None shows Blue in simulation,
                // else Orange; any other function shows YellowGreen in simulation, else Green.
                if (iAutomation.AutomationServer.Enabled)
                {
                    if (automationFunction == Remote.AutomationFunction.Busy.ToString("g"))
                    {
                        hasAutomationError = true;
                        led = SystemStatusControl.LEDImage.Error;
                    }
                    else if (iAutomation.AutomationServer.IsActive)
                        led = SystemStatusControl.LEDImage.Green;
                    else
                    {
                        if (automationFunction == Remote.AutomationFunction.None.ToString("g"))
                        {
                            if (iAutomation.AutomationServer.SimulationMode)
                                led = SystemStatusControl.LEDImage.Blue;
                            else
                                led = SystemStatusControl.LEDImage.Orange;
                        }
                        else
                        {
                            if (iAutomation.AutomationServer.SimulationMode)
                                led = SystemStatusControl.LEDImage.YellowGreen;
                            else
                                led = SystemStatusControl.LEDImage.Green;
                        }
                    }
                }
                else
                    led = SystemStatusControl.LEDImage.Red;
			}
		}
		public string InstrumentStatusXml(string id)
		{
			// Get the top level of the xml document
			XmlNode root = doc.DocumentElement;
			// The id is placed directly into the XPath, and the first matching Module's markup is
			// returned. StatusXml must have been set first, or doc is null.
			XmlNode instrument = root.SelectSingleNode(string.Format("//Modules/Module[@id='{0}']", id));
			if(instrument != null)
				return instrument.OuterXml;
			else
				return null;
		}
		public string Function { get { return automationFunction; } }
		public string Error { get { return automationError; } }
		public bool HasError { get { return hasAutomationError; } }
		public bool IsSystemInShutdown { get { return isSystemInShutdown; } }
		public float ShutdownTime { get { return shutdownTime; } }
		public float TimeRemaining { get { return timeRemaining; } }
		
		public SystemStatusControl.LEDImage Led { get { return led; } }
		
		private XmlDocument doc = null;

		private string statusXml = null;
        private string automationFunction = string.Empty;
        private string automationError = string.Empty;
        private bool hasAutomationError = false;
        private bool isSystemInShutdown = false;
        private float shutdownTime = 0.0f;
        private float timeRemaining = 0.0f;
		private Remote.IRemoteAutomation iAutomation = null;
		/// <summary>
		/// Red stays in effect until a status snapshot is assigned.
		/// </summary>
		private SystemStatusControl.LEDImage led = SystemStatusControl.LEDImage.Red; // Not Connected with AutomationServer.Enabled=false;
	}
}
