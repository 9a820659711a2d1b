using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

namespace ElveZa.CompactUtilities
{
	/// <summary>
	/// A control sized for the compact device's quarter-VGA screen. Setting Focused gives the input focus to the
	/// control first in the page's entry order (ControlTabIndex 0,0), else to the control itself.
	/// </summary>
	public class BaseQVGAAcquityControl : UserControl
	{
		public BaseQVGAAcquityControl()
		{
			Size = new Size(320, 214);
		}

		[Browsable(false)]
		public new bool Focused
		{
			get { return ContainsFocus; }
			set
			{
				if (!value)
					return;
				Control first = FirstInEntryOrder(this);
				if (first != null)
					first.Focus();
				else
					Focus();
			}
		}

		static Control FirstInEntryOrder(Control parent)
		{
			foreach (Control c in parent.Controls)
			{
				ControllerLabel label = c as ControllerLabel;
				if (label != null && label.Visible && (label is ControllerWritableLabel || label is ControllerSelectorLabel) && label.ControlTabIndex == Point.Empty)
					return label;
				Control inner = FirstInEntryOrder(c);
				if (inner != null)
					return inner;
			}
			return null;
		}
	}

	/// <summary>
	/// A page of the compact screen. In parameter entry (Editing) its writable and selector labels take the user's
	/// entries, unless the instrument is offline or held by another client (Exclusive).
	/// </summary>
	public class BasePageControl : BaseQVGAAcquityControl
	{
		bool editing, offline, exclusive;

		public event EventHandler EditingChanged;

		[Browsable(false)]
		public bool Editing
		{
			get { return editing; }
			set
			{
				bool changed = editing != value;
				editing = value;
				ApplyEditable(this);
				if (changed && EditingChanged != null)
					EditingChanged(this, EventArgs.Empty);
			}
		}

		[Browsable(false)]
		public bool Offline
		{
			get { return offline; }
			set
			{
				offline = value;
				ApplyEditable(this);
			}
		}

		[Browsable(false)]
		public bool Exclusive
		{
			get { return exclusive; }
			set
			{
				exclusive = value;
				ApplyEditable(this);
			}
		}

		void ApplyEditable(Control parent)
		{
			foreach (Control c in parent.Controls)
			{
				if (c is ControllerWritableLabel || c is ControllerSelectorLabel)
					((ControllerLabel)c).Editable = editing && !offline && !exclusive;
				ApplyEditable(c);
			}
		}
	}

	/// <summary>
	/// What a page is: its name at the web service (the page control's Name, e.g. CMControl) and its instrument's
	/// type (the service's page name, e.g. ACQ-CM), which is also its short display name.
	/// </summary>
	public class PageIdentity
	{
		readonly Control page;

		public PageIdentity(Control page)
		{
			this.page = page;
		}

		public string LCCMainControlName
		{
			get { return page.Name; }
		}

		public string InstrumentType
		{
			get { return InstrumentPageInterface.TheInstrumentType; }
		}

		public string LCCDisplayShortName
		{
			get { return InstrumentPageInterface.TheInstrumentType; }
		}
	}

	/// <summary>
	/// A page that follows its instrument. Once its window exists it polls, on a thread of its own, every
	/// UpdateInterval ms: the page's defaults until InitializeDefaults succeeds, then the status
	/// (instrumentSpecificUpdate), which UpdateControls shows on the page's thread. A failed status call means offline.
	/// The status is the web back end's page document: GeneralStatus (Offline, Exclusive, LampOn) and
	/// ControlsState/control/property (Text, Selection, Visible, Error); the defaults are
	/// Page/ControlsDefaults/control/property (Minimum, Maximum, ...).
	/// </summary>
	public class UpdatingPageControl : BasePageControl
	{
		public delegate void UpdateUserControlsDelegate(string xml);

		Thread poller;
		volatile bool stopped;
		bool initialized;
		bool defaultsRead;
		readonly PageIdentity identity;

		public UpdatingPageControl()
		{
			identity = new PageIdentity(this);
			UpdateInterval = 1000;
		}

		/// <summary>
		/// The system the compact device controls (shared by its pages).
		/// </summary>
		public static string SystemName
		{
			get { return InstrumentPageInterface.TheSystemName; }
		}

		[Browsable(false)]
		public PageIdentity Identity
		{
			get { return identity; }
		}

		[DefaultValue(1000)]
		public int UpdateInterval { get; set; }

		/// <summary>
		/// Called by a page once its controls are built: it then polls its instrument while it has a window.
		/// </summary>
		protected void Initialize()
		{
			initialized = true;
			if (IsHandleCreated)
				StartPolling();
		}

		/// <summary>
		/// Reads the page's defaults from the instrument; true once they are in.
		/// </summary>
		public virtual bool InitializeDefaults()
		{
			return true;
		}

		/// <summary>
		/// Gets the page's status from the instrument into xn (left as it is when there is none).
		/// </summary>
		public virtual void instrumentSpecificUpdate(ref XmlNode xn)
		{
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			if (initialized)
				StartPolling();
		}

		void StartPolling()
		{
			if (poller != null)
				return;
			stopped = false;
			poller = new Thread(Poll);
			poller.IsBackground = true;
			poller.Name = GetType().Name + " status";
			poller.Start();
		}

