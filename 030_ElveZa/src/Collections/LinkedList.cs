using System;
using System.Collections;

namespace ElveZa.Collections
{
	/// <summary>
	/// A Linked list that can be used for FIFO queues.
	/// </summary>
	[Serializable]
	public class LinkedList : IList, ICloneable
	{
		#region LinkedList.Node
		/// <summary>
		/// A node within the linked list
		/// </summary>
		[Serializable]
		private class Node
		{
			#region Attributes
			/// <summary>
			/// The node keeps a reference to the stored object, so a value-typed element is boxed
			/// once and shared by both links that point at this node.
			/// </summary>
			private object m_value;
			private LinkedList.Node m_nextNode;
			private LinkedList.Node m_previousNode;
			#endregion

			#region Constructors
			/// <summary>
			/// Constructor
			/// </summary>
			/// <param name="data">Data stored</param>
			/// <param name="nextNode">Next Node</param>
			/// <param name="previousNode">Previous Node</param>
			public Node(object data, LinkedList.Node nextNode, LinkedList.Node previousNode)
			{
				// A null value is accepted; the header node itself is built with null data and
				// null links, and the list constructor then points those links back at the header.
				m_value        = data;
				m_nextNode     = nextNode;
				m_previousNode = previousNode;
			}
			#endregion
			#region Properties

			/// <summary>
			/// Data portion of the node
			/// </summary>
			public object data
			{
				get { return m_value; }
				set { m_value = value; }
			}

			/// <summary>
			/// Next node
			/// </summary>
			public LinkedList.Node NextNode
			{
				get { return m_nextNode; }
				set { m_nextNode = value; }
			}

			/// <summary>
			/// Previous node
			/// </summary>
			public LinkedList.Node PreviousNode
			{
				get { return m_previousNode; }
				set { m_previousNode = value; }
			}
			#endregion
		}
		#endregion
		#region LinkedList.LinkedListEnumerator
		/// <summary>
		/// IEnumerator implementation for LinkedList.
		/// </summary>
		[Serializable]
		private class LinkedListEnumerator : IEnumerator
		{
			#region Attributes
			/// <summary>
			/// The enumerator remembers the list it walks so it can compare serial numbers and
			/// recognise the header node as the end marker.
			/// </summary>
			protected LinkedList m_linkedList;
			/// <summary>
			/// Snapshot of the list's serial number taken at construction; any later push, pop,
			/// insert, remove or clear bumps the list's number and makes MoveNext throw.
			/// </summary>
			protected int        m_serialNumber;
			protected LinkedList.Node m_currentNode;
			#endregion

			#region Constructors
			/// <summary>
			/// Constructor for the LinkedListEnumerator
			/// </summary>
			/// <param name="linkedList">The list of interest</param>
			public LinkedListEnumerator(LinkedList linkedList)
			{
				m_linkedList   = linkedList;
				m_serialNumber = linkedList.m_serialNumber;
				// Enumeration starts on the header node, which means "before the first element";
				// MoveNext must be called once before Current is valid.
				m_currentNode  = linkedList.m_headerNode;
			}
			#endregion

			#region IEnumerator Members

			/// <summary>
			/// Resets the enumerator.
			/// </summary>
			public virtual void Reset()
			{
				// Reset does not refresh the serial number snapshot, so resetting after the list
				// changed still leaves the next MoveNext throwing.
				m_currentNode = m_linkedList.m_headerNode;
			}

			/// <summary>
			/// The object at the current position
			/// </summary>
			public virtual object Current
			{
				get
				{
					// The header is both the before-first and after-last position in this circular
					// list, so both cases are rejected here.
					if (m_currentNode == m_linkedList.m_headerNode)
						throw new InvalidOperationException("Current called before first or after last list element");

					return m_currentNode.data;
				}
			}

			/// <summary>
			/// Advances enumerator to the next element.
			/// </summary>
			/// <returns>true if next element</returns>
			/// <exception cref="InvalidOperationException"></exception>
			public virtual bool MoveNext()
			{
				// The check runs before stepping, so a change made after the last successful
				// MoveNext is reported on the next call, even if that call would have returned
				// false.
				if (m_serialNumber != m_linkedList.m_serialNumber)
					throw new InvalidOperationException("A concurrent modification occured to the LinkedList while accessing it through it's enumerator.");

				// Because the list is circular, stepping past the last element lands back on the
				// header, which ends the enumeration without a null check.
				m_currentNode = m_currentNode.NextNode;
				return m_currentNode != m_linkedList.m_headerNode;
			}
			#endregion
		}
		#endregion
		#region LinkedList.SyncLinkedList
		/// <summary>
		/// Thread-safe version of the List.
		/// </summary>
		[Serializable]
		private class SyncLinkedList : LinkedList
		{
			#region LinkedList.SyncLinkedList.SyncLinkedListEnumerator
			/// <summary>
			/// IEnumerator implementation for sync LinkedList.
			/// </summary>
			[Serializable]
			private class SyncLinkedListEnumerator : LinkedListEnumerator
			{
				/// <summary>
				/// Constructor for the SyncLinkedListEnumerator
				/// </summary>
				/// <param name="linkedList">The list of interest</param>
				public SyncLinkedListEnumerator(LinkedList linkedList) : base(linkedList) {}

				#region IEnumerator Members

				/// <summary>
				/// Resets the enumerator.
				/// </summary>
				public override void Reset()
				{
					// The lock used here is the wrapped list's SyncRoot, the same object the
					// SyncLinkedList members lock, so enumeration steps serialise with writes made
					// through the wrapper.
					lock (m_linkedList.SyncRoot)
					{
						base.Reset();
					}
				}

