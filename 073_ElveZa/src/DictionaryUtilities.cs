using System.Collections.Generic;
using System.Linq;

namespace ElveZa
{
    /// <summary>
    /// Utility functions for the Dictionary class.
    /// </summary>
    public class DictionaryUtilities
    {
        /// <summary>
        /// Enumerates the keys contained in a dictionary.
        /// </summary>
        /// <typeparam name="TKey">The type of the keys.</typeparam>
        /// <typeparam name="TValue">The type of the values.</typeparam>
        /// <param name="dictionary">The dictionary from which to enumerate the keys.</param>
        /// <returns>An enumeration of the keys of the dictionary.</returns>
        public static IEnumerable<TKey> EnumerateKeys<TKey, TValue>(IEnumerable<KeyValuePair<TKey, TValue>> dictionary)
        {
            // "yield return" allows us to enumerate a selection from a more general-purpose enumerator.
            foreach (var element in dictionary) { yield return element.Key; }
        }
        /// <summary>
        /// Enumerates the values contained in a dictionary.
        /// </summary>
        /// <typeparam name="TKey">The type of the keys.</typeparam>
        /// <typeparam name="TValue">The type of the values.</typeparam>
        /// <param name="dictionary">The dictionary from which to enumerate the values.</param>
        /// <returns>An enumeration of the values of the dictionary.</returns>
        public static IEnumerable<TValue> EnumerateValues<TKey, TValue>(
            IEnumerable<KeyValuePair<TKey, TValue>> dictionary)
        {
            // "yield return" allows us to enumerate a selection from a more general-purpose enumerator.
            foreach (var element in dictionary) { yield return element.Value; }
        }
    }
}
