/*
 * A WinForms user control that shows the live state of a syringe fluidics unit: syringe fill
 * level, flow rate, fill volume, valve position, selected reservoir and a status line. The host
 * pushes values in through the Set methods, and SetStatus turns a numeric status code into the
 * enabled state of the buttons and clickable labels and into availability flags in MSGlobals.
 * Clicks open the setting dialogs or forward commands through the IRemoteMS given to
 * RemoteInterface, and each command is dropped while that is null. IsLocked, isAcquiring and the
 * stored syringe percent are read only inside SetStatus, so changes to them show up on the next
 * status call.
 */
using System;

using System.Collections;

using System.Drawing;
using System.Data;
using System.Windows.Forms;

using ElveZa.Remote;

namespace ElveZa.UI.Controls
{
	/// <summary>
	/// Summary description for IdexHST300FluidicsControl.
	/// </summary>
	public partial class IdexHST300FluidicsControl : System.Windows.Forms.UserControl, IIDEXFluidicsInterface
	{
		/// <summary>
		/// Null until RemoteInterface is assigned; every click handler checks for null and then
		/// does nothing, so clicks before that are ignored without error.
		/// </summary>
		private ElveZa.Remote.IRemoteMS iRemoteMS;
		/// <summary>
		/// Keys are the int values of DivertValvePosition and values are ValvePositionInfo entries;
		/// the valve dialog's result is translated through this table into the name sent to the
		/// remote interface.
		/// </summary>
		private Hashtable divertValveLookup;
		/// <summary>
		/// Last position accepted by SetSelectValvePosition; it seeds the valve dialog's
		/// CurrentFlowState.
		/// </summary>
		private int divertValvePositionIndex;
		
		/// <summary>
		/// Rounded integer from the last SetFillVolume call, used as the starting value of the fill
		/// volume dialog.
		/// </summary>
		private int currentFillVolume;
		private int currentVolumeLeft;
		/// <summary>
		/// Rounded percent from SetSyringePosition; it picks the syringe image and drives
		/// SyringeNotEmpty and IsRefillRequired.
		/// </summary>
		private int currentSyringePercentRemaining;
		/// <summary>
		/// Held in the unit produced by dividing SetTimeRemaining's argument by 60, and shown with
		/// two decimals after the status text.
		/// </summary>
		private double currentSyringeTimeRemaining;

        private bool isAcquiring;

        /// <summary>
        /// The getter always returns this control, whatever was assigned to the setter.
        /// </summary>
        public Control ActiveControl {
            get { return this; }
            set {
                // Zero Sonar Violation: do not remove
            } // empty setter
        }

		/// <summary>
		/// Null until SetFillVolumeSettingsFile is called; it is passed as is to the fill volume
		/// dialog.
		/// </summary>
		private string fillVolumeSettingsFile;
        /// <summary>
        /// Last parsed flow rate, used to seed the flow rate dialog.
        /// </summary>
        private double currentFlowRate;

