/*
 * Delegate types for a work-continuation check and a worker loop body.
 */
using System ;

namespace ElveZa
{
	public delegate bool ContinueWorkingDelegate(Object o) ;
	public delegate void WorkerLoopDelegate() ;
}
