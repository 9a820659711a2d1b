/*
 * Keeps a grid of function parameters in step with four per-scan-type tables (objMrm, objDaughter,
 * objSir, objMsscan) and with the TIC plot curves, seeding the tables from an XML file or from
 * registry defaults. ScanType holds the selected scan type's display text and is the shared state
 * every method branches on: the MRM and Daughter branches carry parent, daughter, cone and
 * collision, while SIR and MSScan carry mass and cone, with span only on MSScan. Changing the
 * dropdown reloads the grid from the chosen table, rebuilds the check and switch state, then
 * refreshes curve visibility and labels. SaveFunctionTableData writes grid edits back into the
 * table that ScanType selects. ReadDataFromXml fills a table from XML, using registry defaults for
 * inactive rows or a missing section.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.IO;
using Microsoft.Win32;
using System.Xml;
using System.Text;

using ElveZa;


namespace ElveZa
{	
	#region ManualOptimisationForm class
	public partial class ManualOptimisationForm : ConsoleForm
	{

      #region Event handlers
      /// <summary>
      /// Event handler for dataTypeDropdown selection changed.
      /// </summary>
      /// <param name="sender">sender - reference to the drop down box</param>
      /// <param name="e">eventargs - empty eventargs </param>
      private void dataTypeDropdown_SelectedIndexChanged(object sender, EventArgs e)
      {
         // The handler assumes the sender is a ConsoleDropdown; the dropdown's Text, not its
         // index, is what selects the scan type.
         ConsoleDropdown type = sender as ConsoleDropdown;
         // Choosing the type that is already active returns at once, so the grid and plot are not
         // rebuilt and any unsaved grid edits stay in place.
         if (ScanType == type.Text)
         {
            return;
         }

         // ScanType must be set first, because every loader below picks its table and columns by
         // comparing ScanType with the resource strings.
         ScanType = type.Text;
         // The grid is rebuilt and its check boxes are set before LoadFunctionTableData writes
         // into Rows[i], so that the rows for the new type exist when values are copied in.
         LoadDataGridView();
         SetInitialCheckBoxStatus();
         LoadFunctionTableData();

         InitializePolarityParams();

         // The flags are set right after their matching Set… call, in the order the handler
         // requires; they are form state read elsewhere.
         SetAllFunctions();
         modifyFunction = true;

         SetAllSwitchFunctions();
         switchFunctionOnOff = true;

         // The plot is refreshed last, because it reads the check status of each grid row that the
         // steps above have just set.
         LoadTicPlot();


      }
      #endregion


      #region Methods

      /// <summary>
      /// To load mre TIC plot
      /// </summary>
      private void LoadTicPlot()
      {
         // Sets which TIC curve is visible for each function row, then refreshes every curve's
         // label. Curve i in plotDrawable2D.grobs belongs to grid row i.
         ElveZa.TalriLia.GrCurve ticCurve;
         // For MRM and SIR, each curve follows its row's check box. For example, if rows 0 and 2
         // are checked, only curves 0 and 2 are drawn.
         if (ScanType == Resources.GetString("IDS_ACQEXP_QUAD_MRM_TEXT") || ScanType == Resources.GetString("IDS_ACQEXP_QUAD_SIR_TEXT"))
         {
            for (int i = 0; i < FunctionTable.NumberOfFunctions; i++)
            {
               ticCurve = (ElveZa.TalriLia.GrCurve)manualOptStatusPlot.plotDrawable2D.grobs[i];
               // A missing curve returns from the whole method, so the later curves keep their old
               // visibility and LoadTicPlotTitles is not reached.
               if (ticCurve == null)
               {
                  return;
               }
               if (getGridCheckStatus(i) == true)
               {
                  ticCurve.visible = true;
               }
               else
               {
                  ticCurve.visible = false;
               }
            }
         }
         // For Daughter and MSScan, only the first curve is shown, whatever the check boxes hold.
         if (ScanType == Resources.GetString("IDS_ACQEXP_QUAD_DAUGHTER_TEXT") || ScanType == Resources.GetString("IDS_ACQEXP_QUAD_MSSCAN_TEXT"))
         {
            for (int i = 0; i < FunctionTable.NumberOfFunctions; i++)
            {
               ticCurve = (ElveZa.TalriLia.GrCurve)manualOptStatusPlot.plotDrawable2D.grobs[i];
               if (ticCurve == null)
               {
                  return;
               }
               if (i == 0)
               {
                  ticCurve.visible = true;
               }
               else
               {
                  ticCurve.visible = false;
               }
            }
         }
         // Labels are refreshed for every scan type, including one that matched neither branch
         // above.
         LoadTicPlotTitles();
      }

      /// <summary>
      /// Builds each curve's info label from the current grid row, prefixed with the instrument
      /// name and a 1-based function number.
      /// </summary>
      private void LoadTicPlotTitles()
      {
         ElveZa.TalriLia.GrCurve ticCurve;
         double parent = 0, daughter = 0, cone = 0, collision = 0, mass = 0, scanSpan = 0;
         string ionMode = "", infoLabel = "";
         // The instrument name is read once and used for every label.
         string MSname = MSGlobals.RemoteMS.MSName;

         // The title grouping differs from the visibility grouping in LoadTicPlot. Here MRM and
         // Daughter show a parent>daughter pair, while SIR and MSScan show a single mass.
         if (ScanType == Resources.GetString("IDS_ACQEXP_QUAD_MRM_TEXT") || ScanType == Resources.GetString("IDS_ACQEXP_QUAD_DAUGHTER_TEXT"))
         {
            for (int i = 0; i < FunctionTable.NumberOfFunctions; i++)
            {
               // EditedFormattedValue is used so that the label shows an ion mode the user has
               // picked but not yet committed.
               DataGridViewCell ionModeCell = functionParameterDataGridView.Rows[i].Cells["ionModeParam"];
               ticCurve = (ElveZa.TalriLia.GrCurve)manualOptStatusPlot.plotDrawable2D.grobs[i];
               getGridData(i, ref parent, ref daughter, ref cone, ref collision, ref ionMode, ref scanSpan);
               // For example, row 0 with parent 400.2 and daughter 150.1 gives "1: <name>
               // 400.2>150.1, <scan type>, <ion mode>". Numbers are formatted with the current
               // culture.
               infoLabel = Convert.ToString(i + 1) + ": " + MSname + " " + Convert.ToString(parent) + ">" + Convert.ToString(daughter) + ", " + ScanType+ ", " + ionModeCell.EditedFormattedValue.ToString();
               ticCurve.infoLabel = infoLabel;
            }
         }
         // These types carry only a mass, so the shorter getGridData overload fills mass, cone,
         // ion mode and span.
         if (ScanType == Resources.GetString("IDS_ACQEXP_QUAD_SIR_TEXT") || ScanType == Resources.GetString("IDS_ACQEXP_QUAD_MSSCAN_TEXT"))
         {
            for (int i = 0; i < FunctionTable.NumberOfFunctions; i++)
            {
               DataGridViewCell ionModeCell = functionParameterDataGridView.Rows[i].Cells["ionModeParam"];
               ticCurve = (ElveZa.TalriLia.GrCurve)manualOptStatusPlot.plotDrawable2D.grobs[i];
               getGridData(i, ref mass, ref cone, ref ionMode, ref scanSpan);
               // For example, row 1 with mass 256.3 gives "2: <name> 256.3, <scan type>, <ion
               // mode>".
               infoLabel = Convert.ToString(i + 1) + ": " + MSname + " " + Convert.ToString(mass) + ", " + ScanType + ", " + ionModeCell.EditedFormattedValue.ToString();
               ticCurve.infoLabel = infoLabel;
            }
         }

      }

      /// <summary>
      /// Copies the grid rows into the table selected by ScanType. It returns false if any row has
      /// a blank ion mode or "None", and true otherwise, including when ScanType matches no branch.
      /// The numeric values of such a row are still stored, but its previous ion mode is kept.
      /// </summary>
      private bool SaveFunctionTableData()
      {
         bool chkIonModeValue = true;
         string ionModeValue = "";
         if (ScanType == Resources.GetString("IDS_ACQEXP_QUAD_MRM_TEXT"))
         {
            for (int i = 0; i < FunctionTable.NumberOfFunctions; i++)
            {
               objMrm.SetData(i, 1, Convert.ToDouble(functionParameterDataGridView.Rows[i].Cells["parentParam"].Value));
               objMrm.SetData(i, 2, Convert.ToDouble(functionParameterDataGridView.Rows[i].Cells["daughterParam"].Value));
               objMrm.SetData(i, 4, Convert.ToDouble(functionParameterDataGridView.Rows[i].Cells["coneParam"].Value));
               objMrm.SetData(i, 5, Convert.ToDouble(functionParameterDataGridView.Rows[i].Cells["collisionParam"].Value));
               ionModeValue = Convert.ToString(functionParameterDataGridView.Rows[i].Cells["ionModeParam"].EditedFormattedValue);

               // DBNull.Value.ToString() is the empty string, so this test treats a blank combo
               // cell the same as an explicit "None".
               if ((ionModeValue.Equals(System.DBNull.Value.ToString()) || ionModeValue.Equals("None")))
               {
                  chkIonModeValue = false;
               }
               else
               {
                  objMrm.SetData(i, 7, Convert.ToString(functionParameterDataGridView.Rows[i].Cells["ionModeParam"].EditedFormattedValue));
                  // For MRM, Daughter and SIR rows with an ion mode, column 6 is reset to 0
                  // alongside the ion mode in column 7.
                  objMrm.SetData(i, 6, 0d);
               }
            }
         }
         else if (ScanType == Resources.GetString("IDS_ACQEXP_QUAD_DAUGHTER_TEXT"))
         {
            for (int i = 0; i < FunctionTable.NumberOfFunctions; i++)
            {
               objDaughter.SetData(i, 1, Convert.ToDouble(functionParameterDataGridView.Rows[i].Cells["parentParam"].Value));
               objDaughter.SetData(i, 2, Convert.ToDouble(functionParameterDataGridView.Rows[i].Cells["daughterParam"].Value));
               objDaughter.SetData(i, 4, Convert.ToDouble(functionParameterDataGridView.Rows[i].Cells["coneParam"].Value));
               objDaughter.SetData(i, 5, Convert.ToDouble(functionParameterDataGridView.Rows[i].Cells["collisionParam"].Value));
               ionModeValue = Convert.ToString(functionParameterDataGridView.Rows[i].Cells["ionModeParam"].EditedFormattedValue);

               if ((ionModeValue.Equals(System.DBNull.Value.ToString()) || ionModeValue.Equals("None")))
               {
                  chkIonModeValue = false;
               }
               else
               {
                  objDaughter.SetData(i, 7, Convert.ToString(functionParameterDataGridView.Rows[i].Cells["ionModeParam"].EditedFormattedValue));
                  objDaughter.SetData(i, 6, 0d);
               }
            }
         }
         else if (ScanType == Resources.GetString("IDS_ACQEXP_QUAD_SIR_TEXT"))
         {
            for (int i = 0; i < FunctionTable.NumberOfFunctions; i++)
            {
               // SIR rows store mass in column 3 and cone in column 4.
               objSir.SetData(i, 3, Convert.ToDouble(functionParameterDataGridView.Rows[i].Cells["massParam"].Value));
               objSir.SetData(i, 4, Convert.ToDouble(functionParameterDataGridView.Rows[i].Cells["coneParam"].Value));
               ionModeValue = Convert.ToString(functionParameterDataGridView.Rows[i].Cells["ionModeParam"].EditedFormattedValue);

               if ((ionModeValue.Equals(System.DBNull.Value.ToString()) || ionModeValue.Equals("None")))
               {
                  chkIonModeValue = false;
               }
               else
               {
                  objSir.SetData(i, 7, Convert.ToString(functionParameterDataGridView.Rows[i].Cells["ionModeParam"].EditedFormattedValue));
                  objSir.SetData(i, 6, 0d);
               }
            }
         }
         else if (ScanType == Resources.GetString("IDS_ACQEXP_QUAD_MSSCAN_TEXT"))
         {
            for (int i = 0; i < FunctionTable.NumberOfFunctions; i++)
            {
               objMsscan.SetData(i, 3, Convert.ToDouble(functionParameterDataGridView.Rows[i].Cells["massParam"].Value));
               objMsscan.SetData(i, 4, Convert.ToDouble(functionParameterDataGridView.Rows[i].Cells["coneParam"].Value));
               // MSScan keeps the grid's span in column 6 instead of zeroing it, so its ion-mode
               // branch does not touch column 6.
               objMsscan.SetData(i, 6, Convert.ToDouble(functionParameterDataGridView.Rows[i].Cells["scanSpanParam"].Value));
               ionModeValue = Convert.ToString(functionParameterDataGridView.Rows[i].Cells["ionModeParam"].EditedFormattedValue);

               if ((ionModeValue.Equals(System.DBNull.Value.ToString()) || ionModeValue.Equals("None")))
               {
                  chkIonModeValue = false;
               }
               else
               {
                  objMsscan.SetData(i, 7, Convert.ToString(functionParameterDataGridView.Rows[i].Cells["ionModeParam"].EditedFormattedValue));
               }
            }
         }
         // A single row with no ion mode is enough to return false, even though later rows are
         // still saved.
         return chkIonModeValue;
      }

      /// <summary>
      /// Ensures that at least one function stays enabled. If no row is checked, row 0's enable box
      /// is forced on and locked.
      /// </summary>
      private void SetFunctionCheck()
      {
         int total = 0;
         total = GetTotalChecked();
         // Row 0 is the function that is forced on, and its enable cell is made read-only and
         // greyed so it cannot be unchecked.
         DataGridViewCheckBoxCell chkCell = (DataGridViewCheckBoxCell)functionParameterDataGridView["enableRowParam", 0];
         DataGridViewRow row = functionParameterDataGridView.Rows[0];
         if (total == 0)
         {
            chkCell.Value = true;
            chkCell.ReadOnly = true;
            chkCell.Style.BackColor = SystemColors.Control;

            // Every cell of row 0 except the first column is unlocked and whitened, so its
            // parameters stay editable while the row is forced on.
            foreach (DataGridViewCell cell in row.Cells)
            {
               if (cell.ColumnIndex != 0)
               {
                  cell.ReadOnly = false;
                  cell.Style.BackColor = Color.White;
               }
            }
         }
      }

      /// <summary>
      /// Reads one cell from the table matching ScanType. It returns 0 when ScanType matches none
      /// of the four types.
      /// </summary>
      private double GetFunctionTableData (int row, int col)
      {
         double value=0;
         if (ScanType == Resources.GetString("IDS_ACQEXP_QUAD_MRM_TEXT"))
         {
            value = objMrm.GetData(row, col);
         }
         else if (ScanType == Resources.GetString("IDS_ACQEXP_QUAD_DAUGHTER_TEXT"))
         {
            value = objDaughter.GetData(row, col);
         }
         else if (ScanType == Resources.GetString("IDS_ACQEXP_QUAD_SIR_TEXT"))
         {
            value = objSir.GetData(row, col);
         }
         else if (ScanType == Resources.GetString("IDS_ACQEXP_QUAD_MSSCAN_TEXT"))
         {
            value = objMsscan.GetData(row, col);
         }
         return(value);
      }

      /// <summary>
      /// loading function table  datas.
      /// </summary>
      private void LoadFunctionTableData()
      {
         // The ion-mode column's items decide which stored ion modes can be shown. A combo cell
         // whose value is not in Items makes the grid report a data error.
         DataGridViewComboBoxColumn source = functionParameterDataGridView.Columns["ionModeParam"] as DataGridViewComboBoxColumn;
         int count = source.Items.Count;
         string ionModeValue;
         if (ScanType == Resources.GetString("IDS_ACQEXP_QUAD_MRM_TEXT"))
         {

            for (int i = 0; i < FunctionTable.NumberOfFunctions; i++)
            {
               // parent, daughter, cone, collision and scanSpan are form-level fields, so this
               // load overwrites the values that GetDefaultFromRegistry also sets.
               parent = objMrm.GetData(i, 1);
               daughter = objMrm.GetData(i, 2);
               // Cone and collision are truncated to int for display. For example, a stored 30.7
               // appears as 30.
               cone = (int)objMrm.GetData(i, 4);
               collision = (int)objMrm.GetData(i, 5);
               scanSpan = objMrm.GetData(i, 6);
               ionModeValue = objMrm.GetIonMode(i, 7);
               functionParameterDataGridView.Rows[i].Cells["parentParam"].Value = parent;
               functionParameterDataGridView.Rows[i].Cells["daughterParam"].Value = daughter;
               functionParameterDataGridView.Rows[i].Cells["coneParam"].Value = cone;
               functionParameterDataGridView.Rows[i].Cells["collisionParam"].Value = collision;


               // A stored ion mode that is empty or "None" leaves the grid's ion-mode cell as it
               // was.
               if (!(ionModeValue.Equals(System.DBNull.Value.ToString()) || ionModeValue.Equals("None")))
               {
                  if (count > 0)
                  {
                     // A stored mode not offered by the column is replaced with the first item, so
                     // the cell always holds a listed value. When the column has no items, the
                     // stored text is written unchanged.
                     if (source.Items.Contains(ionModeValue.ToString()) == false)
                     {
                        ionModeValue = source.Items[0].ToString();
                     }
                  }
                  functionParameterDataGridView.Rows[i].Cells["ionModeParam"].Value = ionModeValue;
               }
            }
         }
         else if (ScanType == Resources.GetString("IDS_ACQEXP_QUAD_DAUGHTER_TEXT"))
         {
            for (int i = 0; i < FunctionTable.NumberOfFunctions; i++)
            {
               // Daughter rows load the same columns as MRM rows; span is read into the field but
               // is not shown in the grid.
               parent = objDaughter.GetData(i, 1);
               daughter = objDaughter.GetData(i, 2);
               cone = (int)objDaughter.GetData(i, 4);
               collision = (int)objDaughter.GetData(i, 5);
               ionModeValue = objDaughter.GetIonMode(i, 7);
               scanSpan = objDaughter.GetData(i, 6);

               functionParameterDataGridView.Rows[i].Cells["parentParam"].Value = parent;
               functionParameterDataGridView.Rows[i].Cells["daughterParam"].Value = daughter;
               functionParameterDataGridView.Rows[i].Cells["coneParam"].Value = cone;
               functionParameterDataGridView.Rows[i].Cells["collisionParam"].Value = collision;


               if (!(ionModeValue.Equals(System.DBNull.Value.ToString()) || ionModeValue.Equals("None")))
               {
                  if (count > 0)
                  {
                     if (source.Items.Contains(ionModeValue.ToString()) == false)
                     {
                        ionModeValue = source.Items[0].ToString();
                     }
                  }
                  functionParameterDataGridView.Rows[i].Cells["ionModeParam"].Value = ionModeValue;
               }
            }
         }
         else if (ScanType == Resources.GetString("IDS_ACQEXP_QUAD_SIR_TEXT"))
         {
            for (int i = 0; i < FunctionTable.NumberOfFunctions; i++)
            {
               // SIR rows fill only the mass and cone cells; span is read into the field but is
               // not written to the grid.
               mass = objSir.GetData(i, 3);
               cone = (int)objSir.GetData(i, 4);
               ionModeValue = objSir.GetIonMode(i, 7);
               scanSpan = objSir.GetData(i, 6);

               functionParameterDataGridView.Rows[i].Cells["massParam"].Value = mass;
               functionParameterDataGridView.Rows[i].Cells["coneParam"].Value = cone;


               if (!(ionModeValue.Equals(System.DBNull.Value.ToString()) || ionModeValue.Equals("None")))
               {
                  if (count > 0)
                  {
                     if (source.Items.Contains(ionModeValue.ToString()) == false)
                     {
                        ionModeValue = source.Items[0].ToString();
                     }
                  }
                  functionParameterDataGridView.Rows[i].Cells["ionModeParam"].Value = ionModeValue;
               }
            }
         }
         else if (ScanType == Resources.GetString("IDS_ACQEXP_QUAD_MSSCAN_TEXT"))
         {
            for (int i = 0; i < FunctionTable.NumberOfFunctions; i++)
            {

               // MSScan is the only type that writes span into the grid's scanSpanParam column.
               mass = objMsscan.GetData(i, 3);
               cone = (int)objMsscan.GetData(i, 4);
               scanSpan = objMsscan.GetData(i, 6);
               ionModeValue = objMsscan.GetIonMode(i, 7);

               functionParameterDataGridView.Rows[i].Cells["massParam"].Value = mass;
               functionParameterDataGridView.Rows[i].Cells["coneParam"].Value = cone;
               functionParameterDataGridView.Rows[i].Cells["scanSpanParam"].Value = scanSpan;


               if (!(ionModeValue.Equals(System.DBNull.Value.ToString()) || ionModeValue.Equals("None")))
               {
                  if (count > 0)
                  {
                     if (source.Items.Contains(ionModeValue.ToString()) == false)
                     {
                        ionModeValue = source.Items[0].ToString();
                     }
                  }
                  functionParameterDataGridView.Rows[i].Cells["ionModeParam"].Value = ionModeValue;
               }
            }
         }
         // Check boxes are set again after the values are written, and Refresh repaints the grid
         // with the new contents.
         SetInitialCheckBoxStatus();
         functionParameterDataGridView.Refresh();
      }
      /// <summary>
      /// Reading the xml file
      /// </summary>
      /// <param name="scantype">ScanType</param>
      private bool ReadDataFromXml(string scantype)
      {
         // Fills one scan type's table from the MOTableData.xml configuration file. It returns
         // false if the file is missing or any exception is thrown while reading, and true
         // otherwise. A missing section for the type falls back to registry defaults and still
         // counts as success.
         int row_no = 0;
         bool active = true;
         double parent, daughter, mass, scanSpan;
         int cone, collision;
         string tempIonMode;
         
         try
         {
				// The path is the root directory from MSGlobals joined with a fixed relative path,
				// so the root is expected to end with a separator.
				string path = MSGlobals.GetRootDirectory() + @"IntelliStart\Configuration\MOTableData.xml";
				if (!File.Exists(path))
				{
      				return false;	
				}

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(path);

            XmlNode rootNode = xmlDoc.DocumentElement;
            // The type name is a child element of the document root, such as MRMScan; these
            // literals differ from the resource display texts that ScanType holds.
            if (rootNode[scantype] == null)
            {
               GetDefaultFromRegistry(scantype);
               return true;
            }
            // The Function elements are taken in document order. The loop reads one per function,
            // and each element's "No" attribute, not its position, chooses the row.
            XmlNodeList functionList = rootNode[scantype].SelectNodes("Function");
            switch (scantype)
            {
               case "MRMScan":
               case "DaughterScan":
                  for (int k = 0; k < FunctionTable.NumberOfFunctions; k++)
                  {
                     // If there are fewer Function elements than NumberOfFunctions,
                     // functionList[k] is null; the resulting exception is caught below and the
                     // method returns false.
                     XmlNode functionNode = functionList[k];
                     string activestr = functionNode.Attributes["Active"].InnerText;
                     // Convert.ToBoolean accepts only "True" or "False" in any letter case. Other
                     // text throws, which ends the read with false.
                     active = Convert.ToBoolean(activestr);
                     string rowNumberText = functionNode.Attributes["No"].InnerText;
                     row_no = Convert.ToInt32(rowNumberText);
                     // An inactive row ignores its XML values and takes the registry defaults with
                     // ion mode "None", while still storing its inactive check status.
                     if (active == false)
                     {
                        // The registry values are read as strings. A missing value casts to null,
                        // which Convert turns into 0, while a non-string value fails the cast and
                        // the read returns false.
                        RegistryKey regKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Velrevel\ManualOptimisation\Configuration", false);
                        string parent_reg = (string)regKey.GetValue("Parent");
                        string daughter_reg = (string)regKey.GetValue("Daughter");
                        string cone_reg = (string)regKey.GetValue("Cone");
                        string collision_reg = (string)regKey.GetValue("Collision");
                        string mass_reg = (string)regKey.GetValue("Mass");
                        string scantype_reg = (string)regKey.GetValue("Scan Type");
                        string scanSpan_reg = (string)regKey.GetValue("Span");

                        parent = Convert.ToDouble(parent_reg);
                        daughter = Convert.ToDouble(daughter_reg);
                        cone = Convert.ToInt32(cone_reg);
                        collision = Convert.ToInt32(collision_reg);
                        mass = Convert.ToDouble(mass_reg);
                        scanSpan = Convert.ToDouble(scanSpan_reg);
                        // Inactive rows always get ion mode "None", so LoadFunctionTableData
                        // leaves their ion-mode cells unchanged.
                        tempIonMode = "None";

                        switch (scantype)
                        {
                           case "MRMScan":
                              // The "No" attribute is 1-based, so No="3" fills row index 2.
                              objMrm.SetCheckStatus(row_no - 1, active);
                              objMrm.SetData(row_no - 1, 1, parent);
                              objMrm.SetData(row_no - 1, 2, daughter);
                              objMrm.SetData(row_no - 1, 4, cone);
                              objMrm.SetData(row_no - 1, 5, collision);
                              objMrm.SetData(row_no - 1, 7, tempIonMode);
                              break;
                           case "DaughterScan":
                              objDaughter.SetCheckStatus(row_no - 1, active);
                              objDaughter.SetData(row_no - 1, 1, parent);
                              objDaughter.SetData(row_no - 1, 2, daughter);
                              objDaughter.SetData(row_no - 1, 4, cone);
                              objDaughter.SetData(row_no - 1, 5, collision);
                              objDaughter.SetData(row_no - 1, 7, tempIonMode);
                              break;
                        }
                     }
                     else
                     {
                        // Active rows need Parent, Daughter, Cone, Collision and IonMode child
                        // elements. A missing one gives a null node, and the exception turns the
                        // whole read into false.
                        XmlNode node_parent = functionNode.SelectSingleNode("Parent");
                        string tempXMLParent = node_parent.InnerText;

                        parent = Convert.ToDouble(tempXMLParent);

                        XmlNode node_daughter = functionNode.SelectSingleNode("Daughter");
                        string tempXMLDaughter = node_daughter.InnerText;

                        daughter = Convert.ToDouble(tempXMLDaughter);

                        XmlNode node_cone = functionNode.SelectSingleNode("Cone");
                        string tempXMLcone = node_cone.InnerText;

                        cone = Convert.ToInt32(tempXMLcone);

                        XmlNode node_collison = functionNode.SelectSingleNode("Collision");
                        string tempXMLcollision = node_collison.InnerText;

                        collision = Convert.ToInt32(tempXMLcollision);

                        XmlNode node_ionMode = functionNode.SelectSingleNode("IonMode");
                        tempIonMode = node_ionMode.InnerText;

                        switch (scantype)
                        {
                           case "MRMScan":
                              objMrm.SetCheckStatus(row_no - 1, active);
                              objMrm.SetData(row_no - 1, 1, parent);
                              objMrm.SetData(row_no - 1, 2, daughter);
                              objMrm.SetData(row_no - 1, 4, cone);
                              objMrm.SetData(row_no - 1, 5, collision);
                              objMrm.SetData(row_no - 1, 7, tempIonMode);
                              break;
                           case "DaughterScan":
                              objDaughter.SetCheckStatus(row_no - 1, active);
                              objDaughter.SetData(row_no - 1, 1, parent);
                              objDaughter.SetData(row_no - 1, 2, daughter);
                              objDaughter.SetData(row_no - 1, 4, cone);
                              objDaughter.SetData(row_no - 1, 5, collision);
                              objDaughter.SetData(row_no - 1, 7, tempIonMode);
                              break;
                        }
                     }
                  }
                  break;

               case "MSScan":
               case "SIRScan":
                  // SIR and MSScan read mass, cone, ion mode and span, but only MSScan stores
                  // span, in column 6.
                  for (int k = 0; k < FunctionTable.NumberOfFunctions; k++)
                  {
                     XmlNode functionNode = functionList[k];
                     string activestr = functionNode.Attributes["Active"].InnerText;
                     active = Convert.ToBoolean(activestr);
                     string rowNumberText = functionNode.Attributes["No"].InnerText;
                     row_no = Convert.ToInt32(rowNumberText);

                     if (active == false)
                     {
                        RegistryKey regKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Velrevel\ManualOptimisation\Configuration", false);
                        string parent_reg = (string)regKey.GetValue("Parent");
                        string daughter_reg = (string)regKey.GetValue("Daughter");
                        string cone_reg = (string)regKey.GetValue("Cone");
                        string collision_reg = (string)regKey.GetValue("Collision");
                        string mass_reg = (string)regKey.GetValue("Mass");
                        string scantype_reg = (string)regKey.GetValue("Scan Type");
                        string scanSpan_reg = (string)regKey.GetValue("Span");

                        parent = Convert.ToDouble(parent_reg);
                        daughter = Convert.ToDouble(daughter_reg);
                        cone = Convert.ToInt32(cone_reg);
                        collision = Convert.ToInt32(collision_reg);
                        mass = Convert.ToDouble(mass_reg);
                        scanSpan = Convert.ToDouble(scanSpan_reg);
                        tempIonMode = "None";

                        switch (scantype)
                        {
                           case "MSScan":
                              objMsscan.SetCheckStatus(row_no - 1, active);
                              objMsscan.SetData(row_no - 1, 3, mass);
                              objMsscan.SetData(row_no - 1, 4, cone);
                              objMsscan.SetData(row_no - 1, 7, tempIonMode);
                              // Only the MSScan case stores the registry span for an inactive row.
                              objMsscan.SetData(row_no - 1, 6, scanSpan);
                              break;
                           case "SIRScan":
                              objSir.SetCheckStatus(row_no - 1, active);
                              objSir.SetData(row_no - 1, 3, mass);
                              objSir.SetData(row_no - 1, 4, cone);
                              objSir.SetData(row_no - 1, 7, tempIonMode);
                              break;
                        }
                     }

                     else
                     {
                        XmlNode node_mass = functionNode.SelectSingleNode("Mass");
                        string tempMass = node_mass.InnerText;

                        mass = Convert.ToDouble(tempMass);

                        XmlNode node_cone = functionNode.SelectSingleNode("Cone");
                        string tempXMLcone = node_cone.InnerText;

                        cone = Convert.ToInt32(tempXMLcone);

                        XmlNode node_ionMode = functionNode.SelectSingleNode("IonMode");
                        tempIonMode = node_ionMode.InnerText;

                        XmlNode node_scanSpan = functionNode.SelectSingleNode("Span");
                        string tempScanSpan = node_scanSpan.InnerText;

                        // The XML span goes through Convert.ToInt32, so a value like "10.5" throws
                        // and makes the whole read return false.
                        scanSpan = Convert.ToInt32(tempScanSpan);

                        switch (scantype)
                        {
                           case "MSScan":
                              objMsscan.SetCheckStatus(row_no - 1, active);
                              objMsscan.SetData(row_no - 1, 3, mass);
                              objMsscan.SetData(row_no - 1, 4, cone);
                              objMsscan.SetData(row_no - 1, 7, tempIonMode);
                              objMsscan.SetData(row_no - 1, 6, scanSpan);
                              break;
                           case "SIRScan":
                              objSir.SetCheckStatus(row_no - 1, active);
                              objSir.SetData(row_no - 1, 3, mass);
                              objSir.SetData(row_no - 1, 4, cone);
                              objSir.SetData(row_no - 1, 7, tempIonMode);
                              break;
                        }
                     }
                  }
                  break;
            }
            // Rows already written before an exception stay in the table, because a failure
            // part-way through does not undo earlier SetData calls.
            return true;
         }
         catch
         {
            return false;
         }
      }

      /// <summary>
      /// Gettting the default values from registry.
      /// </summary>
      /// <param name="scantype">Scan Type</param>
      private void GetDefaultFromRegistry(string scantype)
      {
         // Fills every row of the table for the given scan-type name with the same registry
         // defaults, and sets the form fields and the dropdown text from that key. MRM and SIR
         // rows are all enabled, while Daughter and MSScan enable only row 0.
         RegistryKey regKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Velrevel\ManualOptimisation\Configuration", false); 
         string parent_reg = (string)regKey.GetValue("Parent");
         string daughter_reg = (string)regKey.GetValue("Daughter");
         string cone_reg = (string)regKey.GetValue("Cone");
         string collision_reg = (string)regKey.GetValue("Collision");
         string mass_reg = (string)regKey.GetValue("Mass");
         string scantype_reg = (string)regKey.GetValue("Scan Type");
         string scanSpan_reg = (string)regKey.GetValue("Span");

         // These assignments overwrite the shared form-level fields, which LoadFunctionTableData
         // later reuses.
         parent = Convert.ToDouble(parent_reg);
         daughter = Convert.ToDouble(daughter_reg);
         cone = Convert.ToInt32(cone_reg);
         collision = Convert.ToInt32(collision_reg);
         mass = Convert.ToDouble(mass_reg);
         scanSpan = Convert.ToDouble(scanSpan_reg);
         ionMode = "None";
         // The dropdown takes the registry's "Scan Type" text, whatever name was passed in as
         // scantype.
         dataTypeDropdown.Text = scantype_reg;

         for (int i = 0; i < FunctionTable.NumberOfFunctions; i++)
         {
            switch (scantype)
            {
               // An unknown scantype matches no case, so only the fields and the dropdown change.
               case "MRMScan":
                  objMrm.SetCheckStatus(i, true);
                  objMrm.SetData(i, 1, parent);
                  objMrm.SetData(i, 2, daughter);
                  objMrm.SetData(i, 4, cone);
                  objMrm.SetData(i, 5, collision);
                  objMrm.SetData(i, 7, ionMode);
                  break;
               case "DaughterScan":
                  // Only the first Daughter function starts enabled; the others keep the defaults
                  // but are unchecked.
                  if (i == 0)
                  {
                     objDaughter.SetCheckStatus(i, true);
                  }
                  else
                  {
                     objDaughter.SetCheckStatus(i, false);
                  }

                  objDaughter.SetData(i, 1, parent);
                  objDaughter.SetData(i, 2, daughter);
                  objDaughter.SetData(i, 4, cone);
                  objDaughter.SetData(i, 5, collision);
                  objDaughter.SetData(i, 7, ionMode);
                  break;
               case "SIRScan":
                  objSir.SetCheckStatus(i, true);
                  objSir.SetData(i, 3, mass);
                  objSir.SetData(i, 4, cone);
                  objSir.SetData(i, 7, ionMode);
                  break;
               // MSScan is the only type here that also stores the registry span, in column 6.
               case "MSScan":
                  if (i == 0)
                  {
                     objMsscan.SetCheckStatus(i, true);
                  }
                  else
                  {
                     objMsscan.SetCheckStatus(i, false);
                  }

                  objMsscan.SetData(i, 3, mass);
                  objMsscan.SetData(i, 4, cone);
                  objMsscan.SetData(i, 7, ionMode);
                  objMsscan.SetData(i, 6, scanSpan);
                  break;
            }
         }
      }

      /// <summary>
      /// Gettting the default values from registry
      /// </summary>
      /// <param name="regKey">reference to registry key</param>
      private void GetDefaultFromRegistry(RegistryKey regKey)
      {
			// Seeds all four tables at once from a key the caller has opened. The key is not
			// closed here, so the caller still owns it. Unlike the overload that takes a string,
			// every table also gets the span in column 6.
			string parent_reg = (string)regKey.GetValue("Parent");
			string daughter_reg = (string)regKey.GetValue("Daughter");
			string cone_reg = (string)regKey.GetValue("Cone");
			string collision_reg = (string)regKey.GetValue("Collision");
			string mass_reg = (string)regKey.GetValue("Mass");
			string scantype_reg = (string)regKey.GetValue("Scan Type");
			string scanSpan_reg = (string)regKey.GetValue("Span");

			parent = Convert.ToDouble(parent_reg);
			daughter = Convert.ToDouble(daughter_reg);
			cone = Convert.ToInt32(cone_reg);
			collision = Convert.ToInt32(collision_reg);
			mass = Convert.ToDouble(mass_reg);
			scanSpan = Convert.ToDouble(scanSpan_reg);
			ionMode = "None";
			dataTypeDropdown.Text = scantype_reg;

			for (int i = 0; i < FunctionTable.NumberOfFunctions; i++)
			{
				// MRM and SIR rows are all enabled, while Daughter and MSScan enable only row 0,
				// matching the per-type defaults above.
				objMrm.SetCheckStatus(i, true);
				objMrm.SetData(i, 1, parent);
				objMrm.SetData(i, 2, daughter);
				objMrm.SetData(i, 4, cone);
				objMrm.SetData(i, 5, collision);
				objMrm.SetData(i, 7, ionMode);
				objMrm.SetData(i, 6, scanSpan);

				if (i == 0)
				{
					objDaughter.SetCheckStatus(i, true);
				}
				else
				{
					objDaughter.SetCheckStatus(i, false);
				}

				objDaughter.SetData(i, 1, parent);
				objDaughter.SetData(i, 2, daughter);
				objDaughter.SetData(i, 4, cone);
				objDaughter.SetData(i, 5, collision);
				objDaughter.SetData(i, 7, ionMode);
				objDaughter.SetData(i, 6, scanSpan);

				objSir.SetCheckStatus(i, true);
				objSir.SetData(i, 3, mass);
				objSir.SetData(i, 4, cone);
				objSir.SetData(i, 7, ionMode);
				objSir.SetData(i, 6, scanSpan);

				if (i == 0)
				{
					objMsscan.SetCheckStatus(i, true);
				}
				else
				{
					objMsscan.SetCheckStatus(i, false);
				}

				objMsscan.SetData(i, 3, mass);
				objMsscan.SetData(i, 4, cone);
				objMsscan.SetData(i, 7, ionMode);
				objMsscan.SetData(i, 6, scanSpan);
			}
      }
      #endregion
      
	}
	#endregion		
}
