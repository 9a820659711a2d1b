using System;
using System.Windows.Forms;
using ElveZa.Remote;

namespace ElveZa
{
    public partial class MessageLog : Form
    {
        public MessageLog()
        {
            InitializeComponent();
        }

        public void Clear()
        {
            list.Items.Clear();
        }

        private delegate void PostTextCallback(String text);

        private void PostText(String text)
        {
            // Calls from other threads are re-run on the UI thread; BeginInvoke does not wait for
            // it, as Post holds its lock here and the UI thread may be waiting for that lock. A log
            // never shown has no window to invoke on (Mono's InvokeRequired does not check it), so
            // the item is added directly.
            if (list.InvokeRequired && list.IsHandleCreated)
            {
                PostTextCallback callback = new PostTextCallback(PostText);
                BeginInvoke(callback, new object[] { text });
            }
            else
            {
                list.Items.Add(text);
                // Scrolls so the newest item sits at the bottom. For example, a Height of 251 and
                // an ItemHeight of 13 give 19 visible rows, so with 30 items TopIndex becomes 11.
                int visible = list.Height / list.ItemHeight;
                list.TopIndex = list.Items.Count - visible;
            }
        }

        public void Post(object o, String s)
        {
            lock (this)
            {
                string sourceId = s;
                // Manager senders get a bracketed prefix: RoleID when available, otherwise
                // InstrumentId. Other senders post s unchanged.
                if (o is IFormManager)
                {
                    IFormManager fm = (IFormManager)o;
                    IInstrumentBase instrument = fm.Instrument;
                    if (instrument is IInstrumentBase2)
                        sourceId = string.Format("[{0}] {1}", (instrument as IInstrumentBase2).RoleID, s);
                    else
                        sourceId = string.Format("[{0}] {1}", fm.InstrumentId, s);
                }
                PostText(sourceId);
            }
        }

        private void consoleButton1_Click(object sender, EventArgs e)
        {
            Clear();
        }

        private void closeButton_Click(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Hide();
        }

        private void helpButton_Click(object sender, EventArgs e)
        {
            F1HelpFilter.ShowContextHelp();
        }
    }
}
