using System;
using System.Runtime.InteropServices;
using ElveZa;

namespace MisaFen
{
    /// <summary>
    /// Class that sets values in and reads values from the Console--no UI.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    public class ISMControlPanel : CoreISMControlPanel
    {
        /// <summary>
        /// Private, so every instance must be created with a module class ID.
        /// </summary>
        private ISMControlPanel()
        {
        }

        /// <summary>
        /// Create a control.
        /// </summary>
        /// <param name="id">Class ID of module, e.g. ISM</param>
        public ISMControlPanel(string id) : base(id)
        {
        }
    }
}
