/*
 * Dictionary whose indexer getter, on a missing key, stores and returns a new default-constructed
 * value instead of throwing.
 */
using System.Collections.Generic;

namespace ElveZa
{
    public class AutoDictionary<TKey, TValue> : Dictionary<TKey, TValue> where TValue : new()
    {
        /// <summary>
        /// Hides rather than overrides the base indexer, so access through a Dictionary reference
        /// still throws on missing keys.
        /// </summary>
        public new TValue this[TKey key]
        {
            get
            {
                TValue item;
                if (ContainsKey(key))
                {
                    item = base[key];
                }
                else
                {
                    item = new TValue();
                    base.Add(key, item);
                }
                return item;
            }
            set
            {
                base[key] = value;
            }
        }
    }
}
