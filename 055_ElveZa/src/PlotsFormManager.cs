/*
 * Manages a single Plots MDI child form for the console navigator. Initialize stores the parent
 * form, toolbar handler and id; RegisterCallbacks binds the navigator node to ShowPlotsForm;
 * ShowPlotsForm creates the form lazily through LoadForms and brings it to the front. Most other
 * IFormManager members return null, false or do nothing.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Resources;

namespace ElveZa
{
	/// <summary>
	/// Summary description for PlotsFormManager.
	/// </summary>
	public class PlotsFormManager : IFormManager
	{
		#region Private/protect Members

		/// <summary>
		/// Created at most once, inside the syncObject lock in LoadForms.
		/// </summary>
		private PlotsForm	plotsForm			= null;
		private bool		useLongName			= false;
		private IParentForm	iParentForm			= null;
		private Object		syncObject			= new Object( );
		private Form		parentForm			= null;
		/// <summary>
		/// Attached to the Plots toolbar's ToolButtonClick when the form is created.
		/// </summary>
		private EventHandler showSystem			= null;
		private EventHandler showPage			= null;
		private string		instrumentId		= "Plots"; // Just a string for display and debugging

		#endregion

		#region Constructor

		/// <summary>
		/// Default constructor
		/// </summary>
		public PlotsFormManager()
		{
		}

		#endregion

		#region IFormManager Implementation

		/// <summary>
		/// Must call this before using instance
		/// </summary>
		public void Initialize( string instId, Form mdiParentForm, EventHandler showSystemHandler, EventHandler showPageHandler  )
		{
			// Must run before LoadForms, because LoadForms casts parentForm to IParentForm and
			// uses it as the MDI parent.
			parentForm = mdiParentForm;
			showSystem = showSystemHandler;			
			showPage   = showPageHandler;
			instrumentId = instId;
		}

		public void RegisterCallbacks( ConsoleTreeView navigatorTree )
		{
			// The callback key is resolved in English so it matches the node Name, which is also
			// set in English.
			using( new EnglishResourceContext( ) )
			{
				navigatorTree.SetCallback( TopFormNodeName, new ConsoleTreeView.TreeViewDelegate( ShowPlotsForm ) );
			}
		}

		/// <summary>
		/// Return treenode for plots navigator
		/// </summary>
		/// <returns>treenode for navigator</returns>
		public TreeNode GetSubSystemNavigatorNode( string configuration )
		{
			// The node's Text uses the current culture, while its Name below stays English.
			TreeNode plotsNode = new TreeNode( TopFormNodeName );

			using( new EnglishResourceContext( ) )
			{
				plotsNode.Name	= TopFormNodeName; // Always in English
			}

			return plotsNode;
		}

		public void LoadForms( )
		{
			// The cast throws InvalidCastException if the parent form does not implement
			// IParentForm.
			iParentForm = (IParentForm)parentForm;

			lock( syncObject )
			{
				// Later calls find the existing form and skip creation, so the toolbar handler is
				// attached only once.
				if( plotsForm == null )
				{
					plotsForm = new PlotsForm( Globals.Remote );
					
					plotsForm.MdiParent	= parentForm;
					plotsForm.Dock		= DockStyle.Fill;
					plotsForm.toolbar.ToolButtonClick += showSystem;
				}
			}
		}

		public string TopFormNodeName
		{
			get
			{
				// The result depends on the active resource culture, which is why callers wrap it
				// in EnglishResourceContext.
				return Resources.GetString( "PlotsName" );
			}
		}

		public bool UseLongName
		{
			set
			{
				useLongName = value;
			}
		}

		public void ShowForm(string formName)
		{
			// Compares against the name in the culture that is active at the time of the call.
			if( formName == TopFormNodeName ) ShowPlotsForm( );				
		}

		public string[] AdditionalForms
		{
			get
			{
				return null;  // none
			}
		}

		public void SetSystemToolBar( ConsoleToolBar toolBar )
		{
		}

		public void SetSystemMenu(Crownwood.DotNetMagic.Menus.MenuControl systemMenu)
		{
		}

		public void UpdateSystemGui()
		{
		}

		public bool XmlToText( string xmlIn, out string textOut )
		{
			// Always reports no conversion, with empty output.
			textOut = "";
			return false;
		}

		public UserControl	ControlPanel
		{
			get
			{
				return null;
			}
		}

		public UserControl	StatusControl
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
		
		public ElveZa.Remote.IInstrumentBase Instrument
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
				return null; // No instrument image for Plots
			}
		}
		public string InstrumentId
		{
			get { return instrumentId; }
		}

		#endregion

		#region Private Methods

		//
		// A short method called to show the Plots form
		//
		private void ShowPlotsForm( )
		{
			Cursor.Current = Cursors.WaitCursor;

			LoadForms( );

			Cursor.Current = Cursors.Default;

			if( plotsForm != null )
			{
				// Painting is frozen around Show and BringToFront, then the window caption is set
				// to the Plots name.
				iParentForm.FreezePainting	= true;
				
				plotsForm.Show( );			
				plotsForm.BringToFront( );
				
				iParentForm.FreezePainting	= false;
				iParentForm.SetFormCaption( TopFormNodeName );
			}
		}

		#endregion

	}
}
