using System.Resources;
using System.Windows.Forms;
using ElveZa.Remote;
using ElveZa;

namespace ElveZa
{
	/// <summary>
	/// Wrapper for calling RequestExclusive on an interface and displaying appropriate error
    /// messages and display of Exclusive UI on success.
	/// </summary>
	public class RequestExWrap
	{
		private Form theForm;
        private IInstrumentBase theBase;
        private string message;
        private bool customMessage = false;

        /// <summary>
        /// Wrap RequestExclusive on the input interface displaying an approriate error message if necessary
        /// </summary>
        /// <param name="form">Form to display if RequestExclusive succeeds</param>
        /// <param name="theBase">Remote interface to the owning remote object on which to call RequestExclusive</param>
        public RequestExWrap(Form form, IInstrumentBase theBase)
		{
			theForm = form;
			this.theBase = theBase;
		}

        /// <summary>
        /// Wrap RequestExclusive on the input interface displaying an approriate error message if necessary
        /// </summary>
        /// <param name="form">Form to display if RequestExclusive succeeds</param>
        /// <param name="theBase">Remote interface to the owning remote object on which to call RequestExclusive</param>
        /// <param name="message">Error message to display if RequestExclusive fails</param>
        public RequestExWrap(Form form, IInstrumentBase theBase, string message)
        {
            theForm = form;
            this.theBase = theBase;
            this.message = (string)message.Clone();
            this.customMessage = true;
        }

        /// <summary>
        /// Execute the wrapper that calls RequestExclusive and handles UI as necessary
        /// </summary>
        public void Execute()
		{
			// Stays 0 if RequestExclusive throws, so ReleaseExclusive is then skipped.
			sbyte exclusive = 0;
			try{
				theBase.RequestExclusive(out exclusive);
				if (exclusive == 1) {
					// Modal: exclusive access is held for as long as the dialog is open.
					theForm.ShowDialog();
				}
				else {
                    string message = customMessage ? this.message : Resources.GetString("RequExclusive_FailedMessage");
                    string reason = Resources.GetString("INFORMATION");
                    AcquityMessageBox.Show(1, message, reason, MessageBoxButtons.OK, AcquityMessageBox.MessageType.Inform);
				}
			}
			catch{
			}
			// Placed outside the try so the lock is released even when ShowDialog or the message
			// box throws.
			if (exclusive == 1) {
				theBase.ReleaseExclusive();
			}
		}

	}
}
