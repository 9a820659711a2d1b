// Stand-in for the instrument method editor ActiveX control's Ax wrapper (AxInstrumentEditorControlEditMgr1).
// The control holds one instrument method (XML text) and lets the user edit it; it tells whether the method
// was changed since it was last given, created or read. Only the members the Samples plug-in calls.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace AxInstrumentEditorControlEDITMGR1Lib
{
    public class AxInstrumentEditorControlEditMgr1 : UserControl, ISupportInitialize
    {
        /// <summary>The method a new method starts from: the run time every instrument section shares.</summary>
        public const string NewMethodXml = "<Method><RunTime>1.00</RunTime></Method>";

        private readonly TextBox editor = new TextBox();
        private string options = string.Empty;
        private bool modified;
        private bool loading;
        private AxHost.State ocxState;

        public AxInstrumentEditorControlEditMgr1()
        {
            editor.Multiline = true;
            editor.ScrollBars = ScrollBars.Both;
            editor.WordWrap = false;
            editor.AcceptsReturn = true;
            editor.AcceptsTab = true;
            editor.Font = new Font(FontFamily.GenericMonospace, 9f);
            editor.Dock = DockStyle.Fill;
            editor.TextChanged += delegate { if (!loading) modified = true; };
            Controls.Add(editor);
        }

        /// <summary>The persisted state of the control (kept as given).</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AxHost.State OcxState
        {
            get { return ocxState; }
            set { ocxState = value; }
        }

        /// <summary>Takes the editor options (an Options XML document); false when they are not XML.</summary>
        public virtual bool Initialize(string options)
        {
            try
            {
                new XmlDocument { XmlResolver = null }.LoadXml(options);
                this.options = options;
                return true;
            }
            catch (XmlException)
            {
                return false;
            }
        }

        /// <summary>The options Initialize took.</summary>
        public string Options
        {
            get { return options; }
        }

        /// <summary>Starts a new, unchanged method.</summary>
        public virtual void NewMethod()
        {
            ShowMethod(NewMethodXml);
        }

        /// <summary>Shows the method given, or the one held (a new one when none is) when given null.</summary>
        public virtual bool Show(string method)
        {
            if (method != null)
                ShowMethod(method);
            else if (editor.Text.Length == 0)
                NewMethod();
            Visible = true;
            return true;
        }

        /// <summary>
        /// The method being edited; setting it shows it, unchanged. Taking it (to save, print or set it up)
        /// takes the changes with it: the method counts as unchanged again.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string Method
        {
            get
            {
                modified = false;
                return editor.Text.Trim();
            }
            set { ShowMethod(value); }
        }

        /// <summary>True once the user changed the method since it was last set, created, shown or taken.</summary>
        [Browsable(false)]
        public virtual bool Modified
        {
            get { return modified; }
        }

        private void ShowMethod(string method)
        {
            loading = true;
            try
            {
                editor.Text = (method ?? string.Empty).Trim().Replace("\r\n", "\n").Replace("\n", Environment.NewLine);
            }
            finally
            {
                loading = false;
            }
            modified = false;
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }
}
