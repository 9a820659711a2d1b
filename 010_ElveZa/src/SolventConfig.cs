/*
 * Builds a popup dialog with one label and one dropdown for each solvent selection the remote
 * automation server reports, and fills every dropdown from a local solvent catalog. The
 * constructor sizes the parallel label and dropdown arrays, places them in table rows, loads the
 * catalog and populates each list. SetSolventChoice and SolventChoice translate between catalog
 * IDs or reserved tokens and the names shown in a dropdown, chosen by widget index. The library
 * button reloads the catalog and repopulates the lists, keeping each choice where it still exists.
 * Clicking a label opens the details of the solvent currently chosen in its row.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using ElveZa.Remote;

namespace ElveZa
{
    public class SolventConfig : ConsoleForm
    {
        ConsoleLabel solventLabel;
        ConsoleButton okButton;
        ConsoleButton cancelButton;
        ConsoleButton libraryButton;
        ConsoleDropdown solvent;
        ConsoleCheckBox validate;

        //New objects
        IRemoteAutomation iAutomation = null;
        /// <summary>
        /// Parallel to solvents: entry k of each array belongs to the same table row k, and each
        /// label's Tag holds that same k.
        /// </summary>
        ConsoleLabel[] labels = null;
        ConsoleDropdown[] solvents = null;
        System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        /// <summary>
        /// Shared by Populate, SetSolventChoice and SolventChoice, so it must be loaded before any
        /// list is filled or translated.
        /// </summary>
        SolventCatalog catalog = new SolventCatalog();
        BackgroundWorker backgroundWorker = new BackgroundWorker();
        object workerColumnSync = new object();


        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Leaves labels and solvents null; the index-based members need the arrays built by the
        /// other constructor.
        /// </summary>
        public SolventConfig()
        {
            InitializeComponent();
        }

        public SolventConfig(IRemoteAutomation iAuto)
        {
            InitializeComponent();

            ConsoleStyles.ChangeBackground( this, BackgroundStyleType.Popup );

            iAutomation = iAuto;
            AutomationSolvent[] solventArray = iAutomation.AutomationServer.Solvents;

            // A solvent with Selections above 1 gets one widget per selection, and any other value
            // gets exactly one. For example, Selections of 3, 1 and 0 give 3 + 1 + 1 = 5 widgets.
            int SolventArrayCount = solventArray.Length;
            int WidgetCount = 0;

            //Accumulate the number of solvent types
            for (int i = 0; i < SolventArrayCount; i++)
            {
                int selections = solventArray[i].Selections;
                if (selections > 1)
                    WidgetCount += selections;
                else
                    WidgetCount++;
            }

            // Create dynamic solvent arrays
            solvents = new ConsoleDropdown[WidgetCount];
            labels = new ConsoleLabel[WidgetCount];

            // Every new widget takes its base settings from the "solvent" and "solventLabel"
            // entries of this resource set before its own properties are set.
            ComponentResourceManager resources = new ComponentResourceManager(
                    typeof(ColumnConfig));

            // Running widget index across all solvents; it ends equal to WidgetCount because both
            // loops use the same counting rule.
            int k = 0;

            for (int i = 0; i < SolventArrayCount; i++)
            {
                int selections = solventArray[i].Selections;
                if (selections > 1)
                {
                    // Selection labels are numbered from 1, so a solvent labelled "B" with 2
                    // selections gives "B1" and "B2".
                    for (int j = 0; j < selections; j++)
                    {
                        // Append the selection number to the label
                        string label = solventArray[i].Label + (j + 1).ToString();
                        labels[k] = NewConsoleLabel(i, j, label, resources);
                        solvents[k] = NewConsoleDropdown(i, j, resources);
                        // Post-increment stores the current k in the Tag and then advances k;
                        // solventLabel_Click reads this Tag back as the row index.
                        labels[k].Tag = k++;
                    }
                }
                else
                {
                    labels[k] = NewConsoleLabel(i, 0, solventArray[i].Label, resources);
                    solvents[k] = NewConsoleDropdown(i, 0, resources);
                    labels[k].Tag = k++;
                }
            }

            // Adjust the tableLayoutPanel
            tableLayoutPanel.RowCount = WidgetCount;

            // Reuses the height of the first row style from the designer for every generated row.
            // It must be read before Clear removes that style.
            float height = tableLayoutPanel.RowStyles[0].Height;
            tableLayoutPanel.RowStyles.Clear();

            // Row i holds the label in column 0 and the dropdown in column 1.
            for (int i = 0; i < WidgetCount; i++)
            {
                tableLayoutPanel.RowStyles.Add(
                    new RowStyle(SizeType.Absolute, height));

                tableLayoutPanel.Controls.Add(labels[i], 0, i);
                tableLayoutPanel.Controls.Add(solvents[i], 1, i);
            }

            // Keeps the width and stretches the panel so its bottom lines up with the bottom of
            // the OK button.
            tableLayoutPanel.Size = new System.Drawing.Size(
                tableLayoutPanel.Size.Width, okButton.Location.Y +
                okButton.Size.Height - tableLayoutPanel.Location.Y);

            // The catalog is loaded before the Populate loop because Populate enumerates it.
            LoadSolventLibrary();
            foreach (ConsoleDropdown solventSelection in solvents)
                Populate(solventSelection);
        }

        private void consoleButton3_Click(object sender, EventArgs e)
        {
            // Only an OK result from the library dialog triggers a reload. Reloading comes first
            // so that RefreshSolventLists repopulates from the updated catalog.
            if (new SolventLibraryForm().ShowDialog() == DialogResult.OK)
            {
                LoadColumnLibrary();
                RefreshSolventLists();
            }
        }

        private void LoadColumnLibrary()
        {
            // Always load the library - we're only doing this if
            // we've just shown the solvent library form.
            catalog.Load(false);
        }

        /// <summary>
        /// Entry 0 is always the bracketed no-solvent item. Sorting happens only on the names list,
        /// so that item stays first.
        /// </summary>
        private void Populate(ConsoleDropdown solventList)
        {
            solventList.Items.Clear();
            solventList.Items.Add(ColumnCatalog.BracketedName(Resources.GetString("Solvent_NoSolvent")));

            // Make a sorted list of aliases and local names
            List<string> names = new List<string>();
            string name;
            foreach (SolventType columnEntry in catalog)
            {
                // Only enabled entries that are not solvent sets are listed. Each contributes its
                // local name plus every alias, so one solvent can appear more than once.
                if (columnEntry.Enabled && !columnEntry.IsSolventSet)
                {
                    name = columnEntry.LocalName;
                    // The invariant placeholder name is swapped for its localized form before
                    // sorting.
                    if (name == SolventDetailsForm.NewSolventNameInvariant)
                        name = SolventDetailsForm.NewSolventName;
                    names.Add(name);
                    if (columnEntry.Aliases != null)
                    {
                        foreach (string alias in columnEntry.Aliases)
                            names.Add(alias);
                    }
                }
            }

            names.Sort();

            // Add them to the solventList
            foreach (string n in names)
                solventList.Items.Add(n);

            // Always true here because the no-solvent item was just added, so every list starts on
            // index 0.
            if (solventList.Items.Count > 0)
                solventList.SelectedIndex = 0;
        }

        /// <summary>
        /// Does nothing if the index is out of range or the dropdown has no selection.
        /// </summary>
        public void SetSolventChoice(int index, string choice)
        {
            if ((index < 0) || (index >= solvents.Length))
                return;

            if (solvents[index].SelectedIndex < 0)
                return;

            ConsoleDropdown solvent = solvents[index];
            // Reserved values map to their displayed forms: null, empty or "__NoSolvent__" become
            // the bracketed no-solvent text, and the invariant default name becomes its localized
            // name. Any other value is treated as an ID and replaced by the catalog's local name
            // if found; otherwise it is used unchanged.
            if ((String.IsNullOrEmpty(choice)) || (choice == "__NoSolvent__"))
                choice = ColumnCatalog.BracketedName(Resources.GetString("Solvent_NoSolvent"));
            else if (choice == ColumnCatalog.DefaultColumnNameInvariant)
                choice = ColumnCatalog.DefaultColumnName;
            else
            {
                // not a reserved name, so find out if we need to load a local alias
                SolventType solventType = catalog.GetSolventById(choice);
                if (solventType != null)
                {
                    choice = solventType.LocalName;
                }
            }
            solvent.SelectedItem = choice;
        }

        /// <summary>
        /// Reverses SetSolventChoice. It returns null for an out-of-range index or an empty
        /// selection, "__NoSolvent__" for the bracketed item, and the invariant default name for
        /// the localized one. Otherwise it returns the catalog ID for the shown name, or the shown
        /// text itself if the catalog has no match.
        /// </summary>
        public string SolventChoice(int index)
        {
            string result = null;

            if ((index < 0) || (index >= solvents.Length))
                return result;

            if (solvents[index].SelectedIndex < 0)
                return result;

            result = (string)solvents[index].SelectedItem;
            if (result == ColumnCatalog.BracketedName(Resources.GetString("Solvent_NoSolvent")))
                result = "__NoSolvent__";
            else if (result == ColumnCatalog.DefaultColumnName)
                result = ColumnCatalog.DefaultColumnNameInvariant;
            else
            {
                // User local name entry for known solvent; get ID to return
                SolventType solventType = catalog.GetSolventByName(result, false);
                if (solventType != null)
                    result = solventType.ID;
            }
            return result;
        }

        /// <summary>
        /// Repopulating resets every list to index 0, so the previous text is saved first and
        /// re-selected when it still exists.
        /// </summary>
        private void RefreshSolventLists()
        {
            foreach (ConsoleDropdown solventList in solvents)
            {
                string solventChoice = (string)solventList.SelectedItem;
                Populate(solventList);
                // The test is greater than 0 rather than at least 0, so a previous no-solvent
                // choice at index 0 takes the else branch. It still ends on index 0.
                if (solventList.FindStringExact(solventChoice) > 0)
                    solventList.SelectedItem = solventChoice;
                else
                    solventList.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Reads and writes the checked state of the validate checkbox.
        /// </summary>
        public bool ValidateAgainstMethod
        {
            get
            {
                return validate.Checked;
            }
            set
            {
                validate.Checked = value;
            }
        }

        #region New Code
        /// <summary>
        /// Each dropdown takes resource settings first, then fixed styling. Its Name joins the
        /// 1-based solvent and selection numbers (solvent 1, selection 3 gives "solvent13"). Its
        /// Tag holds an ECordInfo built from the 0-based solvent index, not the row index.
        /// </summary>
        private ConsoleDropdown NewConsoleDropdown(
            int index, int selection,
            ComponentResourceManager resources)
        {
            ConsoleDropdown result = new ConsoleDropdown();

            resources.ApplyResources(result, "solvent");
            result.Visible = true;

            result.Location = new System.Drawing.Point(0, 0);
            result.Size = new System.Drawing.Size(254, 21);
            // Position and size are fixed here, but the table layout places the control in its
            // cell when it is added.
            result.Anchor = (System.Windows.Forms.AnchorStyles.Top |
                                                 System.Windows.Forms.AnchorStyles.Left);
            result.BackColor = System.Drawing.Color.White;
            result.ConsoleBackStyle = BackgroundStyleType.Title;
            result.ConsoleFontStyle = FontStyleType.Normal;
            result.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            result.Exclusive = false;
            result.ForeColor = System.Drawing.Color.Navy;
            result.FormattingEnabled = true;
            result.HasError = false;
            result.Name = "solvent" + (index + 1).ToString() + (selection + 1).ToString();
            result.Offline = false;
            result.ToolTip = "";
            result.Tag = new ECordInfo(index);
            return result;
        }
        
        /// <summary>
        /// Builds a row label with the same naming scheme, using the "consoleLabel" prefix. Each
        /// label is wired to solventLabel_Click so it opens the details of its row.
        /// </summary>
        private ConsoleLabel NewConsoleLabel(
            int index, int selection, string text, 
            ComponentResourceManager resources)
        {
            ConsoleLabel result = new ConsoleLabel();

            resources.ApplyResources(result, "solventLabel");
            result.Visible = true;

            result.Location = new System.Drawing.Point(0, 0);
            result.Anchor = (System.Windows.Forms.AnchorStyles.Top |
                                                 System.Windows.Forms.AnchorStyles.Left);
            result.Text = text;
            result.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            result.ConsoleBackStyle = BackgroundStyleType.Popup;
            result.ConsoleFontStyle = FontStyleType.Label;
            result.Cursor = System.Windows.Forms.Cursors.Hand;
            result.DecimalPlaces = 0;
            result.Exclusive = false;
            result.ForeColor = System.Drawing.Color.SlateGray;
            result.Name = "consoleLabel" + (index + 1).ToString() + (selection + 1).ToString();
            result.NumericFormat = ConsoleLabel.NumericFormatEnum.Numeric;
            result.Offline = false;
            result.WordWrap = false;
            result.TextAlign = System.Drawing.ContentAlignment.BottomRight;

            // Add click event to show the solvent details
            result.Click += new EventHandler(solventLabel_Click);
            
            return result;
        }

        /// <summary>
        /// Looks up the solvent through a new SolventManager, not the form's catalog, using the ID
        /// that SolventChoice returns for the label's row. The details dialog opens only when that
        /// lookup returns a solvent.
        /// </summary>
        private void solventLabel_Click(object sender, EventArgs e)
        {
            if (sender is ConsoleLabel)
            {
                SolventManager manager = new SolventManager();

                // The Tag set in the constructor is the row index k.
                int index = Convert.ToInt32(((ConsoleLabel)sender).Tag);
                if (index >= 0 && index < labels.Length)
                {
                    string id = this.SolventChoice(index);
                    Solvent solvent = manager.GetSolventById(id);
                    if (solvent != null)
                    {
                        SolventDetailsForm form = new SolventDetailsForm();
                        form.SetSolvent(solvent);
                        form.ShowDialog();
                    }
                }
            }
        }

        private void LoadSolventLibrary()
        {
            // Always, always load the library
            catalog.Load(false);
        }
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer components container only during an explicit dispose, then
            // lets the base form release the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SolventConfig));
            this.solventLabel = new ConsoleLabel();
            this.okButton = new ConsoleButton();
            this.cancelButton = new ConsoleButton();
            this.libraryButton = new ConsoleButton();
            this.solvent = new ConsoleDropdown();
            this.validate = new ConsoleCheckBox();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.solventLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.okButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.libraryButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.solvent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.validate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // solventLabel
            // 
            this.solventLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.solventLabel.ConsoleBackStyle = BackgroundStyleType.Popup;
            this.solventLabel.ConsoleFontStyle = FontStyleType.SubTitle;
            this.solventLabel.DecimalPlaces = 0;
            this.solventLabel.Exclusive = false;
            resources.ApplyResources(this.solventLabel, "solventLabel");
            this.solventLabel.ForeColor = System.Drawing.Color.SlateGray;
            this.solventLabel.Name = "solventLabel";
            this.solventLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Numeric;
            this.solventLabel.Offline = false;
            this.solventLabel.WordWrap = false;
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.BackColor = System.Drawing.Color.White;
            this.okButton.ConsoleBackStyle = BackgroundStyleType.Title;
            this.okButton.ConsoleFontStyle = FontStyleType.Button;
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Exclusive = false;
            this.okButton.ForeColor = System.Drawing.Color.Black;
            this.okButton.HasError = false;
            this.okButton.Name = "okButton";
            this.okButton.Offline = false;
            this.okButton.ToolTip = "";
            this.okButton.UseVisualStyleBackColor = false;
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.BackColor = System.Drawing.Color.White;
            this.cancelButton.ConsoleBackStyle = BackgroundStyleType.Title;
            this.cancelButton.ConsoleFontStyle = FontStyleType.Button;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Exclusive = false;
            this.cancelButton.ForeColor = System.Drawing.Color.Black;
            this.cancelButton.HasError = false;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Offline = false;
            this.cancelButton.ToolTip = "";
            this.cancelButton.UseVisualStyleBackColor = false;
            // 
            // libraryButton
            // 
            resources.ApplyResources(this.libraryButton, "libraryButton");
            this.libraryButton.BackColor = System.Drawing.Color.White;
            this.libraryButton.ConsoleBackStyle = BackgroundStyleType.Title;
            this.libraryButton.ConsoleFontStyle = FontStyleType.Button;
            this.libraryButton.Exclusive = false;
            this.libraryButton.ForeColor = System.Drawing.Color.Black;
            this.libraryButton.HasError = false;
            this.libraryButton.Name = "libraryButton";
            this.libraryButton.Offline = false;
            this.libraryButton.ToolTip = "";
            this.libraryButton.UseVisualStyleBackColor = false;
            this.libraryButton.Click += new System.EventHandler(this.consoleButton3_Click);
            // 
            // solvent
            // 
            this.solvent.BackColor = System.Drawing.Color.White;
            this.solvent.ConsoleBackStyle = BackgroundStyleType.Title;
            this.solvent.ConsoleFontStyle = FontStyleType.Normal;
            this.solvent.DropDownHeight = 300;
            this.solvent.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.solvent.Exclusive = false;
            resources.ApplyResources(this.solvent, "solvent");
            this.solvent.ForeColor = System.Drawing.Color.Navy;
            this.solvent.FormattingEnabled = true;
            this.solvent.HasError = false;
            this.solvent.Name = "solvent";
            this.solvent.Offline = false;
            this.solvent.Tag = "3";
            this.solvent.ToolTip = "";
            // 
            // validate
            // 
            resources.ApplyResources(this.validate, "validate");
            this.validate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.validate.ConsoleBackStyle = BackgroundStyleType.Popup;
            this.validate.ConsoleFontStyle = FontStyleType.Normal;
            this.validate.Exclusive = false;
            this.validate.ForeColor = System.Drawing.Color.Navy;
            this.validate.HasError = false;
            this.validate.Name = "validate";
            this.validate.Offline = false;
            this.validate.ToolTip = "";
            this.validate.UseVisualStyleBackColor = false;
            // 
            // tableLayoutPanel
            // 
            resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel");
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            // 
            // SolventConfig
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.solvent);
            this.Controls.Add(this.solventLabel);
            this.Controls.Add(this.tableLayoutPanel);
            this.Controls.Add(this.validate);
            this.Controls.Add(this.libraryButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Name = "SolventConfig";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.solventLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.okButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.libraryButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.solvent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.validate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
