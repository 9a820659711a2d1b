/*
 * Loads the saved schedule from the registry and builds a labelled row for each setting from it.
 * On OK it validates the controls, writes every control back into the same schedule object and
 * saves it. That schedule object is the only state shared between the constructor and the OK
 * handler. The seven day check boxes are indexed Monday to Sunday in both places, so their order
 * must stay the same. A schedule that is off skips validation entirely.
 */
using System;
using System.Windows.Forms;

namespace ElveZa
{
    /// <summary>
    /// Schedules the IntelliStart system check: which type of system check, the vials, the reports, and when
    /// (off, daily, weekly on the chosen days, monthly, at a time). OK checks the choice and saves it to the
    /// registry (SystemCheckSchedule).
    /// </summary>
    public class SystemCheckScheduleForm : ConsoleForm
    {
        private readonly SystemCheckSchedule schedule = new SystemCheckSchedule();
        private readonly ComboBox typeDropdown = new ComboBox();
        private readonly TextBox preRunVialBox = new TextBox();
        private readonly TextBox runVialBox = new TextBox();
        private readonly CheckBox printReportBox = new CheckBox();
        private readonly CheckBox printPDFReportBox = new CheckBox();
        private readonly CheckBox keepHTMLReportBox = new CheckBox();
        private readonly ComboBox frequencyDropdown = new ComboBox();
        private readonly DateTimePicker dayPicker = new DateTimePicker();
        private readonly DateTimePicker timePicker = new DateTimePicker();
        private readonly CheckBox[] dayBoxes = new CheckBox[7];
        private static readonly string[] dayKeys = { "SystemCheckScheduleMon", "SystemCheckScheduleTue", "SystemCheckScheduleWed",
            "SystemCheckScheduleThu", "SystemCheckScheduleFri", "SystemCheckScheduleSat", "SystemCheckScheduleSun" };

        public SystemCheckScheduleForm()
        {
            // Loading must come first, because the title and every control's starting value are
            // read from the schedule.
            schedule.LoadFromRegistry();
            MSDialogLayout.Begin(this, schedule.GetScheduleString());

            typeDropdown.Name = "typeDropdown";
            typeDropdown.DropDownStyle = ComboBoxStyle.DropDownList;
            IntelliStartConfiguration.Instance.LoadCustomConfiguration("Type of system check", typeDropdown.Items, false);
            // Under DropDownList, a name that is not in the loaded list leaves nothing selected,
            // and OK reports that when the schedule is not off.
            typeDropdown.SelectedItem = schedule.TypeOfSystemCheckName;
            AddRow("Type", typeDropdown);
            // A schedule that is off starts from the vials and reports the System Check tab shows.
            if (schedule.Frequency == SystemCheckSchedule.eScheduleFrequency.Off)
            {
                IntelliStartConfiguration settings = IntelliStartConfiguration.Instance;
                // These values overwrite the loaded ones before the boxes below are filled, so
                // this block must stay ahead of them.
                schedule.PreRunVial = settings.GetSetting<string>("System Check Pre-Run Vial");
                schedule.RunVial = settings.GetSetting<string>("System Check Run Vial");
                schedule.PrintReport = settings.GetSetting<bool>("System Check Print Report");
                schedule.PrintPDFReport = settings.GetSetting<bool>("System Check Print PDF Report");
                schedule.KeepHTMLReport = settings.GetSetting<bool>("System Check Keep HTML Report");
            }

            preRunVialBox.Name = "preRunVialBox";
            preRunVialBox.Text = schedule.PreRunVial;
            AddRow("Pre-run vial", preRunVialBox);
            runVialBox.Name = "runVialBox";
            runVialBox.Text = schedule.RunVial;
            AddRow("Run vial", runVialBox);

            AddCheck(printReportBox, "printReportBox", "Print report", schedule.PrintReport);
            AddCheck(printPDFReportBox, "printPDFReportBox", "Print PDF report", schedule.PrintPDFReport);
            AddCheck(keepHTMLReportBox, "keepHTMLReportBox", "Keep HTML report", schedule.KeepHTMLReport);

            frequencyDropdown.Name = "frequencyDropdown";
            frequencyDropdown.DropDownStyle = ComboBoxStyle.DropDownList;
            // The items are the enum values themselves, so OK can cast SelectedItem straight back
            // to eScheduleFrequency.
            foreach (SystemCheckSchedule.eScheduleFrequency f in Enum.GetValues(typeof(SystemCheckSchedule.eScheduleFrequency)))
                frequencyDropdown.Items.Add(f);
            frequencyDropdown.SelectedItem = schedule.Frequency;
            AddRow("Frequency", frequencyDropdown);

            dayPicker.Name = "dayPicker";
            dayPicker.Format = DateTimePickerFormat.Short;
            // A DateTimePicker rejects values before its MinDate, so an unset date such as
            // DateTime.MinValue is replaced by today.
            dayPicker.Value = schedule.DayOfMonth <= dayPicker.MinDate ? DateTime.Today : schedule.DayOfMonth;
            AddRow("Day of the month", dayPicker);
            timePicker.Name = "timePicker";
            timePicker.Format = DateTimePickerFormat.Time;
            timePicker.ShowUpDown = true;
            // The same guard applies to the time; this picker shows only the time part.
            timePicker.Value = schedule.Time <= timePicker.MinDate ? DateTime.Today : schedule.Time;
            AddRow("Time", timePicker);

            // Index 0 is Monday and index 6 is Sunday, matching dayKeys and the writes in
            // okButton_Click.
            bool[] days = { schedule.Monday, schedule.Tuesday, schedule.Wednesday, schedule.Thursday, schedule.Friday, schedule.Saturday, schedule.Sunday };
            for (int i = 0; i < 7; i++)
            {
                dayBoxes[i] = new CheckBox();
                // The key serves as both the name and placeholder text; the next line replaces the
                // text with the resource string.
                AddCheck(dayBoxes[i], dayKeys[i], dayKeys[i], days[i]);
                dayBoxes[i].Text = Resources.GetString(dayKeys[i]);
            }
            MSDialogLayout.End(this, new EventHandler(okButton_Click));
        }

