using System.Threading;
using System.Globalization;

namespace ElveZa
{
	/// <summary>
	/// Provides common utility functionality for worker threads.
	/// </summary>
	public class AutomationWorkerThread
	{
		private Thread worker = null;
		private ContinueWorkingDelegate ContinueWorking = null;
		private WorkerLoopDelegate DoWork = null;
		private int maxRetries = 30;
		private int sleepMsec = 1000;
		private bool timeout = false;
		private object param = null;

		/// <summary>
		/// Constructor, creates a thread with the WorkerProc entry point.
		/// </summary>
		public AutomationWorkerThread(string name, ContinueWorkingDelegate d)
		{
			ContinueWorking = d;
			worker = new Thread(new ThreadStart(WorkerProc));
			worker.CurrentUICulture = new CultureInfo(AcquityResources.NeutralCulture, true);	
			worker.Name = name;
		}

		/// <summary>
		/// Constructor that takes a parameter to pass to the ContinueWorking handler.
		/// </summary>
		public AutomationWorkerThread(string name, ContinueWorkingDelegate d, object p)
		{
			ContinueWorking = d;
			param = p;
			worker = new Thread(new ThreadStart(WorkerProc));
			worker.CurrentUICulture = new CultureInfo(AcquityResources.NeutralCulture, true);	
			worker.Name = name;
		}

		/// <summary>
		/// Starts the thread and waits for it to exit.
		/// </summary>
		public void Start()
		{
			// Start blocks the caller until the loop ends, so it must not be called on a thread
			// that has to stay responsive.
			worker.Start();
			worker.Join();
		}

		/// <summary>
		/// Returns a reference to the worker thread.
		/// </summary>
		public Thread Worker
		{
			get { return worker; }
		}

		/// <summary>
		/// Sets the work to be performed by the thread.
		/// </summary>
		public WorkerLoopDelegate LoopWorker
		{
			set { DoWork = value; }
		}

		/// <summary>
		/// MaxRetries of zero loops for as long as ContinueWorking is true; otherwise it stops
		/// after MaxRetries cycles and sets TimedOut. With the defaults that is about 30 one-second
		/// cycles.
		/// </summary>
		private void WorkerProc()
		{
			int count = 0;
			// If MaxRetries is zero but there is no condition delegate, the retry loop runs zero
			// times and TimedOut is set at once.
			if(maxRetries == 0 && ContinueWorking != null)
			{
				while(ContinueWorking(param)) //Work until condition is met
				{
					if(DoWork != null) DoWork();
					Thread.Sleep(sleepMsec);
				}
				return;
			}
			else
			{
				while(count++ < maxRetries) //Do some work
				{
					if(ContinueWorking != null) //Check condition
					{
						// A false condition returns before the timeout flag is set, so TimedOut
						// stays false on a normal finish.
						if(ContinueWorking(param) == false)
							return;
					}
					if(DoWork != null) DoWork(); //Do work
					Thread.Sleep(sleepMsec);
				}
			}
			timeout = true;
		}

		/// <summary>
		/// True if the worker thread timed out.
		/// </summary>
		public bool TimedOut
		{
			get { return timeout; }
		}

		/// <summary>
		/// Sets the number of retries up until timeout.
		/// Note: Zero retries causes the thread to never timeout the thread.
		/// </summary>
		public int MaxRetries
		{
			get { return maxRetries; }
			set { maxRetries = value; }
		}

		/// <summary>
		/// Sets the amount a time the thread sleeps between each cycle.
		/// </summary>
		public int SleepMsec
		{
			get { return sleepMsec; }
			set { sleepMsec = value; }
		}
	}
}