				/// <summary>
				/// The object at the current position
				/// </summary>
				public override object Current
				{
					get
					{
						lock (m_linkedList.SyncRoot)
						{
							return base.Current;
						}
					}
				}

				/// <summary>
				/// Advances enumerator to the next element.
				/// </summary>
				/// <returns>bool</returns>
				public override bool MoveNext()
				{
					lock (m_linkedList.SyncRoot)
					{
						return base.MoveNext();
					}
				}
				#endregion
			}
			#endregion

			#region Attributes
			/// <summary>
			/// The wrapper holds no elements of its own; the header node inherited from LinkedList
			/// stays empty and unused, and all state lives in m_list.
			/// </summary>
			private LinkedList m_list;
			#endregion

			#region Constructors
			/// <summary>
			/// Constructor for SyncLinkedList.
			/// </summary>
			/// <param name="list">LinkedList container</param>
			public SyncLinkedList(LinkedList list)
			{
				// The list is wrapped, not copied, so changes made directly on the original are
				// visible through this wrapper, but those changes do not take the lock.
				m_list = list;
			}
			#endregion

			#region LinkedListHelpers Members

			/// <summary>
			/// Tells if this list is valid implementation or not (useful only for debugging the LinkedList itself)
			/// Returns true if it is, else false
			/// </summary>
			public override bool IsValid()
			{
				lock (m_list.SyncRoot) { return m_list.IsValid(); }
			}

			/// <summary>
			/// Tells if this is empty or not.
			/// Returns true if its empty, else false.
			/// </summary>
			public override bool IsEmpty()
			{
				lock (m_list.SyncRoot) { return m_list.IsEmpty(); }
			}

			/// <summary>
			/// Pushes the data at the front of the list.
			/// </summary>
			/// <param name="data">the data to be pushed</param>
			public override void PushFront(object data)
			{
				lock (m_list.SyncRoot) {m_list.PushFront(data);}
			}

			/// <summary>
			/// Pushes the data at the back of the list.
			/// </summary>
			/// <param name="data">the data to be pushed</param>
			public override void PushBack(object data)
			{
				lock (m_list.SyncRoot) {m_list.PushBack(data);}
			}

			/// <summary>
			/// Returns the front object from the list.
			/// </summary>
			/// <returns>Object at the front</returns>
			/// <exception cref="InvalidOperationException">Thrown if list is empty.</exception>
			public override object Front()
			{
				lock (m_list.SyncRoot) { return m_list.Front(); }
			}

			/// <summary>
			/// Removes and returns the front object from the list.
			/// </summary>
			/// <returns>Object at the front</returns>
			/// <exception cref="InvalidOperationException">Thrown if list is empty.</exception>
			public override object PopFront()
			{
				lock (m_list.SyncRoot) { return m_list.PopFront(); }
			}

			/// <summary>
			/// Returns the back object from the list.
			/// </summary>
			/// <returns>Object at the back</returns>
			/// <exception cref="InvalidOperationException">Thrown if list is empty.</exception>
			public override object Back()
			{
				lock (m_list.SyncRoot) { return m_list.Back(); }
			}

			/// <summary>
			/// Removes and returns the back object from the list.
			/// </summary>
			/// <returns>Object at the back</returns>
			/// <exception cref="InvalidOperationException">Thrown if list is empty.</exception>
			public override object PopBack()
			{
				lock (m_list.SyncRoot) { return m_list.PopBack(); }
			}


			/// <summary>
			/// Inserts all the elements in the specified collection at the specified index.
			/// </summary>
			/// <exception cref="ArgumentNullException">If the collection is null</exception>
			public override void Insert(int index, ICollection collection)
			{
				lock (m_list.SyncRoot) {m_list.Insert(index, collection);}
			}

			/// <summary>
			/// Adds all the elements in the specified collection to this list.
			/// </summary>
			public override void Add(ICollection collection)
			{
				lock (m_list.SyncRoot) {m_list.Add(collection);}
			}

			/// <summary>
			/// make a copy of this linked list.
			/// </summary>
			/// <param name="attemptDeepCopy">
			/// If this is true, then call clone on all elements of the list
			/// (that are ICloneable). If this is false, then this does a
			/// simple copy (elements are NOT cloned).
			/// </param>
			/// <returns>A synchronized clone of this list</returns>
			public override LinkedList Clone(bool attemptDeepCopy)
			{
				// The clone is taken under the lock and then wrapped again, so a clone of a
				// synchronized list is itself synchronized but shares no nodes with the source.
				lock (m_list.SyncRoot) { return Synchronized(m_list.Clone(attemptDeepCopy)); }
			}
			#endregion

			#region ICloneable members

			/// <summary>
			/// This implements the std interface ICloneable.
			/// This function simply does a copy, it does NOT attempt
			/// to call clone on the list elements (that would be called
			/// deep cloning). To do this, call Clone(true).
			///
			/// This is equivalent to list.Clone(false)
			/// </summary>
			/// <returns>A clone of the list</returns>
			public override object Clone()
			{
				// This overload returns the plain, unsynchronized clone produced by the wrapped
				// list, unlike Clone(bool), which re-wraps the result.
				lock (m_list.SyncRoot) { return m_list.Clone(); }
			}
			#endregion

			#region IList Members

			/// <summary>
			/// Indexer into the LinkedList.
			/// </summary>
			/// <exception cref="ArgumentOutOfRangeException">Thrown if invalid index.</exception>
			public override object this[int index]
			{
				get { lock (m_list.SyncRoot) { return m_list[index]; } }
				set { lock (m_list.SyncRoot) { m_list[index] = value; } }
			}