		void Poll()
		{
			while (!stopped)
			{
				try
				{
					if (!defaultsRead)
						defaultsRead = InitializeDefaults();
					XmlNode xn = null;
					bool failed = false;
					try
					{
						instrumentSpecificUpdate(ref xn);
					}
					catch
					{
						failed = true;
					}
					// A page that gives no status and no error keeps its state (it shows its status itself, or has none).
					if (!stopped && IsHandleCreated && (xn != null || failed))
						BeginInvoke(new Action<object>(ShowStatus), xn);
				}
				catch
				{
					// The page went away while the poll was under way.
				}
				Thread.Sleep(UpdateInterval);
			}
		}

		void ShowStatus(object status)
		{
			if (status == null)
				Offline = true;
			else
				UpdateControls(status);
		}

		/// <summary>
		/// Shows a status document on the page.
		/// </summary>
		public virtual void UpdateControls(object statusXMLNode)
		{
			XmlNode node = statusXMLNode as XmlNode;
			if (node is XmlDocument)
				node = ((XmlDocument)node).DocumentElement;
			// The page may sit inside an outer element (DocumentElement.FirstChild is then the page).
			if (node != null && node["ControlsState"] == null && node.FirstChild is XmlElement)
				node = node.FirstChild;
			if (node == null)
				return;
			XmlElement general = node["GeneralStatus"];
			if (general != null)
			{
				if (general["Offline"] != null)
					Offline = IsTrue(general["Offline"].InnerText);
				if (general["Exclusive"] != null)
					Exclusive = IsTrue(general["Exclusive"].InnerText);
				if (general["LampOn"] != null && this is ILamp)
					((ILamp)this).LampOn = IsTrue(general["LampOn"].InnerText);
			}
			XmlElement state = node["ControlsState"];
			if (state == null)
				return;
			foreach (XmlNode control in state.ChildNodes)
			{
				Control c = FindControl(control.Name);
				if (c == null)
					continue;
				foreach (XmlNode property in control.ChildNodes)
					if (property is XmlElement && (property.InnerText != "" || property.Name == "Text"))
						SetStatus(c, property.Name, property.InnerText);
			}
		}

		static void SetStatus(Control c, string property, string value)
		{
			if (property == "Visible")
				c.Visible = IsTrue(value);
			else if (c is ControllerLabel)
				((ControllerLabel)c).SetStatus(property, value);
			else if (c is LEDStatusControl && property == "Selection")
				((LEDStatusControl)c).SetSelection(value);
			else if (property == "Text")
				c.Text = value;
		}

		/// <summary>
		/// Sets the page's defaults (Page/ControlsDefaults/control/property, values in invariant form); an empty
		/// document has none.
		/// </summary>
		public void UpdateUserControls(string xml)
		{
			if (string.IsNullOrEmpty(xml))
				return;
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			doc.LoadXml(xml);
			foreach (XmlElement defaults in doc.SelectNodes("//ControlsDefaults"))
			{
				foreach (XmlNode control in defaults.ChildNodes)
				{
					Control c = FindControl(control.Name);
					if (c == null)
						continue;
					foreach (XmlNode property in control.ChildNodes)
					{
						PropertyDescriptor pd = TypeDescriptor.GetProperties(c)[property.Name];
						if (pd != null && !pd.IsReadOnly)
							pd.SetValue(c, pd.Converter.ConvertFromInvariantString(property.InnerText));
					}
				}
			}
		}

		Control FindControl(string name)
		{
			Control[] found = Controls.Find(name, true);
			return found.Length > 0 ? found[0] : null;
		}

		static bool IsTrue(string text)
		{
			return string.Equals(text, "true", StringComparison.OrdinalIgnoreCase);
		}

		protected override void Dispose(bool disposing)
		{
			stopped = true;
			base.Dispose(disposing);
		}
	}

	/// <summary>
	/// A page of a setup wizard (start-up settings): it edits its part of the settings document (SettingXml) and
	/// is told when the wizard shows it (OnPageActivated).
	/// </summary>
	public class WizardPageControl : UpdatingPageControl
	{
		XmlNode settingXml;

		public event EventHandler PageActivated;

		[Browsable(false)]
		public virtual XmlNode SettingXml
		{
			get { return settingXml; }
			set { settingXml = value; }
		}

		[Browsable(false)]
		public string InstrumentType
		{
			get { return Identity.InstrumentType; }
		}

		[Browsable(false)]
		public string LCCDisplayShortName
		{
			get { return Identity.LCCDisplayShortName; }
		}

		protected virtual void OnPageActivated(EventArgs e)
		{
			if (PageActivated != null)
				PageActivated(this, e);
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			if (Visible && IsHandleCreated)
				OnPageActivated(e);
		}
	}

	/// <summary>
	/// A column manager's part of a system page: one row of settings for the instrument InstrumentID, applied by the
	/// system page (ApplyChanges) and read back as Value.
	/// </summary>
	public abstract class AColumnManagerComponent : UpdatingPageControl
	{
		[Browsable(false)]
		public string InstrumentID { get; set; }

		public abstract bool IsOffline { get; }

		public abstract bool IsExclusive { get; }

		public abstract ControlCollection SubControls { get; }

		[Browsable(false)]
		public abstract string Value { get; set; }

		public abstract void ApplyChanges(bool acknowledge);
	}
}
