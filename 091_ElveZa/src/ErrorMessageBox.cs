using System.Windows.Forms;

namespace ElveZa
{
    /// <summary>
    /// Wrapper uses re-usable message box function to achieve standard message format for errors.	
    /// </summary>
    public class ErrorMessageBox
    {
        //--------------------------------------------------------------------
		/// <summary>
        /// Default constructor is private since no need to instantiate.
        /// </summary>
        private ErrorMessageBox() { }
        //--------------------------------------------------------------------
		/// <summary>
        /// Calls AcquityMessageBox with preset caption and icon.
        /// </summary>
        /// <param name="message">Detailed error message</param>
        public static void Post(string message)
        {
            // The caption is looked up on each call, so it follows the current resource language.
            string ERROR_CAPTION = Resources.GetString("ERROR");

            // Every error uses the same OK button and error icon, keeping error dialogs uniform
            // across screens.
            AcquityMessageBox.Show(message, ERROR_CAPTION, MessageBoxButtons.OK, AcquityMessageBox.MessageType.Error);
        }
    }
}
