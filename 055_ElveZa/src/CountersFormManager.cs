/*
 * Supplies one maintenance counters MDI child form to the host console through IFormManager, along
 * with the navigator tree node that opens it. Initialize must run first so the parent form and
 * toolbar handler are stored. ShowCountersForm then builds the form lazily through LoadForms and
 * shows it with painting frozen on the parent. Most other interface members return null or do
 * nothing.
 */
using System;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Docking;
using Crownwood.DotNetMagic.Common;
using ElveZa.Remote;

namespace ElveZa
{
	public class CountersFormManager : IFormManager
	{
		/// <summary>
		/// Created once by LoadForms and reused by every later show.
		/// </summary>
		private CountersForm countersForm = null;
		bool useLongName = false;

		private IParentForm iParentForm = null;
		object syncObject = new object();

		System.Windows.Forms.Form parentForm=null;
		EventHandler showSystem = null;
		EventHandler showPage = null;
		string instrumentId = "Counters";

		// Construction
		///<summary>
		/// Constructor method
		/// </summary>
		public CountersFormManager ()
		{}
		/// <summary>
		/// Initialize instance property
		/// </summary>
		/// <param name="instId">Identifier of the instrument</param>
		/// <param name="mdiParentForm">Instance of the parent form class for the forms</param>
		/// <param name="showSystemHandler">Body of the object link callback function</param>
		/// <param name="showPageHandler">Body of the object link callback function</param>
		public void Initialize(string instId,  Form mdiParentForm, System.EventHandler showSystemHandler, System.EventHandler showPageHandler)
		{
			// LoadForms casts this form to IParentForm, so the form passed here must implement
			// that interface.
			parentForm = mdiParentForm;
			showSystem = showSystemHandler;
			showPage = showPageHandler;
			this.instrumentId = instId;
		}

		public void RegisterCallbacks(ConsoleTreeView navigatorTree)
		{
			using (new EnglishResourceContext())
			{
				// The callback key and the node Name are both resolved under the English resource
				// context, so they match whatever the display language is.
				navigatorTree.SetCallback(TopFormNodeName, new ConsoleTreeView.TreeViewDelegate(ShowCountersForm));
			}
		}
		public TreeNode GetSubSystemNavigatorNode(string configuration)
		{
			// The node text is resolved outside the English context, so it follows the current
			// language while the Name stays fixed.
			TreeNode counterNode = new TreeNode(TopFormNodeName);
			using (new EnglishResourceContext())
			{
				counterNode.Name = TopFormNodeName;
			}
			return counterNode;
		}
		/// <summary>
		/// Create the counters form if it does not exist yet
		/// </summary>
		public void LoadForms()
		{
			// If Initialize was never called, this cast yields null and ShowCountersForm fails
			// when it sets FreezePainting.
			iParentForm = (IParentForm) parentForm;
			// The lock keeps two callers from each creating a form.
			lock (syncObject)
			{
				if (countersForm == null)
				{
					countersForm = new CountersForm(parentForm);
					countersForm.MdiParent = this.parentForm;
					countersForm.Dock = System.Windows.Forms.DockStyle.Fill;
					// Toolbar clicks on the counters form go to the system handler given to
					// Initialize.
					countersForm.toolbar.ToolButtonClick+= showSystem;
				}
			}
		}
		public String TopFormNodeName
		{
			get
			{
				return Resources.GetString("MaintainenceCountersName");
			}
		}

		public Boolean UseLongName
		{
			set 
			{
				useLongName = value;
			}
		}

		/// <summary>
		/// Show requested form.
		/// </summary>
		/// <param name="formName">Form name.</param>
		public void ShowForm(string formName)
		{
			// Matches the name in the current language, not the English Name given to the node.
			if(formName == TopFormNodeName)
				ShowCountersForm();
		}

		public string[] AdditionalForms
		{
			get
			{
				return null;
			}
		}

		public void SetSystemToolBar(ConsoleToolBar toolBar)
		{
		}

		public void SetSystemMenu(Crownwood.DotNetMagic.Menus.MenuControl systemMenu)
		{
		}

		public void UpdateSystemGui()
		{
			return;
		}

		/// <summary>
		/// Reports that no conversion was made, with empty text.
		/// </summary>
		public bool XmlToText(string xmlIn, out string textOut)
		{
			textOut = "";
			return false;
		}
		public System.Windows.Forms.UserControl ControlPanel
		{
			get
			{
				return null;
			}
		}

		public UserControl StatusControl
		{
			get
			{
				return null;
			}
		}
		public ICounterControl[] CounterControls
		{
			get
			{
				return null;
			}
		}
		public IInstrumentBase Instrument
		{
			get
			{
				return null;
			}
		}
		public InstrumentImage Image
		{
			get
			{
				return null;
			}
		}
		public string InstrumentId
		{
			get
			{
				return instrumentId;
			}
		}
		// Private Methods
		private void ShowCountersForm()
		{
			Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

			LoadForms();

			Cursor.Current = System.Windows.Forms.Cursors.Default;

			if(countersForm != null)
			{
				// Painting stays frozen on the parent while the child is shown and raised; then
				// the caption is set to the counters name.
				iParentForm.FreezePainting = true;
				this.countersForm.Show();
				this.countersForm.BringToFront();
				iParentForm.FreezePainting = false;
				iParentForm.SetFormCaption(TopFormNodeName);
			}
		}

	} // end of CountersFormManager
}
