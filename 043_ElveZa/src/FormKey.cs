/*
 * Describes a form slot by rank, key string and optional role index, and orders such keys for use
 * in a SortedList. FormKeyCompare sorts by rank, then role index, then key. FindIn finds a key in
 * such a list's keys by its values rather than by reference.
 */
using System;
using System.Collections;


namespace ElveZa
{
    public class FormKey
    {
        private int _rank;
        private string _key;
        private int? _roleIndex;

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
            get { return _rank; }
            set { _rank = value; }
        }

        public string Key
        {
            get { return _key; }
            set { _key = value; }
        }

        public int? RoleIndex
        {
            get { return _roleIndex; }
            set { _roleIndex = value; }
        }

        /// <summary>
        /// Takes the text before the first '#': "ABC#2" gives "ABC". A key that starts with '#',
        /// has no '#', or is null or empty gives null.
        /// </summary>
        public string InstrumentType
        {
            get 
            {
                string instrumentType = null;
                if (!string.IsNullOrEmpty(Key))
                {
                    int pos = Key.IndexOf("#");
                    if (pos > 0)
                        instrumentType = Key.Remove(pos, Key.Length - pos);
                }

                return instrumentType;
            }
        }
        /// <summary>
        /// Scans the list's keys in sort order and returns the first one equal by value, or null if
        /// none is. With ignoreRoleIndex false, a null role index matches only another null.
        /// </summary>
        public FormKey FindIn(SortedList list, bool ignoreRoleIndex)
        {
            FormKey foundKey = null;
            foreach (FormKey key in list.Keys)
            {
                if (ignoreRoleIndex)
                {
                    if (Rank == key.Rank && Key == key.Key)
                    {
                        foundKey = key;
                        break;
                    }
                }
                else
                {
                    if (Rank == key.Rank && Key == key.Key && RoleIndex == key.RoleIndex)
                    {
                        foundKey = key;
                        break;
                    }
                }
            }
            return foundKey;
        }

    }

    public class FormKeyCompare : IComparer
    {
        /// <summary>
        /// A null role index counts as 0, and role indexes are compared only when at least one key
        /// has one. Example: (1,"Z",1) sorts before (1,"A",2), and both sort after (0,"Z",null).
        /// Rank and role differences are reduced to -1 or 1. The final key comparison uses
        /// string.CompareTo, so key1's Key must not be null.
        /// </summary>
        public int Compare(object x, object y)
        {
            FormKey key1 = (FormKey)x;
            FormKey key2 = (FormKey)y;
            int compareValue = key1.Rank - key2.Rank;
            if (compareValue == 0)
            {
                if ((key1.RoleIndex != null) || (key2.RoleIndex != null))
                {
                    compareValue = (key1.RoleIndex ?? 0) - (key2.RoleIndex ?? 0);
                    if (compareValue != 0)
                        return compareValue < 0 ? -1 : 1;
                }
                return key1.Key.CompareTo(key2.Key);
            }
            return key1.Rank < key2.Rank ? -1 : 1;
        }
    }
}