			/// <summary>
			/// Removes the item from the list at the given index.
			/// </summary>
			/// <param name="index">Remove the item at index from the list.</param>
			public override void RemoveAt(int index)
			{
				lock (m_list.SyncRoot) {m_list.RemoveAt(index);}
			}

			/// <summary>
			/// Inserts the object at the specified index.
			/// </summary>
			/// <param name="index">Index of insertion</param>
			/// <param name="value">Object to be inserted</param>
			/// <exception cref="ArgumentOutOfRangeException">Thrown if invalid index.</exception>
			public override void Insert(int index, object value)
			{
				lock (m_list.SyncRoot) {m_list.Insert(index, value);}
			}

			/// <summary>
			/// Removes the value() from the list
			/// </summary>
			/// <param name="value">Value to be removed.</param>
			public override void Remove(object value)
			{
				lock (m_list.SyncRoot) {m_list.Remove(value);}
			}

			/// <summary>
			/// returns true if the list contains value. Note that we test the equality of value
			/// to the ArrayList items using object.Equal(value, list item), that is if you intend to use
			/// the Contains call with user defined object types, please provide an Equals function in the class.
			/// </summary>
			/// <param name="value">The value to search for</param>
			/// <returns>TRUE if contains, false otherwise</returns>
			public override bool Contains(object value)
			{
				lock (m_list.SyncRoot) { return m_list.Contains(value); }
			}

			/// <summary>
			/// Clears the list
			/// </summary>
			public override void Clear()
			{
				lock (m_list.SyncRoot) {m_list.Clear();}
			}

			/// <summary>
			/// Returns the index of the explicitely specified value, if present, else, returns -1.
			/// </summary>
			/// <param name="value">Value to be searched for.</param>
			/// <returns>Returns the zero based index of value if present, else -1.</returns>
			public override int IndexOf(object value)
			{
				lock (m_list.SyncRoot) { return m_list.IndexOf(value); }
			}


			/// <summary>
			/// Adds an element to the back of the LinkedList and returns the index where it was added.
			/// </summary>
			/// <param name="value">Value to added</param>
			/// <returns>The Index where the element was added in the linked List.</returns>
			public override int Add(object value)
			{
				lock (m_list.SyncRoot) { return m_list.Add(value); }
			}
			#endregion

			#region ICollection Members

			/// <summary>
			/// Tells if collection is synchronized (sync version returns true).
			/// </summary>
			public override bool IsSynchronized
			{
				get { return true; }
			}

			/// <summary>
			/// Count.
			/// </summary>
			public override int Count
			{
				get
				{
					lock (m_list.SyncRoot) { return m_list.Count; }
				}
			}

			/// <summary>
			/// Copies this collection into an rray, starting at the given index.
			/// </summary>
			/// <param name="array">the dest array</param>
			/// <param name="index">where in array to begin the copy</param>
			public override void CopyTo(Array array, int index)
			{
				lock(m_list.SyncRoot) {m_list.CopyTo(array, index); }
			}

			/// <summary>
			/// Gets an Object that can be used to synchronize access to the
			/// ICollection. Returns the synchroRoot of the underlying list.
			/// </summary>
			/// <remarks>We'll effectively use the same locks as used
			/// by a non-synchronized list.
			/// </remarks>
			public override object SyncRoot { get { return m_list.SyncRoot; } }
			#endregion

			#region IEnumerable Members

			/// <summary>
			/// Creates a new syncronized enumerator.
			/// </summary>
			/// <returns>A LinkedListEnumerator.</returns>
			public override IEnumerator GetEnumerator()
			{
				// The enumerator is built over the inner list, so its serial number snapshot and
				// end marker come from the list that actually holds the nodes.
				lock(m_list.SyncRoot) { return new SyncLinkedListEnumerator(m_list); }
			}
			#endregion
		}
		#endregion
		#region LinkedList.ROLinkedList
		/// <summary>
		/// This list returns RO (read-only) or fixed size lists
		/// </summary>
		[Serializable]
		private class ROLinkedList : LinkedList
		{
			#region Attributes
			/// <summary>
			/// The list being cloned (RO or Fixed)
			/// </summary>
			private LinkedList m_list;
			/// <summary>
			/// The error string to display when invalid modife operation is attempted
			/// </summary>
			private string m_error;
			/// <summary>
			/// True for the read-only view, false for the fixed-size view.
			/// </summary>
			private bool m_bIsRO;
			#endregion

			#region Constructors
			/// <summary>
			/// Constructor
			/// </summary>
			/// <param name="list">Container</param>
			public ROLinkedList(LinkedList list, bool bIsRO)
			{
				// The flag selects the message; only the fixed-size view lets an element be replaced.
				m_bIsRO = bIsRO;
				if (bIsRO)
					m_error = "List is read-only";
				else
					m_error = "List is fixed-size";
				// The list is wrapped by reference, so later changes made on the original show
				// through this view.
				m_list = list;
			}
			#endregion

			#region LinkedListHelpers Members

			/// <summary>
			/// Tells if this is a valid implemenation - useful for internal debugging.
			/// </summary>
			/// <returns>true if valid</returns>
			public override bool IsValid()
			{
				return m_list.IsValid();
			}

			/// <summary>
			/// Tells if empty or not.
			/// </summary>
			/// <returns>true if empty</returns>
			public override bool IsEmpty()
			{
				return m_list.IsEmpty();
			}