		/// <summary>
		/// Constructor for the UserControl.
		/// </summary>
		public IdexHST300FluidicsControl()
		{
			// Must run first, because the lines below attach a handler to and set text on labels
			// that are created here.
			InitializeComponent();

			// Reservoir clicks go to the shared MSGlobals handler rather than to a handler in this
			// class.
			selectedReservoirLabel.Click += new EventHandler(MSGlobals.OnChangeReservoir);

			// Maps each divert position code to an image index, the name sent to the remote
			// interface, and a display name.
			divertValveLookup = new Hashtable();
			divertValveLookup.Add((int)DivertValvePosition.DivertValvePositionLC, new IdexFluidicsControl.ValvePositionInfo(0, "ValvePos_LC", "LC"));
			divertValveLookup.Add((int)DivertValvePosition.DivertValvePositionCombined, new IdexFluidicsControl.ValvePositionInfo(1, "ValvePos_CombinedInfusion", "Combined"));
			divertValveLookup.Add((int)DivertValvePosition.DivertValvePositionInfusion, new IdexFluidicsControl.ValvePositionInfo(3, "ValvePos_Infusion", "Infusion"));
			divertValveLookup.Add((int)DivertValvePosition.DivertValvePositionWaste, new IdexFluidicsControl.ValvePositionInfo(5, "ValvePos_Waste", "Waste"));

			MSGlobals.FluidicsSelectValvePositionSetup();
			
			// Localized strings replace the designer's default label texts, so the text in
			// InitializeComponent is seen only if these assignments are removed.
			probeLabel.Text = Resources.GetString("Fluidics_ProbeLabel");
			syringeLabel.Text = Resources.GetString("Fluidics_SyringeLabel");
			columnLabel.Text = Resources.GetString("Fluidics_ColumnLabel");
			lcLabel.Text = Resources.GetString("Fluidics_LCLabel");
			wasteLabel.Text = Resources.GetString("Fluidics_WasteLabel");
			reservoirALabel.Text = Resources.GetString("Fluidics_ReservoirA");
			reservoirBLabel.Text = Resources.GetString("Fluidics_ReservoirB");
			washLabel.Text = Resources.GetString("Fluidics_ReservoirWash");
		}
		
		
		/// <summary>
		/// The four positions are odd values below 8, and DivertValveMovingMask is the separate 0x8
		/// bit; the mask has no entry in divertValveLookup.
		/// </summary>
		public enum DivertValvePosition
		{
			DivertValvePositionInfusion			= 0x7,
			DivertValvePositionCombined			= 0x3,
			DivertValvePositionLC				= 0x5,
			DivertValvePositionWaste			= 0x1,
			DivertValveMovingMask				= 0x8
		}	
		
		
		/// <summary>
		/// Sets the remote interface used to send fluidics commands.
		/// </summary>
		public IRemoteMS RemoteInterface
		{
			// Write-only; the control keeps the reference and uses it for every command it sends.
			set
			{
				iRemoteMS = value;
			}
		}

		/// <summary>
		/// Starts locked, so SetStatus leaves the operating controls disabled until IsLocked is
		/// cleared or OverrideLockState flips it.
		/// </summary>
		private bool isLocked = true;

		public bool IsLocked
		{
			get
			{
				return this.isLocked;
			}
			set
			{
				this.isLocked = value;
			}
		}

		public void SetDivertValvePosition(int divertValvePosition)
		{
			if (divertValveLookup.ContainsKey(divertValvePosition))
			{
				IdexFluidicsControl.ValvePositionInfo valvePosInfo = (IdexFluidicsControl.ValvePositionInfo)divertValveLookup[divertValvePosition];
			}
		}

		/// <summary>
		/// Positions that are not in MSGlobals.selectValveLookup are ignored, leaving the picture,
		/// label and stored index unchanged. ImageIndex is used directly as an index into
		/// FludicsValvePosImageList, which holds seven images.
		/// </summary>
		public void SetSelectValvePosition(int selectValvePosition)
		{
			if (MSGlobals.selectValveLookup.ContainsKey(selectValvePosition))
			{
				IdexFluidicsControl.ValvePositionInfo valvePosInfo = (IdexFluidicsControl.ValvePositionInfo)MSGlobals.selectValveLookup[selectValvePosition];
				
				ValvePosPictureBox.Visible = true;
				ValvePosPictureBox.Image = FludicsValvePosImageList.Images[valvePosInfo.ImageIndex];

				divertValvePositionLabel.Text = valvePosInfo.Name;
				divertValvePositionIndex = selectValvePosition;
			}
		}
		
		public void SetIlluminationMode(string illuminationMode)
		{
		}

		/// <summary>
		/// Convert.ToInt32 rounds to the nearest integer, with halves going to the even number;
		/// 47.6 becomes 48, then 48 / 5 in integer division gives image 9, and 100 gives image 20,
		/// the last of the 21.
		/// </summary>
		public void SetSyringePosition(double percentRemaining)
		{
			currentSyringePercentRemaining = Convert.ToInt32(percentRemaining);

			// Values outside 0 to 100 keep the old image, but the stored percent and the tooltip
			// still take the new value.
			if ((currentSyringePercentRemaining >= 0) && (currentSyringePercentRemaining <= 100))
			{	
				int index = Convert.ToInt32(currentSyringePercentRemaining / 5);
				syringePictureBox.Image = this.syringeImageList.Images[index];
			}
			
			string toolTipString = string.Format(Resources.GetString("Fluidics_SyringeToolTip"), currentSyringePercentRemaining);
			toolTip.SetToolTip(this.syringePictureBox, toolTipString);

			emptyLabel.Text = Resources.GetString("Fluidics_SyringeEmpty");
			// This compares the unrounded argument, so only an exact 0 shows the label, while
			// SyringeNotEmpty uses the rounded value.
			emptyLabel.Visible = percentRemaining == 0 ? true : false;
		}
		
