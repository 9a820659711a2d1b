/*
 * Declares the fields of a partial diagnostic dialog class derived from
 * ElveZa.DiagDialogBaseClass: the controls for three tab pages covering parameters, status and
 * results, one pressure constant, and the fields that hold the test settings and a results string.
 * Instance fields belong to a single dialog, while the static setting fields are held once for the
 * whole type.
 */
using System;
using System.Windows.Forms;
using System.Resources;
using System.Runtime.InteropServices;
using ElveZa.Remote;
using Microsoft;
using System.Security.Policy;
using ElveZa;

namespace MisaFen
{
	[ComVisible(false)]
	public partial class CoreISMLeakTest : ElveZa.DiagDialogBaseClass
	{
		#region GUI Members
		private ElveZa.ConsoleTabControl tabControl;
		/// <summary>
		/// The three tab pages are Crownwood DotNetMagic pages, while the tab control that holds
		/// them is an ElveZa control.
		/// </summary>
		private Crownwood.DotNetMagic.Controls.TabPage parametersTab;
		private Crownwood.DotNetMagic.Controls.TabPage statusTab;
		private Crownwood.DotNetMagic.Controls.TabPage resultsTab;
		private ElveZa.ConsoleLabel paramPressureAccLabel;
		/// <summary>
		/// The accumulator target pressure has a text box, but the primary target pressure has only
		/// a value label, so only the accumulator figure can be typed in.
		/// </summary>
		private ElveZa.ConsoleTextBox paramPressureAccTextBox;
		private ElveZa.ConsoleLabel paramPressureAccPsiLabel;
		private ElveZa.ConsoleLabel paramPressurePriLabel;
		private ElveZa.ConsoleLabel paramPressurePriValueLabel;
		private ElveZa.ConsoleLabel paramPressurePriPsiLabel;
		/// <summary>
		/// The solvent is picked with a radio button and a dropdown, and a separate check box sets
		/// priming.
		/// </summary>
		private ElveZa.ConsoleRadioButton paramSolventARadioButton;
		private ElveZa.ConsoleDropdown paramSolventADropDown;
		private ElveZa.ConsoleCheckBox paramSolventPrimeCheckBox;
		/// <summary>
		/// The two end-point choices are radio buttons, and the needle option is a separate check
		/// box.
		/// </summary>
		private ElveZa.ConsoleRadioButton paramEndPointVentValveRadioButton;
		private ElveZa.ConsoleRadioButton paramEndPointColumnRadioButton;
		private ElveZa.ConsoleCheckBox paramEndPointIncludeNeedleCheckBox;
		/// <summary>
		/// The retries text box sits between this label and paramRetriesEndLabel, which is declared
		/// further down.
		/// </summary>
		private ElveZa.ConsoleLabel paramRetriesBeginLabel;
		private ElveZa.ConsoleTextBox paramRetriesTextBox;
		private ElveZa.ConsoleLabel statusAccLabel;
		private ElveZa.ConsoleLabel statusPriLabel;
		private ElveZa.ConsoleLabel statusLeakRateLabel;
		private ElveZa.ConsoleLabel statusAccLeakRateLabel;
		private ElveZa.ConsoleLabel statusPriLeakRateLabel;
		private ElveZa.ConsoleLabel statusPressureLabel;
		private ElveZa.ConsoleLabel statusAccPressureLabel;
		private ElveZa.ConsoleLabel statusPriPressureLabel;
		private ElveZa.ConsoleLabel statusTestAttemptLabel;
		private ElveZa.ConsoleLabel statusTestAttemptValueLabel;
		private ElveZa.ConsoleLabel statusPreviousResultLabel;
		private ElveZa.ConsoleLabel statusPreviousResultValueLabel;
		/// <summary>
		/// The status page uses this plot alongside its text labels.
		/// </summary>
		private ElveZa.StatusPlot leakTestPlot;
		private ElveZa.ConsoleLabel resultsAccLabel;
		private ElveZa.ConsoleLabel resultsPriLabel;
		private ElveZa.ConsoleLabel resultsResultLabel;
		private ElveZa.ConsoleLabel resultsAccExplanationLabel;
		private ElveZa.ConsoleLabel resultsPriExplanationLabel;
		private ElveZa.ConsoleLabel resultsLeakRateLabel;
		private ElveZa.ConsoleLabel resultsAccLeakRateLabel;
		/// <summary>
		/// Each results value label is paired with a unit label, so the unit text stays apart from
		/// the number written into the value label.
		/// </summary>
		private ElveZa.ConsoleLabel resultsAccLeakRateNlMinLabel;
		private ElveZa.ConsoleLabel resultsPriLeakRateLabel;
		private ElveZa.ConsoleLabel resultsPriLeakRateNlMinLabel;
		private ElveZa.ConsoleLabel resultsMaximumPressureLabel;
		private ElveZa.ConsoleLabel resultsAccMaximumPressureLabel;
		private ElveZa.ConsoleLabel resultsAccMaximumPressurePsiLabel;
		private ElveZa.ConsoleLabel resultsPriMaximumPressureLabel;
		private ElveZa.ConsoleLabel resultsPriMaximumPressurePsiLabel;
		private ElveZa.ConsoleLabel resultsPercentOfStrokeLabel;
		private ElveZa.ConsoleLabel resultsAccPercentOfStrokeLabel;
		private ElveZa.ConsoleLabel resultsAccPercentOfStrokePercentLabel;
		private ElveZa.ConsoleLabel resultsPriPercentOfStrokeLabel;
		private ElveZa.ConsoleLabel resultsPriPercentOfStrokePercentLabel;
		private ElveZa.ConsoleLabel resultsCompressedVolumeLabel;
		private ElveZa.ConsoleLabel resultsAccCompressedVolumeLabel;
		private ElveZa.ConsoleLabel resultsAccCompressedVolumeUlLabel;
		private ElveZa.ConsoleLabel resultsPriCompressedVolumeLabel;
		private ElveZa.ConsoleLabel resultsPriCompressedVolumeUlLabel;
		private ElveZa.ConsoleLabel resultsCompressionAttemptsLabel;
		private ElveZa.ConsoleLabel resultsAccCompressionAttemptsLabel;
		private ElveZa.ConsoleLabel resultsPriCompressionAttemptsLabel;
		private ElveZa.ConsoleLabel resultsTestAttemptsLabel;
		private ElveZa.ConsoleLabel resultsTestAttemptsValueLabel;
		private ElveZa.ConsoleButton resultsPrintButton;
        private ElveZa.ConsoleLabel runTimeLabel;
        /// <summary>
        /// The run-time counter comes from the Talrelor controls library rather than ElveZa.
        /// </summary>
        private Talrelor.Controls.CounterControl runTimeCounter;
        private ElveZa.ConsoleLabel functionStateLabel;
        private ElveZa.ConsoleButton startStopButton;
        private ElveZa.ConsoleButton closeButton;
		private ElveZa.ConsoleLabel paramRetriesEndLabel;
		/// <summary>
		/// These plain Windows Forms controls are declared apart from the ElveZa console controls.
		/// </summary>
		private System.Windows.Forms.Label LeakTestIntroLabel;
		private System.Windows.Forms.Label primeCheckBoxLabel;
		private System.Windows.Forms.Label endPointLabel;
		private System.Windows.Forms.TextBox mainLineTextBox;
		private System.Windows.Forms.Label solventLineLabel;

