/*
 * Exposes functions of a native library as static methods: loading firmware, reading header and
 * status XML, triggering a visual identify and setting a serial number. String arguments cross to
 * the native side as BSTRs, and returned BSTR pointers become managed strings. GetHeaderXML times
 * its native call and repeats it once if it took over 14 seconds. GetStatusXML turns any exception
 * into an empty LoadingStatus document.
 */
using System;
using System.Runtime.InteropServices;

namespace ElveZa
{
    internal class FirmwareLoader
    {
        [DllImport("FirmwareLoader.dll", EntryPoint = "LoadFirmware", ExactSpelling = true, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool LoadFirmware([MarshalAs(UnmanagedType.BStr)]string arg1,
                                               [MarshalAs(UnmanagedType.BStr)]string arg2);

        [DllImport("FirmwareLoader.dll", EntryPoint = "GetHeaderXML", ExactSpelling = true, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr interGetHeaderXML([MarshalAs(UnmanagedType.BStr)]string location);

        public static string GetHeaderXML(string location) 
        {
            String result = "";
            System.Diagnostics.Stopwatch s = new System.Diagnostics.Stopwatch();
            s.Start();
            result = Marshal.PtrToStringBSTR(interGetHeaderXML(location));
            s.Stop();
            // When the first call exceeds 14000 ms, the native call is made once more and its
            // result replaces the first. There is no further retry.
            if (s.ElapsedMilliseconds > 14000)
            {
                result = Marshal.PtrToStringBSTR(interGetHeaderXML(location));
            }

            return result;
        }

        [DllImport("FirmwareLoader.dll", EntryPoint = "GetStatusXML", ExactSpelling = true, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr interGetStatusXML();

        public static string GetStatusXML()
        {
            try
            {
                return Marshal.PtrToStringBSTR(interGetStatusXML());
            }
            catch
            {
                // The fallback is an XML declaration with an empty LoadingStatus element, so
                // callers still get well-formed XML when the native call or the conversion throws.
                String errorReturn = "<?xml version='1.0'?>";
                errorReturn += "<LoadingStatus>";
                errorReturn += "</LoadingStatus>";
                return errorReturn;
            }
        }

        [DllImport("FirmwareLoader.dll", EntryPoint = "VisualIdentify", ExactSpelling = true, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern void VisualIdentify([MarshalAs(UnmanagedType.BStr)]string ipaddress, int secs);

        [DllImport("FirmwareLoader.dll", EntryPoint = "SetSerialNumber", ExactSpelling = true, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetSerialNumber([MarshalAs(UnmanagedType.BStr)]string ipaddress,
                                                  [MarshalAs(UnmanagedType.BStr)]string serialnumber);

    }
}