		/// <summary>
		/// For example, 150 is stored as 2.5 and shown as 2.50.
		/// </summary>
		public void SetTimeRemaining(double timeRemaining)
		{
			currentSyringeTimeRemaining = timeRemaining / 60;
		}
		
		public void SetFlowRate(string flowRate)
		{
			this.currentFlowRate = Convert.ToDouble(flowRate);
			this.syringeFlowRateLabel.Text = this.currentFlowRate + " " + Resources.GetString("Fluidics_FlowUnits");
		}
		
		/// <summary>
		/// volumeLeft is placed in the label as given, without parsing, so any text the host sends
		/// appears unchanged.
		/// </summary>
		public void SetFlowRate(string flowRate, string volumeLeft)
		{
			this.currentFlowRate = Convert.ToDouble(flowRate);
			this.syringeFlowRateLabel.Text = volumeLeft + " µl remaining at " + this.currentFlowRate + " " + Resources.GetString("Fluidics_FlowUnits");
		}

		public void SetVolumeLeft(string volumeLeft)
		{
			// Parsing through double first lets text such as "12.7" be accepted, rounded to 13;
			// Convert.ToInt32 applied directly to that string would throw.
			currentVolumeLeft = Convert.ToInt32(Convert.ToDouble(volumeLeft));
		}
		
		public void SetFillVolume(string fillVolume)
		{
			currentFillVolume = Convert.ToInt32(Convert.ToDouble(fillVolume));
			fillVolumeLabel.Text = currentFillVolume.ToString() + " " + Resources.GetString("Fluidics_FillVolumeUnits");
		}

		public void SetFillVolumeSettingsFile(string fileName)
		{
			fillVolumeSettingsFile = fileName;
		}
		
		public void SetStatusText(string status)
		{
			statusLabel.Text = status;
		}

