using System;
using System.Collections;

namespace ElveZa
{
	/// <summary>
	/// In order to set up a good ordering in the navigation panel, hardware component order should follow a good user order
	/// rank gives that.
	/// resp once sorted are keyed with HardwareId#RoleIndex so it's findable, allows duplicate types
	/// </summary>
	public class FormKey
	{
		private int _rank;
		private string _key;
		private System.Nullable<int> _roleIndex;
		
		public FormKey(int rank, string key)
		{
			_rank = rank;
			_key = key;
			_roleIndex = null;
		}
		public FormKey(int rank, string key, int roleIndex)
		{
			_rank = rank;
			_key = key;
			_roleIndex = roleIndex;
		}
		public int Rank 
		{
			get {return _rank;}
			set {_rank = value;}
		}
		public string Key
		{
			get {return _key;}
			set {_key = value;}
		}
		public int? RoleIndex
		{
			get {return _roleIndex;}
			set {_roleIndex = value;}
		}
		public string InstrumentType
		{
			get 
			{
				string retval = null;
				if (!String.IsNullOrEmpty(Key))
				{
					int first = Key.IndexOf("#");
					// The instrument type is the text before the first '#'. A key with no '#', or
					// one that starts with '#', gives null.
					if(first > 0)
						retval = Key.Remove(first, Key.Length - first);
				}
				return retval;
			}
		}
		/// <summary>
		/// Finds the formkey in a collection that means the same thing, key, and rank
		/// </summary>
		/// <param name="list"></param>
		/// <param name="ignoreRoleIndex"></param>
		/// <returns></returns>
		public FormKey FindIn(SortedList list, bool ignoreRoleIndex)
		{
			// This is a linear scan over the list keys. Every key must be a FormKey, otherwise the
			// cast throws.
			FormKey returnValue = null;

			foreach(object o in list.Keys)
			{
				FormKey oFormKey = (FormKey) o;
				if (ignoreRoleIndex)
				{
					if (Rank == oFormKey.Rank  && Key == oFormKey.Key)
					{
						returnValue = oFormKey;
						break;
					}
				}
				else
				{
					// Two absent role indexes count as equal; one set and one absent do not.
					if (Rank == oFormKey.Rank  && Key == oFormKey.Key && RoleIndex == oFormKey.RoleIndex)
					{
						returnValue = oFormKey;
						break;
					}
				}
			}
			return returnValue;
		}
	}

	/// <summary>
	/// Orders by rank, then by role index (none counts as 0, the primary), then by key text. Key
	/// must not be null.
	/// </summary>
	public class FormKeyCompare : IComparer
	{
		public int Compare(Object x, Object y)
		{
			FormKey A = (FormKey) x;
			FormKey B = (FormKey) y;

			int rankdif = A.Rank - B.Rank;

			// Ranks are compared directly rather than by the subtraction result, which could
			// overflow for extreme ranks.
			if(rankdif != 0)
				return A.Rank < B.Rank ? -1 : 1;

			//rankdif == 0, so these are identical ranks (and HardwareNames)
			if(A.RoleIndex.HasValue || B.RoleIndex.HasValue)
			{
				int RoleDif = (A.RoleIndex ?? 0) - (B.RoleIndex ?? 0);
				if(RoleDif != 0)
					return RoleDif < 0 ? -1 : 1;
			}
			return A.Key.CompareTo(B.Key);
		}
	}
}
