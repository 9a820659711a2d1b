/*
 * Runs the firmware updater window. Scan fills instruments from AutoLoader.Scan, and ShowList
 * draws them into the list view, whose item names are the IP addresses used as keys into
 * AutoLoader.FirmwareLoaders. SetFile and SetSerialNumber act on the loader of the first selected
 * row. UpdateChecked copies the check marks into instruments and loads each chosen instrument on a
 * background worker. The worker sends progress and status back to the UI thread with BeginInvoke,
 * and the buttons stay disabled until it rescans at the end.
 */
using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Talrelor;

namespace ElveZa
{
    /// <summary>
    /// The updater's window: the scanned instruments with their firmware (InstrumentList), loading the checked
    /// ones with progress and state, and setting a file or a serial number for the selected one.
    /// </summary>
    public class AutoLoaderForm : Form
    {
        private InstrumentList instruments;
        private ListView listView = new ListView();
        private TextBox fileBox = new TextBox();
        private TextBox serialBox = new TextBox();
        private Button scanButton, updateButton, fileButton, serialButton;
        private ProgressBar progressBar = new ProgressBar();
        private Label statusLabel = new Label();

        public AutoLoaderForm()
        {
            Text = Resources.GetString("Title");
            ClientSize = new Size(900, 330);

            listView.SetBounds(8, 8, 884, 200);
            listView.View = View.Details;
            listView.CheckBoxes = true;
            listView.FullRowSelect = true;
            listView.HideSelection = false;
            // Each header text comes from the resource "Column_" plus the key, and every column is
            // 110 pixels wide.
            foreach (string column in new string[] { "Instrument", "Status", "SerialNumber", "IPAddress", "InstrumentVersion", "FileVersion", "InstrumentChecksum", "FileChecksum" })
                listView.Columns.Add(Resources.GetString("Column_" + column), 110);

            scanButton = AddButton("Button_Scan", 8, 216, delegate { Scan(); });
            updateButton = AddButton("Button_Update", 128, 216, delegate { UpdateChecked(); });
            AddLabel("Label_File", 8, 252);
            fileBox.SetBounds(128, 250, 520, 22);
            fileButton = AddButton("Button_SetFile", 656, 248, delegate { SetFile(); });
            AddLabel("Label_SerialNumber", 8, 282);
            serialBox.SetBounds(128, 280, 200, 22);
            serialButton = AddButton("Button_SetSerialNumber", 336, 278, delegate { SetSerialNumber(); });
            progressBar.SetBounds(248, 218, 200, 22);
            statusLabel.SetBounds(456, 220, 436, 22);
            Controls.AddRange(new Control[] { listView, fileBox, serialBox, progressBar, statusLabel });

            // Scanning on Load means the list is already filled when the window first shows.
            Load += delegate { Scan(); };
        }

        private Button AddButton(string text, int x, int y, EventHandler click)
        {
            Button b = new Button();
            b.Text = Resources.GetString(text);
            b.SetBounds(x, y, 112, 26);
            b.Click += click;
            Controls.Add(b);
            return b;
        }

        private void AddLabel(string text, int x, int y)
        {
            Label l = new Label();
            l.Text = Resources.GetString(text);
            l.SetBounds(x, y, 118, 22);
            Controls.Add(l);
        }

        private void Scan()
        {
            Cursor = Cursors.WaitCursor;
            // Runs on the UI thread, so the window does not respond until the scan returns.
            instruments = AutoLoader.Scan();
            ShowList();
            Cursor = Cursors.Default;
        }

        private void ShowList()
        {
            ListView lv = listView;
            // Passes a local copy by ref, so if the callee reassigns its parameter, the field
            // listView still holds the original control.
            instruments.UpdateGuiScannedList(ref lv);
        }

        private string SelectedAddress()
        {
            if (listView.SelectedItems.Count == 0)
            {
                MessageBox.Show(this, Resources.GetString("Msg_SelectInstrument"), Text);
                return null;
            }
            return listView.SelectedItems[0].Name;
        }