			/// <summary>
			/// Pushes data at the front of the list.
			/// </summary>
			/// <param name="data">data to push on the front of the list.</param>
			/// <exception cref="NotSupportedException">Thrown if list is read-only.</exception>
			public override void PushFront(object data)
			{
				throw new NotSupportedException(m_error);
			}

			/// <summary>
			/// Pushes data at the back of the list.
			/// </summary>
			/// <param name="data">data to push on the back of the list.</param>
			/// <exception cref="NotSupportedException">Thrown if list is read-only.</exception>
			public override void PushBack(object data)
			{
				throw new NotSupportedException(m_error);
			}

			/// <summary>
			/// Returns the data at the front of the list.
			/// </summary>
			/// <returns>the data at the front of the list</returns>
			public override object Front()
			{
				return m_list.Front();
			}

			/// <summary>
			/// Removes and returns data at the front of the queue.
			/// </summary>
			/// <returns>data at the front of the list</returns>
			/// <exception cref="NotSupportedException">Thrown if list is read-only.</exception>
			public override object PopFront()
			{
				throw new NotSupportedException(m_error);
			}

			/// <summary>
			/// Returns the data at the back of the list.
			/// </summary>
			/// <returns>the data at the back of the list</returns>
			/// <exception cref="InvalidOperationException">Thrown if list is empty.</exception>
			public override object Back()
			{
				return m_list.Back();
			}

			/// <summary>
			/// Removes and returns data at the back of the queue.
			/// </summary>
			/// <returns>data at the back of the list</returns>
			/// <exception cref="NotSupportedException">Thrown if list is read-only.</exception>
			public override object PopBack()
			{
				throw new NotSupportedException(m_error);
			}

			/// <summary>
			/// Inserts all the elements in the specified collection at the specified index.
			/// </summary>
			/// <exception cref="NotSupportedException">Thrown if list is read-only or fixed-size.</exception>
			public override void Insert(int index, ICollection collection)
			{
				throw new NotSupportedException(m_error);
			}

			/// <summary>
			/// Adds all the elements in the specified collection to this list.
			/// </summary>
			/// <exception cref="NotSupportedException">Thrown if list is read-only or fixed-size.</exception>
			public override void Add(ICollection collection)
			{
				throw new NotSupportedException(m_error);
			}

			/// <summary>
			/// make a copy of this linked list.
			/// </summary>
			/// <param name="attemptDeepCopy">
			/// If this is true, then call clone on all elements of the list
			/// (that are ICloneable). If this is false, then this does a
			/// simple copy (elements are NOT cloned).
			/// </param>
			/// <returns>A synchronized clone of this list</returns>
			public override LinkedList Clone(bool attemptDeepCopy)
			{
				// The clone is a new, writable list wrapped as synchronized; it does not keep the
				// read-only or fixed-size restriction.
				lock (m_list) return Synchronized(m_list.Clone(attemptDeepCopy));
			}
			#endregion

			#region ICloneable members

			/// <summary>
			/// This implements the std interface ICloneable.
			/// This function simply does a copy, it does NOT attempt
			/// to call clone on the list elements (that would be called
			/// deep cloning). To do this, call Clone(true).
			///
			/// This is equivalent to list.Clone(false)
			/// </summary>
			/// <returns>A clone of the list</returns>
			public override object Clone()
			{
				lock (m_list) return m_list.Clone();
			}
			#endregion

			#region IList Members

			/// <summary>
			/// Tells if read-only (true for the read-only view).
			/// </summary>
			public override bool IsReadOnly
			{
				get { return m_bIsRO; }
			}

			/// <summary>
			/// Indexes into the LinkedList
			/// </summary>
			/// <exception cref="ArgumentOutOfRangeException">Thrown if invalid index</exception>
			public override object this[int index]
			{
				// Element replacement is delegated on the fixed-size view, so existing slots can be
				// overwritten through it without changing the count; the read-only view rejects it.
				get { lock (m_list) return m_list[index]; }
				set { if (m_bIsRO) throw new NotSupportedException(m_error); lock (m_list) m_list[index] = value; }
			}


			/// <summary>
			/// Removes the object at the given index in the list.
			/// </summary>
			/// <param name="index">Remove the object in the list at index.</param>
			public override void RemoveAt(int index)
			{
				throw new NotSupportedException(m_error);
			}

			/// <summary>
			/// Inserts the object at the specified index.
			/// </summary>
			/// <param name="index">Index where the value is to be inserted</param>
			/// <param name="value">Value to be inserted.</param>
			/// <exception cref="NotSupportedException">Thrown if list is read-only or fixed-size.</exception>
			public override void Insert(int index, object value)
			{
				throw new NotSupportedException(m_error);
			}

			/// <summary>
			/// Removes the value from the list.
			/// </summary>
			/// <param name="value">Value to be removed.</param>
			public override void Remove(object value)
			{
				throw new NotSupportedException(m_error);
			}

			/// <summary>
			/// Returns true if the list contains value. Note that we test the equality of value
			/// to the ArrayList items using object.Equal(value, arrayList.value). That is if you
			/// intend to use this with user defined object types, please provide an Equals method in the class.
			/// </summary>
			/// <param name="value">Determine if the list contains value.</param>
			/// <returns>TRUE if list contains value</returns>
			public override bool Contains(object value)
			{
				return m_list.Contains(value);
			}

			/// <summary>
			/// Clears the list.
			/// </summary>
			/// <exception cref="NotSupportedException">Thrown if list is read-only.</exception>
			public override void Clear()
			{
				throw new NotSupportedException(m_error);
			}

