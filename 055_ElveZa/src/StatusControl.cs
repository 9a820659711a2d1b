using System.Windows.Forms;

namespace ElveZa
{
	/// <summary>
	/// Base of the instruments' status panels (the IStatusControl implementers). Setting Offline or
	/// Exclusive passes the state down to every console control on the panel, as ConsoleForm does.
	/// </summary>
	public class StatusControl : UserControl, System.ComponentModel.ISupportInitialize
	{
		private bool offline = false;
		private bool exclusive = false;

		public bool Offline
		{
			get { return offline; }
			set
			{
				offline = value;
				foreach (Control c in Controls)
					SetChildren(c, true, value);
			}
		}

		public bool Exclusive
		{
			get { return exclusive; }
			set
			{
				exclusive = value;
				foreach (Control c in Controls)
					SetChildren(c, false, value);
			}
		}

		private static void SetChildren(Control node, bool isOffline, bool sw)
		{
			IConsoleControl consoleControl = node as IConsoleControl;
			if (consoleControl != null)
			{
				if (isOffline) consoleControl.Offline = sw;
				else consoleControl.Exclusive = sw;
				node.Invalidate();
			}
			foreach (Control c in node.Controls)
				SetChildren(c, isOffline, sw);
		}

		/// <summary>
		/// The panels' designer code brackets their setup with BeginInit/EndInit on the panel itself;
		/// the panel has nothing to defer (its Offline/Exclusive state is passed down when set).
		/// </summary>
		public void BeginInit() { }

		public void EndInit() { }
	}
}
