using System.Collections;

namespace ElveZa
{
    /// <summary>
    /// Class for simple utility methods.
    /// </summary>
	public class SimpleUtils
	{
        /// <summary>
        /// Clips the given list to the specified max size
        /// </summary>
        /// <param name="list">List to clip</param>
        /// <param name="maxSize">Maximum allowable size of the list</param>
		public static void ClipList( IList list, int maxSize )
		{
            // Removes from the end, so the first maxSize items are kept. For example, 5 items with
            // maxSize 3 keep items 0 to 2. A maxSize of zero or less empties the list.
            while( list.Count > maxSize )
            {
                list.RemoveAt( list.Count - 1 );
            }
		}

	}
}