			/// <summary>
			/// Returns the index of the explicitely specified value, if present,
			/// otherwise, returns -1.
			/// </summary>
			/// <param name="value">Value to be searched for.</param>
			/// <returns>Returns the zero-based index of value if present, else -1.</returns>
			public override int IndexOf(object value)
			{
				return m_list.IndexOf(value);
			}

			/// <summary>
			/// Adds an element to the back of the LinkedList, and returns the index where it was added.
			/// </summary>
			/// <param name="value">Value to be added.</param>
			/// <returns>The Index where the element was added in the linked List.</returns>
			/// <exception cref="NotSupportedException">Thrown if list is read-only.</exception>
			public override int Add(object value)
			{
				throw new NotSupportedException(m_error);
			}
			#endregion

			#region ICollection Members

			/// <summary>
			/// Tells if collection is fixed size (ROLinkedList returns true).
			/// </summary>
			public override bool IsFixedSize
			{
				get { return true; }
			}

			/// <summary>
			/// Tells if collection is synchronized.
			/// </summary>
			public override bool IsSynchronized
			{
				get { return m_list.IsSynchronized; }
			}

			/// <summary>
			/// Count.
			/// </summary>
			public override int Count
			{
				get { return m_list.Count; }
			}

			/// <summary>
			/// Copies this collection into an array, starting at the given index.
			/// </summary>
			/// <param name="array">the dest array</param>
			/// <param name="index">where in array to begin the copy</param>
			public override void CopyTo(Array array, int index)
			{
				m_list.CopyTo(array, index);
			}
			#endregion

			#region IEnumerable Members

			/// <summary>
			/// Creates a new enumerator.
			/// </summary>
			/// <returns>A LinkedListEnumerator.</returns>
			public override IEnumerator GetEnumerator()
			{
				// The enumerator walks the wrapped list directly, so it detects changes made on
				// that list through its serial number.
				return new LinkedListEnumerator (m_list);
			}
			#endregion
		}
		#endregion

		#region Attributes

		/// <summary>
		/// Sentinel node: the list is a ring through this header, so the first element is
		/// header.NextNode, the last is header.PreviousNode, and an empty list has both links
		/// pointing at the header. The node is never removed, which is why no operation needs null
		/// checks on the links.
		/// </summary>
		private Node m_headerNode = new Node (null,null,null);
		private int  m_count = 0;
		/// <summary>
		/// Modification counter read by enumerators. It must be bumped by every structural change,
		/// or live enumerators will not detect the change.
		/// </summary>
		private int  m_serialNumber = 0;
		#endregion

		#region Constructors
		/// <summary>
		/// Constructs an empty LinkedList.
		/// </summary>
		public LinkedList ()
		{
			// Closing the ring on the header establishes the empty-list invariant that IsEmpty,
			// Front, Back and the pop methods test.
			m_headerNode.NextNode = m_headerNode;
			m_headerNode.PreviousNode = m_headerNode;
		}

		/// <summary>
		/// Constructs a LinkedList containing the elements in the given collection
		/// </summary>
		/// <param name="collection"> Collection containing the elements to initialize the LinkedList with</param>
		public LinkedList (ICollection collection) : this()
		{
			// Elements are appended in the collection's enumeration order. A null collection fails
			// inside the foreach, not with an ArgumentNullException.
			Add(collection);
		}
		#endregion

		#region Methods and Properties

		/// <summary>
		/// Creates a synchronized(thread-safe) LinkedList from an LinkedList.
		/// </summary>
		/// <param name="list">LinkedList to synchronize.</param>
		/// <returns>Synchronized copy of list.</returns>
		public static LinkedList Synchronized(LinkedList list)
		{
			// Returns a wrapper, not a copy; the original remains usable without locking.
			return new SyncLinkedList(list);
		}

		/// <summary>
		/// Returns a read-only wrapper around the supplied LinkedList.
		/// </summary>
		/// <param name="list">LinkedList to wrap.</param>
		/// <returns>read-only wrapper LinkedList.</returns>
		public static LinkedList ReadOnly(LinkedList list)
		{
			return new ROLinkedList(list, true /*read-only*/);
		}

		/// <summary>
		/// Returns a fixed-size wrapper around the supplied LinkedList.
		/// </summary>
		/// <param name="list">LinkedList to wrap.</param>
		/// <returns>fixed-size wrapper LinkedList.</returns>
		public static LinkedList FixedSize(LinkedList list)
		{
			return new ROLinkedList(list, false /*fixed-size*/);
		}

		/// <summary>
		/// Tells if this list is valid implementation or not (useful only for debugging the LinkedList itself)
		/// Returns true if it is, else false
		/// </summary>
		public virtual bool IsValid()
		{
			// The walk checks the links in both directions for every node, including the header,
			// and counts only real nodes.
			if (m_headerNode == null)
				return false;

			// The loop stops once i exceeds m_count, so a ring that never returns to the header
			// still terminates, and the checks that follow report it as invalid.
			int i = 0;
			Node currentNode = m_headerNode.NextNode ;
			Node nextNode    = currentNode.NextNode;
			Node prevNode    = m_headerNode;
			do
			{
				if (currentNode != m_headerNode)
					i++;

				// Each step checks that the forward and backward links agree around the current
				// node, in both directions.
				if (nextNode.PreviousNode != currentNode) return false;
				if (currentNode.NextNode  != nextNode)    return false;
				if (prevNode.NextNode     != currentNode) return false;
				if (currentNode.PreviousNode != prevNode) return false;

				prevNode    = currentNode;
				currentNode = currentNode.NextNode;
				nextNode    = currentNode.NextNode;
			} while (currentNode != m_headerNode && i <= m_count);

			// The number of nodes reached must match the stored count. For example, three linked
			// nodes with m_count equal to 4 fail here.
			if (m_count != i) return false;

			if (currentNode != m_headerNode) return false;

			return true;
		}