		/// <summary>
		/// The status number picks the display string by key, so 7 reads "IdexFluidicsStatus7".
		/// Each case then sets every button, the icons and the MSGlobals flags, so a new case must
		/// set all of them or it will keep stale values from the previous status.
		/// </summary>
		public void SetStatus(int status)
		{
			// Status codes used to index into the string table.
			string statusString = "IdexFluidicsStatus" + status.ToString();
			statusLabel.Text = Resources.GetString(statusString);

			// By default hide the reset button.
			resetButton.Visible = false;

			// Operating controls can be enabled only while not acquiring and not locked, and both
			// values are read at this moment.
			bool isControlsEnable = !isAcquiring && !this.IsLocked;

			switch(status)
			{
				// Status 0 leaves only Reset usable and clears every availability and activity
				// flag.
				case 0:
					EnableAllFluidicsControls(false);
					SetFluidicsButtons(true, true, true);
					resetButton.Visible = true;
					resetButton.Enabled = true;
					startStopInfusionButton.Enabled = false;
					refillButton.Enabled = false;
					purgeButton.Enabled = false;
					MSGlobals.refillAvailable = false;
					MSGlobals.purgeAvailable = false;
					MSGlobals.washAvailable = false;
					MSGlobals.changeReservoirAvailable = false;
					MSGlobals.isRefilling = false;
					MSGlobals.isPurging = false;
					MSGlobals.isWashing = false;
					break;
				case 1:
					EnableAllFluidicsControls(false);
					SetFluidicsButtons(true, true, true);
					resetButton.Enabled = false;
					startStopInfusionButton.Enabled = false;
					refillButton.Enabled = false;
					purgeButton.Enabled = false;
					MSGlobals.refillAvailable = false;
					MSGlobals.purgeAvailable = false;
					MSGlobals.washAvailable = false;
					MSGlobals.changeReservoirAvailable = false;
					MSGlobals.isRefilling = false;
					MSGlobals.isPurging = false;
					MSGlobals.isWashing = false;
					break;

				// While infusion runs, the start/stop button shows the stop icon and stays enabled
				// so the flow can be stopped. The flow rate label is re-styled after
				// EnableAllFluidicsControls(false), and putting these lines in the other order
				// would undo the change.
				case 2:
					AppendTimeRemainingToStatusText();
					EnableAllFluidicsControls(false);
					syringeFlowRateLabel.ConsoleFontStyle = FontStyleType.RegularBoldBlackText;
					syringeFlowRateLabel.Exclusive = !(isControlsEnable);
					SetFluidicsButtons(false, true, true);
					resetButton.Enabled = false;
					startStopInfusionButton.Enabled = isControlsEnable;
					refillButton.Enabled = false;
					purgeButton.Enabled = false;
					MSGlobals.refillAvailable = false;
					MSGlobals.purgeAvailable = false;
					MSGlobals.washAvailable = false;
					MSGlobals.changeReservoirAvailable = false;
					MSGlobals.isRefilling = false;
					MSGlobals.isPurging = false;
					MSGlobals.isWashing = false;
					break;

				// During refill, the refill button shows its stop icon and is the only enabled
				// button, so the refill can be cancelled; isRefilling is raised.
				case 3:
					EnableAllFluidicsControls(false);
					SetFluidicsButtons(true, true, false);
					resetButton.Enabled = false;
					startStopInfusionButton.Enabled = false;
					refillButton.Enabled = isControlsEnable;
					purgeButton.Enabled = false;
					MSGlobals.refillAvailable = isControlsEnable;
					MSGlobals.purgeAvailable = false;
					MSGlobals.washAvailable = false;
					MSGlobals.changeReservoirAvailable = false;
					MSGlobals.isRefilling = true;
					MSGlobals.isPurging = false;
					MSGlobals.isWashing = false;
					break;
				// Same pattern as refill, applied to purge.
				case 4:
					EnableAllFluidicsControls(false);
					SetFluidicsButtons(true, false, true);
					resetButton.Enabled = false;
					startStopInfusionButton.Enabled = false;
					refillButton.Enabled = false;
					purgeButton.Enabled = isControlsEnable;
					MSGlobals.refillAvailable = false;
					MSGlobals.purgeAvailable = isControlsEnable;
					MSGlobals.washAvailable = false;
					MSGlobals.changeReservoirAvailable = false;
					MSGlobals.isRefilling = false;
					MSGlobals.isPurging = true;
					MSGlobals.isWashing = false;
					break;
				// While washing, no button is enabled; the wash availability flag follows
				// isControlsEnable.
				case 5:
					EnableAllFluidicsControls(false);
					SetFluidicsButtons(true, true, true);
					resetButton.Enabled = false;
					startStopInfusionButton.Enabled = false;
					refillButton.Enabled = false;
					purgeButton.Enabled = false;
					MSGlobals.refillAvailable = false;
					MSGlobals.purgeAvailable = false;
					MSGlobals.washAvailable = isControlsEnable;
					MSGlobals.changeReservoirAvailable = false;
					MSGlobals.isRefilling = false;
					MSGlobals.isPurging = false;
					MSGlobals.isWashing = true;
					break;
				case 6:
					EnableAllFluidicsControls(false);
					SetFluidicsButtons(true, true, true);
					resetButton.Enabled = false;
					startStopInfusionButton.Enabled = false;
					refillButton.Enabled = false;
					purgeButton.Enabled = false;
					MSGlobals.refillAvailable = false;
					MSGlobals.purgeAvailable = false;
					MSGlobals.washAvailable = false;
					MSGlobals.changeReservoirAvailable = false;
					MSGlobals.isRefilling = false;
					MSGlobals.isPurging = false;
					MSGlobals.isWashing = false;
					break;
				// Status 7 is the only case that can enable all four clickable labels. Start needs
				// a syringe percent above 0 and refill needs 95 or less, so at 96 refill stays
				// disabled.
				case 7:
					AppendTimeRemainingToStatusText();
					EnableAllFluidicsControls(isControlsEnable);
					SetFluidicsButtons(true, true, true);
					resetButton.Visible = false;
					resetButton.Enabled = false;
					startStopInfusionButton.Enabled = isControlsEnable && SyringeNotEmpty();
					refillButton.Enabled = isControlsEnable && IsRefillRequired();
					purgeButton.Enabled = isControlsEnable;
					MSGlobals.refillAvailable = isControlsEnable && IsRefillRequired();
					MSGlobals.purgeAvailable = isControlsEnable;
					MSGlobals.washAvailable = isControlsEnable;
					MSGlobals.changeReservoirAvailable = isControlsEnable;
					MSGlobals.isRefilling = false;
					MSGlobals.isPurging = false;
					MSGlobals.isWashing = false;
					break;
				case 8:
					EnableAllFluidicsControls(false);
					this.resetButton.Visible = true;
					SetFluidicsButtons(true, true, true);
					resetButton.Enabled = true;
					startStopInfusionButton.Enabled = false;
					refillButton.Enabled = false;
					purgeButton.Enabled = false;
					MSGlobals.refillAvailable = false;
					MSGlobals.purgeAvailable = false;
					MSGlobals.washAvailable = false;
					MSGlobals.changeReservoirAvailable = false;
					MSGlobals.isRefilling = false;
					MSGlobals.isPurging = false;
					MSGlobals.isWashing = false;
					break;
				// Status 9 does not call SetFluidicsButtons, so the icons and tooltips stay as the
				// previous status left them.
				case 9:
					EnableAllFluidicsControls(false);
					resetButton.Enabled = false;
					startStopInfusionButton.Enabled = false;
					refillButton.Enabled = false;
					purgeButton.Enabled = false;
					MSGlobals.refillAvailable = false;
					MSGlobals.purgeAvailable = false;
					MSGlobals.washAvailable = false;
					MSGlobals.changeReservoirAvailable = false;
					MSGlobals.isRefilling = false;
					MSGlobals.isPurging = false;
					MSGlobals.isWashing = false;
					break;
				// Only the reservoir label is reactivated here, together with purge, wash and
				// reservoir change.
				case 10:
					EnableAllFluidicsControls(false);
					selectedReservoirLabel.ConsoleFontStyle = FontStyleType.RegularBoldBlackText;
					selectedReservoirLabel.Exclusive = !(isControlsEnable);
					SetFluidicsButtons(true, true, true);
					resetButton.Enabled = false;
					startStopInfusionButton.Enabled = false;
					refillButton.Enabled = false;
					purgeButton.Enabled = isControlsEnable;
					MSGlobals.refillAvailable = false;
					MSGlobals.purgeAvailable = isControlsEnable;
					MSGlobals.washAvailable = isControlsEnable;
					MSGlobals.changeReservoirAvailable = isControlsEnable;
					MSGlobals.isRefilling = false;
					MSGlobals.isPurging = false;
					MSGlobals.isWashing = false;
					break;
				// Unknown codes show Reset like status 0, but unlike it they leave the icons
				// unchanged.
				default:
					EnableAllFluidicsControls(false);
					resetButton.Visible = true;
					resetButton.Enabled = true;
					startStopInfusionButton.Enabled = false;
					refillButton.Enabled = false;
					purgeButton.Enabled = false;
					MSGlobals.refillAvailable = false;
					MSGlobals.purgeAvailable = false;
					MSGlobals.washAvailable = false;
					MSGlobals.changeReservoirAvailable = false;
					MSGlobals.isRefilling = false;
					MSGlobals.isPurging = false;
					MSGlobals.isWashing = false;
					break;
			}
		}

