/*
 * Supplies the instrument's top, schematic and rotary mechanism forms, its navigator name, image,
 * extra form identifiers, control panel and maintenance diagnostics. It uses state inherited from
 * CoreSMFormManager, such as iRemoterFTN, parentForm and syncObject. Diagnostic requests fetch the
 * report text from the remote object, build an rFTNDiagnosticData with the instrument's
 * configuration flags and parse it; DetailXml turns that result into XML.
 */
using System;
using System.Windows.Forms;
using ElveZa.Remote;

namespace ElveZa
{
    public class rFTNFormManager : CoreSMFormManager, IMaintenanceReport
    {
        /// <summary>
        /// Runs under syncObject and creates each form only while its field is null, so repeated
        /// calls reuse existing forms. The top form is created first because the schematic and
        /// rotary forms receive it, cast to rFTNTopForm, in their constructors. All three forms
        /// fill the MDI parent and send toolbar clicks to showSystem.
        /// </summary>
        public override void LoadForms()
        {
            iParentForm = (IParentForm)parentForm;
            lock (syncObject)
            {
                if (sampleManagerTopForm == null)
                {
                    rFTNTopForm nForm = new rFTNTopForm(iRemoterFTN);
                    sampleManagerTopForm = nForm;
                    nForm.MdiParent = parentForm;
                    nForm.Dock = DockStyle.Fill;
                    nForm.toolbar.ToolButtonClick += showSystem;
                    nForm.InitializeConsoleForm();
                }

                if (interactiveDisplayForm == null)
                {
                    rFTNSchematicForm nForm = new rFTNSchematicForm(((rFTNTopForm)sampleManagerTopForm), iRemoterFTN);
                    interactiveDisplayForm = nForm;
                    nForm.MdiParent = parentForm;
                    nForm.Dock = DockStyle.Fill;
                    nForm.toolbar.ToolButtonClick += showSystem;
                    // Create click events for the indicators displayed on the Main Display
                    nForm.pumpPictureBox.Click += showPage;
                }

                if (rotaryMechanismForm == null)
                {
                    rFTNRotaryMechanismForm nForm = new rFTNRotaryMechanismForm((rFTNTopForm)sampleManagerTopForm, iRemoterFTN);
                    rotaryMechanismForm = nForm;
                    nForm.MdiParent = parentForm;
                    nForm.Dock = DockStyle.Fill;
                    nForm.toolbar.ToolButtonClick += showSystem;
                }
            }
        }

        public override string TopFormNodeName
        {
            get
            {
                if (useLongName)
                    return String.Format(Resources.GetString("Navigator_InstrumentLongName"), serialNumber);
                else
                    return Resources.GetString("InstrumentName");
            }
        }
        
        public override InstrumentImage Image
        {
            get
            {
                // The image is created on first access and the same instance is returned
                // afterwards.
                if(instrumentImage == null)
                    instrumentImage = new rFTNInstrumentImage(iRemoterFTN.Name);
                return instrumentImage;
            }
        }

        public override string[] AdditionalForms
        {
            get
            {
                // An elevator adds the sample organizer form, and any column module other than
                // none adds the column form; the four cases range from no forms to both.
                if (iRemoterFTN.HasElevator)
                {
                    if (iRemoterFTN.ColumnModuleType == ServerLibEnum.ColumnModuleType.IND_CM_NONE)
                        return new string[] { "ACQ-rSAMPLEORGANIZERFTN" };
                    else
                        return new string[] { "ACQ-rCOLUMNFTN", "ACQ-rSAMPLEORGANIZERFTN" };
                }
                else
                {
                    if (iRemoterFTN.ColumnModuleType == ServerLibEnum.ColumnModuleType.IND_CM_NONE)
                        return new string[] { };
                    else
                        return new string[] { "ACQ-rCOLUMNFTN" };
                }
            }
        }

        public override UserControl ControlPanel
        {
            get
            {
                // A new panel is built and connected to the server on every get; nothing is
                // cached.
                rFTNControlPanel panel = new rFTNControlPanel(instrumentId);
                panel.UseLongName = useLongName;
                panel.RoundedCorners = true;
                panel.ConnectToServer(ConsoleArguments);
                return panel;
            }
        }

        public string DetailXml
        {
            get
            {
                string text = null;
                // Each access fetches and parses the diagnostics again, and gives null when none
                // are available.
                rFTNDiagnosticData data = DiagnosticData as rFTNDiagnosticData;
                if (data != null)
                    return text = data.GetXml();
                return text;
            }
        }

        public object DiagnosticData
        {
            get
            {
                rFTNDiagnosticData data = null;
                string cellInfoStr = String.Empty;
                // Gives null when the call fails or returns empty text. Parse's result is not
                // checked, so a report that fails partway still returns an object holding the
                // values read before the failure.
                if (iRemoterFTN.GetDiagnosticData(out cellInfoStr) && !String.IsNullOrEmpty(cellInfoStr))
                {
                    data = new rFTNDiagnosticData(iRemoterFTN);
                    data.Parse(cellInfoStr);
                }
                else
                    data = null;

                return data;
            }
        }
    }
}