		/// <summary>
		/// Tells if this is empty or not.
		/// Returns true if its empty, else false.
		/// </summary>
		public virtual bool IsEmpty()
		{
			// Emptiness is read from the links rather than m_count.
			return m_headerNode.NextNode == m_headerNode;
		}


		/// <summary>
		/// Pushes the data at the front of the list.
		/// </summary>
		/// <param name="data">the data to be pushed</param>
		public virtual void PushFront(object data)
		{
			// creating a new node will eat the data even if null
			Node newNode = new Node(data, m_headerNode.NextNode, m_headerNode);
			m_count++;
			m_serialNumber++;

			// After this line the old first node is still reachable through newNode.NextNode,
			// which is why the second assignment can fix its back link.
			newNode.PreviousNode.NextNode = newNode;
			newNode.NextNode.PreviousNode = newNode;
		}

		/// <summary>
		/// Pushes the data at the back of the list.
		/// </summary>
		/// <param name="data">the data to be pushed</param>
		public virtual void PushBack(object data)
		{
			// The new node's previous neighbour is the current last node, or the header itself
			// when the list is empty, so one code path covers both cases.
			Node newNode = new Node(data, m_headerNode, m_headerNode.PreviousNode);
			m_count++;
			m_serialNumber++;

			newNode.PreviousNode.NextNode = newNode;
			newNode.NextNode.PreviousNode = newNode;
		}

		/// <summary>
		/// Returns the front object from the list.
		/// </summary>
		/// <returns>Object at the front</returns>
		/// <exception cref="InvalidOperationException">Thrown if list is empty.</exception>
		public virtual object Front()
		{
			// Emptiness is tested on the ring because m_count is not consulted here.
			if (m_headerNode.NextNode == m_headerNode)
			{
				throw new InvalidOperationException("Empty list");
			}
			return m_headerNode.NextNode.data;
		}

		/// <summary>
		/// Removes and returns the front object from the list.
		/// </summary>
		/// <returns>Object at the front</returns>
		/// <exception cref="InvalidOperationException">Thrown if list is empty.</exception>
		public virtual object PopFront()
		{
			if (m_headerNode.NextNode == m_headerNode)
			{
				throw new InvalidOperationException("Cannot pop empty list");
			}
			// The value is read before unlinking because Remove(Node) only rewires the neighbours.
			object result = m_headerNode.NextNode.data;
			// This calls the private Remove(Node) overload, which bumps the serial number and the
			// count, not Remove(object), which would search by equality.
			Remove (m_headerNode.NextNode);
			return result;
		}

		/// <summary>
		/// Returns the back object from the list.
		/// </summary>
		/// <returns>Object at the back</returns>
		/// <exception cref="InvalidOperationException">Thrown if list is empty.</exception>
		public virtual object Back()
		{
			if (m_headerNode.PreviousNode == m_headerNode)
			{
				throw new InvalidOperationException("Empty list");
			}
			return m_headerNode.PreviousNode.data;
		}

		/// <summary>
		/// Removes and returns the back object from the list.
		/// </summary>
		/// <returns>Object at the back</returns>
		/// <exception cref="InvalidOperationException">Thrown if list is empty.</exception>
		public virtual object PopBack()
		{
			if (m_headerNode.PreviousNode == m_headerNode)
			{
				throw new InvalidOperationException("Cannot pop empty list");
			}
			object result = m_headerNode.PreviousNode.data;
			Remove (m_headerNode.PreviousNode);
			return result;
		}



		/// <summary>
		/// Inserts all the elements in the specified collection at the specified index.
		/// </summary>
		/// <param name="index">The zero based index where the collection is to be inserted</param>
		/// <param name="collection">The collection to be inserted.</param>
		/// <exception cref="ArgumentOutOfRangeException">If the index is invalid or the collection is empty.</exception>
		/// <exception cref="ArgumentNullException">If the collection is null.</exception>
		public virtual void Insert(int index, ICollection collection)
		{
			if (collection == null)
			{
				throw new ArgumentNullException ("collection");
			}

			// An empty collection is rejected instead of being treated as a no-op.
			if (0 >= collection.Count)
			{
				throw new ArgumentOutOfRangeException("collection", collection, "is empty");
			}

			// The serial number is bumped once for the whole batch, and before any link changes.
			m_serialNumber++;

			// An index equal to Count appends; FindNodeAt would reject it because valid element
			// indexes run from 0 to Count - 1.
			Node indexNode = ( index == m_count ? m_headerNode : FindNodeAt(index));
			Node prevNode  = indexNode.PreviousNode;

			// Each new node is linked forward to indexNode and backward to the previous new node,
			// so the chain is built in the collection's order.
			foreach(object value in collection)
			{
				Node newNode   = new Node(value, indexNode, prevNode);
				prevNode.NextNode = newNode;
				prevNode          = newNode;
			}
			// The back link of the node after the insertion point is set once at the end, to the
			// last inserted node.
			indexNode.PreviousNode = prevNode;
			// The count grows by collection.Count; this relies on the enumeration yielding exactly
			// that many items.
			m_count += collection.Count;
		}

