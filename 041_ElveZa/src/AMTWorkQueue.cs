/*
 * Describes queued instrument work and holds it in first-in, first-out order. A work item records
 * its kind, source, state and flags. When its method is assigned, it asks each instrument of that
 * method, through its automation interface, whether an SSV change or a CSV change is needed, and
 * keeps the instruments that answer yes in two tables. Optional XML arguments travel with the item
 * and are read back by element name. The work list hands items out in the order they were added
 * and yields null when it is empty.
 */
using System;
using System.Collections;
using System.Xml;

using ElveZa.Remote;

namespace ElveZa
{
	/// <summary>
	/// A unit of work for the work queue.
	/// </summary>
	public class AMTWorkItem
	{
		public enum WorkType
		{
			StartInstruments,
			StoreColumn,
			WashColumn,
			Setup,
			Equilibrate,
			Startup
		}

		public enum WorkSource
		{
			Automatic,
			Startup,
			Shutdown,
			Function,
			NotSet,
			Idle,
			StoreAll,
			Manual
		}

		public enum WorkState
		{
			Disabled,
			Waiting,
			Running
		}

		public string         Name;
		public WorkState      State;
		public WorkType       Type;
		public WorkSource     Source;
		public bool Force = false;
		public bool StopFlow = false;

		/// <summary>
		/// Maps an instrument id to its automation interface for each instrument whose
		/// SSVChangeNeeded check returned true. It is filled lazily, and only while it is empty.
		/// </summary>
		private Hashtable    ssvChangeNeeded = new Hashtable();
		private Hashtable    csvChangeNeeded = new Hashtable();

		private AMTMethod method = null;
		
		/// <summary>
		/// This string identifies extra agruments that a work item may need when sent to the remote.
		/// </summary>
		public string xml = null;

		/// <summary>
		/// Copies type, flags, state and source, then assigns Method, which reruns both change
		/// checks against the copy's own empty tables.
		/// </summary>
		public AMTWorkItem(AMTWorkItem src)
		{
			Type       = src.Type;
			Force      = src.Force;
			State      = src.State;
			Source     = src.Source;
			Method     = src.method;
			StopFlow   = src.StopFlow;
		}
		
		public AMTWorkItem(WorkType t, AMTMethod m)
			: this(t, m, WorkSource.Automatic)
		{}

		public AMTWorkItem(WorkType t, AMTMethod m, WorkSource s)
		{
			Type       = t;
			// Any source other than Automatic forces the item; for example, Manual or Shutdown
			// gives Force true.
			Force      = ! ( s == WorkSource.Automatic );
			State      = WorkState.Waiting;
			Source     = s;
			Method     = m;
			StopFlow   = false;

		}

		public AMTWorkItem(WorkType t, AMTMethod m, WorkSource s, bool f, bool stop)
		{
			Type       = t;
			Force      = f;
			State      = WorkState.Waiting;
			Source     = s;
			Method     = m;
			StopFlow   = stop;

		}

		/// <summary>
		/// Parses xml on each call and takes the first element named name anywhere in the document.
		/// Returns true only when that element's text is exactly "true". Returns false when xml is
		/// null or empty or when no such element exists. Malformed xml makes LoadXml throw.
		/// </summary>
		public bool GetBool(string name)
		{
			bool? retval = null;
			if (!string.IsNullOrEmpty(xml))
			{
				XmlDocument doc = new XmlDocument();
				doc.LoadXml(xml);
				XmlNode argumentNode = doc.DocumentElement.SelectSingleNode("//" + name);

				if (argumentNode != null)
					retval = (argumentNode.InnerText == "true");
			}

			return retval.HasValue ? retval.Value : false;
		}

		public Hashtable SSVChangeNeeded
		{
			get { return ssvChangeNeeded; }
		}

		public Hashtable CSVChangeNeeded
		{
			get {return csvChangeNeeded; }
		}

		public bool DoFlushSSV
		{
			get 
			{
				EvaluateNeedForFlushSSV();
				return ( ssvChangeNeeded != null && ssvChangeNeeded.Count > 0 );
			}
		}

		/// <summary>
		/// Runs only while the table is empty, so later calls keep the earlier results. Because the
		/// table is exposed, a caller that clears it lets the next DoFlushSSV read evaluate again.
		/// Instruments lacking parameters or the automation interface are skipped, and the percent,
		/// position and slot outputs are discarded.
		/// </summary>
		private void EvaluateNeedForFlushSSV()
		{
			if (ssvChangeNeeded.Count == 0)
			{
				if (method != null)
				{
					Hashtable instruments = method.Instruments;
					foreach (string instrumentId in instruments.Keys)
					{
						ElveZa.Remote.IAutomationBase iAB =
							instruments[instrumentId] 
							as ElveZa.Remote.IAutomationBase;
						SetupMethodParameters parameters =
							method.MethodParams(instrumentId);
						if (parameters != null && iAB != null)
						{
							int percent = -1;
							int position = -1;
							int slot = -1;
							if (iAB.SSVChangeNeeded(parameters.MethodXML,
								out percent,
								out position,
								out slot))
							{
								SSVChangeNeeded[instrumentId] = iAB;
							}
						}
					}
				}
			}
		}

		public bool DoSwitchCSV
		{
			get
			{
				EvaluateNeedForSwitchCSV();
				return ( csvChangeNeeded != null && csvChangeNeeded.Count > 0 );
			}
		}

		/// <summary>
		/// Follows the same lazy rule as the SSV check. The position and index outputs are ignored,
		/// and only instruments that report a needed change are kept.
		/// </summary>
		private void EvaluateNeedForSwitchCSV()
		{
			if (csvChangeNeeded.Count == 0)
			{
				if (method != null)
				{
					Hashtable instruments = method.Instruments;
					foreach (string instrumentId in instruments.Keys)
					{
						ElveZa.Remote.IAutomationBase iAB =
							instruments[instrumentId] 
							as ElveZa.Remote.IAutomationBase;
						SetupMethodParameters parameters =
							method.MethodParams(instrumentId);
						if (parameters != null && iAB != null)
						{
							int position = -1;
							int index = -1;

							if (iAB.CSVChangeNeeded(parameters.MethodXML,
								out position,
								out index))
							{
								CSVChangeNeeded[instrumentId] = iAB;
							}
						}
					}
				}
			}
		}

		public AMTMethod Method
		{
			get 
			{	return method;	}
			// Assigning a method fills both tables at once, so DoFlushSSV and DoSwitchCSV query
			// the instruments again only when nothing was found.
			set 
			{
				method = value;
				EvaluateNeedForFlushSSV();
				EvaluateNeedForSwitchCSV();
			}
		}
	};

	/// <summary>
	/// Summary description for AMTWorkQueue.
	/// </summary>
	public class AMTWorkList : Queue
	{

		public AMTWorkList()
		{Clear();}

		// Convenience methods
		public bool IsEmpty {  get { return Count == 0; } }
		public void Add(AMTWorkItem item) { Enqueue(item); }
		/// <summary>
		/// Returns null instead of throwing when the queue is empty. An enqueued object that is not
		/// an AMTWorkItem also comes back as null, but it is still removed.
		/// </summary>
		public AMTWorkItem Next()
		{
			AMTWorkItem item = null;
			
			if (!IsEmpty)
				item = Dequeue() as AMTWorkItem;

			return item;
		}
	}
}
