/*
 * Builds a dialog with one label and one dropdown for each solvent selection reported by the
 * remote automation server, fills every dropdown from a solvent catalog, and converts between
 * catalog IDs and the names shown. The constructor that takes the automation interface counts the
 * rows, creates the controls, places them in the table layout, and then loads the catalog and
 * populates each dropdown. The parameterless constructor only runs InitializeComponent and leaves
 * the row arrays null. Callers read and write choices by row index through SolventChoice and
 * SetSolventChoice. The library button reloads the catalog and repopulates the lists, and clicking
 * a label opens the chosen solvent's details.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ElveZa.Remote;

namespace ElveZa
{
   using Talrelor.Console.AMTUtilities;
   using Talrelor.Console.CommonForms;
   using Talrelor.Console.Utilities;

   public class SolventConfig : ConsoleForm
   {
      /// <summary>
      /// Read only in the constructor, to get the server's solvent list.
      /// </summary>
      private ElveZa.Remote.IRemoteAutomation iAutomation = null;
      /// <summary>
      /// One dropdown per row. The index here matches the index into labels and the index that
      /// SolventChoice and SetSolventChoice take.
      /// </summary>
      private ConsoleDropdown[] solvents = null;
      /// <summary>
      /// Each label's Tag holds its own row index, so a click can find its dropdown.
      /// </summary>
      private ConsoleLabel[] labels = null;
      /// <summary>
      /// Shared source for populating the dropdowns and for lookups between names and IDs. It is
      /// loaded in the constructor and again after library edits.
      /// </summary>
      private SolventCatalog catalog = new SolventCatalog();
      private BackgroundWorker backgroundWorker = new BackgroundWorker();
      private object workerColumnSync = new object();

      public SolventConfig()
      {
         InitializeComponent();
      }

      public SolventConfig(ElveZa.Remote.IRemoteAutomation iAuto)
      {

         InitializeComponent();

         ConsoleStyles.ChangeBackground(this, BackgroundStyleType.ConsoleFormStyle2);

         iAutomation = iAuto;
         int numSolvents = 0;
         AutomationSolvent[] iSols = iAutomation.AutomationServer.Solvents;
         int numItems = iSols.Length;

         // Assume that we have one dropdown for each selection
         for (int i = 0; i < numItems; i++)
         {
            // A solvent with more than one selection gets that many rows, and 0 or 1 gives a
            // single row. For example, solvents with Selections 3 and 1 give 4 rows.
            int selections = iSols[i].Selections;
            if (selections > 1)
               numSolvents += selections;
            else
               numSolvents++;
         }

         solvents = new ConsoleDropdown[numSolvents];
         labels = new ConsoleLabel[numSolvents];

         // The new controls take their "solvent" and "solventLabel" resource values from
         // ColumnConfig's resource set.
         ComponentResourceManager resources = new ComponentResourceManager(typeof(ColumnConfig));

         int solvIndex = 0;
         for (int i = 0; i < numItems; i++)
         {

            int selections = iSols[i].Selections;
            if (selections > 1)
            {
               for (int s = 0; s < selections; s++)
               {
                  // Set the label name
                  string selectName = iSols[i].Label + (s+1).ToString();

                  // Rows are numbered from 1 after the solvent's label, so a label "A" with 2
                  // selections yields "A1" and "A2".
                  labels[solvIndex] = NewConsoleLabel(i, s, selectName, resources);
                  solvents[solvIndex] = NewConsoleDropdown(i, s, resources);
                  // The post-increment stores the current row index in the Tag before advancing to
                  // the next row.
                  labels[solvIndex].Tag = solvIndex++;
               }
            }
            else
            {
               // A single-selection solvent keeps its label unnumbered and uses selection 0.
               labels[solvIndex] = NewConsoleLabel(i, 0, iSols[i].Label, resources);
               solvents[solvIndex] = NewConsoleDropdown(i, 0, resources);
               labels[solvIndex].Tag = solvIndex++;
            }
         }

         // Adjust the table for the number of items to show
         tableLayoutPanel.RowCount = numSolvents;
         // The first designer row's height is captured before the styles are cleared, so every
         // generated row reuses it; the designer table must have at least one row style.
         float rowHeight = tableLayoutPanel.RowStyles[0].Height;
         tableLayoutPanel.RowStyles.Clear();

         for (int i = 0; i < numSolvents; i++)
         {
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, rowHeight));
            tableLayoutPanel.Controls.Add(labels[i], 0, i);
            tableLayoutPanel.Controls.Add(solvents[i], 1, i);
         }

         // Stretches the table so its bottom lines up with the bottom of the OK button.
         tableLayoutPanel.Size = new Size(tableLayoutPanel.Size.Width, (okButton.Location.Y + okButton.Size.Height) - tableLayoutPanel.Location.Y);

         // Load the library
         LoadSolventLibrary();

         // Populate the lists with the available solvents
         foreach (ConsoleDropdown solventList in solvents)
         {
            // Must run after LoadSolventLibrary, because Populate reads the catalog.
            Populate(solventList);
         }
      }

      /// <summary>
      /// Library button handler. The lists are rebuilt only when the library dialog returns OK.
      /// </summary>
      private void consoleButton3_Click(object sender, EventArgs e)
      {
         SolventLibraryForm form = new SolventLibraryForm();
         DialogResult result = form.ShowDialog();
         if (result == DialogResult.OK)
         {
            // Reloads the catalog the same way LoadSolventLibrary does before the lists are
            // refreshed.
            LoadColumnLibrary();
            RefreshSolventLists();
         }
      }

      private void LoadColumnLibrary()
      {
         catalog.Load(false);
      }

      /// <summary>
      /// Rebuilds one dropdown. The bracketed no-solvent entry is added first, so it stays at index
      /// 0 outside the sort. Only enabled solvents that are not solvent sets are listed, together
      /// with their aliases, and the first entry is then selected.
      /// </summary>
      private void Populate(ConsoleDropdown solventList)
      {
         solventList.Items.Clear();

         // Add no solvent
         solventList.Items.Add(ColumnCatalog.BracketedName(Resources.GetString("Solvent_NoSolvent")));

         List<string> sortedList = new List<string>();
         string aDisplayName;
         SolventType aSolvent;
         foreach (SolventType item in catalog)
         {
            aSolvent = (SolventType)item;
            if (aSolvent.Enabled && !aSolvent.IsSolventSet)
            {
               aDisplayName = aSolvent.LocalName;
               if (aDisplayName == SolventDetailsForm.NewSolventNameInvariant)
                  aDisplayName = SolventDetailsForm.NewSolventName;

               // Add the main label
               sortedList.Add(aDisplayName);

               // Add the alias(es)?
               if (aSolvent.Aliases != null)
               {
                  // Each alias becomes its own entry, so one solvent can show up under several
                  // names.
                  foreach (string alias in aSolvent.Aliases)
                     sortedList.Add(alias);
               }
            }
         }

         // Sort
         sortedList.Sort();
         foreach (string aliasName in sortedList)
            solventList.Items.Add(aliasName);

         // Select the deafult
         if (solventList.Items.Count > 0)
            solventList.SelectedIndex = 0;
      }

      /// <summary>
      /// Ignores an out-of-range index or a dropdown with no selection. An empty, null or
      /// "__NoSolvent__" choice maps to the bracketed entry, the invariant default name maps to its
      /// localized form, and anything else is treated as an ID; an ID not found in the catalog is
      /// used as given.
      /// </summary>
      public void SetSolventChoice(int index, string choice)
      {
         if (index >= 0 && index < solvents.Length)
         {
            if (solvents[index].SelectedIndex >= 0)
            {
               ConsoleDropdown combo = solvents[index];
               if (string.IsNullOrEmpty(choice) || (choice == "__NoSolvent__"))
                  choice = ColumnCatalog.BracketedName(Resources.GetString("Solvent_NoSolvent"));
               else if (choice == ColumnCatalog.DefaultColumnNameInvariant)
                  choice = ColumnCatalog.DefaultColumnName;
               else
               {
                  SolventType aSolvent = catalog.GetSolventById(choice);
                  if (aSolvent != null)
                     choice = aSolvent.LocalName;
               }
               combo.SelectedItem = choice;
            }
         }
      }

      /// <summary>
      /// Inverse of SetSolventChoice. It returns null for an out-of-range index or no selection and
      /// "__NoSolvent__" for the bracketed entry. A name the catalog resolves is returned as that
      /// solvent's ID, and otherwise the displayed text is returned.
      /// </summary>
      public string SolventChoice(int index)
      {
         string result = null;

         if (index >= 0 && index < solvents.Length)
         {
            if (solvents[index].SelectedIndex >= 0)
            {
               result = (string)solvents[index].SelectedItem;
               if (result == ColumnCatalog.BracketedName(Resources.GetString("Solvent_NoSolvent")))
                  result = "__NoSolvent__";
               else if (result == ColumnCatalog.DefaultColumnName)
                  result = ColumnCatalog.DefaultColumnNameInvariant;
               else
               {
                  SolventType aSolvent = catalog.GetSolventByName(result, false);
                  if (aSolvent != null)
                     result = aSolvent.ID;
               }
            }

         }
         return result;
      }
 
      /// <summary>
      /// Repopulates every dropdown and then restores each previous selection if it is still
      /// listed.
      /// </summary>
      private void RefreshSolventLists()
      {
         foreach (ConsoleDropdown solventList in solvents)
         {
            // Get the previous selection
            string lastSelection = (string)solventList.SelectedItem;
            // Populate resets the selection, so the previous item has to be read before this call.
            Populate(solventList);

            //select the last item selected if it exists in the list
            if(solventList.FindStringExact(lastSelection) > 0)
               solventList.SelectedItem = lastSelection;
            else
               solventList.SelectedIndex = 0;
         }
      }

      /// <summary>
      /// Passes straight through to the validate checkbox.
      /// </summary>
      public bool ValidateAgainstMethod
      {
         get
         {
            return this.validate.Checked;
         }
         set
         {
            this.validate.Checked = value;
         }
      }

      /// <summary>
      /// Creates one row's dropdown. Its Name joins the 1-based solvent and selection numbers, so
      /// solvent 0 selection 2 gives "solvent13". The Tag carries the solvent index, not the row
      /// index.
      /// </summary>
      private ConsoleDropdown NewConsoleDropdown(int index, int selection, ComponentResourceManager resources)
      {
         ConsoleDropdown newSolvent = new ConsoleDropdown();
         resources.ApplyResources(newSolvent, "solvent");
         newSolvent.Visible = true;
         newSolvent.Location = new System.Drawing.Point(0, 0);
         newSolvent.Size = new System.Drawing.Size(254, 21);
         newSolvent.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left));
         newSolvent.BackColor = System.Drawing.Color.White;
         newSolvent.ConsoleBackStyle = BackgroundStyleType.ConsoleButtonStyle6;
         newSolvent.ConsoleFontStyle = FontStyleType.BlueBigThick;
         newSolvent.DropDownStyle = ComboBoxStyle.DropDownList;
         newSolvent.Exclusive = false;
         newSolvent.ForeColor = System.Drawing.Color.Navy;
         newSolvent.FormattingEnabled = true;
         newSolvent.HasError = false;
         newSolvent.Name = "solvent" + (index + 1).ToString() + (selection + 1).ToString();
         newSolvent.Offline = false;
         newSolvent.ToolTip = "";
         newSolvent.Tag = new ECordInfo(index);
         return newSolvent;
      }
      /// <summary>
      /// Creates one row's label, named the same way as its dropdown, and wires its click to
      /// solventLabel_Click.
      /// </summary>
      private ConsoleLabel NewConsoleLabel(int index, int selection, string text, ComponentResourceManager resources)
      {
         ConsoleLabel newLabel = new ConsoleLabel();
         resources.ApplyResources(newLabel, "solventLabel");
         newLabel.Visible = true;
         newLabel.Location = new System.Drawing.Point(0, 0);
         newLabel.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left));
         // Set the label text
         newLabel.Text = text;

         newLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
         newLabel.ConsoleBackStyle = BackgroundStyleType.ConsoleButtonStyle2;
         newLabel.ConsoleFontStyle = FontStyleType.BlueNLThin;
         newLabel.Cursor = Cursors.Hand;
         newLabel.DecimalPlaces = 0;
         newLabel.Exclusive = false;
         newLabel.ForeColor = System.Drawing.Color.SlateGray;
         newLabel.Name = "consoleLabel" + (index + 1).ToString() + (selection + 1).ToString();
         newLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Invisible;
         newLabel.Offline = false;
         newLabel.WordWrap = false;
         newLabel.TextAlign = ContentAlignment.BottomRight;

         // hook up events
         newLabel.Click += new System.EventHandler(this.solventLabel_Click);

         return newLabel;
      }

      /// <summary>
      /// Turns the label's Tag back into a row index and gets the row's ID through SolventChoice.
      /// It looks the ID up in a fresh SolventManager and opens the details dialog modally only if
      /// a solvent is found.
      /// </summary>
      void solventLabel_Click(object sender, EventArgs e)
      {
         // show the detailed solvent information in a readonly dialog
         if(sender is ConsoleLabel)
         {
            SolventManager library = new SolventManager();
            // Find the solvent in the combobox
            int index = System.Convert.ToInt32(((ConsoleLabel)sender).Tag);
            if(index >= 0 && index < labels.Length)
            {
               string solventId = SolventChoice(index);
               Solvent theSolvent = library.GetSolventById(solventId);
               if(theSolvent != null)
               {
                  string theChoice = (string)solvents[index].SelectedItem;
                  SolventDetailsForm dlg = new SolventDetailsForm();
                  dlg.SetSolvent(theSolvent);
                  dlg.ShowDialog();

               }
            }
         }
      }

      /// <summary>
      /// Called from the constructor before any dropdown is populated.
      /// </summary>
      private void LoadSolventLibrary()
      {
         catalog.Load(false);
      }

      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      /// <summary>
      /// Builds the fixed controls. OK and Cancel carry DialogResult values, so clicking either
      /// closes the dialog with that result. The constructor later depends on tableLayoutPanel's
      /// first row style and okButton's position set here.
      /// </summary>
      private void InitializeComponent()
      {
          ComponentResourceManager resources = new ComponentResourceManager(typeof(SolventConfig));
          this.solventLabel = new ConsoleLabel();
          this.okButton = new ConsoleButton();
          this.cancelButton = new ConsoleButton();
          this.libraryButton = new ConsoleButton();
          this.solvent = new ConsoleDropdown();
          this.validate = new ConsoleCheckBox();
          this.tableLayoutPanel = new TableLayoutPanel();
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
          this.solventLabel.ConsoleBackStyle = Talrelor.Console.Utilities.BackgroundStyleType.ConsoleButtonStyle2;
          this.solventLabel.ConsoleFontStyle = Talrelor.Console.Utilities.FontStyleType.BlueThick;
          this.solventLabel.DecimalPlaces = 0;
          this.solventLabel.Exclusive = false;
          resources.ApplyResources(this.solventLabel, "solventLabel");
          this.solventLabel.ForeColor = System.Drawing.Color.SlateGray;
          this.solventLabel.Name = "solventLabel";
          this.solventLabel.NumericFormat = Talrelor.Console.Utilities.ConsoleLabel.NumericFormatEnum.Invisible;
          this.solventLabel.Offline = false;
          this.solventLabel.WordWrap = false;
          // 
          // okButton
          // 
          resources.ApplyResources(this.okButton, "okButton");
          this.okButton.BackColor = System.Drawing.Color.White;
          this.okButton.ConsoleBackStyle = Talrelor.Console.Utilities.BackgroundStyleType.ConsoleButtonStyle6;
          this.okButton.ConsoleFontStyle = Talrelor.Console.Utilities.FontStyleType.BlackThick;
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
          this.cancelButton.ConsoleBackStyle = Talrelor.Console.Utilities.BackgroundStyleType.ConsoleButtonStyle6;
          this.cancelButton.ConsoleFontStyle = Talrelor.Console.Utilities.FontStyleType.BlackThick;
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
          this.libraryButton.ConsoleBackStyle = Talrelor.Console.Utilities.BackgroundStyleType.ConsoleButtonStyle6;
          this.libraryButton.ConsoleFontStyle = Talrelor.Console.Utilities.FontStyleType.BlackThick;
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
          this.solvent.ConsoleBackStyle = Talrelor.Console.Utilities.BackgroundStyleType.ConsoleButtonStyle6;
          this.solvent.ConsoleFontStyle = Talrelor.Console.Utilities.FontStyleType.BlueBigThick;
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
          this.validate.ConsoleBackStyle = Talrelor.Console.Utilities.BackgroundStyleType.ConsoleButtonStyle2;
          this.validate.ConsoleFontStyle = Talrelor.Console.Utilities.FontStyleType.BlueBigThick;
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
          resources.ApplyResources(tableLayoutPanel, "tableLayoutPanel");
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

      private IContainer components = null;

      private ConsoleLabel solventLabel;
      private ConsoleButton okButton;
      private ConsoleButton cancelButton;
      private ConsoleButton libraryButton;
      private ConsoleDropdown solvent;
      private ConsoleCheckBox validate;
      private TableLayoutPanel tableLayoutPanel;
   }
}