        private void SetFile()
        {
            string ipaddress = SelectedAddress();
            // A row whose address has no loader is ignored without any message. The file must
            // exist before it is handed to setSFTFilename.
            if (ipaddress == null || !AutoLoader.FirmwareLoaders.Contains(ipaddress)) return;
            if (!File.Exists(fileBox.Text))
            {
                MessageBox.Show(this, fileBox.Text + ": " + Resources.GetString("Status_NOTFOUND"), Text);
                return;
            }
            instruments.setSFTFilename(ipaddress, fileBox.Text);
            ShowList();
        }

        private void SetSerialNumber()
        {
            string ipaddress = SelectedAddress();
            if (ipaddress == null || !AutoLoader.FirmwareLoaders.Contains(ipaddress)) return;
            ((ILoaderBase)AutoLoader.FirmwareLoaders[ipaddress]).SerialNumber = serialBox.Text;
            // Read back what the instrument now reports.
            Scan();
        }

        /// <summary>Loads every checked instrument in turn on a worker thread, then scans again.</summary>
        private void UpdateChecked()
        {
            // Copies every row's check state, checked or not, into instruments so
            // InstrumentsToUpdate reflects the marks as they are now.
            foreach (ListViewItem item in listView.Items)
                instruments.UpdateInstrument(item.Name, item.Checked);
            // Captured on the UI thread before the worker starts, so the worker never reads the
            // list view.
            InstrumentList.InstrumentInformation[] toUpdate = instruments.InstrumentsToUpdate;
            // Scan, Update, SetFile and SetSerialNumber stay disabled until the worker's final
            // BeginInvoke re-enables them.
            Enable(false);
            Thread worker = new Thread(delegate ()
            {
                foreach (InstrumentList.InstrumentInformation ii in toUpdate)
                    LoadFirmware(ii);
                BeginInvoke((MethodInvoker)delegate { Enable(true); Scan(); ShowStatus(Resources.GetString("Msg_Done")); });
            });
            worker.IsBackground = true;
            worker.Start();
        }

        private void LoadFirmware(InstrumentList.InstrumentInformation ii)
        {
            ILoaderBase loader = (ILoaderBase)AutoLoader.FirmwareLoaders[ii.ipaddress];
            if (loader == null) return;
            // Clamped because a ProgressBar with its default range 0 to 100 throws on values
            // outside that range; for example, 105 shows as 100 and -3 as 0. PercentComplete is
            // read when the UI thread runs the delegate, not when the event fires.
            EventHandler percent = delegate { BeginInvoke((MethodInvoker)delegate { progressBar.Value = Math.Max(0, Math.Min(100, loader.PercentComplete)); }); };
            EventHandler state = delegate { ShowState(ii, loader); };
            loader.PercentChanged += percent;
            loader.StateChanged += state;
            ShowStatus(String.Format(Resources.GetString("Msg_Loading"), ii.instrumentname, loader.FilePath));
            try
            {
                // Start runs only if PrepareLoad returns true; either way the final state is shown
                // below.
                if (loader.PrepareLoad())
                    loader.Start();
            }
            catch (Exception e)
            {
                ShowStatus(ii.instrumentname + ": " + e.Message);
                // Holds the error text on screen for two seconds before the next instrument's
                // Msg_Loading message replaces it.
                Thread.Sleep(2000);
            }
            ShowState(ii, loader);
            // Unsubscribing stops a loader that is used again in a later run from calling these
            // handlers once more per earlier run.
            loader.PercentChanged -= percent;
            loader.StateChanged -= state;
        }

        private void ShowState(InstrumentList.InstrumentInformation ii, ILoaderBase loader)
        {
            // The error type is shown only for a failed load; in every other state the third
            // format argument is empty.
            string error = loader.State == LoadingState.Failed ? loader.ErrorType.ToString() : "";
            ShowStatus(String.Format(Resources.GetString("Msg_State"), ii.instrumentname, loader.State, error));
        }

        private void ShowStatus(string text)
        {
            // Lets ShowStatus be called from both the worker and the UI thread.
            if (InvokeRequired)
                BeginInvoke((MethodInvoker)delegate { statusLabel.Text = text; });
            else
                statusLabel.Text = text;
        }

        private void Enable(bool enabled)
        {
            // Only the buttons are disabled; the list view and the text boxes stay editable during
            // a load.
            foreach (Button b in new Button[] { scanButton, updateButton, fileButton, serialButton })
                b.Enabled = enabled;
        }
    }
}