        private Microsoft.Samples.LocalizationFilter localizationFilter1;
		#endregion

		#region Sequential ISM Leak Test Constants
		/// <summary>
		/// Because it is const, the value is fixed at 2000 for every instance and cannot be changed
		/// at run time.
		/// </summary>
		private const float TARGET_PRESSURE_DIFFERENTIAL = 2000.0F; // The the difference in pressure required between the accumulator and the primary to initiate a leak test
		#endregion

		#region private data members
		/// <summary>
		/// The help file name and keyword are instance fields, so each dialog keeps its own pair.
		/// </summary>
		private string helpFileName;
		private string helpKeyword;
		/// <summary>
		/// Being static, these settings are shared by every instance in the process: a value set by
		/// one dialog is the value any other instance reads. The two target pressures are kept as
		/// strings, not numbers.
		/// </summary>
		private static System.String paramAccTargetPressure;
		private static System.String paramPriTargetPressure;
		/// <summary>
		/// The solvent, valve position and end point use ServerLibEnum types from ElveZa.Remote.
		/// </summary>
		private static ElveZa.Remote.ServerLibEnum.ISM_SOLVENTS paramSolvent;
		private static ElveZa.Remote.ServerLibEnum.ISM_SOLVENT_SELECTION_VALVE_POSITIONS paramSSVPosition;
		private static System.Single paramPrimeMinutes;
		private static ElveZa.Remote.ServerLibEnum.ISM_LEAK_TEST_END_POINTS paramEndPoint;
		private static System.Int32 paramTestRetriesMax;
		/// <summary>
		/// Unlike the settings above, the results XML is an instance field, so it is not shared
		/// between dialogs.
		/// </summary>
		private System.String resultsXML;
		#endregion
	}
}