		/// <summary>
		/// Applies to the four clickable setting labels only: enabled gives bold black text with
		/// Exclusive off, disabled gives blue text with Exclusive on.
		/// </summary>
		private void EnableAllFluidicsControls(bool enable)
		{
			if (enable)
			{
				divertValvePositionLabel.ConsoleFontStyle = FontStyleType.RegularBoldBlackText;
				syringeFlowRateLabel.ConsoleFontStyle = FontStyleType.RegularBoldBlackText;
				selectedReservoirLabel.ConsoleFontStyle = FontStyleType.RegularBoldBlackText;
				fillVolumeLabel.ConsoleFontStyle = FontStyleType.RegularBoldBlackText;
			}
			else
			{
				divertValvePositionLabel.ConsoleFontStyle = FontStyleType.RegularBlueText;
				syringeFlowRateLabel.ConsoleFontStyle = FontStyleType.RegularBlueText;
				selectedReservoirLabel.ConsoleFontStyle = FontStyleType.RegularBlueText;
				fillVolumeLabel.ConsoleFontStyle = FontStyleType.RegularBlueText;
			}
			divertValvePositionLabel.Exclusive = !enable;
			syringeFlowRateLabel.Exclusive = !enable;
			selectedReservoirLabel.Exclusive = !enable;
			fillVolumeLabel.Exclusive = !enable;
		}
		
