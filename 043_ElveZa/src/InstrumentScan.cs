/*
 * Shows a dialog listing the Ethernet instruments reported by the broker, refreshed by a
 * RealtimeThread that polls every two seconds. On each poll, realtimeThread_RealTimeThreadEvent
 * fetches the instrument XML and passes it as the status object to
 * realtimeThread_DisplayStatusDataEvent, which rebuilds every row. Each row stores its matching
 * remote instrument in Tag, so the context menu can call VisualID on it. Selecting a row pauses
 * polling, because each refresh clears the items and would drop the selection. Activation installs
 * this dialog's F1 help context, and deactivation restores the one saved before it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.Collections.Generic;
using Microsoft.Win32;
using ElveZa.Remote;

namespace ElveZa
{
  public class InstrumentScan : ElveZa.ConsoleForm
  {
    private ElveZa.ConsoleListView instrumentListView;
    private ElveZa.ConsoleButton closeButton;
    private System.Windows.Forms.ColumnHeader columnHeader1;
    private System.Windows.Forms.ColumnHeader columnHeader2;
    private System.Windows.Forms.ColumnHeader columnHeader3;
    private System.Windows.Forms.ColumnHeader columnHeader4;
    private System.Windows.Forms.ColumnHeader columnHeader5;
    private System.Windows.Forms.ContextMenuStrip contextMenu;
    private System.Windows.Forms.ToolStripMenuItem visibleIDItem;
    private RealtimeThread realtimeThread;
    /// <summary>
    /// Help file and keyword that were active before this dialog was activated, saved by
    /// InstrumentScan_Activated and restored by InstrumentScan_Deactivate.
    /// </summary>
    private string filename;
    private string keyword;

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources =
        new System.ComponentModel.ComponentResourceManager(typeof(InstrumentScan));
      this.instrumentListView = new ElveZa.ConsoleListView();
      this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
      this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
      this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
      this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
      this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
      this.closeButton = new ElveZa.ConsoleButton();
      this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.visibleIDItem = new System.Windows.Forms.ToolStripMenuItem();
      ((System.ComponentModel.ISupportInitialize)(this.instrumentListView)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.closeButton)).BeginInit();
      this.contextMenu.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
      this.SuspendLayout();
      //
      // instrumentListView
      //
      resources.ApplyResources(this.instrumentListView, "instrumentListView");
      this.instrumentListView.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
      this.instrumentListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
        this.columnHeader1,
        this.columnHeader2,
        this.columnHeader3,
        this.columnHeader4,
        this.columnHeader5});
      this.instrumentListView.ConsoleBackStyle = ElveZa.BackgroundStyleType.LightBackground;
      this.instrumentListView.ConsoleFontStyle = ElveZa.FontStyleType.ListText;
      this.instrumentListView.DefaultCustomDraw = false;
      this.instrumentListView.Exclusive = false;
      this.instrumentListView.ForeColor = System.Drawing.Color.Navy;
      this.instrumentListView.FullyCustomHeader = false;
      this.instrumentListView.HeaderHeight = 0;
      this.instrumentListView.IncreaseHeaderHeight = 0;
      this.instrumentListView.Name = "instrumentListView";
      this.instrumentListView.Offline = false;
      this.instrumentListView.OwnerDraw = true;
      this.instrumentListView.ShowScrollBars = true;
      this.instrumentListView.Sorting = System.Windows.Forms.SortOrder.Ascending;
      this.instrumentListView.UseCompatibleStateImageBehavior = false;
      this.instrumentListView.View = System.Windows.Forms.View.Details;
      this.instrumentListView.VScrollbar = null;
      this.instrumentListView.DrawSubItem +=
        new System.Windows.Forms.DrawListViewSubItemEventHandler(this.instrumentListView_DrawSubItem);
      this.instrumentListView.DrawColumnHeader +=
        new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.instrumentListView_DrawColumnHeader);
      this.instrumentListView.MouseClick +=
        new System.Windows.Forms.MouseEventHandler(this.instrumentListView_MouseClick);
      this.instrumentListView.SelectedIndexChanged +=
        new System.EventHandler(this.instrumentListView_SelectedIndexChanged);
      this.instrumentListView.DrawItem +=
        new System.Windows.Forms.DrawListViewItemEventHandler(this.instrumentListView_DrawItem);
      //
      // columnHeader1
      //
      resources.ApplyResources(this.columnHeader1, "columnHeader1");
      //
      // columnHeader2
      //
      resources.ApplyResources(this.columnHeader2, "columnHeader2");
      //
      // columnHeader3
      //
      resources.ApplyResources(this.columnHeader3, "columnHeader3");
      //
      // columnHeader4
      //
      resources.ApplyResources(this.columnHeader4, "columnHeader4");
      //
      // columnHeader5
      //
      resources.ApplyResources(this.columnHeader5, "columnHeader5");
      //
      // closeButton
      //
      resources.ApplyResources(this.closeButton, "closeButton");
      this.closeButton.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
      this.closeButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.LightBackground;
      this.closeButton.ConsoleFontStyle = ElveZa.FontStyleType.ButtonText;
      this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.closeButton.Exclusive = false;
      this.closeButton.ForeColor = System.Drawing.Color.Black;
      this.closeButton.HasError = false;
      this.closeButton.Name = "closeButton";
      this.closeButton.Offline = false;
      this.closeButton.ToolTip = "";
      this.closeButton.UseVisualStyleBackColor = false;
      this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
      //
      // contextMenu
      //
      this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.visibleIDItem});
      this.contextMenu.Name = "contextMenu";
      resources.ApplyResources(this.contextMenu, "contextMenu");
      //
      // visibleIDItem
      //
      this.visibleIDItem.Name = "visibleIDItem";
      resources.ApplyResources(this.visibleIDItem, "visibleIDItem");
      this.visibleIDItem.Click += new System.EventHandler(this.visibleIDItem_Click);
      //
      // InstrumentScan
      //
      this.AcceptButton = this.closeButton;
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
      this.ControlBox = false;
      this.Controls.Add(this.closeButton);
      this.Controls.Add(this.instrumentListView);
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "InstrumentScan";
      this.ShowInTaskbar = false;
      this.Deactivate += new System.EventHandler(this.InstrumentScan_Deactivate);
      this.Activated += new System.EventHandler(this.InstrumentScan_Activated);
      ((System.ComponentModel.ISupportInitialize)(this.instrumentListView)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.closeButton)).EndInit();
      this.contextMenu.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
      this.ResumeLayout(false);
    }

    private System.ComponentModel.IContainer components = null;

    public InstrumentScan()
    {
      // Setup failures are only logged, so the dialog can still open, but it then has no live
      // updates.
      try
      {
        InitializeComponent();

        realtimeThread = new RealtimeThread(this);
        realtimeThread.PollingIntervalMs = 2000;	//2 seconds

        realtimeThread.DisplayStatusDataEvent +=
          new RealtimeThread.DisplayStatusDataHandler(realtimeThread_DisplayStatusDataEvent);

        realtimeThread.RealTimeThreadEvent +=
          new RealtimeThread.RealTimeThreadHandler(realtimeThread_RealTimeThreadEvent);

        //Kick off a one-shot update, so we won't have to wait for the first real time event
        realtimeThread.OneShotUpdate();

        //Enable the updates
        realtimeThread.EnableUpdates = true;
      }
      catch (Exception ex)
      {
        TraceLog.WriteException(ex);
      }
    }

    /// <summary>
    /// Supplies the status object for each poll: the broker's XML as a string, which
    /// realtimeThread_DisplayStatusDataEvent casts back.
    /// </summary>
    private void realtimeThread_RealTimeThreadEvent(out object statusObject)
    {
      string instrumentXml = Globals.Broker.GetEthernetInstrumentXml();

      statusObject = instrumentXml;
    }

    private void realtimeThread_DisplayStatusDataEvent(object statusObject)
    {
      string instrumentXml = (string)statusObject;

      try
      {

        // Three columns (name, serial number, address), plus ICS status when dev mode is on. The
        // same array is reused for every row because each ListViewItem builds its own subitems
        // from it.
        string[] subitem;
        if (ShowDevMode)
          subitem = new string[4];
        else
          subitem = new string[3];

        XmlDocument inputDoc = new XmlDocument();
        inputDoc.LoadXml(instrumentXml);
        XmlNodeList nodeList = inputDoc.DocumentElement.ChildNodes;
        // Items are cleared only after LoadXml succeeds, so malformed XML leaves the previous list
        // in place. A child node missing an Address, ID, Name or SerialNumber element throws here,
        // and the refresh stops with only the rows added so far.
        instrumentListView.Items.Clear();
        foreach (XmlNode node in nodeList)
        {
          string ipAddress = node["Address"].InnerText;

          // The entry whose address is "WPCIP" in any letter case is not listed.
          if (ipAddress.ToUpper() == "WPCIP")
            continue;

          string icsStatus = "";
          string name = node["ID"].InnerText;
          // Null when no remote interface has this ID. The row then has a null Tag, empty ICS
          // status and no role, and VisualID is skipped for it.
          IInstrumentBase instrumentBase = GetInstrument(name);
          if (instrumentBase is IInstrumentBase3)
          {
            try
            {
              icsStatus = ((IInstrumentBase3)instrumentBase).IcsStatus;
            }
            catch (Exception)
            {
              // A failing IcsStatus read leaves the column blank instead of aborting the whole
              // refresh.
              icsStatus = String.Empty;
            }

          }
          string localName = node["Name"].InnerText;
          string roleName = null;
          ElveZa.Remote.IInstrumentBase2 instrument2 = instrumentBase as ElveZa.Remote.IInstrumentBase2;
          // The instrument's role name is used only when it reports more than one role and the
          // name is non-empty.
          if (instrument2 != null && instrument2.RoleCount > 1 && !String.IsNullOrEmpty(instrument2.RoleName))
            roleName = instrument2.RoleName;
          if (roleName == null)
          {
            // Fallback display name: the LocaleName value under the setup key named after the XML
            // Name. If the key or value is absent, roleName stays null.
            RegistryKey rk = Registry.LocalMachine.OpenSubKey(String.Format("SOFTWARE\\Talrelor\\Instruments\\Setup\\{0}",
              localName));
			      try
			      {
				      if (rk != null)
					      roleName = (string)rk.GetValue("LocaleName");
			      }
			      finally
			      {
				      if (rk != null)
					      rk.Close();
			      }
          }
          // For example, with no role and no registry value, the row shows the XML Name.
          subitem[0] = (roleName == null) ? localName : roleName;
          subitem[1] = node["SerialNumber"].InnerText; ;
          subitem[2] = ipAddress;
          if (ShowDevMode)
            subitem[3] = icsStatus;
          ListViewItem l = new ListViewItem(subitem);

          ListViewItem item = instrumentListView.Items.Add(l);
          item.Tag = instrumentBase;
        }
      }
      catch (Exception ex)
      {
        TraceLog.WriteException(ex, "Error in InstrumentScan.realtimeThread_RealTimeThreadEvent get");
      }
    }
    /// <summary>
    /// Returns the first remote interface whose Name matches id exactly (case-sensitive), or null
    /// if none does.
    /// </summary>
    private IInstrumentBase GetInstrument(string id)
    {
      foreach (IInstrumentBase item in Globals.s_IRemote.RemoteInterfaces)
        if (item.Name == id)
          return item;
      return null;
    }

    //instrumentListView related events:
    private void instrumentListView_DrawColumnHeader(object sender,
      System.Windows.Forms.DrawListViewColumnHeaderEventArgs e)
    {
      // Only headers are custom painted: a dark fill, then a slate-gray separator 2 pixels in from
      // the right edge.
      e.Graphics.FillRectangle(
        new System.Drawing.SolidBrush(
        ElveZa.ConsoleStyles.GetColor(
        ElveZa.BackgroundStyleType.DarkBackground)),
        e.Bounds);
      e.Graphics.DrawLine(
        new System.Drawing.Pen(
        new System.Drawing.SolidBrush(System.Drawing.Color.SlateGray), 1),
        new System.Drawing.Point(e.Bounds.Right - 2, e.Bounds.Top + 2),
        new System.Drawing.Point(e.Bounds.Right - 2, e.Bounds.Bottom - 3));

      Font f = ElveZa.ConsoleStyles.GetFont(
        ElveZa.FontStyleType.PlainText);
      // Centres the text vertically. A 24-pixel header with a 16-pixel font gives y_pos 4 and a
      // 16-pixel-high text rectangle. A font taller than the header clamps y_pos to 0.
      int y_pos = (e.Bounds.Height - f.Height) / 2;
      if (y_pos < 0)
	      y_pos = 0;
      Rectangle r = new Rectangle(
        e.Bounds.Left, e.Bounds.Top + y_pos,
        e.Bounds.Width, e.Bounds.Height - 2 * y_pos);

      e.Graphics.DrawString(e.Header.Text,f,
        new SolidBrush(ElveZa.ConsoleStyles.Fonts[
        (int)ElveZa.FontStyleType.PlainText].color),
        r);
    }

    private void instrumentListView_DrawItem(object sender,
      System.Windows.Forms.DrawListViewItemEventArgs e)
    {
      e.DrawDefault = true;
    }

    private void instrumentListView_DrawSubItem(object sender,
      System.Windows.Forms.DrawListViewSubItemEventArgs e)
    {
      e.DrawDefault = true;
    }

    private void InstrumentScan_Activated(object sender, System.EventArgs e)
    {
      // Saves the current help ID before overriding it, so Deactivate can put it back.
      F1HelpFilter.GetHelpID(ref filename, ref keyword);
      F1HelpFilter.SetContextID(this, HelpTags.Configuration_InstrumentScan);
    }

    private void InstrumentScan_Deactivate(object sender, System.EventArgs e)
    {
      F1HelpFilter.SetPreviousHelpID(filename, keyword);
    }

    private void closeButton_Click(object sender, System.EventArgs e)
    {
      this.Close();
    }

    private void instrumentListView_SelectedIndexChanged(object sender, EventArgs e)
    {
      // Polling runs only while nothing is selected, and resumes as soon as the selection is
      // cleared.
      realtimeThread.EnableUpdates = instrumentListView.SelectedItems.Count == 0;
    }

    private void instrumentListView_MouseClick(object sender, MouseEventArgs e)
    {
      // The menu appears only on a right click with exactly one selected row, matching the check
      // in visibleIDItem_Click.
      if (e.Button == MouseButtons.Right && instrumentListView.SelectedItems.Count == 1)
      {
        contextMenu.Show(Cursor.Position);
      }
    }

    private void visibleIDItem_Click(object sender, EventArgs e)
    {
      if (instrumentListView.SelectedItems.Count == 1)
      {
        ListViewItem item = instrumentListView.SelectedItems[0];
        ElveZa.Remote.IInstrumentBase instrumentBase = item.Tag as ElveZa.Remote.IInstrumentBase;
        if (instrumentBase != null)
          instrumentBase.VisualID(10);
      }
    }

    /// <summary>
    /// True only when the DevMode value is the string "true" in exactly that case. A missing key, a
    /// missing value or a non-string value gives false.
    /// </summary>
    private bool ShowDevMode
    {
      get
      {
        RegistryKey rk =
          Registry.LocalMachine.OpenSubKey(
          "Software\\Talrelor\\Instruments");
        if (rk == null)
          return false;
			  try
			  {
				  string val = rk.GetValue("DevMode") as string;
				  return val == "true";
			  }
			  finally
			  {
				  rk.Close();
			  }
      }
    }
	}
}