        /// <summary>
        /// Takes the Top that MSDialogLayout gave the control, moves the control to x 128 with
        /// width 160, and puts a caption label at x 12, 3 pixels lower, on the same row. Captions
        /// are passed in as literal text, not resource keys.
        /// </summary>
        private void AddRow(string caption, Control control)
        {
            MSDialogLayout.AddRow(this, control);
            control.SetBounds(128, control.Top, 160, control.Height);
            Label label = MSDialogLayout.NewLabel(caption);
            label.SetBounds(12, control.Top + 3, 112, 20);
            Controls.Add(label);
        }

        private void AddCheck(CheckBox box, string name, string text, bool value)
        {
            box.Name = name;
            box.Text = text;
            box.Checked = value;
            MSDialogLayout.AddRow(this, box);
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // SelectedItem holds a boxed enum value, as filled in by the constructor.
            SystemCheckSchedule.eScheduleFrequency frequency = (SystemCheckSchedule.eScheduleFrequency)frequencyDropdown.SelectedItem;
            // anyDay ends up true if at least one of the seven boxes is checked.
            bool anyDay = false;
            foreach (CheckBox b in dayBoxes)
                anyDay |= b.Checked;
            string error = null;
            // The checks run in order and only the first failure is shown. For a weekly schedule
            // with no type and no day, only the missing type is reported. An off schedule skips
            // all of them.
            if (frequency != SystemCheckSchedule.eScheduleFrequency.Off)
            {
                if (typeDropdown.SelectedItem == null)
                    error = "SystemCheckScheduleNoType";
                else if (runVialBox.Text.Trim().Length == 0)
                    error = "SystemCheckScheduleNoVial";
                else if (frequency == SystemCheckSchedule.eScheduleFrequency.Weekly && !anyDay)
                    error = "SystemCheckScheduleNoDays";
            }
            if (error != null)
            {
                MessageBox.Show(this, Resources.GetString(error), Text);
                return;
            }
            // An off schedule may have no type chosen, in which case it is saved with an empty
            // name.
            schedule.TypeOfSystemCheckName = typeDropdown.SelectedItem as string ?? string.Empty;
            schedule.PreRunVial = preRunVialBox.Text;
            schedule.RunVial = runVialBox.Text;
            schedule.PrintReport = printReportBox.Checked;
            schedule.PrintPDFReport = printPDFReportBox.Checked;
            schedule.KeepHTMLReport = keepHTMLReportBox.Checked;
            schedule.Frequency = frequency;
            // Only the date is kept here, while Time keeps the picker's full value, date included.
            schedule.DayOfMonth = dayPicker.Value.Date;
            schedule.Time = timePicker.Value;
            schedule.Monday = dayBoxes[0].Checked;
            schedule.Tuesday = dayBoxes[1].Checked;
            schedule.Wednesday = dayBoxes[2].Checked;
            schedule.Thursday = dayBoxes[3].Checked;
            schedule.Friday = dayBoxes[4].Checked;
            schedule.Saturday = dayBoxes[5].Checked;
            schedule.Sunday = dayBoxes[6].Checked;
            // Saving happens only after validation passes; when a check fails, the dialog stays
            // open and nothing is written.
            schedule.SaveToRegistry(schedule.TypeOfSystemCheckName);
            DialogResult = DialogResult.OK;
        }
    }
}