		private bool SyringeNotEmpty()
		{
			return this.currentSyringePercentRemaining > 0;
		}

		/// <summary>
		/// Public threshold check: 95 returns true and 96 returns false, based on the rounded
		/// percent.
		/// </summary>
		public bool IsRefillRequired()
		{
			return this.currentSyringePercentRemaining <= 95;
		}

        /// <summary>
        /// Only stored; it affects the controls when SetStatus runs next.
        /// </summary>
        public void SetIsAcquiring(bool isAcquiring) 
        {
            this.isAcquiring = isAcquiring;
        }
        
        /// <summary>
        /// Each flag chooses between the start and stop icon and tooltip of one button. The images
        /// are read from embedded resources named "ElveZa.Images." plus the file name, with a new
        /// Bitmap made on each call; if a resource name is not found, the stream is null and the
        /// Bitmap constructor throws.
        /// </summary>
        private void SetFluidicsButtons(bool startInfusion, bool startPurge, bool startRefill)
		{
			System.Reflection.Assembly resourceAssembly = this.GetType().Assembly;
			System.IO.Stream bitmapStream = null;

			if (startInfusion)
			{
				bitmapStream = resourceAssembly.GetManifestResourceStream("ElveZa.Images." + "FluidicsFlowStart.gif");
				startStopInfusionButton.Image = new System.Drawing.Bitmap(bitmapStream);
				toolTip.SetToolTip(this.startStopInfusionButton, Resources.GetString("Fluidics_StartInfusion"));
			}
			else
			{
				bitmapStream = resourceAssembly.GetManifestResourceStream("ElveZa.Images." + "FluidicsFlowStop.gif");
				startStopInfusionButton.Image = new System.Drawing.Bitmap(bitmapStream);
				toolTip.SetToolTip(this.startStopInfusionButton, Resources.GetString("Fluidics_StopInfusion"));
			}
			
			if (startPurge)
			{
				bitmapStream = resourceAssembly.GetManifestResourceStream("ElveZa.Images." + "FluidicsPurgeStart.gif");
				purgeButton.Image = new System.Drawing.Bitmap(bitmapStream);
				toolTip.SetToolTip(this.purgeButton, Resources.GetString("Fluidics_Purge"));
			}
			else
			{
				bitmapStream = resourceAssembly.GetManifestResourceStream("ElveZa.Images." + "FluidicsPurgeStop.gif");
				purgeButton.Image = new System.Drawing.Bitmap(bitmapStream);
				toolTip.SetToolTip(this.purgeButton, Resources.GetString("Fluidics_StopPurge"));
			}

			if (startRefill)
			{
				bitmapStream = resourceAssembly.GetManifestResourceStream("ElveZa.Images." + "FluidicsRefillStart.gif");
				refillButton.Image = new System.Drawing.Bitmap(bitmapStream);
				toolTip.SetToolTip(this.refillButton, Resources.GetString("Fluidics_Refill"));
			}
			else
			{
				bitmapStream = resourceAssembly.GetManifestResourceStream("ElveZa.Images." + "FluidicsRefillStop.gif");
				refillButton.Image = new System.Drawing.Bitmap(bitmapStream);
				toolTip.SetToolTip(this.refillButton, Resources.GetString("Fluidics_StopRefill"));
			}
		}
		
		/// <summary>
		/// Extends whatever SetStatus just wrote, for example "Infusing" becomes "Infusing - 2.50 "
		/// followed by the units string, so it must run after the status text is set.
		/// </summary>
		private void AppendTimeRemainingToStatusText()
		{
			this.statusLabel.Text = this.statusLabel.Text + " - " + string.Format("{0:0.00}", this.currentSyringeTimeRemaining) + " " + Resources.GetString("Fluidics_TimeRemainingUnits");
		}
	