		/// <summary>
		/// Adds all the elements in the specified collection at the back of this list.
		/// </summary>
		/// <param name="collection">The collection to be added at th eend.</param>
		public virtual void Add (ICollection collection)
		{
			// This loop calls the virtual Add(object), so on a wrapper every item passes through
			// the wrapper's own Add.
			foreach (object value in collection)
			{
				Add (value);
			}
		}

		/// <summary>
		/// make a copy of this linked list.
		/// </summary>
		/// <param name="attemptDeepCopy">
		/// If this is true, then call clone on all elements of the list
		/// (that are ICloneable). If this is false, then this does a
		/// simple copy (elements are NOT cloned).
		/// </param>
		/// <returns>A clone of this list</returns>
		/// <exception cref="SystemException">If a deep copy is attempted and an element is not ICloneable.</exception>
		public virtual LinkedList Clone(bool attemptDeepCopy)
		{
			LinkedList list;
			if (attemptDeepCopy)
			{
				list = new LinkedList();

				Node node = m_headerNode.NextNode;
				while (node != m_headerNode)
				{
					object value = node.data;

					// Null elements are kept as null in a deep copy, because there is nothing to
					// clone.
					if (value == null)
						list.Add ((object)null);
					else if (value is ICloneable)
						list.Add (((ICloneable)value).Clone());
					else // if we can't attempt a deep copy we throw
						 // so that clients can know if they're getting a "shallow" copy
						throw new SystemException("The object of type [" + value.GetType() + "] in the list is not an ICloneable, cannot attempt a deep copy.");

					node = node.NextNode;
				}
			}
			else
			{
				// A shallow copy builds a fresh ring of new nodes that share the same element
				// references.
				list = (LinkedList)Clone();
			}

			return list;
		}

		#endregion
		#region ICloneable Members
		/// <summary>
		/// This implements the std interface ICloneable.
		/// This function simply does a copy, it does NOT attempt
		/// to call clone on the list elements (that would be called
		/// deep cloning). To do this, call Clone(true).
		///
		/// This is equivalent to list.Clone(false)
		/// </summary>
		/// <returns>A clone of the list</returns>
		public virtual object Clone()
		{
			// Elements are copied by walking the ring, so the copy has its own header and serial
			// number starting at zero.
			LinkedList list = new LinkedList ();
			Node nextNode = m_headerNode.NextNode;
			while (nextNode != m_headerNode)
			{
				list.Add (nextNode.data);
				nextNode = nextNode.NextNode;
			}

			return list;
		}
		#endregion

		#region IList Members

		/// <summary>
		/// Tells if read-only or not - not the case here.
		/// </summary>
		public virtual bool IsReadOnly
		{
			get { return false; }
		}

		/// <summary>
		/// Indexes into the LinkedList.
		/// </summary>
		/// <exception cref="ArgumentOutOfRangeException">Thrown if invalid index.</exception>
		public virtual object this[int index]
		{
			get
			{
				return FindNodeAt(index).data;
			}

			set
			{
				FindNodeAt(index).data = value;
			}
		}


		/// <summary>
		/// Removes the object at the given index in the list.
		/// </summary>
		/// <param name="index">Remove the object in the list at index.</param>
		public virtual void RemoveAt (int index)
		{
			Remove (FindNodeAt (index));
		}

		/// <summary>
		/// Inserts the object at the specified index.
		/// </summary>
		/// <param name="index">At index add the element value.</param>
		/// <param name="value">The value to insert at position index.</param>
		/// <exception cref="ArgumentOutOfRangeException">Thrown if invalid index.</exception>
		public virtual void Insert (int index, object value)
		{
			Node newNode;
			// An index equal to Count appends, matching IList.Insert semantics; any other index is
			// range-checked by FindNodeAt.
			if (index == m_count)
			{
				// we're adding at the end
				newNode = new Node (value, m_headerNode, m_headerNode.PreviousNode);
			} else
			{
				// The new node goes before the node currently at index, so that node moves to
				// index + 1.
				Node indexNode = FindNodeAt (index);
				newNode        = new Node (value, indexNode, indexNode.PreviousNode);
			}

			newNode.PreviousNode.NextNode = newNode;
			newNode.NextNode.PreviousNode = newNode;
			m_count++;
			m_serialNumber++;
		}

		/// <summary>
		/// Removes the value from the list.
		/// </summary>
		/// <param name="value">The value to remove from the list.</param>
		public virtual void Remove (object value)
		{
			// Only the first node equal to value is removed, and a missing value is silently
			// ignored.
			Node node = FindNodeByValue (value);
			if (node != null) Remove (node);
		}

		/// <summary>
		/// Returns true if the list contains value. Note that we test the equality of value
		/// to the ArrayList items using object.Equal(value, list item), that is if you intend to use
		/// the Contains call with user defined object types, please provide an Equals function in the class.
		/// </summary>
		/// <param name="value">The value to search for</param>
		/// <returns>TRUE if contains, false otherwise</returns>
		public virtual bool Contains (object value)
		{
			return FindNodeByValue(value) != null;
		}

		/// <summary>
		/// Clears the list
		/// </summary>
		public virtual void Clear ()
		{
			// Clearing just closes the ring on the header; the old nodes become unreachable from
			// the list, but enumerators are invalidated through the serial number.
			m_serialNumber++;
			m_headerNode.NextNode = m_headerNode;
			m_headerNode.PreviousNode = m_headerNode;
			m_count = 0;
		}

