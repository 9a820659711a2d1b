namespace ElveZa
{
	using System.Collections.Generic;
	using System.Diagnostics;
	using System.Linq;
	using System.Threading;
	using System.Xml.Linq;
	using ElveZa.Remote;
 
	/// <summary>
	/// When the GetValue is called the current cache value will be returned.
	/// </summary>
	public abstract class CachedRemoteAdapter : IInstrumentBase
	{
		#region Protected Fields
 
		/// <summary>
		/// The status XML.
		/// </summary>
		protected string statusXml = "";
 
		/// <summary>
		/// The is available.
		/// </summary>
		protected bool isAvailable = false;
 
		/// <summary>
		/// The is exclusive.
		/// </summary>
		protected bool isExclusive = true;
 
		/// <summary>
		/// The is idle.
		/// </summary>
		protected bool isIdle = false;
 
		/// <summary>
		/// The is injection running.
		/// </summary>
		protected bool isInjectionRunning = false;
 
		/// <summary>
		/// The is on line.
		/// </summary>
		protected bool isOnLine = false;
 
		/// <summary>
		/// The remote.
		/// </summary>
		protected IInstrumentBase iRemote;
 
		/// <summary>
		/// The config.
		/// </summary>
		protected XElement config;
 
		/// <summary>
		/// The sync lock.
		/// </summary>
		protected object syncLock = new object();
 
		/// <summary>
		/// The cache lock.
		/// </summary>
		protected object cacheLock = new object();
 
		/// <summary>
		/// The background task queue.
		/// </summary>
		protected BackgroundUpdateQueueServicer backgroundTaskQueue;
 
		/// <summary>
		/// The cache updates.
		/// </summary>
		protected List<RegularCacheUpdate> cacheUpdates;
 
		/// <summary>
		/// The name.
		/// </summary>
		protected string name;
 
		/// <summary>
		/// The role.
		/// </summary>
		protected SystemRole role;
 
		/// <summary>
		/// The serial number.
		/// </summary>
		protected string serialNumber;
 
		/// <summary>
		/// The software version.
		/// </summary>
		protected string softwareVersion;
 
		/// <summary>
		/// The rank.
		/// </summary>
		protected int rank;
 
		/// <summary>
		/// The type.
		/// </summary>
		protected string type;
 
		/// <summary>
		/// The instrument role Count.
		/// </summary>
		protected int roleCount;

		/// <summary>
		/// The instrument role robot or pump ID.
		/// </summary>
		protected string roleID;
 
		/// <summary>
		/// The instrument role bus.
		/// </summary>
		protected string roleRoot;
 
		/// <summary>
		/// The Role Name.
		/// </summary>
		protected string roleName;
		/// <summary>
		/// System Role index.
		/// </summary>
		protected int roleIndex;
 
		#endregion
 
		#region Fields
 
		/// <summary>
		/// These reflection caches are locked on the dictionaries themselves; failed lookups are
		/// not stored, so a missing name is searched again on each call.
		/// </summary>
		private Dictionary<string, System.Reflection.FieldInfo> fieldInfos = new Dictionary<string, System.Reflection.FieldInfo>();
		private Dictionary<string, System.Reflection.PropertyInfo> remotePropertyInfos = new Dictionary<string, System.Reflection.PropertyInfo>();
 
		/// <summary>
		/// The setted fields.
		/// </summary>
		protected Dictionary<string, ManualResetEvent> SettedFields = new Dictionary<string, ManualResetEvent>();
 
		/// <summary>
		/// The cache access counts.
		/// </summary>
		protected Dictionary<string, long> cacheAccessCounts = new Dictionary<string, long>();
 
		/// <summary>
		/// The regular updates.
		/// </summary>
		protected Dictionary<string, object> regularUpdates = new Dictionary<string, object>();
 
		/// <summary>
		/// The update interval.
		/// </summary>
		protected internal int updateInterval = 1000; // 1 second
 
		/// <summary>
		/// Initializes a new instance of the <see cref="CachedRemoteAdapter"/> class.
		/// </summary>
		protected CachedRemoteAdapter()
		{
			cacheUpdates = new List<RegularCacheUpdate>();
			backgroundTaskQueue = new BackgroundUpdateQueueServicer();
		}
 
		#endregion
 
		#region Methods
 
		protected abstract void OnInitialize(IInstrumentBase iRemote);

		/// <summary>
		/// Gets the error message.
		/// </summary>
		/// <param name="propertyName">Name of the property.</param>
		/// <returns>Error message</returns>
		private static string getErrorMessage(string propertyName)
		{
			return string.Format("Unable to retrieve {0}", propertyName);
		}
		private System.Reflection.FieldInfo getFieldInfo(string fieldName)
		{
			lock (this.fieldInfos)
			{
				System.Reflection.FieldInfo fieldInfo = null;
				if (!this.fieldInfos.ContainsKey(fieldName))
				{
					// IgnoreCase lets a property name such as "IsIdle" find the field "isIdle".
					fieldInfo = this.GetType().GetField(fieldName, System.Reflection.BindingFlags.Public
									| System.Reflection.BindingFlags.NonPublic
									| System.Reflection.BindingFlags.Instance
									| System.Reflection.BindingFlags.Static
									| System.Reflection.BindingFlags.IgnoreCase);
					if (fieldInfo != null)
					{
						this.fieldInfos[fieldName] = fieldInfo;
					}
				}
				else
				{
					fieldInfo = this.fieldInfos[fieldName];
				}
				return fieldInfo;
			}
		}
 
		/// <summary>
		/// Gets the manual reset event.
		/// </summary>
		/// <param name="propertyName">Name of the property.</param>
		/// <returns>Manual Reset Event</returns>
		protected ManualResetEvent GetManualResetEvent(string propertyName)
		{
			lock (this.SettedFields)
			{
				if (!this.SettedFields.ContainsKey(propertyName))
				{
					this.SettedFields[propertyName] = new ManualResetEvent(false);
				}
				return this.SettedFields[propertyName];
			}
		}
		private System.Reflection.PropertyInfo getRemoteProperty(string propertyName)
		{
			lock (this.remotePropertyInfos)
			{
				System.Reflection.PropertyInfo propertyInfo = null;
				if (!this.remotePropertyInfos.ContainsKey(propertyName))
				{
					propertyInfo = this.iRemote.GetType().GetProperty(propertyName, System.Reflection.BindingFlags.Public
											| System.Reflection.BindingFlags.Instance
											| System.Reflection.BindingFlags.Static);
					if (propertyInfo != null)
					{
						this.remotePropertyInfos[propertyName] = propertyInfo;
					}
				}
				else
				{
					propertyInfo = this.remotePropertyInfos[propertyName];
				}
				return propertyInfo;
			}
		}
 
		private object getRemotePropertyValue(string propertyName)
		{
			System.Reflection.PropertyInfo property = this.getRemoteProperty(propertyName);
			if (property == null)
				throw new System.NullReferenceException("The remote property " + propertyName + " does not exist");
			Stopwatch sw = new Stopwatch();
			sw.Start();
			object value = property.GetValue(this.iRemote, null);
			sw.Stop();
			return value;
		}
 
		/// <summary>
		/// Gets the property value.
		/// </summary>
		/// <typeparam name="T"><T> type.</typeparam>
		/// <returns>Property Value</returns>
		protected T GetValue<T>()
		{
			// The property name is taken from the calling method's name with its first four
			// characters removed, so a getter "get_Name" becomes "Name". This only works when
			// called directly from a property accessor; if the caller is inlined or is not an
			// accessor, the wrong name is read.
			string propertyName = new StackFrame(1).GetMethod().Name.Substring(4);
			return GetValue<T>(propertyName);
		}
 
		/// <summary>
		/// Logs the cache access.
		/// </summary>
		/// <param name="propertyName">Name of the property.</param>
		protected void LogCacheAccess(string propertyName)
		{
			// The counts dictionary is not locked, so concurrent getters can race on the
			// increment.
			if (!this.cacheAccessCounts.ContainsKey(propertyName))
			{
				this.cacheAccessCounts[propertyName] = 0;
			}
 
			TraceLog.Write(TraceLevel.Verbose, string.Format("Local Cache access: {0}.{1}, Count: {2}", GetType().FullName, propertyName, ++this.cacheAccessCounts[propertyName]), Process.GetCurrentProcess().ProcessName + " CachedRemoteAdapter.Get");
		}
 
		/// <summary>
		/// Gets the value.
		/// </summary>
		/// <typeparam name="T"><T> type.</typeparam>
		/// <param name="localFieldName">Name of the local field.</param>
		/// <returns>Value of the property</returns>
		protected T GetValue<T>(string localFieldName)
		{
			this.LogCacheAccess(localFieldName);
 
			System.Reflection.FieldInfo field = this.getFieldInfo(localFieldName);
			if (field == null)
				throw new System.NullReferenceException("The local field name " + localFieldName + " does not exist");
 
			// The wait comes before the field is read, so a value is not returned until a first
			// fetch or set has finished or one update interval has passed. Once the event is set it
			// stays set, so later reads return straight away.
			this.PropertyWaitAndLog(localFieldName);
 
			return (T)field.GetValue(this);
		}
 
		/// <summary>
		/// Properties the wait.
		/// </summary>
		/// <param name="propertyName">Name of the property.</param>
		/// <returns>Property Value</returns>
		protected bool PropertyWait(string propertyName)
		{
			bool resetSignaled;
			Stopwatch sw = new Stopwatch();
			sw.Start();
			ManualResetEvent resetEvent = this.GetManualResetEvent(propertyName);
 
			// WaitOne(0) only probes the current state for the log and does not block.
			TraceLog.Write(TraceLevel.Verbose, string.Format("{0} signal state: {1}", propertyName, resetEvent.WaitOne(0)), Process.GetCurrentProcess().ProcessName + " CachedRemoteAdapter.PropertyWait");
 
			// The event is logged only if getting it took more than 50 ms, with the time shown in
			// seconds; for example, 120 ms is logged as 0.12.
			if (sw.ElapsedMilliseconds >50)
			{
				TraceLog.Write(TraceLevel.Verbose, string.Format("Time to get the reset event for {0}.{1}: {2} ", GetType().FullName, propertyName, sw.ElapsedMilliseconds/1000.0), Process.GetCurrentProcess().ProcessName + " CachedRemoteAdapter.PropertyWait");
			}
			long swCompareTime = sw.ElapsedMilliseconds;
			// This waits up to one update interval for the property's event to be set by a finished
			// update, a failed update or a local set; a property not updated in that time reads its
			// cached (or default) value and the caller logs a warning.
			resetSignaled = resetEvent.WaitOne(this.updateInterval);
			sw.Stop();
			// Only the blocking wait is timed here, from swCompareTime onward, so the time spent
			// getting the event is not counted again.
			if (sw.ElapsedMilliseconds - swCompareTime > 50)
			{
				TraceLog.Write(TraceLevel.Verbose, string.Format("Time waiting on the reset event for {0}.{1}: {2}", GetType().FullName, propertyName, (sw.ElapsedMilliseconds - swCompareTime) / 1000.0), Process.GetCurrentProcess().ProcessName + " CachedRemoteAdapter.PropertyWait");
			}
			return resetSignaled;
		}
 
		/// <summary>
		/// Properties the wait and log.
		/// </summary>
		/// <param name="propertyName">Name of the property.</param>
		protected void PropertyWaitAndLog(string propertyName)
		{
			if (!this.PropertyWait(propertyName))
			{
				TraceLog.Write(TraceLevel.Warning, "The property " + propertyName + " was not updated in time.", "PropertyWaitAndLog");
			}
		}
 
		#region QueueBackgroundProperty
		/// <summary>
		/// Queues the background property.
		/// </summary>
		/// <param name="propertyName">Name of the property.</param>
		/// <param name="task">The task.</param>
		protected void QueueBackgroundProperty(string propertyName, System.Action<object> task)
		{
			ManualResetEvent resetEvent = GetManualResetEvent(propertyName);
			// The same event is passed as state to both callbacks, so a waiting getter is released
			// whether the task succeeds or fails. After a failure it reads the old or default
			// field value.
			backgroundTaskQueue.Add(BackgroundUpdate.CreateBackgroundUpdate(task)
				.OnSuccess(state =>
				   {
					   var set = (ManualResetEvent)state;
					   set.Set();
				   }, resetEvent)
				.OnError((state, ex) =>
				   {
					   ((ManualResetEvent)state).Set();
					   TraceLog.Write(TraceLevel.Error, getErrorMessage(propertyName), "Exception");
					   TraceLog.WriteException(ex);
				   }, resetEvent));
		}
 
		private void queueBackgroundProperty(string propertyName, string errorMessage)
		{
			ManualResetEvent resetEvent = GetManualResetEvent(propertyName);
			this.backgroundTaskQueue.Add(BackgroundUpdate.CreateBackgroundUpdate(state => 
				UpdateFieldReflection(propertyName))
				.OnSuccess(state =>
				   {
					   var set = (ManualResetEvent)state;
					   set.Set();
				   }, resetEvent)
				.OnError((state, ex) =>
				   {
					   ((ManualResetEvent)state).Set();
					   TraceLog.Write(TraceLevel.Error, errorMessage, "Exception");
					   TraceLog.WriteException(ex);
				   }, resetEvent));
		}

		private void queueBackgroundProperty(string propertyName, string localFieldName, string errorMessage)
		{
			ManualResetEvent resetEvent = GetManualResetEvent(propertyName);
			this.backgroundTaskQueue.Add(BackgroundUpdate.CreateBackgroundUpdate(state => 
				UpdateFieldReflection(propertyName, localFieldName))
				.OnSuccess(state =>
				   {
					   var set = (ManualResetEvent)state;
					   set.Set();
				   }, resetEvent)
				.OnError((state, ex) =>
				   {
					   ((ManualResetEvent)state).Set();
					   TraceLog.Write(TraceLevel.Error, errorMessage, "Exception");
					   TraceLog.WriteException(ex);
				   }, resetEvent));
		}
 
		/// <summary>
		/// Queues the background property.
		/// </summary>
		/// <param name="propertyName">Name of the property.</param>
		/// <param name="task">The task.</param>
		/// <param name="errorMessage">The error message.</param>
		protected void QueueBackgroundProperty(string propertyName, System.Action<object> task, string errorMessage)
		{
			ManualResetEvent resetEvent = GetManualResetEvent(propertyName);
			backgroundTaskQueue.Add(BackgroundUpdate.CreateBackgroundUpdate(task)
				.OnSuccess(state =>
				   {
					   var set = (ManualResetEvent)state;
					   set.Set();
				   }, resetEvent)
				.OnError((state, ex) =>
				   {
					   ((ManualResetEvent)state).Set();
					   TraceLog.Write(TraceLevel.Error, errorMessage, "Exception");
					   TraceLog.WriteException(ex);
				   }, resetEvent));
		}
 
		#endregion
 
		#region AddUpdateProperties
 
		/// <summary>
		/// Regular updates the properties.
		/// </summary>
		private void RegularUpdateProperties()
		{
			System.Reflection.PropertyInfo[] thisProperties = GetType().GetProperties();
			foreach (System.Reflection.PropertyInfo thisProperty in thisProperties)
			{
				object[] regularUpdateAttributeObjects = thisProperty.GetCustomAttributes(typeof(RegularUpdateAttribute), false);
				if (regularUpdateAttributeObjects.Length == 1)
				{
					RegularUpdateAttribute regularAttribute = regularUpdateAttributeObjects[0] as RegularUpdateAttribute;
					TriggerRegularUpdate(thisProperty.Name, regularAttribute);
				}
			}
		}
 
		/// <summary>
		/// Singles the update properties.
		/// </summary>
		private void SingleUpdateProperties()
		{
			System.Reflection.PropertyInfo[] thisProperties = GetType().GetProperties();
			foreach (System.Reflection.PropertyInfo thisProperty in thisProperties)
			{
				object[] singleUpdateAttributeObjects = thisProperty.GetCustomAttributes(typeof(SingleUpdateAttribute), false);
				if (singleUpdateAttributeObjects.Length == 1)
				{
					SingleUpdateAttribute singleAttribute = singleUpdateAttributeObjects[0] as SingleUpdateAttribute;
					TriggerSingleUpdate(thisProperty.Name, singleAttribute);
				}
			}
		}
 
		#endregion
		#region UpdateFieldReflection
 
		private void UpdateFieldReflection(string propertyName, string localFieldName)
		{
			// this function is designed to be run in background updating
			object property = this.getRemotePropertyValue(propertyName);
 
			lock (this.cacheLock)
			{
				System.Reflection.FieldInfo field = this.getFieldInfo(localFieldName);
				field.SetValue(this, property);
			}
		}
 
		private void UpdateFieldReflection(string propertyName)
		{
			// this function is designed to be run in background updating
			object property = this.getRemotePropertyValue(propertyName);
 
			lock (this.cacheLock)
			{
				// A property with no matching field falls back to the compiler's auto-property
				// backing field name, for example "<Name>k__BackingField". If neither is found,
				// field is null and SetValue throws, and the queue's error handler then receives
				// the exception.
				System.Reflection.FieldInfo field = this.getFieldInfo(propertyName) ?? this.getFieldInfo("<" + propertyName + ">k__BackingField");
				field.SetValue(this, property);
			}
		}
		#endregion
		#region ScheduleUpdateProperty
 
		private void scheduleRegularPropertyUpdate(string propertyName, string errorMessage)
		{
			// this funciton is designed to add a background task but wait on the return until finished to prevent 
			// a data consistency issue from an immediate get after a set followed by a regular update background
			// task run that has not completed yet.  
			ManualResetEvent resetEvent = this.GetManualResetEvent(propertyName);
			// With the wait variant the event is set after each run; because it is never reset,
			// only the first run truly gates readers.
			RegularCacheUpdate update = new RegularCacheUpdate(BackgroundUpdate.CreateBackgroundUpdate(state => UpdateFieldReflection(propertyName))
									.OnSuccess(state => ((ManualResetEvent)state).Set(), resetEvent)
									.OnError((state, ex) =>
											{
												((ManualResetEvent)state).Set();
												TraceLog.Write(TraceLevel.Error, errorMessage, "Exception");
												TraceLog.WriteException(ex);
											}, resetEvent),
									this.updateInterval);
 
			lock (this.cacheUpdates)
			{
				this.cacheUpdates.Add(update);
			}
		}
 
		private void scheduleRegularPropertyUpdate(string propertyName, string localFieldName, string errorMessage)
		{
			// this funciton is designed to add a background task but wait on the return until finished to prevent 
			// a data consistency issue from an immediate get after a set followed by a regular update background
			// task run that has not completed yet.  
			ManualResetEvent resetEvent = this.GetManualResetEvent(propertyName);
			RegularCacheUpdate update = new RegularCacheUpdate(BackgroundUpdate.CreateBackgroundUpdate(state => UpdateFieldReflection(propertyName, localFieldName))
									.OnSuccess(state => ((ManualResetEvent)state).Set(), resetEvent)
									.OnError((state, ex) =>
											{
												((ManualResetEvent)state).Set();
												TraceLog.Write(TraceLevel.Error, errorMessage, "Exception");
												TraceLog.WriteException(ex);
											}, resetEvent),
									this.updateInterval);
 
			lock (this.cacheUpdates)
			{
				this.cacheUpdates.Add(update);
			}
		}
 
		/// <summary>
		/// Schedules the regular property update properties.
		/// </summary>
		/// <param name="propertyName">Name of the property.</param>
		/// <param name="task">The task.</param>
		/// <param name="interval">The interval.</param>
		/// <param name="errorMessage">The error message.</param>
		protected void ScheduleRegularPropertyUpdate(string propertyName, System.Action<object> task, int interval, string errorMessage)
		{
			ManualResetEvent resetEvent = GetManualResetEvent(propertyName);
			RegularCacheUpdate update = new RegularCacheUpdate(
				BackgroundUpdate.CreateBackgroundUpdate(task)
					.OnSuccess(state => ((ManualResetEvent)state).Set(), resetEvent)
					.OnError((state, ex) =>
							 {
								 ((ManualResetEvent)state).Set();
								 TraceLog.Write(TraceLevel.Error, errorMessage, "Exception");
								 TraceLog.WriteException(ex);
							 }, resetEvent),
				interval);
 
			lock (cacheUpdates)
			{
				cacheUpdates.Add(update);
			}
		}
 
		#endregion
 
		#region UpdateRegularProperty
 
		protected void TriggerRegularUpdateWithWait(string propertyName, string localFieldName)
		{
			scheduleRegularPropertyUpdate(propertyName, localFieldName, getErrorMessage(propertyName));
		}
 
		/// <summary>
		/// Triggers the regular update.
		/// </summary>
		/// <param name="propertyName">Name of the property.</param>
		/// <param name="localFieldName">Name of the local field.</param>
		protected void TriggerRegularUpdate(string propertyName, string localFieldName)
		{
			// No event is set by this path, so GetValue on this property waits until another
			// update or a set signals it, or for one update interval.
			this.ScheduleRegularCacheUpdate(state => UpdateFieldReflection(propertyName, localFieldName), this.updateInterval, getErrorMessage(propertyName));
		}
 
		protected void TriggerRegularUpdate(string propertyName, UpdateAttribute attribute)
		{
			string errormessage = string.Empty;
			if (attribute.ErrorMessage == null)
			{
				errormessage = getErrorMessage(propertyName);
			}
			else
			{
				errormessage = attribute.ErrorMessage;
			}
			if(attribute.AddWait)
				scheduleRegularPropertyUpdate(propertyName, errormessage);
			else
				ScheduleRegularCacheUpdate(state => UpdateFieldReflection(propertyName), this.updateInterval, errormessage);
		}
 
		protected void TriggerRegularUpdatesWithWait(params string[] propertyNames)
		{
			foreach (var propertyName in propertyNames)
			{
				this.scheduleRegularPropertyUpdate(propertyName, getErrorMessage(propertyName));
			}
		}
 
		/// <summary>
		/// Triggers the regular updates.
		/// </summary>
		/// <param name="propertyNames">The property names.</param>
		protected void TriggerRegularUpdates(params string[] propertyNames)
		{
			foreach (var propertyName in propertyNames)
			{
				this.ScheduleRegularCacheUpdate(state => UpdateFieldReflection(propertyName), this.updateInterval, getErrorMessage(propertyName));
			}
		}
 
		/// <summary>
		/// Triggers the regular updates.
		/// </summary>
		/// <param name="names">The names.</param>
		protected void TriggerRegularUpdatesWithWait(Dictionary<string, string> names)
		{
			foreach (var nameset in names)
			{
				this.scheduleRegularPropertyUpdate(nameset.Key, nameset.Value, getErrorMessage(nameset.Key));
			}
		}
 
		/// <summary>
		/// Triggers the regular updates.
		/// </summary>
		/// <param name="names">The names.</param>
		protected void TriggerRegularUpdates(Dictionary<string, string> names)
		{
			foreach (var namePair in names)
			{
				this.ScheduleRegularCacheUpdate(state => UpdateFieldReflection(namePair.Key, namePair.Value), this.updateInterval, getErrorMessage(namePair.Key));
			}
		}
 
		/// <summary>
		/// Triggers the regular updates.
		/// </summary>
		/// <param name="propertyNames">The property names.</param>
		/// <param name="localFieldNames">The local field names.</param>
		protected void TriggerRegularUpdatesWithWait(string[] propertyNames, string[] localFieldNames)
		{
			// Names are paired by index, so the two arrays must have the same length, otherwise an
			// exception is thrown before anything is scheduled.
			if (!(propertyNames.Length == localFieldNames.Length))
			{
				throw new System.ArgumentException("The propertyNames and localFieldNames arrays must have the same size");
			}
			for (int i = 0; i < propertyNames.Length; i++)
			{
				this.scheduleRegularPropertyUpdate(propertyNames[i], localFieldNames[i], getErrorMessage(propertyNames[i]));
			}
		}
 
		/// <summary>
		/// Triggers the regular updates.
		/// </summary>
		/// <param name="propertyNames">The property names.</param>
		/// <param name="localFieldNames">The local field names.</param>
		protected void TriggerRegularUpdates(string[] propertyNames, string[] localFieldNames)
		{
			if (!(propertyNames.Length == localFieldNames.Length))
			{
				throw new System.ArgumentException("The propertyNames and localFieldNames arrays must have the same size");
			}
			for (int i = 0; i < propertyNames.Length; i++)
			{
				// The elements are copied into locals inside the loop so each lambda captures its
				// own pair and not the loop index.
				string propertyName = propertyNames[i];
				string localFieldName = localFieldNames[i];
				this.ScheduleRegularCacheUpdate(state => UpdateFieldReflection(propertyName, localFieldName), this.updateInterval, getErrorMessage(propertyName));
			}
		}
 
		#endregion
 
		#region Singles
 
		protected void TriggerSingleUpdateWithWait(string propertyName, string localFieldName)
		{
			queueBackgroundProperty(propertyName, localFieldName, getErrorMessage(propertyName));
		}
 
		/// <summary>
		/// Triggers the single update.
		/// </summary>
		/// <param name="propertyName">Name of the property.</param>
		/// <param name="localFieldName">Name of the local field.</param>
		protected void TriggerSingleUpdate(string propertyName, string localFieldName)
		{
			// No event is set by this path; use TriggerSingleUpdateWithWait when getters must be
			// released.
			this.QueueBackgroundTask(state => UpdateFieldReflection(propertyName, localFieldName), getErrorMessage(propertyName));
		}
 
		protected void TriggerSingleUpdate(string propertyName, UpdateAttribute attribute)
		{
			string errormessage = string.Empty;
			if (attribute.ErrorMessage == null)
			{
				errormessage = getErrorMessage(propertyName);
			}
			else
			{
				errormessage = attribute.ErrorMessage;
			}
			if (attribute.AddWait)
				queueBackgroundProperty(propertyName, errormessage);
			else
				this.QueueBackgroundTask(state => UpdateFieldReflection(propertyName), errormessage);
		}
 
		/// <summary>
		/// Triggers the single updates.
		/// </summary>
		/// <param name="propertyNames">The property names.</param>
		protected void TriggerSingleUpdatesWithWait(params string[] propertyNames)
		{
			foreach (var propertyName in propertyNames)
			{
				queueBackgroundProperty(propertyName, getErrorMessage(propertyName));
			}
		}
 
		/// <summary>
		/// Triggers the single updates.
		/// </summary>
		/// <param name="propertyNames">The property names.</param>
		protected void TriggerSingleUpdates(params string[] propertyNames)
		{
			foreach (var propertyName in propertyNames)
			{
				this.QueueBackgroundTask(state => UpdateFieldReflection(propertyName), getErrorMessage(propertyName));
			}
		}
 
		/// <summary>
		/// Triggers the single updates.
		/// </summary>
		/// <param name="names">The names.</param>
		protected void TriggerSingleUpdatesWithWait(Dictionary<string, string> names)
		{
			foreach (var nameset in names)
			{
				queueBackgroundProperty(nameset.Key, nameset.Value, getErrorMessage(nameset.Key));
			}
		}
 
		/// <summary>
		/// Triggers the single updates.
		/// </summary>
		/// <param name="names">The names.</param>
		protected void TriggerSingleUpdates(Dictionary<string, string> names)
		{
			foreach (var namePair in names)
			{
				this.QueueBackgroundTask(state => UpdateFieldReflection(namePair.Key, namePair.Value), getErrorMessage(namePair.Key));
			}
		}
 
		/// <summary>
		/// Triggers the single updates.
		/// </summary>
		/// <param name="propertyNames">The property names.</param>
		/// <param name="localFieldNames">The local field names.</param>
		protected void TriggerSingleUpdatesWithWait(string[] propertyNames, string[] localFieldNames)
		{
			if (!(propertyNames.Length == localFieldNames.Length))
			{
				throw new System.ArgumentException("The propertyNames and localFieldNames arrays must have the same size");
			}
			for (int i = 0; i < propertyNames.Length; i++)
			{
				queueBackgroundProperty(propertyNames[i], localFieldNames[i], getErrorMessage(propertyNames[i]));
			}
		}
 
		/// <summary>
		/// Triggers the single updates.
		/// </summary>
		/// <param name="propertyNames">The property names.</param>
		/// <param name="localFieldNames">The local field names.</param>
		protected void TriggerSingleUpdates(string[] propertyNames, string[] localFieldNames)
		{
			if (!(propertyNames.Length == localFieldNames.Length))
			{
				throw new System.ArgumentException("The propertyNames and localFieldNames arrays must have the same size");
			}
			for (int i = 0; i < propertyNames.Length; i++)
			{
				string propertyName = propertyNames[i];
				string localFieldName = localFieldNames[i];
				this.QueueBackgroundTask(state => UpdateFieldReflection(propertyName, localFieldName), getErrorMessage(propertyName));
			}
		}
		#endregion
 
		#region Set Properties
 
		/// <summary>
		/// The remote write runs later on the background queue with propertyValue as its state. On
		/// failure, the cached field is put back to oldPropertyValue under cacheLock, so the cache
		/// and the instrument agree again. A later local set can be overwritten by this restore if
		/// the earlier remote write fails afterwards.
		/// </summary>
		protected void SetIRemoteValue(string propertyName, object propertyValue, object oldPropertyValue, System.Reflection.FieldInfo fieldInfo)
		{
			QueueBackgroundTask(new System.Action<object>(state =>
			{
				System.Reflection.PropertyInfo property = this.getRemoteProperty(propertyName);
				// If iRemote has no public property of this name, property is null and the
				// exception goes to the restore handler.
				property.SetValue(this.iRemote, state, null);
			}), propertyValue, new System.Action<object, System.Exception>((state, exception) =>
			   {
				   TraceLog.WriteException(exception, string.Format("Failure updating the server value {0}; restoring to original value", fieldInfo.Name.ToUpper()));
				   lock (this.cacheLock)
				   {
					   fieldInfo.SetValue(this, state);
				   }
			   }), oldPropertyValue);
		}

		[System.Obsolete("Use the method with propertyName.")]
		protected void SetIRemoteValue(object propertyValue, object oldPropertyValue, System.Reflection.FieldInfo fieldInfo)
		{
			QueueBackgroundTask(new System.Action<object>(state =>
			{
				System.Reflection.PropertyInfo property = this.iRemote.GetType().GetProperty(fieldInfo.Name, System.Reflection.BindingFlags.Public
										| System.Reflection.BindingFlags.NonPublic
										| System.Reflection.BindingFlags.Instance
										| System.Reflection.BindingFlags.Static
										| System.Reflection.BindingFlags.IgnoreCase);
				property.SetValue(this.iRemote, state, null);
			}), propertyValue, new System.Action<object, System.Exception>((state, exception) =>
			{
				TraceLog.WriteException(exception, string.Format("Failure updating the server value {0}; restoring to original value", fieldInfo.Name.ToUpper()));
				lock (this.cacheLock)
				{
					fieldInfo.SetValue(this, state);
				}
			}), oldPropertyValue);
		}
 
		/// <summary>
		/// Triggers the property set.
		/// </summary>
		/// <param name="propertyName">Name of the property.</param>
		/// <param name="propertyValue">The property value.</param>
		protected void TriggerPropertySetWithWait(string propertyName, object propertyValue)
		{
			System.Reflection.FieldInfo fieldInfo = this.getFieldInfo(propertyName);
			// The old value is captured before the local write so that the failure handler in
			// SetIRemoteValue can restore it if the remote set throws.
			object oldPropertyValue = fieldInfo.GetValue(this);
			ManualResetEvent resetEvent = GetManualResetEvent(propertyName);
			// The local cache is updated straight away, so reads see the new value before the
			// remote write has run on the queue.
			lock (cacheLock)
			{
				fieldInfo.SetValue(this, propertyValue);
			}
			// The event is set right away so that a getter blocked on a property that was never
			// fetched returns the newly set local value, rather than waiting for the remote round
			// trip.
			resetEvent.Set();
 
			this.SetIRemoteValue(propertyName, propertyValue, oldPropertyValue, fieldInfo);
		}
 
		/// <summary>
		/// Triggers the property set.
		/// </summary>
		/// <param name="propertyName">Name of the property.</param>
		/// <param name="propertyValue">The property value.</param>
		protected void TriggerPropertySet(string propertyName, object propertyValue)
		{
			System.Reflection.FieldInfo fieldInfo = this.getFieldInfo(propertyName);
			object oldPropertyValue = fieldInfo.GetValue(this);
			lock (cacheLock)
			{
				fieldInfo.SetValue(this, propertyValue);
			}
 
			this.SetIRemoteValue(propertyName, propertyValue, oldPropertyValue, fieldInfo);
		}
 
		[System.Obsolete("Use the correct method TriggerPropertySet")]
		protected void TriggetPropetySet(string propertyName, object propertyValue)
		{
			TriggerPropertySet(propertyName, propertyValue);
		}
 
		protected void TriggerPropertySetWithWait(object propertyValue)
		{
			// The calling setter's name loses its first four characters, so "set_Rank" becomes
			// "Rank". That name is then used to find the local field, and field lookup ignores
			// case.
			string propertyName = new StackFrame(1).GetMethod().Name.Substring(4);
			TriggerPropertySetWithWait(propertyName, propertyValue);
		}
 
		protected void TriggerPropertySet(object propertyValue)
		{
			// The calling setter's name loses its first four characters, so "set_Rank" becomes
			// "Rank", and the field "rank" is found because lookup ignores case.
			string propertyName = new StackFrame(1).GetMethod().Name.Substring(4);
			TriggerPropertySet(propertyName, propertyValue);
		}
 
		[System.Obsolete("Use the correct method TriggerPropertySet")]
		protected void TriggetPropetySet(object propertyValue)
		{
			System.Reflection.MethodBase method = new StackFrame(1).GetMethod();
			string propertyName = method.Name.Substring(4);
			System.Reflection.FieldInfo fieldInfo = this.getFieldInfo(propertyName);
			object oldPropertyValue = fieldInfo.GetValue(this);
			lock (cacheLock)
			{
				fieldInfo.SetValue(this, propertyValue);
			}
			SetIRemoteValue(propertyName, propertyValue, oldPropertyValue, fieldInfo);
		}
 
		#endregion
		#region Trigger Call Methods
 
		protected void TriggerMethodCall(params object[] param)
		{
			StackFrame frame = new StackFrame(1);
			System.Reflection.MethodBase method = frame.GetMethod();
			string callerMethodName = method.Name;
			// The remote method is chosen by the caller's name and the runtime types of the
			// arguments, so a null argument throws here, before anything is queued. Overloads are
			// matched on the exact runtime types, not on the declared ones.
			System.Type[] paramTypes = param.Select(t => t.GetType()).ToArray();
			QueueBackgroundTask(new System.Action<object>( state => 
			{
				var parameters = (object[])state;
				// The lookup happens inside the task. If GetMethod finds no match, methodInfo is
				// null, Invoke throws, and only the error message is logged.
				System.Reflection.MethodInfo methodInfo = this.iRemote.GetType().GetMethod(callerMethodName, paramTypes);
				methodInfo.Invoke(this.iRemote, parameters);
			}), param, 
			string.Format("Could not call {0} method", callerMethodName));
		}
 
		#endregion
 
		#endregion
 
		#region IInstrumentBase implementation
 
		/// <summary>
		/// Stops this instance.
		/// </summary>
		public void Stop()
		{
			// Stopping the queue ends both single and scheduled updates; getters that have not yet
			// been signalled then wait one update interval.
			this.backgroundTaskQueue.Stop();
		}
 
		/// <summary>
		/// Initializes the instrument base.
		/// </summary>
		/// <param name="remote">Instrument Remote</param>
		/// <param name="configurationXml">Configuration XML</param>
		public void Initialize(IInstrumentBase remote, XElement configurationXml)
		{
			// Order matters: the queue is started before the updates are added, and OnInitialize
			// runs after the configuration fields are parsed, so subclasses can rely on them and
			// can register their own triggers before the single and batch updates are queued.
			this.iRemote = remote;
			this.config = configurationXml;
			backgroundTaskQueue.Start(this.updateInterval);

			ParseInstrumentProperties(configurationXml);
			OnInitialize(this.iRemote);
			SingleUpdateProperties();
			// Only the batch path is used for RegularUpdate properties here;
			// RegularUpdateProperties, which schedules them one by one, is not called.
			GetRegularUpdateProperties();
		}
 
		public void ParseInstrumentProperties(XElement propertyXml)
		{
			this.name = GetXElementAttribute(propertyXml, "name");
			// A missing "role" attribute throws a NullReferenceException, and an unknown value
			// throws from Enum.Parse; this is unlike the other attributes, which default to an
			// empty string.
			this.role = (SystemRole)System.Enum.Parse(typeof(SystemRole), 
				propertyXml.Attribute("role").Value.ToString());
			this.serialNumber = GetXElementAttribute(propertyXml, "serialNumber");
			this.softwareVersion = GetXElementAttribute(propertyXml, "softwareVersion");
			this.type = GetXElementAttribute(propertyXml, "type");
 
			// A missing or non-numeric rank gives an empty or invalid string, and the value falls
			// back to 0; roleIndex and roleCount follow the same rule.
			if (!int.TryParse(GetXElementAttribute(propertyXml, "rank"), out this.rank))
			{
				this.rank = 0;
			}
			if (!int.TryParse(GetXElementAttribute(propertyXml, "roleIndex"), out this.roleIndex))
			{
				this.roleIndex = 0;
			}
			if (!int.TryParse(GetXElementAttribute(propertyXml, "roleCount"), out this.roleCount))
			{
				this.roleCount = 0;
			}
			this.roleID = GetXElementAttribute(propertyXml, "roleID");
			this.roleRoot = GetXElementAttribute(propertyXml, "roleRoot");
			this.roleName = GetXElementAttribute(propertyXml, "roleName");
		}
 
		/// <summary>
		/// A missing attribute returns an empty string, never null.
		/// </summary>
		private static string GetXElementAttribute(XElement element, string attributeName)
		{
			string strReturn = "";
			XAttribute attribute = element.Attribute(attributeName);
			if (attribute != null)
			{
				strReturn = attribute.Value.ToString();
			}
			return strReturn;
		}
 
		#endregion
		#region Queue Methods
 
		#region ScheduleRegularCacheUpdate
		/// <summary>
		/// Schedules the regular cache update.
		/// </summary>
		/// <param name="task">The task.</param>
		/// <param name="interval">The interval.</param>
		/// <param name="errorMessage">The error message.</param>
		protected void ScheduleRegularCacheUpdate(System.Action<object> task, int interval, string errorMessage)
		{
			this.ScheduleRegularCacheUpdate(task, (state, ex) =>
			   {
				   TraceLog.Write(TraceLevel.Error, errorMessage, "Exception");
				   TraceLog.WriteException(ex);
			   }, interval);
		}

		/// <summary>
		/// Schedules the regular cache update.
		/// </summary>
		/// <param name="task">The task.</param>
		/// <param name="errorTask">The error task.</param>
		/// <param name="interval">Task interval</param>
		protected void ScheduleRegularCacheUpdate(System.Action<object> task, System.Action<object, System.Exception> errorTask, int interval)
		{
			// No success handler sets an event here, so getters on properties updated only through
			// this path wait one update interval unless some other path sets their event.
			BackgroundUpdate update = BackgroundUpdate.CreateBackgroundUpdate(task).OnError(errorTask);
			RegularCacheUpdate scheduledUpdate = new RegularCacheUpdate(update, interval);

			lock(this.cacheUpdates)
			{
				this.cacheUpdates.Add(scheduledUpdate);
			}
		}
 
		#endregion
 
		#region QueueBackgroundTask
		/// <summary>
		/// Queues the background task.
		/// </summary>
		/// <param name="task">The task.</param>
		/// <param name="taskWorkItem">The task work item.</param>
		/// <param name="errorTask">The error task.</param>
		protected void QueueBackgroundTask(System.Action<object> task, object taskWorkItem, System.Action<object, System.Exception> errorTask)
		{
			this.backgroundTaskQueue.Add(BackgroundUpdate.CreateBackgroundUpdate(task, taskWorkItem).OnError(errorTask));
		}

		protected void QueueBackgroundTask(System.Action<object> task, object taskWorkItem, System.Action<object, System.Exception> errorTask, object errorWorkItem)
		{
			this.backgroundTaskQueue.Add(BackgroundUpdate.CreateBackgroundUpdate(task, taskWorkItem).OnError(errorTask, errorWorkItem));
		}
 
		/// <summary>
		/// Queues the background task.
		/// </summary>
		/// <param name="task">The task.</param>
		/// <param name="errorTask">The error task.</param>
		protected void QueueBackgroundTask(System.Action<object> task, System.Action<object, System.Exception> errorTask)
		{
			this.backgroundTaskQueue.Add(BackgroundUpdate.CreateBackgroundUpdate(task).OnError(errorTask));
		}
 
		/// <summary>
		/// Queues the background task.
		/// </summary>
		/// <param name="task">The task.</param>
		/// <param name="errorMessage">The error message.</param>
		protected void QueueBackgroundTask(System.Action<object> task, string errorMessage)
		{
			this.backgroundTaskQueue.Add(BackgroundUpdate.CreateBackgroundUpdate(task)
										 .OnError((state, ex) =>
											 {
												 TraceLog.Write(TraceLevel.Error, errorMessage, "Exception");
												 TraceLog.WriteException(ex);
											 }));
		}
 
		/// <summary>
		/// Queues the background task.
		/// </summary>
		/// <param name="task">The task.</param>
		/// <param name="taskWorkItem">The task work item.</param>
		/// <param name="errorMessage">The error message.</param>
		protected void QueueBackgroundTask(System.Action<object> task, object taskWorkItem, string errorMessage)
		{
			this.backgroundTaskQueue.Add(BackgroundUpdate.CreateBackgroundUpdate(task, taskWorkItem)
										 .OnError((state, ex) =>
											 {
												 TraceLog.Write(TraceLevel.Error, errorMessage, "Exception");
												 TraceLog.WriteException(ex);
											 }));
		}
 
		/// <summary>
		/// Queues the background task.
		/// </summary>
		/// <param name="task">The task.</param>
		/// <param name="successTask">The success task.</param>
		/// <param name="errorTask">The error task.</param>
		protected void QueueBackgroundTask(System.Action<object> task, System.Action<object> successTask, System.Action<object, System.Exception> errorTask)
		{
			// successTask runs after the main task succeeds and receives no work item as its state.
			this.backgroundTaskQueue.Add(BackgroundUpdate.CreateBackgroundUpdate(task).OnSuccess(successTask).OnError(errorTask));
		}
 
		#endregion
 
		#endregion

		#region IInstrumentBase Members

		public string ConfigurationXml
		{
			get
			{
				return this.iRemote.ConfigurationXml;
			}
		}

		public bool DoCommand(string commandXml, out string resultXml)
		{
			return this.iRemote.DoCommand(commandXml, out resultXml);
		}

		public bool DoCommand(string commandXml)
		{
			return this.iRemote.DoCommand(commandXml);
		}

		public string GetContext()
		{
			return this.iRemote.GetContext();
		}

		public bool GetDiagnosticXmlData(out string resultsXml)
		{
			return this.iRemote.GetDiagnosticXmlData(out resultsXml);
		}

		public string InstrumentType
		{
			get
			{
				return this.type;
			}
		}

		[RegularUpdate]
		public bool IsAvailable
		{
			get
			{
				// These getters wait up to one update interval for the batch update to fill the field.
				return this.GetValue<bool>("IsAvailable");
			}
		}

		[RegularUpdate]
		public bool IsExclusive
		{
			get
			{
				return this.GetValue<bool>("IsExclusive");
			}
		}

		[RegularUpdate]
		public bool IsIdle
		{
			get
			{
				return this.GetValue<bool>("IsIdle");
			}
		}

		[RegularUpdate]
		public bool IsInjectionRunning
		{
			get
			{
				return this.GetValue<bool>("IsInjectionRunning");
			}
		}

		[RegularUpdate]
		public bool IsOnLine
		{
			get
			{
				return this.GetValue<bool>("IsOnLine");
			}
		}

		[RegularUpdate]
		public string Name
		{
			get
			{
				return this.GetValue<string>();
			}
		}

		public string ProductName
		{
			get
			{
				return this.iRemote.ProductName;
			}
			set
			{
				this.iRemote.ProductName = value;
			}
		}

		public int Rank
		{
			get
			{
				return this.rank;
			}
			set
			{
				// The setter updates the local field "rank" at once and then writes to the
				// instrument in the background.
				TriggerPropertySet(value);
			}
		}

		public void ReleaseExclusive()
		{
			QueueBackgroundTask(state =>
									{
										this.iRemote.ReleaseExclusive();
									},
								(state, ex) =>
									{
										TraceLog.WriteException(ex, "Failed to relese exclusive");
									});
		}

		public void RequestExclusive(out sbyte granted)
		{
			// This call is passed straight through and is synchronous, unlike ReleaseExclusive,
			// which is queued.
			this.iRemote.RequestExclusive(out granted);
		}

		public void ResetInstrument()
		{
			this.QueueBackgroundTask(state =>
									 {
										 this.iRemote.ResetInstrument();
									 },
									 (state, ex) =>
									 {
										 TraceLog.WriteException(ex, "Failed to reset the instrument");
									 });
		}

		[RegularUpdate]
		public ElveZa.Remote.SystemRole Role
		{
			get
			{
				return this.GetValue<Remote.SystemRole>();
			}
		}

		[RegularUpdate]
		public string SerialNumber
		{
			get
			{
				return this.GetValue<string>();
			}
		}

		[SingleUpdate]
		public string SoftwareVersion
		{
			get
			{
				return this.GetValue<string>();
			}
		}

		[RegularUpdate]
		public string StatusXml
		{
			get
			{
				return this.GetValue<string>("StatusXml");
			}
		}

		public void VisualID(int seconds)
		{
			// seconds is passed as the work item, but the task uses the captured parameter.
			this.QueueBackgroundTask(state =>
										 {
											 this.iRemote.VisualID(seconds);
										 },
										 seconds,
				(state, ex) =>
				{
					TraceLog.WriteException(ex, "Failed to enable visual id");
				});
		}

		#endregion
 
		#region GetRegularUpdateProperties
		/// <summary>
		/// Schedules the ganked update properties.
		/// </summary>
		private void GetRegularUpdateProperties()
		{
			// collect all the regularUpdate property names
			System.Reflection.PropertyInfo[] thisProperties = GetType().GetProperties();
			foreach (System.Reflection.PropertyInfo thisProperty in thisProperties)
			{
				object[] regularUpdateAttributeObjects = thisProperty.GetCustomAttributes(typeof(RegularUpdateAttribute), false);
				if (regularUpdateAttributeObjects.Length == 1)
				{
					RegularUpdateAttribute regularAttribute = regularUpdateAttributeObjects[0] as RegularUpdateAttribute;
					// Add throws on a duplicate key, so this runs only once per instance; a second
					// Initialize would fail here.
					regularUpdates.Add(thisProperty.Name, null);
				}
			}
 
			// now get all those regularUpdate properties in one ganked call
			string errorMessage = "Error retrieving batch QSM Updates";
			Stopwatch sw = Stopwatch.StartNew();
			TraceLog.Write(TraceLevel.Verbose, string.Format("GetRegularUpdateProperties() START: {0}", sw.ElapsedMilliseconds), this.GetType().Name);
			// One scheduled task fetches every property marked RegularUpdate in a single batch
			// call at updateInterval, instead of one remote call per property.
			ScheduleRegularCacheUpdate(state =>
			 {
				 List<KeyValuePair<string, object>> properties = null;
				 IRemoteBatch remoteBatch = this.iRemote as IRemoteBatch;
				 if (remoteBatch != null)
				 {
					 properties = remoteBatch.BatchProperties(regularUpdates.Keys.ToArray());
				 }

				 // If iRemote does not implement IRemoteBatch, properties stays null, this loop
				 // throws, and the error handler logs errorMessage on every interval.
				 foreach (KeyValuePair<string, object> entry in properties)
				 {
					 // The same backing-field fallback as in UpdateFieldReflection is used, so
					 // batch results can fill auto-properties as well as named fields.
					 var field = getFieldInfo(entry.Key) ?? getFieldInfo("<" + entry.Key + ">k__BackingField");
					 // collect our reset event for when the property has been fetched
					 ManualResetEvent resetEvent = GetManualResetEvent(entry.Key);
					 // get cache ownership
					 lock(this.cacheUpdates)
					 {
						 field.SetValue(this, entry.Value);
						 // The event is set only after the field is written, so a waiting getter
						 // never reads the value from before the update.
						 resetEvent.Set();
					 }
				 }
			 }, updateInterval, errorMessage);
			sw.Stop();
			TraceLog.Write(TraceLevel.Verbose, string.Format("GetRegularUpdateProperties() END: {0}", sw.ElapsedMilliseconds), this.GetType().Name);
		}
 
		#endregion
	}
}
