/*
 * Shows posted log messages in a list box. Post serializes callers with a lock, prefixes the text
 * with an instrument identifier when the source is an IFormManager, and hands it to PostText.
 * PostText appends the line on the UI thread, using BeginInvoke when called from another thread,
 * then scrolls so the newest line is at the bottom. The Clear button empties the list. The Close
 * button only hides the form, so the same instance can keep collecting messages.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using ElveZa;
using ElveZa.Remote;

namespace ElveZa
{
	/// <summary>
	/// Form that lists the messages posted to the log.
	/// </summary>
	public class MessageLog : System.Windows.Forms.Form
	{
		#region Private Fields
		private ConsoleButton closeButton;
		private System.Windows.Forms.ListBox list;
		private ConsoleButton consoleButton1;
		private System.ComponentModel.IContainer components = null;
		#endregion
		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="MessageLog"/> class.
		/// </summary>
		public MessageLog()
		{
			InitializeComponent();
		}
		#endregion
		#region Overrides
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) 
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region InitializeComponent

		/// <summary>
		/// Initialize GUI form.
		/// </summary>
		private void InitializeComponent() 
		{
			this.closeButton = new ConsoleButton();
			this.list = new System.Windows.Forms.ListBox();
			this.consoleButton1 = new ConsoleButton();
			((System.ComponentModel.ISupportInitialize)(this.closeButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleButton1)).BeginInit();
			this.SuspendLayout();
			// 
			// closeButton
			// 
			this.closeButton.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.closeButton.BackColor = System.Drawing.Color.White;
			this.closeButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.ConsolePanel;
			this.closeButton.ConsoleFontStyle = ElveZa.FontStyleType.ButtonControl;
			this.closeButton.Exclusive = false;
			this.closeButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.closeButton.ForeColor = System.Drawing.Color.Black;
			this.closeButton.HasError = false;
			this.closeButton.Location = new System.Drawing.Point(350, 260);
			this.closeButton.Name = "closeButton";
			this.closeButton.Offline = false;
			this.closeButton.Size = new System.Drawing.Size(75, 23);
			this.closeButton.TabIndex = 1;
			this.closeButton.Text = "Close";
			this.closeButton.ToolTip = "";
			this.closeButton.UseVisualStyleBackColor = false;
			this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
			// 
			// list
			// 
			this.list.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.list.FormattingEnabled = true;
			this.list.Location = new System.Drawing.Point(0, 0);
			this.list.Name = "list";
			this.list.Size = new System.Drawing.Size(437, 251);
			this.list.TabIndex = 2;
			// 
			// consoleButton1
			// 
			this.consoleButton1.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.consoleButton1.BackColor = System.Drawing.Color.White;
			this.consoleButton1.ConsoleBackStyle = ElveZa.BackgroundStyleType.ConsolePanel;
			this.consoleButton1.ConsoleFontStyle = ElveZa.FontStyleType.ButtonControl;
			this.consoleButton1.Exclusive = false;
			this.consoleButton1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.consoleButton1.ForeColor = System.Drawing.Color.Black;
			this.consoleButton1.HasError = false;
			this.consoleButton1.Location = new System.Drawing.Point(259, 260);
			this.consoleButton1.Name = "consoleButton1";
			this.consoleButton1.Offline = false;
			this.consoleButton1.Size = new System.Drawing.Size(75, 23);
			this.consoleButton1.TabIndex = 3;
			this.consoleButton1.Text = "Clear";
			this.consoleButton1.ToolTip = "";
			this.consoleButton1.UseVisualStyleBackColor = false;
			this.consoleButton1.Click += new System.EventHandler(this.consoleButton1_Click);
			// 
			// MessageLog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(437, 295);
			this.ControlBox = false;
			this.Controls.Add(this.consoleButton1);
			this.Controls.Add(this.list);
			this.Controls.Add(this.closeButton);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MessageLog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Log";
			((System.ComponentModel.ISupportInitialize)(this.closeButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleButton1)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		#region Public Methods
		/// <summary>
		/// Clears this instance.
		/// </summary>
		public void Clear() 
		{
			this.list.Items.Clear();
		}
		#endregion

		#region Private Methods
		private delegate void PostTextCallback(string text);
		private void PostText(string text) 
		{
			// Calls from other threads are marshalled to the UI thread without waiting for it, as
			// Post holds its lock here and the UI thread may be waiting for that lock.
			if (this.list.InvokeRequired) 
			{
				PostTextCallback d = new PostTextCallback(this.PostText);
				this.BeginInvoke(d, new object[]{text});
			}
			else 
			{
				this.list.Items.Add(text);
				// Number of rows the list box can show; for example, a height of 251 with an
				// ItemHeight of 13 gives 19.
				int vscrollItems = this.list.Height / this.list.ItemHeight;
				// With 30 items and 19 visible rows, TopIndex becomes 11, so items 11 to 29 are
				// visible and the newest is last.
				this.list.TopIndex = this.list.Items.Count - vscrollItems;
			}
		}
		
		#region Post()
		/// <summary>
		/// Post a message to the log.
		/// </summary>
		/// <param name="o">May be null, in which case it's ignored.</param>
		/// <param name="s"></param>
		public void Post(object o, string s)
		{
			// Several threads may call Post at once; the lock makes each one build its prefix and
			// queue its text in turn.
			lock (this)
			{
				string message = s;
				if (o is IFormManager)
				{
					IFormManager fm = (IFormManager)o;
					IInstrumentBase remote = fm.Instrument;
					// Sources whose instrument implements IInstrumentBase2 are tagged with its
					// RoleID, and all other managers with InstrumentId, e.g. "[id] text"; any
					// other source, including null, is logged as s unchanged.
					if (remote is IInstrumentBase2)
						message = string.Format("[{0}] {1}", ((IInstrumentBase2)remote).RoleID, s);
					else
						message = string.Format("[{0}] {1}", fm.InstrumentId, s);
				}
				this.PostText(message);
			}
		}

		#endregion

		#endregion

		#region Events

		private void consoleButton1_Click(object sender, System.EventArgs e)
		{
			Clear();
		}

		private void closeButton_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
			// Hiding rather than disposing keeps this instance and its items available for later
			// posts.
			this.Hide();
		}
		#endregion
	}
}
