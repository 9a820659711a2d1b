using System;
using System.Collections.Generic;
using System.Text;

namespace ElveZa.Collections
{
//////////////////////////////////////////////////////////////////////////////
// First In First Out - this is a standard fifo that will block access to the
// resourcde until they are available
//////////////////////////////////////////////////////////////////////////////
  public class SynchronizedFifo
  {
    //////////////////////////////////////////////////////////////////////////////
    // Pop - Removed item from the que if it is available, if empty, wait for availability
    //////////////////////////////////////////////////////////////////////////////
    public object Pop()
    {
      // Each successful wait consumes one Signal from Push, so the list holds at least one item
      // for PopBack.
      m_semaphore.Wait();          // get our resource count;
      // Items go in at the front and come out at the back, which gives first-in first-out order.
      return m_list.PopBack();
    }


    //////////////////////////////////////////////////////////////////////////////
    // Pop - Removed item from the que if it is available, if empty, wait a maximum
    // amount to time, return null if unavailable.
    //////////////////////////////////////////////////////////////////////////////
    public object Pop(System.TimeSpan maxWaitTime)
    {

      // Push refuses null, so a null result means the wait timed out.
      if(!m_semaphore.Wait(maxWaitTime))          // get our resource count;
        return null;
      else
        return m_list.PopBack();
    }

    //////////////////////////////////////////////////////////////////////////////
    // Pop - Removed item from the que if it is available, if empty, wait a maximum
    // amount to time, return null if unavailable.
    //////////////////////////////////////////////////////////////////////////////
    public object Pop(int millisecondsTimeout)
    {

      if(!m_semaphore.Wait(millisecondsTimeout))          // get our resource count;
        return null;
      else
        return m_list.PopBack();
    }


    public void Push(object data)
    {
      // Null is refused so that null from Pop can only mean a timeout.
      if(data == null)
      {
        throw new System.NullReferenceException(Resources.GetString("Data_Cannot_Be_Null"));
      }
      // The item is added before Signal, so a Pop woken by this Signal never finds the list empty.
      m_list.PushFront(data);
      m_semaphore.Signal();
    }


    //////////////////////////////////////////////////////////////////////////////
    // Count - this property is used to return the number of items in the queue
    //////////////////////////////////////////////////////////////////////////////
    public int Count
    {
      get
      {
        return m_list.Count;
      }
    }



    //////////////////////////////////////////////////////////////////////////////
    // IsValid - returns true if our internal check checks out
    //////////////////////////////////////////////////////////////////////////////
    public bool IsValid()
    {
      // During a concurrent Push (between PushFront and Signal) or Pop (between Wait and PopBack)
      // the two counts differ by one, so this can briefly report false.
      return (m_list.IsValid() && m_semaphore.Count == m_list.Count);
    }

    //////////////////////////////////////////////////////////////////////////////
    // m_list - holds our data
    //////////////////////////////////////////////////////////////////////////////
    private LinkedList m_list = LinkedList.Synchronized(new LinkedList());

    //////////////////////////////////////////////////////////////////////////////
    // m_semaphore - used to track resource availability
    //////////////////////////////////////////////////////////////////////////////
    private Semaphore m_semaphore = new Semaphore(0);
  }
}