		/// <summary>
		/// Returns the index of the explicitely specified value, if present, otherwise, returns -1.
		/// </summary>
		/// <param name="value">The value to search for.</param>
		/// <returns>the zero based index of value if present, else -1</returns>
		public virtual int IndexOf (object value)
		{
			int index = 0;
			Node nextNode = m_headerNode.NextNode;
			while (nextNode != m_headerNode)
			{
				// object.Equals treats two nulls as equal, so IndexOf(null) finds the first null
				// element.
				if (object.Equals (value, nextNode.data))
				{
					break;
				}
				index++;
				nextNode = nextNode.NextNode;
			}

			// When no match is found the loop leaves index equal to Count. For example, with three
			// elements and no match, index is 3, which turns into -1.
			if (m_count <= index)
				index = -1;

			return index;
		}


		/// <summary>
		/// Adds an element to the back of the LinkedList and returns the index where it was added.
		/// </summary>
		/// <param name="value">The value to be added at the end of the list.</param>
		/// <returns>The Index where the element was added in the linked List.</returns>
		public virtual int Add(object value)
		{
			// The index is captured before the push because PushBack increments m_count.
			int index = m_count;
			PushBack (value);
			return index;
		}
		#endregion

		#region ICollection Members
		/// <summary>
		/// Tells if collection is fixed size (this version returns false).
		/// </summary>
		public virtual bool IsFixedSize
		{
			get { return false; }
		}

		/// <summary>
		/// Tells if collection is synchronized (this version returns false).
		/// </summary>
		public virtual bool IsSynchronized
		{
			get { return false; }
		}

		/// <summary>
		/// Count of elements in the list
		/// </summary>
		public virtual int Count
		{
			get { return m_count; }
		}

		/// <summary>
		/// Copies this collection into an array, starting at the given index.
		/// </summary>
		/// <param name="array">the dest array</param>
		/// <param name="index">where in array to begin the copy</param>
		public virtual void CopyTo(Array array, int index)
		{
			if (array == null)
				throw new ArgumentNullException("array");
			if (0 > index)
				throw new ArgumentOutOfRangeException("index", index, "less than zero");
			if (1 != array.Rank)
				throw new ArgumentException("Multidimensional array", "array");
			// The space check comes before the index check. For example, with Length 5, index 3
			// and Count 2, both checks pass and the elements land in slots 3 and 4.
			if ((m_count > (array.Length - index)))
				throw new ArgumentException("The number of elements is greater than the available space from index in the destination array.", "array");
			// This also rejects index == Length even when the list is empty, so an empty list
			// cannot be copied to the end of an array.
			if ((index >= array.Length))
				throw new ArgumentOutOfRangeException("index is equal to or greater than the length of array.", "index");

			Node node = m_headerNode.NextNode;
			// The loop stops at whichever comes first, the header or m_count elements.
			for (int i = 0; node != m_headerNode && i < m_count; node = node.NextNode)
			{
				array.SetValue(node.data, index + i);
				i++;
			}
		}

		/// <summary>
		/// Gets an Object that can be used to synchronize access to the
		/// ICollection. Returns this list.
		/// </summary>
		public virtual object SyncRoot { get { return this; } }
		#endregion

		#region IEnumerable Members
		/// <summary>
		/// Creates a new (non synchronized) enumerator.
		/// </summary>
		/// <returns>A LinkedListEnumerator.</returns>
		public virtual IEnumerator GetEnumerator()
		{
			return new LinkedListEnumerator(this);
		}
		#endregion

		#region Private helpers

		/// <summary>
		/// Returns the node at index.
		/// </summary>
		/// <param name="index">Implicit index based on theit position.</param>
		/// <returns>The node at index.</returns>
		private Node FindNodeAt (int index)
		{
			// Valid indexes are 0 through Count - 1; Insert handles index == Count itself before
			// calling here.
			if ((index < 0) || (m_count <= index))
				throw new ArgumentOutOfRangeException("Attempted to access index " + index + ", while the total count is " + m_count + ".");

			Node currentNode;
			// The walk starts from whichever end is closer, so at most about half the list is
			// traversed.
			if (index < (m_count/2) )
			{
				currentNode = m_headerNode;
				// The loop takes index + 1 steps from the header: for example, index 0 takes one
				// step, to the first node.
				for (int i = 0; i <= index; i++)
				{
					currentNode = currentNode.NextNode;
				}
			} else
			{
				currentNode = m_headerNode;
				// Stepping backwards takes Count - index steps. For example, with Count 5 and
				// index 3, two steps reach the last node and then index 3.
				for (int i = m_count; i > index; i--)
				{
					currentNode = currentNode.PreviousNode;
				}
			}
			return currentNode;
		}

		/// <summary>
		/// Returns the node that contains value.
		/// </summary>
		/// <param name="value">The value to find in the node.</param>
		/// <returns>Node that contains value or null.</returns>
		private Node FindNodeByValue (object value)
		{
			Node currentNode = m_headerNode.NextNode;
			while (currentNode != m_headerNode)
			{
				// Equality is tested with value as the first argument, so value's Equals override
				// decides the match.
				if (object.Equals(value, currentNode.data))
					return currentNode;
				currentNode = currentNode.NextNode;
			}

			return null;
		}

		/// <summary>
		/// Helper function for removal
		/// </summary>
		/// <param name="value">Node to be removed.</param>
		private void Remove(Node value)
		{
			// don't allow removal of header node
			if (value != m_headerNode)
			{
				// Only the neighbours are relinked; the removed node keeps its own links, so an
				// enumerator positioned on it can still step forward, but the serial number check
				// rejects that step.
				value.PreviousNode.NextNode = value.NextNode;
				value.NextNode.PreviousNode = value.PreviousNode;
				m_count--;
				m_serialNumber++;
			}
		}
		#endregion
	}
}
