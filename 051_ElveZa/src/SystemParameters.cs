/*
 * A process-wide table of named values, held in one static Hashtable that the static constructor
 * creates. Every method locks the table itself while reading or writing. Add inserts only new
 * keys, SetValue inserts or replaces, and the typed readers return false, null or 0 for a missing
 * key.
 */
using System;

namespace ElveZa
{
    public class SystemParameters
    {
        public static System.Collections.Hashtable parametersTable = null;

        static SystemParameters()
        {
            parametersTable = new System.Collections.Hashtable();
        }
        public static bool Add(string key, object o)
        {
            try
            {
                lock (parametersTable)
                {
                    if (parametersTable.ContainsKey(key))
                        return false;
                    else
                    {
                        parametersTable.Add(key, o);
                        return true;
                    }
                }
            }
            catch (System.Exception)
            {
                // Reached for example with a null key, which Hashtable rejects, so the caller gets
                // false instead of an exception.
                return false;
            }
        }
        public static bool SetValue(string key, object o)
        {
            bool f = false;
            try
            {
                lock (parametersTable)
                {
                    if (parametersTable.ContainsKey(key))
                        parametersTable[key] = o;
                    else
                        parametersTable.Add(key, o);
                    f = true;
                }
            }
            catch (System.Exception)
            {
            }
            return f;
        }
        public static bool ToBool(string key)
        {
            bool f = false;
            lock (parametersTable)
            {
                if (parametersTable.ContainsKey(key))
                    f = (bool)parametersTable[key];
            }
            return f;
        }
        public static string ToString(string key)
        {
            string f = null;
            lock (parametersTable)
            {
                if (parametersTable.ContainsKey(key))
                    f = (string)parametersTable[key];
            }
            return f;
        }
        public static float ToSingle(string key)
        {
            float f = 0;
            lock (parametersTable)
            {
                // The readers have no catch, so a null key throws. A stored value of another type
                // also fails the cast: a boxed int saved as 1 cannot be unboxed by this float cast
                // and throws InvalidCastException.
                if (parametersTable.ContainsKey(key))
                    f = (float)parametersTable[key];
            }
            return f;
        }
        public static int ToInt(string key)
        {
            int f = 0;
            lock (parametersTable)
            {
                if (parametersTable.ContainsKey(key))
                    f = (int)parametersTable[key];
            }
            return f;
        }
    }
}