		/// <summary>
		/// Comparison is exact and case-sensitive; any other value, null included, shows the
		/// changing text.
		/// </summary>
		public void SetSelectedReservoir(string selectedReservoir)
		{
			if (selectedReservoir == "A")
			{
				selectedReservoirLabel.Text = Resources.GetString("Fluidics_ReservoirA");
			}
			else if (selectedReservoir == "B")
			{
				selectedReservoirLabel.Text = Resources.GetString("Fluidics_ReservoirB");
			}
			else if (selectedReservoir == "Wash")
			{
				selectedReservoirLabel.Text = Resources.GetString("Fluidics_ReservoirWash");
			}
			else
			{
				selectedReservoirLabel.Text = Resources.GetString("Fluidics_ReservoirChanging");
			}
		}

		/// <summary>
		/// The dialog opens at the last select valve position, and only an OK result counts. A
		/// returned value that is not a key of divertValveLookup sends nothing; otherwise its
		/// RealName, such as "ValvePos_LC", is sent.
		/// </summary>
		private void divertValvePositionLabel_Click(object sender, EventArgs e)
		{
			SetFluidicsValveForm setFluidicsValveForm = new SetFluidicsValveForm();
			setFluidicsValveForm.CurrentFlowState = this.divertValvePositionIndex;
			if (setFluidicsValveForm.ShowDialog() == DialogResult.OK)
			{
				if ((iRemoteMS != null) && (divertValveLookup.ContainsKey(setFluidicsValveForm.CurrentFlowState)))
				{
					IdexFluidicsControl.ValvePositionInfo valvePosInfo = (IdexFluidicsControl.ValvePositionInfo)divertValveLookup[setFluidicsValveForm.CurrentFlowState];
					iRemoteMS.FluidicsFlowStateChange(valvePosInfo.RealName);
				}
			}
		}

		/// <summary>
		/// Any result except Cancel applies the change, unlike the valve dialog, which needs OK.
		/// </summary>
		private void syringeFlowRateLabel_Click(object sender, EventArgs e)
		{
			SetFluidicsFlowRateForm setFluidicsFlowRateForm = new SetFluidicsFlowRateForm();
			setFluidicsFlowRateForm.FlowRate = currentFlowRate;
			if (setFluidicsFlowRateForm.ShowDialog() != DialogResult.Cancel)
			{
				if (iRemoteMS != null)
				{
					iRemoteMS.FluidicsFlowRateChange(Convert.ToDouble(setFluidicsFlowRateForm.FlowRate));
				}
			}
		}

		/// <summary>
		/// The dialog gets the settings file path and current fill volume; any result except Cancel
		/// sends its FillVolume.
		/// </summary>
		private void fillVolumeLabel_Click(object sender, EventArgs e)
		{
			SetFluidicsFillVolumeForm setFluidicsFillVolumeForm = new SetFluidicsFillVolumeForm();
			setFluidicsFillVolumeForm.FillVolumeSettingsFile = fillVolumeSettingsFile;
			setFluidicsFillVolumeForm.FillVolume = currentFillVolume;
			if (setFluidicsFillVolumeForm.ShowDialog() != DialogResult.Cancel)
			{
				if (iRemoteMS != null)
				{
					iRemoteMS.FluidicsFillVolumeChange(setFluidicsFillVolumeForm.FillVolume);
				}
			}
		}

		private void startStopInfusionButton_Click(object sender, EventArgs e)
		{
			if (iRemoteMS != null)
			{
				iRemoteMS.FluidicsStartStop();
			}
		}
		
		private void resetButton_Click(object sender, EventArgs e)
		{
			if (iRemoteMS != null)
			{
				iRemoteMS.FluidicsReset();
			}
		}

		/// <summary>
		/// Copies the lock state before toggling it into MSGlobals, then toggles the lock: when
		/// locked, the flag becomes true and IsLocked false. The buttons change only on the next
		/// SetStatus.
		/// </summary>
		public void OverrideLockState()
		{
			MSGlobals.isAcquringControlOn = IsLocked;
			this.IsLocked = !IsLocked;
		}
		
		private void refillButton_Click(object sender, EventArgs e)
		{
			if (iRemoteMS != null)
			{
				iRemoteMS.FluidicsRefill();
			}
		}

		private void purgeButton_Click(object sender, EventArgs e)
		{
			if (iRemoteMS != null)
			{
				iRemoteMS.FluidicsPurge();
			}
		}
	}
}
