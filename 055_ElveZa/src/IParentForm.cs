/*
 * Declares what the main host form offers other code: caption and status-bar text, pausing of
 * painting, schematic sizing, the instrument form list, status LED and tooltip, runtime and
 * injection displays, and the navigator tree with its page and system views.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;

using Talrelor.Controls;

namespace ElveZa
{
	public interface IParentForm
	{
		void SetFormCaption(string caption);
		bool FreezePainting {get; set;}
		void SetSchematicSize();
		SortedList InstrumentFormList {get;}
		PictureBox SystemLed {get;}
		ToolTip ToolTipOnParentForm {get;}
		ConsoleLabel SubStatus {get;}
		CounterControl RuntimeCounter { get; }
		ConsoleLabel InjectionsRemainingValue { get; }
		ConsoleLabel InjectionsRemainingText { get; }
		void SetRuntimeCounter(double currentRuntime, double maxRuntime);
		
		/// <summary>
		/// Returns the bitmap for a state string and passes its rank back through the out
		/// parameter.
		/// </summary>
		Bitmap GetLed(string ledState, out int rank);

		ConsoleTreeView NavigatorTree { get; }
		string SystemDesciption { get; }
		/// <summary>
		/// Both handlers have the EventHandler signature, so they can be attached directly to
		/// control events.
		/// </summary>
		void ShowPage(object sender, EventArgs e);
		void ShowSystem(object sender, EventArgs e);
		void PopulateNavigator();
		void SetStatusBarText(string s);
	}
}
