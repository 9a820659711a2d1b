/*
 * Bit flags selecting which kinds of registry change to watch, combinable with OR.
 */
using System;

namespace RegistryUtils
{
    [Flags]
    public enum RegChangeNotifyFilter
    {
        Key = 1,
        Attribute = 2,
        Value = 4,
        Security = 8,
    }
}
