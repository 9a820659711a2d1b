/*
 * Wraps an enumerator of key-value pairs and yields only the values. MoveNext, Reset and Dispose
 * pass straight through, so values come in the underlying order and the wrapper ends when the
 * inner enumerator does.
 */
using System.Collections;
using System.Collections.Generic;

namespace ElveZa
{
    /// <summary>
    /// Enumerates the values of a dictionary through the dictionary's own enumerator.
    /// </summary>
    public class DictionaryEnumerator<TKey, TValue> : IEnumerator<TValue>
    {
        private readonly IEnumerator<KeyValuePair<TKey, TValue>> inner;

        public DictionaryEnumerator(IEnumerator<KeyValuePair<TKey, TValue>> inner)
        {
            this.inner = inner;
        }

        public TValue Current
        {
            get { return inner.Current.Value; }
        }

        /// <summary>
        /// The non-generic Current returns the typed value as an object, which boxes value types.
        /// </summary>
        object IEnumerator.Current
        {
            get { return Current; }
        }

        public bool MoveNext()
        {
            return inner.MoveNext();
        }

        public void Reset()
        {
            inner.Reset();
        }

        public void Dispose()
        {
            inner.Dispose();
        }
    }
}
