/*
 * A LogWriter that calls AcquitySettings.ApplyBrand on construction and is exposed to COM without
 * a generated class interface.
 */
using System;
using System.Runtime.InteropServices;

namespace ElveZa
{
    [Guid("A8A9A34F-C00A-4157-BD49-7F8FCFF0566D")]
    [ClassInterface(ClassInterfaceType.None)]
    public class LogWriter2 : LogWriter
    {
        public LogWriter2()
        {
            AcquitySettings.ApplyBrand();
        }
    }
}
