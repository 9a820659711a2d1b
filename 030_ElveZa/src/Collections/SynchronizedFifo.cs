using System;

namespace ElveZa.Collections
{
	/// <summary>
	/// A thread-safe FIFO. The pop functions block the calling thread
	/// until another thread pushes data on the fifo.
	/// </summary>
	public class SynchronizedFifo
	{
		/// <summary>
		/// The list is synchronized because pushers and poppers run on different threads.
		/// </summary>
		private LinkedList m_list = LinkedList.Synchronized(new LinkedList());
		/// <summary>
		/// The semaphore count tracks how many elements are available, and it starts at zero
		/// because the list starts empty.
		/// </summary>
		private Semaphore m_semaphore = new Semaphore(0);

		/// <summary>
		/// Pop new data. If there is no data available, the pop function
		/// will wait until another thread pushes new data on the fifo.
		/// </summary>
		public object Pop() {
			// A pop waits for a signal first, so a successful wait guarantees an element is
			// present and PopBack does not throw on an empty list.
			m_semaphore.Wait();
			return m_list.PopBack();
		}

		/// <summary>
		/// Pop new data. If there is no data available, the pop function
		/// will wait until another thread pushes new data on the fifo.
		/// </summary>
		/// <param name="maxWaitTime">The maximum time to wait for data.</param>
		/// <returns>The popped data or null, if there was no data.</returns>
		public object Pop(TimeSpan maxWaitTime) {
			// On timeout no element is taken and null is returned; pushing null is rejected, so
			// null always means that nothing arrived in time.
			if (!m_semaphore.Wait(maxWaitTime))
				return null;

			return m_list.PopBack();
		}

		/// <summary>
		/// Pop new data. If there is no data available, the pop function
		/// will wait until another thread pushes new data on the fifo.
		/// </summary>
		/// <param name="millisecondsTimeout">The maximum time, in ms, to wait.</param>
		/// <returns>The popped data or null, if there was no data.</returns>
		public object Pop(int millisecondsTimeout) {
			if (!m_semaphore.Wait(millisecondsTimeout))
				return null;

			return m_list.PopBack();
		}


		/// <summary>
		/// Push new data on the fifo. As a side effect, the thread that is
		/// blocked on the pop function could receive new data.
		/// </summary>
		public void Push(object data)
		{
			if (null == data)
			{
				throw new NullReferenceException(Resources.GetString("Data_Cannot_Be_Null"));
			}

			// The element is added before the signal, so a woken popper always finds it in the
			// list.
			m_list.PushFront(data);
			m_semaphore.Signal();
		}

		/// <summary>
		/// Number of elements currently in the FIFO. This call will block, if it
		/// is in use.
		/// </summary>
		public int Count
		{
			get
			{
				return m_list.Count;
			}
		}

		/// <summary>
		/// Tells if the list is consistent and matches the semaphore count.
		/// </summary>
		public bool IsValid()
		{
			// The two counts can differ briefly between a push and its signal, or between a wait
			// and its pop.
			return m_list.IsValid() && m_semaphore.Count == m_list.Count;
		}
	}
}
