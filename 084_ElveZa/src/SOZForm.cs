/*
 * Builds a chooser laid out by hand: four radio buttons in Destination order, a list of plate
 * numbers beside the last one, and OK, Cancel and Help buttons. OK and Cancel close the form
 * through their DialogResult alone, with no handler. The caller reads Setting and SelectedShelf
 * afterwards. The plate list comes from the array passed in and does not change for the form's
 * life.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ElveZa
{
    /// <summary>
    /// Where the sample organizer's Z axis (the elevator) goes: its top or bottom sensor, off the sensor, or the
    /// shelf of a plate number (the shelves' assignments as the interactive display shows them; 0 for a shelf not shown).
    /// </summary>
    public class SOZForm : Form
    {
        /// <summary>
        /// The member order matches the radio buttons' indexes, and Setting casts between the two
        /// in both directions.
        /// </summary>
        public enum Destination
        {
            Top,
            Bottom,
            OffSensor,
            Shelf
        }

        readonly ConsoleLabel prompt = new ConsoleLabel();
        readonly RadioButton[] options = new RadioButton[4];
        readonly ComboBox shelf = new ComboBox();
        readonly string helpFile, helpTopic;

        public SOZForm(int[] shelfAssignments, string helpFile, string helpTopic)
        {
            this.helpFile = helpFile;
            this.helpTopic = helpTopic;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            prompt.SetBounds(12, 9, 280, 32);
            Controls.Add(prompt);
            string[] texts = { "SO_ToTopSensor", "SO_ToBottomSensor", "SO_OffSensor", "SO_ToShelf" };
            for (int i = 0; i < options.Length; i++)
            {
                options[i] = new RadioButton();
                options[i].Text = Resources.GetString(texts[i]);
                // Rows are 26 pixels apart starting at y 44: Top sits at 44 and Shelf at 122.
                options[i].SetBounds(24, 44 + 26 * i, 170, 24);
                Controls.Add(options[i]);
            }
            // Top is checked from the start, so a checked option exists before the user does
            // anything.
            options[0].Checked = true;
            shelf.DropDownStyle = ComboBoxStyle.DropDownList;
            shelf.SetBounds(200, 44 + 26 * 3, 80, 24);
            // Zeros are dropped: assignments {0, 3, 0, 7} list 3 and 7, with 3 selected.
            foreach (int plate in shelfAssignments)
                if (plate != 0)
                    shelf.Items.Add(plate);
            if (shelf.Items.Count > 0)
                shelf.SelectedIndex = 0;
            Controls.Add(shelf);
            // With four options, y is 44 + 104 + 8 = 156, and the client height becomes 192.
            int y = 44 + 26 * options.Length + 8;
            Button ok = new Button(), cancel = new Button(), help = new Button();
            ok.Text = Resources.GetString("Button_OK");
            ok.DialogResult = DialogResult.OK;
            cancel.Text = Resources.GetString("Button_Cancel");
            cancel.DialogResult = DialogResult.Cancel;
            help.Text = Resources.GetString("Button_Help");
            // The help button has no DialogResult, so clicking it opens the help without closing
            // the form.
            help.Click += delegate { Help.ShowHelp(this, this.helpFile, this.helpTopic); };
            ok.SetBounds(36, y, 75, 25);
            cancel.SetBounds(117, y, 75, 25);
            help.SetBounds(198, y, 75, 25);
            Controls.AddRange(new Control[] { ok, cancel, help });
            AcceptButton = ok;
            CancelButton = cancel;
            ClientSize = new Size(300, y + 36);
        }

        public string Prompt
        {
            get { return prompt.Text; }
            set { prompt.Text = value; }
        }

        public Destination Setting
        {
            get
            {
                for (int i = 0; i < options.Length; i++)
                    if (options[i].Checked)
                        return (Destination)i;
                // Top is returned if no option is checked.
                return Destination.Top;
            }
            set { options[(int)value].Checked = true; }
        }

        /// <summary>
        /// The plate number of the shelf chosen; 0 when there is none.
        /// </summary>
        public int SelectedShelf
        {
            // The items are boxed ints, so the cast unboxes the plate number; an empty list reads
            // as 0.
            get { return shelf.SelectedItem == null ? 0 : (int)shelf.SelectedItem; }
            set { shelf.SelectedItem = value; }
        }
    }
}
