/*
 * Runs an axis calibration in three steps on one dialog: Start asks the instrument to begin, the
 * jog buttons move the needle by the chosen step, and Calibrate asks it to finish and then shows
 * the results. The base class holds the controls, the enabling order and the results polling. Each
 * subclass fills in the four instrument calls and adds its jog buttons from its constructor.
 * Results come back as XML that is compared with the last XML seen, so only a new result is shown.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using ElveZa.Remote;

namespace ElveZa
{
    /// <summary>
    /// What the needle Z-axis and R-axis calibrations share (Maintain > Calibrate): start the calibration, jog the
    /// needle by the step chosen until it stands on the calibration target, then calibrate, which stores the
    /// offsets jogged and gives the results shown (Passed, offsets).
    /// </summary>
    public abstract class CalibrateAxisForm : Form
    {
        protected readonly IRemoteSM iRemoteSM;
        readonly NumericUpDown step = new NumericUpDown();
        readonly Label results = new Label();
        readonly Button start = new Button(), calibrate = new Button();
        readonly Panel jogs = new Panel();
        /// <summary>
        /// This is a Windows Forms timer, so its Tick, and the label update done there, run on the
        /// dialog's thread.
        /// </summary>
        readonly Timer poll = new Timer();
        /// <summary>
        /// lastResults is the XML last seen. It is taken at start so that results left from an
        /// earlier run are not shown as new. polls counts timer ticks since the last Calibrate.
        /// </summary>
        string lastResults;
        int polls;

        protected CalibrateAxisForm(IRemoteSM remote, string name)
        {
            iRemoteSM = remote;
            // name is the prefix of the caption and instruction resource keys; e.g. CalibrateZ
            // reads CalibrateZ_Caption and CalibrateZ_Instructions.
            Text = Resources.GetString(name + "_Caption");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Label instructions = new Label();
            instructions.Text = Resources.GetString(name + "_Instructions");
            instructions.SetBounds(10, 10, 380, 48);
            start.Text = Resources.GetString("Calibrate_Start");
            start.SetBounds(10, 62, 100, 28);
            start.Click += delegate { StartCalibration(); };
            Label stepLabel = new Label();
            stepLabel.Text = Resources.GetString("Calibrate_StepMm");
            stepLabel.SetBounds(125, 67, 110, 20);
            step.DecimalPlaces = 2;
            step.Minimum = 0.01m;
            step.Maximum = 1.0m;
            step.Increment = 0.01m;
            step.Value = 0.1m;
            step.SetBounds(240, 64, 70, 24);
            jogs.SetBounds(10, 96, 380, 36);
            // The jog panel and the calibrate button stay disabled until a start succeeds.
            // Disabling the panel also disables the jog buttons in it.
            jogs.Enabled = false;
            calibrate.Text = Resources.GetString("Calibrate_Calibrate");
            calibrate.SetBounds(10, 138, 100, 28);
            calibrate.Enabled = false;
            calibrate.Click += delegate { Calibrate(); };
            results.SetBounds(10, 174, 380, 40);
            Button close = new Button();
            close.Text = Resources.GetString("Button_Close");
            close.SetBounds(315, 220, 75, 28);
            close.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { instructions, start, stepLabel, step, jogs, calibrate, results, close });
            CancelButton = close;
            ClientSize = new Size(400, 258);
            poll.Interval = 500;
            // Polling stops at the first new result or at the tenth tick, which is 10 x 500 ms = 5
            // s after the calibrate request.
            poll.Tick += delegate { if (ShowResults() || ++polls >= 10) poll.Stop(); };
        }

        /// <summary>
        /// A jog button: moves the axis by the step chosen, times sign.
        /// </summary>
        protected void AddJog(string resourceName, int sign, ServerLibEnum.AxisToJog axis)
        {
            Button b = new Button();
            b.Text = Resources.GetString(resourceName);
            // Buttons line up left to right, 92 px apart, in the order they are added. The fourth
            // sits at 276 and ends at 362, inside the 380 px panel, so four fit.
            b.SetBounds(jogs.Controls.Count * 92, 4, 86, 28);
            // step is read at click time, so a change of step applies to the next jog; e.g. sign
            // -1 and step 0.10 send -0.1 mm.
            b.Click += delegate { Jog(axis, sign * (float)step.Value); };
            jogs.Controls.Add(b);
        }

        protected abstract bool Start();
        protected abstract void SendJog(ServerLibEnum.AxisToJog axis, float mm);
        protected abstract void SendCalibrate();
        protected abstract bool GetResults(out string resultsXml);

        /// <summary>
        /// Starts the calibration; the jogs and the calibrate button work once it has started.
        /// </summary>
        public bool StartCalibration()
        {
            bool started = Start();
            // A failed start leaves jogs and calibrate disabled, which keeps SendJog and
            // SendCalibrate from running before the instrument has started.
            jogs.Enabled = calibrate.Enabled = started;
            results.Text = started ? "" : Resources.GetString("Calibrate_StartFailed");
            string xml;
            // Whatever results the instrument holds now become the baseline. If they cannot be
            // read, the baseline is null and any non-empty XML later counts as new.
            lastResults = GetResults(out xml) ? xml : null;
            return started;
        }

        public void Jog(ServerLibEnum.AxisToJog axis, float mm)
        {
            SendJog(axis, mm);
        }

        /// <summary>
        /// Calibrates and shows the results, when they have come (else they are looked for twice a second for 5 s).
        /// </summary>
        public void Calibrate()
        {
            SendCalibrate();
            // Jogs and calibrate stay off after a calibrate, so a new run needs Start again.
            jogs.Enabled = calibrate.Enabled = false;
            // The first look is immediate, and the timer takes over only when no new result is
            // there yet.
            polls = 0;
            if (!ShowResults())
                poll.Start();
        }

        /// <summary>
        /// The results shown: Passed and the offsets of the results XML.
        /// </summary>
        public string Results
        {
            get { return results.Text; }
        }

        bool ShowResults()
        {
            string xml;
            // A failed read, empty XML and XML equal to the last seen all count as no result yet,
            // so the timer keeps polling.
            if (!GetResults(out xml) || string.IsNullOrEmpty(xml) || xml == lastResults)
                return false;
            lastResults = xml;
            XmlDocument doc = new XmlDocument();
            // With no resolver, LoadXml fetches no external DTD or entity named in the XML.
            doc.XmlResolver = null;
            doc.LoadXml(xml);
            XmlNode root = doc.DocumentElement;
            // The result shows as passed only when a Passed child holds exactly true. A missing
            // element or any other text, True included, shows as failed.
            string text = Resources.GetString(root["Passed"] != null && root["Passed"].InnerText == "true" ? "Diagnostic_Passed" : "Diagnostic_Failed");
            foreach (XmlNode n in root.ChildNodes)
                if (n.Name.EndsWith("Offset"))
                    text += string.Format("  {0} {1} mm", n.Name, n.InnerText);
            results.Text = text;
            return true;
        }
    }

    /// <summary>
    /// Maintain > Calibrate needle Z axis.
    /// </summary>
    public class CalibrateNeedleZAxisForm : CalibrateAxisForm
    {
        public CalibrateNeedleZAxisForm(IRemoteSM remote)
            : base(remote, "CalibrateZ")
        {
            // The sign is set here: Up sends a negative distance and Down a positive one.
            AddJog("Calibrate_Up", -1, ServerLibEnum.AxisToJog.RMT_JOG_Z_AXIS);
            AddJog("Calibrate_Down", 1, ServerLibEnum.AxisToJog.RMT_JOG_Z_AXIS);
        }

        protected override bool Start()
        {
            iRemoteSM.StartZCalibration();
            // Always reports a start, so the Z jogs and calibrate button are enabled after every
            // Start.
            return true;
        }

        protected override void SendJog(ServerLibEnum.AxisToJog axis, float mm)
        {
            // Only the distance is sent; axis is always RMT_JOG_Z_AXIS from this form's buttons.
            iRemoteSM.JogForCalibrateZ(mm);
        }

        protected override void SendCalibrate()
        {
            iRemoteSM.CalibrateZ();
        }

        protected override bool GetResults(out string resultsXml)
        {
            return iRemoteSM.GetCalibrateZResults(out resultsXml);
        }
    }

    /// <summary>
    /// Maintain > Calibrate R axis: the needle is jogged in R and theta.
    /// </summary>
    public class CalibrateRAxisForm : CalibrateAxisForm
    {
        public CalibrateRAxisForm(IRemoteSM remote)
            : base(remote, "CalibrateR")
        {
            AddJog("Calibrate_RIn", -1, ServerLibEnum.AxisToJog.RMT_JOG_R_AXIS);
            AddJog("Calibrate_ROut", 1, ServerLibEnum.AxisToJog.RMT_JOG_R_AXIS);
            AddJog("Calibrate_ThetaCcw", -1, ServerLibEnum.AxisToJog.RMT_JOG_T_AXIS);
            AddJog("Calibrate_ThetaCw", 1, ServerLibEnum.AxisToJog.RMT_JOG_T_AXIS);
        }

        protected override bool Start()
        {
            // The instrument's answer decides whether the R and theta jogs are enabled.
            return iRemoteSM.StartRCalibration();
        }

        protected override void SendJog(ServerLibEnum.AxisToJog axis, float mm)
        {
            // The axis is passed on because this form jogs two axes: R in or out, and theta
            // counterclockwise or clockwise.
            iRemoteSM.JogForCalibrateR(axis, mm);
        }

        protected override void SendCalibrate()
        {
            iRemoteSM.CalibrateR();
        }

        protected override bool GetResults(out string resultsXml)
        {
            return iRemoteSM.GetCalibrateRResults(out resultsXml);
        }
    }
}
