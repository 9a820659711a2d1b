using System.Diagnostics;
using System.Windows.Forms;

namespace ElveZa
{
	/// <summary>
	/// The console's message box: a MessageBox whose icon follows the message type. Each message
	/// shown is also written to the trace log.
	/// </summary>
	public class AcquityMessageBox
	{
		public enum MessageType
		{
			None,
			Information,
			Warning,
			Error,
			Question,
			Info = Information,
			Inform = Information,
			Informational = Information,
			Notification = Information,
			AcquityWarning = Warning,
			Confirm = Question,
			Confirmation = Question,
			// Named by the ISM leak test (061).
			Attention = Warning
		}

		private AcquityMessageBox() { }

		public static DialogResult Show( string text, string caption, MessageBoxButtons buttons )
		{
			return Show( 0, text, caption, buttons, MessageType.None );
		}

		public static DialogResult Show( string text, string caption, MessageBoxButtons buttons, MessageType type )
		{
			return Show( 0, text, caption, buttons, type );
		}

		/// <summary>
		/// As above; the caller's severity level (1, 2, 3...) goes into the trace entry.
		/// </summary>
		public static DialogResult Show( int severity, string text, string caption, MessageBoxButtons buttons, MessageType type )
		{
			TraceLog.Write( type == MessageType.Error ? TraceLevel.Error : TraceLevel.Info,
				string.Format( "Message box ({0}, severity {1}) {2}: {3}", type, severity, caption, text ), "MessageBox" );
			return MessageBox.Show( text, caption, buttons, GetIcon( type ) );
		}

		/// <summary>
		/// As above, the box owned by the given window.
		/// </summary>
		public static DialogResult Show( IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageType type )
		{
			TraceLog.Write( type == MessageType.Error ? TraceLevel.Error : TraceLevel.Info,
				string.Format( "Message box ({0}) {1}: {2}", type, caption, text ), "MessageBox" );
			return owner == null ? MessageBox.Show( text, caption, buttons, GetIcon( type ) ) : MessageBox.Show( owner, text, caption, buttons, GetIcon( type ) );
		}

		/// <summary>
		/// As above; the help file and topic the message belongs to go into the trace entry.
		/// </summary>
		public static DialogResult Show( string text, string caption, MessageBoxButtons buttons, MessageType type, string helpFile, string helpTopic )
		{
			TraceLog.Write( TraceLevel.Verbose, "Message box help: " + helpFile + " " + helpTopic, "MessageBox" );
			return Show( 0, text, caption, buttons, type );
		}

		/// <summary>
		/// As above, with a Help button that opens the topic in the instrument's help file (without a valid
		/// identity the box shows no Help button).
		/// </summary>
		public static DialogResult Show( string text, string caption, MessageBoxButtons buttons, MessageType type, IdentityInfo identity, string helpTopic )
		{
			return Show( 0, text, caption, buttons, type, identity, helpTopic );
		}

		public static DialogResult Show( int severity, string text, string caption, MessageBoxButtons buttons, MessageType type, IdentityInfo identity, string helpTopic )
		{
			if ( identity == null || !identity.IsValid )
				return Show( severity, text, caption, buttons, type );
			TraceLog.Write( type == MessageType.Error ? TraceLevel.Error : TraceLevel.Info,
				string.Format( "Message box ({0}, severity {1}) {2}: {3}", type, severity, caption, text ), "MessageBox" );
			return MessageBox.Show( text, caption, buttons, GetIcon( type ), MessageBoxDefaultButton.Button1, 0, identity.HelpFile + ".chm", helpTopic );
		}

		private static MessageBoxIcon GetIcon( MessageType type )
		{
			switch ( type )
			{
				case MessageType.Information: return MessageBoxIcon.Information;
				case MessageType.Warning: return MessageBoxIcon.Warning;
				case MessageType.Error: return MessageBoxIcon.Error;
				case MessageType.Question: return MessageBoxIcon.Question;
				default: return MessageBoxIcon.None;
			}
		}
	}
}
