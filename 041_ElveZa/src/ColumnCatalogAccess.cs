using System;
using System.Threading;

namespace ElveZa
{
	/// <summary>
	/// This class is used to serialize access (acquire and release) to the
	/// Column Catalog data through a named system mutex.
	/// </summary>
	public class ColumnCatalogAccess : IDisposable
	{
		/// <summary>
		/// Implements ColumnCatalogAccess default constructor.
		/// </summary>
		public ColumnCatalogAccess()
		{
			// Blocks until the mutex is free; pair every construction with Dispose, best by a
			// using block.
			m.WaitOne();
		}

		// used to serialize access (GET/SET) to ColumnCatalog data.

		/// <summary>
		/// Implements IDisposable.Dispose() interface.
		/// </summary>
		public void Dispose()
		{
			// Must run on the thread that built this instance, or ReleaseMutex throws.
			m.ReleaseMutex();
		}
	  
		/// <summary>
		/// Named, so the lock is shared by every process on the machine that opens this name.
		/// </summary>
		static Mutex m = new Mutex(false,"ColumnCatalogMutex"); 
	}
}
