using System;
using System.Windows.Forms;
using ElveZa.Remote;

namespace ElveZa
{
  /// <summary>
  /// Summary description for RequestExWrap.
  /// </summary>
  public class RequestExWrap
  {
    private Form theForm;
    private IInstrumentBase theBase;
    private string message;
    private bool customMessage = false;

    /// <summary>
    /// Constructor - pass theForm and the InstrumentBase object.
    /// </summary>
    public RequestExWrap(Form form, IInstrumentBase theBase)
    {
      theForm = form;
      this.theBase = theBase;
    }

    /// <summary>
    /// Constructor - pass theForm, the InstrumentBase object, AND a message to be displayed.
    /// </summary>
    public RequestExWrap(Form form, IInstrumentBase theBase, String message)
    {
      theForm = form;
      this.theBase = theBase;
      // A null message throws here.
      this.message = (string)message.Clone();
      customMessage = true;
    }

    public void Execute()
    {
      // Stays 0 unless RequestExclusive sets it; only 1 counts as granted.
      sbyte success = 0;
      try
      {
        theBase.RequestExclusive(out success);
        if (success == 1)		// We were able to get exclusive access.
        {
          // ShowDialog blocks, so exclusive access is held for as long as the dialog is open.
          theForm.ShowDialog();
        }
        else
        {
          string m = customMessage ? message : Resources.GetString("RequExclusive_FailedMessage");
          string t = Resources.GetString("INFORMATION");
          AcquityMessageBox.Show(1,m,t,MessageBoxButtons.OK,AcquityMessageBox.MessageType.Inform); 
        }
      }
      catch {}

      // Outside the try so the release still happens when the dialog or the message box throws,
      // but only when access was granted.
      if (success == 1)
        theBase.ReleaseExclusive();
    }
  }
}
