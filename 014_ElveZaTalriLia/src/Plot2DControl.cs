/*
 * Hosts a Windows Forms plot of GrCurve objects held in a PlotDrawable2D, whose layout and styling
 * come from an XML draw definition that the XMLDrawDef2D setter parses and applies. Every paint
 * goes through OnPaint, which first settles the overlay mode from the curve count, then lets the
 * drawable lay out and draw, and then places and sets the four scrollbars from rectangles the
 * drawable has just computed. Mouse handlers turn client pixels into page points and, in STACK
 * mode, snap them into a curve's viewport. Those points drive three nested helpers: edge panning,
 * a rubber-band zoom box that rewrites curve axes on mouse up, and a timer-driven hover label.
 * Live data arrives through AppendData, which waits for any paint in progress, appends under a
 * lock, and invalidates only the touched area unless the Y limits moved. The zoom stack, scrollbar
 * values, draw definition and selected curve can be saved to and reloaded from isolated storage
 * under file names built from PlotId and SessionId.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.IO.IsolatedStorage;
using System.Security.Permissions;

namespace ElveZa.TalriLia
{
  /// <summary>
  /// The COM attributes expose IPlot2DControlCOMEvents as the event source and suppress an
  /// automatic class interface, so COM clients reach the control only through
  /// IPlotControlCOMIncoming and that event interface. The field viewport, the zoomBox reference
  /// and the overlayType text inside the parsed draw definition are read by the paint, mouse and
  /// data handlers alike, so changing how one of them is set changes hit testing, panning, zooming
  /// and painting together.
  /// </summary>
  [ClassInterface(ClassInterfaceType.None),
   ComSourceInterfaces(typeof(IPlot2DControlCOMEvents))]
  public class Plot2DControl : System.Windows.Forms.UserControl, IPlotControlCOMIncoming
  {
    /// <summary>
    /// Set to true by OnPaint for the length of one paint and cleared at its end. A second OnPaint
    /// that enters while it is set returns without drawing, and AppendData polls it every 100 ms
    /// before it appends.
    /// </summary>
    public bool             bBusyDrawing;      //used for thread sync issues when appendData
    /// <summary>
    /// Last mouse position in page coordinates, stored by OnMouseMove after it has been clamped
    /// into the current viewport.
    /// </summary>
    public System.Drawing.Point              mousePos;
    private System.Windows.Forms.Label       tooltipLabel;
    /// <summary>
    /// When true, presses skip panning and the pick checks in OnMouseDown, CheckButtonDown forces
    /// grobPicked back to false, AppendData always redraws the whole plot, and the Properties menu
    /// opens the built-in dialog instead of raising OnPropertiesClick.
    /// </summary>
    public bool              inWindowForm;


    /// <summary>
    /// leftsb and bottomsb/topsb move the view, while rightsb pages through a stack of curves.
    /// CreateScrollbars gives all four a 0..1000 range, and each paint places them from rectangles
    /// the drawable computes.
    /// </summary>
    protected System.Windows.Forms.VScrollBar        leftsb;
    protected System.Windows.Forms.HScrollBar        bottomsb;
    protected System.Windows.Forms.VScrollBar        rightsb;
    protected System.Windows.Forms.HScrollBar        topsb;

    
    /// <summary>
    /// One-shot flag read by DrawVerticalBars. When it is set, the next paint keeps leftsb at its
    /// current Value instead of recomputing it, and the flag is then cleared.
    /// </summary>
    public bool              inScroll;                       

    public PlotDrawable2D    plotDrawable2D;

    /// <summary>
    /// Plot area in page coordinates, used for hit tests and clamping. In STACK mode SetViewport,
    /// FindViewPoint and CheckButtonDown replace it with the viewport of the curve under the mouse.
    /// SetViewport and FindViewPoint leave it alone while a zoom box is open, and ZoomBox keeps its
    /// own copy taken at mouse down.
    /// </summary>
    public System.Drawing.Rectangle           viewport;        

    private System.Windows.Forms.ContextMenu cm;
    /// <summary>
    /// Five top-level entries built in the constructor. cm wraps this array, and BuildContextMenu
    /// adds it again on each right press.
    /// </summary>
    public System.Windows.Forms.MenuItem[]   menuItemsPlot2DControl;
    /// <summary>
    /// When true, OnMouseDown ignores right-button presses completely, so no menu is ever attached.
    /// </summary>
    public bool              disableRightClickMenu;

    /// <summary>
    /// Non-null only from a left press that starts a zoom until the next mouse up or Escape.
    /// FindGrob, SetViewport, FindViewPoint and PanPlot.SetCursor all behave differently while it
    /// is set.
    /// </summary>
    protected ZoomBox        zoomBox;
    protected PanPlot        panPlot;
    /// <summary>
    /// Created last in the constructor. RedrawPlot checks it for null, but the mouse handlers use
    /// it directly.
    /// </summary>
    protected ToolTip        toolTip;

    protected System.Windows.Forms.ToolBar plotToolBar;

    protected string         plotImagePath;
  
    /// <summary>
    /// Scroll step sizes. DrawVerticalBars and DrawHorizontalBars reset them to 100 and 10 on every
    /// paint before CalcScrollParams sees them.
    /// </summary>
    protected int            vPageInc;
    protected int            vLineInc;
    protected int            hPageInc;
    protected int            hLineInc;

    /// <summary>
    /// Y limits that AppendData last saw while the plot was unzoomed. A change sets YMinMaxChanged,
    /// which triggers one FullView rescale and is then cleared.
    /// </summary>
    private float            YMin = 0;
    private float            YMax = 0;
    private bool             YMinMaxChanged = false;

    /// <summary>
    /// PlotId and SessionId together make up the isolated-storage file names. Two plots that share
    /// both values therefore read and write the same saved settings.
    /// </summary>
    private string           plotId;
    private string           sessionId;
    private string           propPage;

    private string           initialXml;

    /// <summary>
    /// Counts qualifying mouse moves in ToolTip.OnMouseMove. The hover timer restarts only when
    /// this count passes 5.
    /// </summary>
    public int               hoverCount;

    /// <summary>
    /// Invalidate() without children does not repaint the tooltip label, which is a child control.
    /// While the label is shown, it is therefore invalidated on its own.
    /// </summary>
    protected void RedrawPlot()
    {
      this.Invalidate();

      if ((toolTip != null) && (toolTip.IsActive))
      {
        tooltipLabel.Invalidate();
      }
    }
    /// <summary>
    /// Serializable holder for the four scrollbar Values. XmlSerializer writes and reads it in the
    /// isolated-storage methods, and it serializes only public fields like these.
    /// </summary>
    public class ScrollBarPositions
    {
      public int leftsbPos;
      public int bottomsbPos;
      public int rightsbPos;
      public int topsbPos;
    }

    public bool InWindowForm
    {
      get
      {
        return inWindowForm;
      }
      set
      {
        inWindowForm = value;
      }
    }

    /// <summary>
    /// True after a hover label has been shown and until a mouse move clears it. AppendData checks
    /// it so that it does not rescale the plot under a visible label.
    /// </summary>
    public bool TooltipIsVisible
    {
      get
      {
        return (toolTip != null) && (toolTip.HoverShown == true);
      }
    }

    /// <summary>
    /// The base plot always reports false and ignores any set. As a result, OnHovering never
    /// returns early here, and the clicks that assign false change nothing until a derived plot
    /// overrides both accessors.
    /// </summary>
    public virtual bool EnableUpdates
    {
      get
      {
        return false;
      }
      set
      {
      }
    }

    

    public string PlotImagePath
    {
      get
      {
        return plotImagePath;
      }
      set
      {
        plotImagePath = value;
        InitializePlotToolBar();
      }
    }

    public string PlotId
    {
      get
      {
        return plotId;
      }
      set
      {
        plotId = value;
      }
    }

    public string SessionId
    {
      get
      {
        return sessionId;
      }
      set
      {
        sessionId = value;
      }
    }

    public string PropPage
    {
      get
      {
        return propPage;
      }
      set
      {
        propPage = value;
      }
    }

    public string InitialXml
    {
      get
      {
        return initialXml;
      }
      set
      {
        initialXml = value;
      }
    }

    /// <summary>
    /// XML Schema text for the draw-definition elements. ShowWindowsProperties passes it to
    /// PropertiesDialog together with the current definition text.
    /// </summary>
    string xmlDrawDef2DSchema;

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual string XMLDrawDef2DSchema
    {
      get
      {
        return xmlDrawDef2DSchema;
      }
      set
      {
        // The new value is stored only when the current field is not the empty string. A null
        // field, which is the state before InitializeDrawDef, passes this test.
        if (xmlDrawDef2DSchema != "")
        {
          xmlDrawDef2DSchema = value;
        }
      }
    }

    
    /// <summary>
    /// The overlayType that the draw definition was loaded with. OnPaint rewrites overlayType in
    /// the parsed node from the curve count, and uses this copy to restore STACK or YES_OVERLAY
    /// once there are again two or more curves.
    /// </summary>
    string originalOverlayType = "NO_OVERLAY";
    string xmlDrawDef2D;
    bool storeDrawDefInIso;

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual string XMLDrawDef2D
    {
      get
      {
        return xmlDrawDef2D;
      }
      set
      {
        // The raw text is kept even when it is null. Only non-null text is parsed and applied to
        // the drawable.
        xmlDrawDef2D = value;

        if (xmlDrawDef2D != null)
        {
          XmlDocument xmlDoc = new XmlDocument();
          // A null XmlResolver stops the parser from fetching any external DTD or entity that the
          // text refers to.
          xmlDoc.XmlResolver = null;
          xmlDoc.LoadXml(xmlDrawDef2D);

          // The path is absolute, so the root element must be named drawDef. Otherwise
          // SelectSingleNode returns null and reading overlayType on the next line throws.
          plotDrawable2D.xmlDrawDefPlot2D = xmlDoc.DocumentElement.SelectSingleNode("/drawDef");

          // Every definition needs an overlayType child. The element indexer returns null when it
          // is missing, and reading InnerText then throws.
          originalOverlayType = plotDrawable2D.xmlDrawDefPlot2D["overlayType"].InnerText;

          if (plotDrawable2D.xmlDrawDefPlot2D["overlayType"].InnerText == "STACK")
          {
            // For STACK definitions, a feature flag is switched on in the drawable before
            // SetDrawDef applies the rest of the definition.
            plotDrawable2D.AddFeature(2048L);
          }

          plotDrawable2D.SetDrawDef(plotDrawable2D.xmlDrawDefPlot2D);

          UpdateMousePosition();
          RedrawPlot();
         }
      }
    }

    public bool StoreDrawDefInIso
    {
      get
      {
        return storeDrawDefInIso;
      }
      set
      {
        storeDrawDefInIso = value;
      }
    }

    /// <summary>
    /// Cached id of the selected curve. The getter keeps it when no curve is selected, so the last
    /// known id stays readable.
    /// </summary>
    string selectedGrobId = "";

    public string SelectedGrobId
    {
      get
      {
        // Scans every curve, and the last one with selected set wins. If none is selected, the
        // cached id is returned unchanged, so the value survives deselection until the setter
        // runs.
        for (int i = 0; i < plotDrawable2D.grobs.Count; i++)
        {
          // Each element of grobs is cast to GrCurve here and in the other scans. The collection
          // may therefore hold only GrCurve objects, or the cast throws.
          GrCurve grob = (GrCurve)plotDrawable2D.grobs[i];
          if (grob.selected == true)
          {
            selectedGrobId = grob.id;
          }
        }

        return selectedGrobId;
      }
      set
      {
        // Null is ignored. Any other value selects each curve whose id equals it and deselects all
        // the others, so an id that matches no curve leaves every curve deselected.
        if (value != null)
        {
          selectedGrobId = value;
          for (int i = 0; i < plotDrawable2D.grobs.Count; i++)
          {
            GrCurve grob = (GrCurve)plotDrawable2D.grobs[i];
            if (grob.id == value)
            {
              grob.selected = true;
            }
            else
            {
              grob.selected = false;
            }
          }

        }
      }
    }


    /// <summary>
    /// The four FullAxis properties read grobs[0], so they need at least one curve. They report the
    /// full axis that FullView last stored for that curve.
    /// </summary>
    public float FullAxisLeft
    {
      get
      {
        GrCurve grob = (GrCurve)plotDrawable2D.grobs[0];
        return grob.fullAxis.Left;
      }
    }

    public float FullAxisRight
    {
      get
      {
        GrCurve grob = (GrCurve)plotDrawable2D.grobs[0];
        return grob.fullAxis.Right;
      }
    }

    public float FullAxisTop
    {
      get
      {
        GrCurve grob = (GrCurve)plotDrawable2D.grobs[0];
        return grob.fullAxis.Top;
      }
    }

    public float FullAxisBottom
    {
      get
      {
        GrCurve grob = (GrCurve)plotDrawable2D.grobs[0];
        return grob.fullAxis.Bottom;
      }
    }

    string visibleChromatogramsXml = "";

    public string VisibleChromatogramsXml
    {
      get
      {
        return visibleChromatogramsXml;
      }
      set
      {
        // Null or empty text is ignored and not stored. Each injectionChromPair makes the curve
        // with id injectionId?channelName visible, and curves not listed keep their current
        // visibility.
        if ((value != null) && (value != ""))
        {
          visibleChromatogramsXml = value;
          XmlDocument VCLXMLDoc = new XmlDocument();
          VCLXMLDoc.XmlResolver = null;
          VCLXMLDoc.LoadXml(visibleChromatogramsXml);
          XmlNodeList nodes = VCLXMLDoc.SelectNodes("/visibleChromatogramsList/injectionChromPair");

          foreach (XmlNode node in nodes)
          {
            XmlNode injIdNode = node.SelectSingleNode("injectionId");
            // FirstChild.Value reads the element's text node. An injectionId or channelName
            // element with no text has no FirstChild, and this line then throws.
            string injectionId = injIdNode.FirstChild.Value;
            XmlNode cNameNode = node.SelectSingleNode("channelName");
            string channelName = cNameNode.FirstChild.Value;
            
            // ShowGrob redraws after each pair, so a list of n pairs requests n redraws.
            ShowGrob(injectionId, channelName);
          }
        }
      }
    }

    /// <summary>
    /// Delay in milliseconds before the first hover check once the mouse settles. After a label has
    /// been shown, hoverTimePause is used instead.
    /// </summary>
    private int hoverTimeStart = 1500;

    public int HoverTimeStart
    {
      get
      {
        return hoverTimeStart;
      }
      set
      {
        hoverTimeStart = value;
      }
    }

    /// <summary>
    /// Interval set on the hover timer when a label is shown. The timer is stopped at that point,
    /// so this value takes effect only when the timer is next started.
    /// </summary>
    private int hoverTimePause = 5000;

    public int HoverTimePause
    {
      get
      {
        return hoverTimePause;
      }
      set
      {
        hoverTimePause = value;
      }
    }

    /// <summary>
    /// Holds PlotDrawable2D.ZoomAxisInfo entries with the most recent zoom on top. PopZoom, the
    /// zoom-stack XML methods and the isolated-storage methods all read it.
    /// </summary>
    public Stack             zoomStack = new Stack();

    /// <summary>
    /// One-shot redraw timer started by InvalidatePlot and stopped again on its first tick.
    /// </summary>
    public Timer             refreshTimer = new Timer();

    /// <summary>
    /// Drives the hover label. Mouse moves hide the label and count toward restarting hoverTimer.
    /// Each timer tick asks the control for a hover string for the curve under the last point and,
    /// if the string is not empty, places tooltipLabel near the cursor.
    /// </summary>
    protected internal class ToolTip
    {
      protected bool       hoverShown = false;
      private   bool       isActive = false;
      /// <summary>
      /// lastMousePt is in page coordinates for hit tests. lastMouseXY is the raw client pixel
      /// position used to place the label.
      /// </summary>
      protected Point      lastMousePt = new Point(-1, -1);
      protected Point      lastMouseXY = new Point(0,0);
      protected Rectangle  rInvalid = new Rectangle(0, 0, 0, 0);
      protected Timer      hoverTimer = new Timer();

      protected Plot2DControl ctrl;

      private ConsoleFont style = new ConsoleFont(FontStyleType.Color_80 | FontStyleType.Bold | FontStyleType.XHierorglyphs);
      private ConsoleColor color = new ConsoleColor(BackgroundStyleType.Red);

      public ToolTip(Plot2DControl ctrl)
      {
        this.ctrl = ctrl;

        // The timer starts disabled and runs only after OnMouseMove restarts it.
        hoverTimer.Interval = ctrl.hoverTimeStart;
        hoverTimer.Enabled = false;
        hoverTimer.Tick += new EventHandler(this.OnHovering);
      }

      public bool HoverShown
      {
        get
        {
          return hoverShown;
        }
      }

      /// <summary>
      /// Setting this property also shows or hides tooltipLabel, so the flag and the label's
      /// visibility always change together.
      /// </summary>
      public bool IsActive
      {
        get
        {
          return isActive;
        }
        set
        {
          isActive = value;
          ctrl.tooltipLabel.Visible = value;
        }
      }

      public void OnMouseMove(Point pt, Point mouseXY)
      {
        Rectangle viewport = ctrl.viewport;

        // Moves outside the viewport, and repeated events at the same point, leave the label and
        // the timer untouched.
        if ((viewport.Contains(pt)) && (pt != lastMousePt))
        { 
          IsActive = false;
                 
          lastMousePt = pt;
          lastMouseXY = mouseXY;

          if (hoverShown)
          {
            hoverShown = false;
            ctrl.Invalidate(rInvalid);
          }
          // hoverCount rises once per qualifying move, and the timer restarts on the move that
          // brings it to 6, after which the count resets. For example, five quick moves change
          // nothing, and the sixth restarts the timer at hoverTimeStart.
          ctrl.hoverCount++;
          if (ctrl.hoverCount > 5)
          {
            ctrl.hoverCount = 0;
            hoverTimer.Interval = ctrl.hoverTimeStart;
            hoverTimer.Start();
          }
        }
      }

      protected void OnHovering(System.Object obj, System.EventArgs args)
      {
        // A plot that overrides EnableUpdates shows no tooltip while its live updates run; the
        // base returns false, so plain plots always show it.
        if (ctrl.EnableUpdates == true)
        {
          return;
        }

        // SetViewport runs first, so that in STACK mode viewport is the viewport of the curve
        // under the point before FindGrob and GetHoverString use it.
        ctrl.SetViewport(lastMousePt);
        GrCurve grob = ctrl.FindGrob(lastMousePt);

        if (grob != null)
        {
          // A fresh Graphics is prepared in the same way as the paint Graphics, so GetHoverString
          // measures in the same unit. It is disposed at the end of this branch whether or not a
          // label is shown.
          Graphics g = ctrl.CreateGraphics();
          ctrl.PrepareGraphics(g);
          string hoverString = ctrl.GetHoverString(g, lastMousePt, grob);

          // An empty or null string leaves the timer running at its current interval, so the check
          // repeats on every tick. The base GetHoverString always returns an empty string, so only
          // derived plots show a label.
          if ((hoverString != null) && (hoverString.Length > 0))
          {
            // The interval switches to the pause value and the timer stops. It starts again only
            // from OnMouseMove after enough moves.
            hoverTimer.Interval = ctrl.hoverTimePause;
            try
            {
              // If stopping the timer throws, the tick ends without showing anything.
              hoverTimer.Stop();
            }
            catch (Exception)
            {
              return;
            }
            ctrl.EnableUpdates = false;
            hoverShown = true;

            // The label is placed 10 pixels right of the cursor and 28 pixels above it, in client
            // pixels.
            System.Drawing.Point location = new System.Drawing.Point(lastMouseXY.X + 10, lastMouseXY.Y - 28);
            ctrl.tooltipLabel.Text = hoverString;

            // Worked case: a cursor at (20,10) gives a location of (30,-18). A 100x20 label
            // inflated by 2 becomes (28,-20) at 104x24. Its top is above 0, so it moves down 40 to
            // a top of 20, then up 10 to a top of 10. That stays inside, so the label lands at
            // (28,10).
            Rectangle expand = new Rectangle(location, ctrl.tooltipLabel.Size); // offset from mouse position
            expand.Inflate(2, 2);

            Point bounds = new Point(ctrl.Bounds.Width, ctrl.Bounds.Height);

            // A visible right scrollbar is taken out of the width the label may use.
            if (ctrl.rightsb.Visible)
            {
              bounds.X = bounds.X - ctrl.rightsb.Bounds.Width;
            }

            Rectangle controlBounds = new Rectangle(0, 0, bounds.X, bounds.Y);

            if (expand.Top < controlBounds.Top)
            {
              expand.Offset(0, 40);   /// push DOWN to top of graph instead of LEFT
            }

            // Shifts the label left just enough that its right edge sits one pixel inside the
            // usable width.
            if (expand.Right > controlBounds.Right)
            {
              expand.Offset(controlBounds.Right - expand.Right - 1, 0); // stay in panel
            }

            expand.Offset(0, -10);   /// move up 10 pixels so that it doesn't block the finger cursor

            // If the label still sits above the control, it moves below the cursor: down 10 to
            // undo the earlier lift, plus its own height, plus a 20-pixel gap.
            if (expand.Top < 0)
            {
              expand.Offset(0, 10 + expand.Height + 20); // stay in panel, go down if too far up
            }

            // The location still includes the 2-pixel inflate offset, so the label sits 2 pixels
            // left of and above the computed position.
            ctrl.tooltipLabel.Location = expand.Location;
            IsActive = true;
          }
          g.Dispose();
        }
      }

      /// <summary>
      /// Called on mouse leave and when the control becomes hidden, so no hover check fires after
      /// either.
      /// </summary>
      public void CancelTimer()
      {
        if (hoverTimer != null)
        {
          hoverTimer.Stop();
        }
      }
    }

    /// <summary>
    /// Rubber-band rectangle drawn with ControlPaint.DrawReversibleFrame, which inverts screen
    /// pixels. Drawing the same frame twice therefore removes it, so the box always erases its
    /// previous frame before drawing a new one.
    /// </summary>
    protected internal class ZoomBox
    {
      public Point             currentPt;
      public Point             anchorPt;
      /// <summary>
      /// Viewport captured at Init. The box is clamped to it for the whole drag, even if the
      /// control's viewport changes meanwhile.
      /// </summary>
      private Rectangle        viewportControl;
      private Plot2DControl    control;

      public void Init(Plot2DControl ctrl, System.Drawing.Point pt)
      {
        control = ctrl;
        viewportControl = control.viewport;
        anchorPt = pt;
        // An X of -1 marks that no frame has been drawn yet, so the first Erase does nothing.
        // OnMouseUp uses the same marker to recognise a click without a drag.
        currentPt.X = -1;
      }

      public void Draw(System.Drawing.Point pt)
      {
        // Removes the frame at the old corner before the corner moves.
        Erase();

        // Clamps the corner into the captured viewport. For example, a viewport right edge at 400
        // and the mouse at 450 put the frame edge at 400.
        if (pt.X > viewportControl.Right)
        {
          pt.X = viewportControl.Right;
        }
        if (pt.X < viewportControl.Left)
        {
          pt.X = viewportControl.Left;
        }
        if (pt.Y > viewportControl.Bottom)
        {
          pt.Y = viewportControl.Bottom;
        }
        if (pt.Y < viewportControl.Top)
        {
          pt.Y = viewportControl.Top;
        }

        currentPt = new Point(pt.X, pt.Y);
        // This call draws the new frame, because inverting unchanged pixels shows the frame rather
        // than removing it.
        Erase();
      }

      public void Erase()
      {
        if (currentPt.X != -1)
        {
          // The anchor and current points are page coordinates. DrawReversibleRectangle converts
          // them to screen pixels.
          control.DrawReversibleRectangle(currentPt, anchorPt);
        }
      }
    }

    /// <summary>
    /// Edge panning for a zoomed plot. SetCursor picks a direction when the mouse is within 8 units
    /// of a viewport edge. A press, or a drag with the left button held, then steps the scroll
    /// handlers one LargeChange in that direction until Reset clears it.
    /// </summary>
    protected internal class PanPlot
    {
      public enum ScrollType : int { None, East, West, North, South, NE, NW, SE, SW }
      protected ScrollType scrollType = ScrollType.None;
      private Plot2DControl ctrl;

      public PanPlot(Plot2DControl parentCtrl)
      {
        ctrl = parentCtrl;
      }

      /// <summary>
      /// The point is not tested again here. The direction from the last SetCursor hit decides, and
      /// it stays in place until Reset runs on mouse up.
      /// </summary>
      public bool OnMouseDown(Point pt)
      {
        return ScrollPlot();
      }

      /// <summary>
      /// Repeats the scroll step on each move for as long as the left button is held and a
      /// direction is set.
      /// </summary>
      public bool OnMouseMove(Point pt, MouseEventArgs e)
      {
        bool retVal = false;

        if ((e.Button == MouseButtons.Left) && (scrollType != ScrollType.None))
        {
          retVal = ScrollPlot();
        }
        return retVal;
      }

      /// <summary>
      /// Each case computes a target one LargeChange away, clamped to the bar's Minimum or Maximum,
      /// and passes it straight to the control's scroll handler without moving the bar itself. For
      /// example, bottomsb at 300 with LargeChange 100 gives 200 for West, and at 950 with Maximum
      /// 1000 East gives 1000.
      /// </summary>
      public bool ScrollPlot()
      {
        bool retVal = false;
        int pos = 0;
        switch (scrollType)
        {
          case ScrollType.West:
            pos = Math.Max(ctrl.bottomsb.Minimum, ctrl.bottomsb.Value - ctrl.bottomsb.LargeChange);
            ctrl.OnScrollHorizontal(this, new ScrollEventArgs(ScrollEventType.LargeDecrement, pos));
            retVal = true;
            break;
          case ScrollType.East:
            pos = Math.Min(ctrl.bottomsb.Maximum, ctrl.bottomsb.Value + ctrl.bottomsb.LargeChange);
            ctrl.OnScrollHorizontal(this, new ScrollEventArgs(ScrollEventType.LargeIncrement, pos));
            retVal = true;
            break;
          case ScrollType.North:
            pos = Math.Max(ctrl.leftsb.Minimum, ctrl.leftsb.Value - ctrl.leftsb.LargeChange);
            ctrl.OnScrollVertical(this, new ScrollEventArgs(ScrollEventType.LargeDecrement, pos));
            retVal = true;
            break;
          case ScrollType.South:
            pos = Math.Min(ctrl.leftsb.Maximum, ctrl.leftsb.Value + ctrl.leftsb.LargeChange);
            ctrl.OnScrollVertical(this, new ScrollEventArgs(ScrollEventType.LargeDecrement, pos));
            retVal = true;
            break;
          // Diagonal directions scroll the vertical bar first and then the horizontal one, each
          // with its own clamp.
          case ScrollType.NE:
            pos = Math.Max(ctrl.leftsb.Minimum, ctrl.leftsb.Value - ctrl.leftsb.LargeChange);
            ctrl.OnScrollVertical(this, new ScrollEventArgs(ScrollEventType.LargeDecrement, pos));
            pos = Math.Min(ctrl.bottomsb.Maximum, ctrl.bottomsb.Value + ctrl.bottomsb.LargeChange);
            ctrl.OnScrollHorizontal(this, new ScrollEventArgs(ScrollEventType.LargeIncrement, pos));
            retVal = true;
            break;
          case ScrollType.SE:
            pos = Math.Min(ctrl.leftsb.Maximum, ctrl.leftsb.Value + ctrl.leftsb.LargeChange);
            ctrl.OnScrollVertical(this, new ScrollEventArgs(ScrollEventType.LargeDecrement, pos));
            pos = Math.Min(ctrl.bottomsb.Maximum, ctrl.bottomsb.Value + ctrl.bottomsb.LargeChange);
            ctrl.OnScrollHorizontal(this, new ScrollEventArgs(ScrollEventType.LargeIncrement, pos));
            retVal = true;
            break;
          case ScrollType.NW:
            pos = Math.Max(ctrl.leftsb.Minimum, ctrl.leftsb.Value - ctrl.leftsb.LargeChange);
            ctrl.OnScrollVertical(this, new ScrollEventArgs(ScrollEventType.LargeDecrement, pos));
            pos = Math.Max(ctrl.bottomsb.Minimum, ctrl.bottomsb.Value - ctrl.bottomsb.LargeChange);
            ctrl.OnScrollHorizontal(this, new ScrollEventArgs(ScrollEventType.LargeDecrement, pos));
            retVal = true;
            break;
          case ScrollType.SW:
            pos = Math.Min(ctrl.leftsb.Maximum, ctrl.leftsb.Value + ctrl.leftsb.LargeChange);
            ctrl.OnScrollVertical(this, new ScrollEventArgs(ScrollEventType.LargeDecrement, pos));
            pos = Math.Max(ctrl.bottomsb.Minimum, ctrl.bottomsb.Value - ctrl.bottomsb.LargeChange);
            ctrl.OnScrollHorizontal(this, new ScrollEventArgs(ScrollEventType.LargeDecrement, pos));
            retVal = true;
            break;
        }
        // Returns false only when no direction is set.
        return retVal;
      }

      /// <summary>
      /// Works only inside the viewport, with no zoom box open and the plot zoomed. Corners take
      /// priority over sides: with viewport Left 50 and Top 20, a point at (55,25) is within 8 of
      /// both edges and gives NW, while (55,100) gives West.
      /// </summary>
      public bool SetCursor(Point pt)
      {
        bool retVal = false;
        Rectangle viewport = ctrl.viewport;

        if (viewport.Contains(pt) && (ctrl.zoomBox == null) && (ctrl.plotDrawable2D.isZoomed == true))
        {
          if (pt.X <= viewport.Left + 8)
          {
            if (pt.Y <= viewport.Top + 8)
            {
              scrollType = ScrollType.NW;
              Cursor.Current = Cursors.PanNW;
              retVal = true;
            }
            else if (pt.Y >= viewport.Bottom - 8)
            {
              scrollType = ScrollType.SW;
              Cursor.Current = Cursors.PanSW;
              retVal = true;
            }
            else
            {
              scrollType = ScrollType.West;
              Cursor.Current = Cursors.PanWest;
              retVal = true;
            }
          }
          else if (pt.X >= viewport.Right - 8)
          {
            if (pt.Y <= viewport.Top + 8)
            {
              scrollType = ScrollType.NE;
              Cursor.Current = Cursors.PanNE;
              retVal = true;
            }
            else if (pt.Y >= viewport.Bottom - 8)
            {
              scrollType = ScrollType.SE;
              Cursor.Current = Cursors.PanSE;
              retVal = true;
            }
            else
            {
              scrollType = ScrollType.East;
              Cursor.Current = Cursors.PanEast;
              retVal = true;
            }
          }
          else if (pt.Y >= viewport.Bottom - 8)
          {
            // The top and bottom bands are tested only after the left and right bands, so the
            // corners have already been handled at this point.
            scrollType = ScrollType.South;
            Cursor.Current = Cursors.PanSouth;
            retVal = true;
          }
          else if (pt.Y <= viewport.Top + 8)
          {
            scrollType = ScrollType.North;
            Cursor.Current = Cursors.PanNorth;
            retVal = true;
          }
        }
        // False leaves the cursor choice to the caller, which then sets the default cursor.
        return retVal;
      }

      /// <summary>
      /// Called on mouse up, so panning stops when the button is released.
      /// </summary>
      public void Reset()
      {
        scrollType = ScrollType.None;
      }
    }

    /// <summary>
    /// Construction order matters. The drawable must exist before the draw definition is applied,
    /// the scrollbars and the label must exist before the first paint, and the pan and hover
    /// helpers come last.
    /// </summary>
    public Plot2DControl()
    {
      try
      {
        // All-in-WM_PAINT, double buffering and user paint let OnPaint draw the whole control
        // off-screen without a separate background erase. ResizeRedraw repaints the control on
        // every resize.
        SetStyle(ControlStyles.AllPaintingInWmPaint, true);  
        SetStyle(ControlStyles.DoubleBuffer, true);  
        SetStyle(ControlStyles.UserPaint, true); 
        SetStyle(ControlStyles.ResizeRedraw,true); 

        vPageInc = 0;
        vLineInc = 0;
        hPageInc = 0;
        hLineInc = 0;
        inScroll = false;   
        storeDrawDefInIso = true;

        // The drawable must exist before InitializeDrawDef sets XMLDrawDef2D, because that setter
        // writes into it.
        plotDrawable2D = new PlotDrawable2D();
        plotDrawable2D.inPlotControl = true;

        menuItemsPlot2DControl = new MenuItem[5];
        menuItemsPlot2DControl[0] = new MenuItem();
        menuItemsPlot2DControl[0].Text = Resources.GetString("Plot2DControl_FullView");
        menuItemsPlot2DControl[0].Click += new EventHandler(this.MenuClickFullView);

        menuItemsPlot2DControl[1] = new MenuItem();
        menuItemsPlot2DControl[1].Text = Resources.GetString("Plot2DControl_ZoomOut");
        menuItemsPlot2DControl[1].Click += new EventHandler(this.MenuClickZoomOut);

        menuItemsPlot2DControl[2] = new MenuItem();
        menuItemsPlot2DControl[2].Text = Resources.GetString("Plot2DControl_Properties");
        menuItemsPlot2DControl[2].Click += new EventHandler(this.MenuClickProperties);

        menuItemsPlot2DControl[3] = new MenuItem();
        menuItemsPlot2DControl[3].Text = Resources.GetString("Plot2DControl_PropertiesWindows");
        menuItemsPlot2DControl[3].Click += new EventHandler(this.MenuClickPropertiesWindows);

        menuItemsPlot2DControl[4] = new MenuItem();
        // The Open Plot entry gets one child per matching image encoder installed on the machine,
        // so a format whose encoder is missing does not appear.
        menuItemsPlot2DControl[4].Text = Resources.GetString("Plot2DControl_OpenPlot");

        ImageCodecInfo[] codec = ImageCodecInfo.GetImageEncoders();

        for (int i = 0; i < codec.Length; ++i)
        {
          MenuItem childMenuItem = new MenuItem();
          if (codec[i].MimeType == "image/jpeg")
          {
            childMenuItem.Text = "JPG";
            childMenuItem.Click += new EventHandler(this.MenuClickPrintJPG);
            menuItemsPlot2DControl[4].MenuItems.Add(childMenuItem);
          }
          else if (codec[i].MimeType == "image/png")
          {
            childMenuItem.Text = "PNG";
            childMenuItem.Click += new EventHandler(this.MenuClickPrintPNG);
            menuItemsPlot2DControl[4].MenuItems.Add(childMenuItem);
          }
          else if (codec[i].MimeType == "image/emf")
          {
            childMenuItem.Text = "EMF";
            childMenuItem.Click += new EventHandler(this.MenuClickPrintEMF);
            menuItemsPlot2DControl[4].MenuItems.Add(childMenuItem);
          }
          else if (codec[i].MimeType == "image/wmf")
          {
            childMenuItem.Text = "WMF";
            childMenuItem.Click += new EventHandler(this.MenuClickPrintWMF);
            menuItemsPlot2DControl[4].MenuItems.Add(childMenuItem);
          }
          else if (codec[i].MimeType == "image/tiff")
          {
            childMenuItem.Text = "TIFF";
            childMenuItem.Click += new EventHandler(this.MenuClickPrintTIFF);
            menuItemsPlot2DControl[4].MenuItems.Add(childMenuItem);
          }
          else if (codec[i].MimeType == "image/bmp")
          {
            childMenuItem.Text = "BMP";
            childMenuItem.Click += new EventHandler(this.MenuClickPrintBMP);
            menuItemsPlot2DControl[4].MenuItems.Add(childMenuItem);
          }
        }

        CreateScrollbars();

        SuspendLayout();
        InitializeComponent();
        ResumeLayout(false);

        // The context menu wraps the same item array that BuildContextMenu adds on each right
        // press.
        cm = new ContextMenu(menuItemsPlot2DControl);

        // InitializeDrawDef runs before toolTip and panPlot exist. The setter it triggers calls
        // RedrawPlot, and RedrawPlot's null check on toolTip lets that call pass.
        InitializeDrawDef();

        TabIndex = 11;

        // Created last. The mouse handlers use panPlot and toolTip without null checks.
        panPlot = new PanPlot(this);
        toolTip = new ToolTip(this);
      }
      catch (System.Exception ex)
      {
        // Any failure is logged and swallowed. The control then exists but may lack the parts that
        // would have been built after the failing step, such as the context menu or the helpers.
        TraceLog.WriteException(ex);
      }
    }

    /// <summary>
    /// Raised by the Properties menu outside window-form mode, with the current draw-definition XML
    /// text.
    /// </summary>
    public delegate void OnPropertiesClickEventHandler(string xmlPlotProperties);
    public event OnPropertiesClickEventHandler OnPropertiesClick;

    public delegate void OnViewUpdateEventHandler(float top, float left, float bottom, float right);

    /// <summary>
    /// Raised after a rubber-band zoom has rewritten the curves' current axes, with the whole curve
    /// collection.
    /// </summary>
    public delegate void OnZoomChangedEventHandler(Grobs grobs);
    public event OnZoomChangedEventHandler OnZoomChanged;

    /// <summary>
    /// Hook called by CheckButtonDown when a press picks a curve and notification was requested.
    /// The base does nothing.
    /// </summary>
    public virtual void GrobPicked(GrCurve pickedGrob)
    {
    }

    /// <summary>
    /// Paint handler. It resolves the overlay mode, has the drawable lay out and draw into the
    /// paint Graphics, and then places and sets every scrollbar from the fresh layout.
    /// </summary>
    protected virtual void OnPaint(object sender, System.Windows.Forms.PaintEventArgs pe)
    {
      // The lock guards against re-entry on the UI thread; AppendData also takes this lock around
      // the data change, so data appends cannot run during a paint.
      lock (this)
      {
        // A paint that arrives while another is still running on this thread skips drawing
        // entirely.
        if (bBusyDrawing == true)
        {
          return;
        }

        bBusyDrawing = true;

        if (plotDrawable2D.xmlDrawDefPlot2D != null)
        {
          // Overlay resolution: with no curves, overlayType becomes NO_OVERLAY. With two or more
          // curves, it returns to YES_OVERLAY if that was loaded, or to STACK if STACK was loaded
          // and the text is not currently YES_OVERLAY. Every other case, including exactly one
          // curve, becomes STACK. Only the parsed node changes, not the xmlDrawDef2D text.
          if (plotDrawable2D.grobs.Count <= 0)
          {
            plotDrawable2D.xmlDrawDefPlot2D["overlayType"].InnerText = "NO_OVERLAY";
          }
          else if ((plotDrawable2D.grobs.Count > 1) && (originalOverlayType == "STACK") && (plotDrawable2D.xmlDrawDefPlot2D["overlayType"].InnerText != "YES_OVERLAY"))
          {
            plotDrawable2D.xmlDrawDefPlot2D["overlayType"].InnerText = "STACK";
          }
          else if ((plotDrawable2D.grobs.Count > 1) && (originalOverlayType == "YES_OVERLAY"))
          {
            plotDrawable2D.xmlDrawDefPlot2D["overlayType"].InnerText = "YES_OVERLAY";
          }
          else
          {
            plotDrawable2D.xmlDrawDefPlot2D["overlayType"].InnerText = "STACK";
          }
        }

        Graphics g = pe.Graphics;
        // The rectangle comes back in the unit PrepareGraphics sets (pixels); everything handed to
        // plotDrawable2D is in that unit.
        plotDrawable2D.rectControl = PrepareGraphics(g);
        Rectangle rectControl = plotDrawable2D.rectControl;
        // SetBoundingRect receives the rectangle by reference and may adjust it before Draw uses
        // it.
        plotDrawable2D.SetBoundingRect(ref rectControl, g);
        plotDrawable2D.Draw(g, rectControl);

        // The bars are placed from rectangles that Draw has just computed, so these calls must
        // follow Draw. ArrangeStack sets rightsb's Maximum before DrawVerticalBars caps
        // rightSBScrollPos to it.
        ResizeVScrollBar(leftsb, plotDrawable2D.rLeftsb, false);
        ResizeHScrollBar(bottomsb, plotDrawable2D.rBottomsb);
        ResizeHScrollBar(topsb, plotDrawable2D.rTopsb);
        ArrangeStack();
        ResizeVScrollBar(rightsb, plotDrawable2D.rRightsb, true);
        DrawVerticalBars(true);
        DrawHorizontalBars(true);
        leftsb.Refresh();
        bottomsb.Refresh();
        topsb.Refresh();
        rightsb.Refresh();

        // Cleared at the end of the paint, so that AppendData can proceed and the next paint can
        // draw.
        bBusyDrawing = false;
        tooltipLabel.Invalidate();
      }
    }

    /// <summary>
    /// In STACK mode with two or more curves, rightsb steps one position per click or page over the
    /// range 0..rightSBScrollRange. In every other case its range is left as it was.
    /// </summary>
    private void ArrangeStack()
    {
      string overlayType = "STACK";
      if (plotDrawable2D.xmlDrawDefPlot2D != null)
      {
        overlayType = plotDrawable2D.xmlDrawDefPlot2D["overlayType"].InnerText;
      }
      if ((overlayType == "STACK") && (plotDrawable2D.grobs.Count > 1))
      {
        rightsb.Minimum = 0;
        rightsb.Maximum = plotDrawable2D.rightSBScrollRange;
        rightsb.SmallChange = 1;
        rightsb.LargeChange = 1;
      }
    }

    public virtual void OnLoad(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// A control that becomes hidden stops its hover timer, so no label is placed while it is not
    /// visible.
    /// </summary>
    public virtual void OnVisibleChanged(object sender, EventArgs e)
    {
      if ((this.Visible == false) && (toolTip != null))
      {
        toolTip.CancelTimer();
      }
    }

    /// <summary>
    /// The interval is milliseconds parsed from text, and Convert.ToInt32 throws on non-numeric
    /// text. OnRefreshTimer stops the timer on its first tick, so a call with "250" gives one
    /// redraw about 250 ms later.
    /// </summary>
    public void InvalidatePlot(string interval)
    {
      refreshTimer.Interval = Convert.ToInt32(interval);
      refreshTimer.Enabled = true;
      refreshTimer.Tick += new EventHandler(this.OnRefreshTimer);
      refreshTimer.Start();
    }

    private void OnRefreshTimer(System.Object obj, System.EventArgs args)
    {
      refreshTimer.Stop();
      RedrawPlot();
    }

    /// <summary>
    /// Designer-style setup. It creates the tooltip label, applies resources to the label and to
    /// the control, and wires the control's own events to the virtual handlers below.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Plot2DControl));
      this.tooltipLabel = new System.Windows.Forms.Label();
      this.SuspendLayout();
      // 
      // tooltipLabel
      // 
      this.tooltipLabel.BackColor = System.Drawing.Color.White;
      this.tooltipLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      resources.ApplyResources(this.tooltipLabel, "tooltipLabel");
      this.tooltipLabel.Name = "tooltipLabel";
      this.Controls.Add(this.tooltipLabel);
      // 
      // $this
      // 
      resources.ApplyResources(this, "$this");
      this.Name = "Plot2DControl";
      this.Load += new System.EventHandler(this.OnLoad);
      this.VisibleChanged += new System.EventHandler(this.OnVisibleChanged);
      this.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaint);
      this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseMove);
      this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Plot2DControl_MouseClick);
      this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDown);
      this.Resize += new System.EventHandler(this.OnResize);
      this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnMouseUp);
      this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
      this.ResumeLayout(false);

    }

    /// <summary>
    /// Sets the schema first, then the default definition through the XMLDrawDef2D setter, which
    /// parses it and applies it to the drawable. The default asks for STACK overlay and takes its
    /// font family from resources.
    /// </summary>
    private void InitializeDrawDef()
    {
      string plotFontFamily = Resources.GetString("Plot_FontFamily");

      this.XMLDrawDef2DSchema =
      @"<schema targetNamespace='http://Sedona.com/Sedona.uri' elementFormDefault='qualified' xmlns='http://Sedona.com/Sedona.uri' xmlns:xs='http://www.w3.org/2001/XMLSchema' xmlns:nl='Nl.nouri'>
            <element name='title' nl:xlate='Sedona.CommonPages.title'>
              <annotation>
                <appinfo>
                  <category nl:xlate='Sedona.CommonPages.PlotSettings' >Plot Settings</category>
                </appinfo>
              </annotation>
              <simpleType>
                <restriction base='string'>
                  <maxLength value='30' />
                </restriction>
              </simpleType>
            </element>
            <element name='useXYBox' nl:xlate='Sedona.CommonPages.useXYBox' type='boolean' default='true' >
            </element>      
            <element name='useYAxisLabel' nl:name='Use Y Axis Label' nl:xlate='Sedona.CommonPages.useYAxisLabel' type='boolean' default='true' />
            <element name='leftLabel' type='string' nl:xlate='Sedona.CommonPages.leftLabel' />
            <element name='useXAxisLabel' nl:xlate='Sedona.CommonPages.useXAxisLabel' type='boolean' default='true' />
            <element name='bottomLabel' type='string' nl:xlate='Sedona.CommonPages.bottomLabel' />
            <element name='useRightAxisLabel' nl:name='Use Right Axis Label' nl:xlate='Sedona.CommonPages.useRightAxisLabel' type='boolean' default='true' />
            <element name='rightLabel' type='string' nl:xlate='Sedona.CommonPages.rightLabel' />
            <element name='useTopAxisLabel' nl:name='Use Top Axis Label' nl:xlate='Sedona.CommonPages.useTopAxisLabel' type='boolean' default='true' />
            <element name='topLabel' type='string' nl:xlate='Sedona.CommonPages.topLabel' />
            <element name='useXAxisUnits' nl:name='Use X Axis Units' nl:xlate='Sedona.CommonPages.useXAxisUnits' type='boolean' default='true' />
            <element name='useYAxisUnits' nl:name='Use Y Axis Units' nl:xlate='Sedona.CommonPages.useYAxisUnits' type='boolean' default='true' />
            <element name='useRightAxisUnits' nl:name='Use Right Axis Units' nl:xlate='Sedona.CommonPages.useRightAxisUnits' type='boolean' default='true' />
            <element name='useTopAxisUnits' nl:name='Use Top Axis Units' nl:xlate='Sedona.CommonPages.useTopAxisUnits' type='boolean' default='true' />
            <element name='useXAxisAutoTicks' nl:name='Use X Axis Auto Ticks' nl:xlate='Sedona.CommonPages.useXAxisAutoTicks' type='boolean' default='true' />
            <element name='useYAxisAutoTicks' nl:name='Use Y Axis Auto Ticks' nl:xlate='Sedona.CommonPages.useYAxisAutoTicks' type='boolean' default='true' />
            <element name='useRightAxisAutoTicks' nl:name='Use Right Axis Auto Ticks' nl:xlate='Sedona.CommonPages.useRightAxisAutoTicks' type='boolean' default='true' />
            <element name='useTopAxisAutoTicks' nl:name='Use Top Axis Auto Ticks' nl:xlate='Sedona.CommonPages.useTopAxisAutoTicks' type='boolean' default='true' />
            <element name='fullView' type='RectangleF' />
            <element name='gridLineStyle' nl:name='Grid Line Style' default='NONE'>
              <simpleType>
                <restriction base='token'>
                  <enumeration value='NONE' nl:value='None' />
                  <enumeration value='SOLID' nl:value='Solid' />
                  <enumeration value='DASH' nl:value='Dash' />
                  <enumeration value='DASHDOT' nl:value='DashDot' />   
                  <enumeration value='DASHDOTDOT' nl:value='DashDotDot' />                
                  <enumeration value='DOT' nl:value='Dot' />                
                </restriction>
              </simpleType>
            </element>  
            <element name='gridLinesPerMinorTick' nl:name='Grid Lines Per Minor Tick' nl:xlate='Sedona.CommonPages.gridLinesPerMinorTick' type='boolean' default='false' />
            <element name='useScrollbars' nl:name='ScrollBars' nl:xlate='Sedona.CommonPages.Scrollbars' type='boolean' default='true' />
            <element name='mousePositionDisplayType' nl:name='Mouse Position Display Type' default='CORNER'>
              <simpleType>
                <restriction base='token'>
                  <enumeration value='NONE' nl:value='None' />
                  <enumeration value='CORNER' nl:value='Display in Corner' />
                  <enumeration value='TOOLTIP_SEDONA' nl:value='Use Sedona ToolTip' />
                  <enumeration value='TOOLTIP_NET' nl:value='Use .NET ToolTip' />                
                </restriction>
              </simpleType>
            </element>          
            <element name='overlayType' nl:name='Overlay Type' nl:xlate='Sedona.CommonPages.overlayType' default='NO_OVERLAY'>
              <annotation>
                <appinfo>
                  <category nl:xlate='Sedona.CommonPages.OverlaySettings'>Overlay Settings</category>
                </appinfo>
              </annotation>
              <simpleType>
                <restriction base='token'>
                  <enumeration value='NO_OVERLAY' nl:value='Do Not Overlay' nl:xlate='Sedona.CommonPages.NO_OVERLAY' />
                  <enumeration value='STACK' nl:value='Make Stack Plot' nl:xlate='Sedona.CommonPages.STACK' />
                  <enumeration value='YES_OVERLAY' nl:value='Overlay in Single Plot' nl:xlate='Sedona.CommonPages.YES_OVERLAY' />
                </restriction>
              </simpleType>
            </element>
            <element name='autoStack' type='boolean' default='true' />
            <element name='autoStackSize' nl:name='Auto Stack Size' default='50'>
              <annotation>
                <appinfo>
                  <category nl:xlate='Sedona.CommonPages.OverlaySettings'>Overlay Settings</category>
                </appinfo>
              </annotation>          
              <simpleType>
                <restriction base='int'>
                  <minInclusive value='0' />
                  <maxInclusive value='999' />
                </restriction>
              </simpleType>
            </element>           
            <element name='stackCount' nl:name='Stack Count' default='10'>
              <annotation>
                <appinfo>
                  <category nl:xlate='Sedona.CommonPages.OverlaySettings'>Overlay Settings</category>
                </appinfo>
              </annotation>          
              <simpleType>
                <restriction base='int'>
                  <minInclusive value='0' />
                  <maxInclusive value='999' />
                </restriction>
              </simpleType>
            </element> 
            <element name='individualStackZoom' type='boolean' default='false' />
            <element name='fontTitle' type='string' nl:xlate='Sedona.CommonPages.fontTitle' >
              <annotation>
                <appinfo>
                  <category nl:xlate='Sedona.CommonPages.FontSettings'>Fonts</category>
                </appinfo>
              </annotation>
            </element>   
            <element name='fontLegend' type='string' nl:xlate='Sedona.CommonPages.fontLegend' >
              <annotation>
                <appinfo>
                  <category nl:xlate='Sedona.CommonPages.FontSettings'>Fonts</category>
                </appinfo>
              </annotation>
            </element>          
            <element name='fontAxisLabel' type='string' nl:xlate='Sedona.CommonPages.fontAxisLabel' />
            <element name='fontUnitLabel' type='string' nl:xlate='Sedona.CommonPages.fontUnitLabel' />
            <element name='penAxisLines' type='string' nl:xlate='Sedona.CommonPages.penAxisLines' >
              <annotation>
                <appinfo>
                  <category nl:xlate='Sedona.CommonPages.ColorSettings'>Color Settings</category>
                </appinfo>
              </annotation>          
            </element>          
            <element name='penGridLines' type='string' nl:xlate='Sedona.CommonPages.penGridLines' >
              <annotation>
                <appinfo>
                  <category nl:xlate='Sedona.CommonPages.ColorSettings'>Color Settings</category>
                </appinfo>
              </annotation>          
            </element>
            <element name='penScaleLines' type='string' nl:xlate='Sedona.CommonPages.penScaleLines' >
              <annotation>
                <appinfo>
                  <category nl:xlate='Sedona.CommonPages.ColorSettings'>Color Settings</category>
                </appinfo>
              </annotation>                    
            </element>
            <element name='penSelectedData' type='string' nl:name='Selected Object Color' >
              <annotation>
                <appinfo>
                  <category nl:xlate='Sedona.CommonPages.ColorSettings'>Color Settings</category>
                </appinfo>
              </annotation>                    
            </element>    
            <element name='penChromTickMarks' type='string' nl:name='Chrom Tick Marks' >
              <annotation>
                <appinfo>
                  <category nl:xlate='Sedona.CommonPages.ColorSettings'>Color Settings</category>
                </appinfo>
              </annotation>                    
            </element>  
            <element name='penBaselines' type='string' nl:name='Baselines' >
              <annotation>
                <appinfo>
                  <category nl:xlate='Sedona.CommonPages.ColorSettings'>Color Settings</category>
                </appinfo>
              </annotation>                    
            </element>   
            <element name='penEventMarkers' type='string' nl:name='Event Markers' >
              <annotation>
                <appinfo>
                  <category nl:xlate='Sedona.CommonPages.ColorSettings'>Color Settings</category>
                </appinfo>
              </annotation>                    
            </element>    
            <element name='penComponentMarkers' type='string' nl:name='Component Markers' >
              <annotation>
                <appinfo>
                  <category nl:xlate='Sedona.CommonPages.ColorSettings'>Color Settings</category>
                </appinfo>
              </annotation>                    
            </element>    
            <element name='penDataLine1' type='string' nl:name='Data Line 1' >
              <annotation>
                <appinfo>
                  <category nl:xlate='Sedona.CommonPages.ColorSettings'>Color Settings</category>
                </appinfo>
              </annotation>                    
            </element>                                                                                                                                                                                                                                                                                                                                              
            <element name='penDataLine2' type='string' nl:name='Data Line 2' >
              <annotation>
                <appinfo>
                  <category nl:xlate='Sedona.CommonPages.ColorSettings'>Color Settings</category>
                </appinfo>
              </annotation>                    
            </element>                                                                                                                                                                                                                                                                                                                                              
            <element name='penDataLine3' type='string' nl:name='Data Line 3' >
              <annotation>
                <appinfo>
                  <category nl:xlate='Sedona.CommonPages.ColorSettings'>Color Settings</category>
                </appinfo>
              </annotation>                    
            </element>                                                                                                                                                                                                                                                                                                                                              
            <element name='penDataLine4' type='string' nl:name='Data Line 4' >
              <annotation>
                <appinfo>
                  <category nl:xlate='Sedona.CommonPages.ColorSettings'>Color Settings</category>
                </appinfo>
              </annotation>                    
            </element>                                                                                                                                                                                                                                                                                                                                              
            <element name='penDataLine5' type='string' nl:name='Data Line 5' >
              <annotation>
                <appinfo>
                  <category nl:xlate='Sedona.CommonPages.ColorSettings'>Color Settings</category>
                </appinfo>
              </annotation>                    
            </element>                                                                                                                                                                                                                                                                                                                                              
            <element name='penDataLine6' type='string' nl:name='Data Line 6' >
              <annotation>
                <appinfo>
                  <category nl:xlate='Sedona.CommonPages.ColorSettings'>Color Settings</category>
                </appinfo>
              </annotation>                    
            </element>                                                                                                                                                                                                                                                                                                                                              
            <element name='penDataLine7' type='string' nl:name='Data Line 7' >
              <annotation>
                <appinfo>
                  <category nl:xlate='Sedona.CommonPages.ColorSettings'>Color Settings</category>
                </appinfo>
              </annotation>                    
            </element>                                                                                                                                                                                                                                                                                                                                              
            <element name='penDataLine8' type='string' nl:name='Data Line 8' >
              <annotation>
                <appinfo>
                  <category nl:xlate='Sedona.CommonPages.ColorSettings'>Color Settings</category>
                </appinfo>
              </annotation>                    
            </element>    
            <element name='penBackground' type='string' nl:name='Background' >
              <annotation>
                <appinfo>
                  <category nl:xlate='Sedona.CommonPages.ColorSettings'>Color Settings</category>
                </appinfo>
              </annotation>                    
            </element>                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                    
            <element name='scaleType' nl:name='Scale Type' default='AUTOSCALE' nl:xlate='Sedona.CommonPages.scaleType'>
              <annotation>
                <appinfo>
                  <category nl:xlate='Sedona.CommonPages.ScaleSettings'>Scale Settings</category>
                </appinfo>
              </annotation>
              <simpleType>
                <restriction base='token'>
                  <enumeration value='AUTOSCALE' nl:value='Autoscale' nl:xlate='Sedona.CommonPages.AUTOSCALE' />
                  <enumeration value='HIGHEST_Y_IN_LIST' nl:value='Highest Y in Curve List' />
                  <enumeration value='HIGHEST_PEAK' nl:value='Highest Peak' nl:xlate='Sedona.CommonPages.HIGHEST_PEAK' />
                  <enumeration value='SECOND_HIGHEST' nl:value='Second Highest Peak' nl:xlate='Sedona.CommonPages.SECOND_HIGHEST' />
                  <enumeration value='BASELINE' nl:value='Baseline' nl:xlate='Sedona.CommonPages.BASELINE' />
                  <enumeration value='PERCENT_HIGHEST' nl:value='Percent Highest' nl:xlate='Sedona.CommonPages.PERCENT_HIGHEST' />
                  <enumeration value='INDIVIDUAL' nl:value='Individual Scaling' nl:xlate='Sedona.CommonPages.INDIVIDUAL' />
                </restriction>
              </simpleType>
            </element>                                    
            <element name='normalizeType' nl:name='Normalize Type' default='NT_MIN_MAX' nl:xlate='Sedona.CommonPages.normalizeType'>
              <simpleType>
                <restriction base='token'>
                  <enumeration value='NT_MIN_MAX' nl:value='Min Max' nl:xlate='Sedona.CommonPages.NT_MIN_MAX' />
                  <enumeration value='NT_POINT' nl:value='Point' nl:xlate='Sedona.CommonPages.NT_POINT' />
                </restriction>
              </simpleType>
            </element>
            <element name='axisTransparent' nl:name='Axis Transparent' nl:xlate='Sedona.CommonPages.axisTransparent' type='boolean' default='false' />
            <element name='axisColor' nl:xlate='Sedona.CommonPages.axisColor' type='string' />
            <element name='scalePercent' nl:name='Scale Percent' nl:xlate='Sedona.CommonPages.scalePercent'>
              <simpleType>
                <restriction base='decimal'>
                  <minInclusive value='0.000' />
                  <maxInclusive value='100.000' />
                  <totalDigits value='6' />
                  <fractionDigits value='3' />
                </restriction>
              </simpleType>
            </element>
            <element name='normalizeX' nl:name='Normalize X' type='boolean' default='true' nl:xlate='Sedona.CommonPages.normalizeX' />
            <element name='normalizeY' nl:name='Normalize Y' type='boolean' default='true' nl:xlate='Sedona.CommonPages.normalizeY' />
            <element name='normalizeFullY' nl:name='Normalize Full Y' type='boolean' default='true' nl:xlate='Sedona.CommonPages.normalizeFullY' />
            <element name='normalizeValue' nl:name='Normalize At This X Value' nl:xlate='Sedona.CommonPages.normalizeValue'>
              <simpleType>
                <restriction base='decimal'>
                  <minInclusive value='0.000' />
                  <maxInclusive value='99999.999' />
                  <totalDigits value='8' />
                  <fractionDigits value='3' />
                </restriction>
              </simpleType>
            </element>
            <element name='xAxisMajorTicks' nl:name='X Axis Major Ticks' nl:xlate='Sedona.CommonPages.xAxisMajorTicks' default='10'>
              <simpleType>
                <restriction base='int'>
                  <minInclusive value='0' />
                  <maxInclusive value='999' />
                </restriction>
              </simpleType>
            </element>
            <element name='yAxisMajorTicks' nl:name='Y Axis Major Ticks' nl:xlate='Sedona.CommonPages.yAxisMajorTicks' default='10'>
              <simpleType>
                <restriction base='int'>
                  <minInclusive value='0' />
                  <maxInclusive value='999' />
                </restriction>
              </simpleType>
            </element>
            <element name='rightAxisMajorTicks' nl:name='Right Axis Major Ticks' nl:xlate='Sedona.CommonPages.rightAxisMajorTicks' default='10'>
              <simpleType>
                <restriction base='int'>
                  <minInclusive value='0' />
                  <maxInclusive value='999' />
                </restriction>
              </simpleType>
            </element>
            <element name='topAxisMajorTicks' nl:name='Top Axis Major Ticks' nl:xlate='Sedona.CommonPages.topAxisMajorTicks' default='10'>
              <simpleType>
                <restriction base='int'>
                  <minInclusive value='0' />
                  <maxInclusive value='999' />
                </restriction>
              </simpleType>
            </element>
            <element name='xAxisMinorTicks' nl:name='X Axis Minor Ticks' nl:xlate='Sedona.CommonPages.xAxisMinorTicks' default='10'>
              <simpleType>
                <restriction base='int'>
                  <minInclusive value='0' />
                  <maxInclusive value='999' />
                </restriction>
              </simpleType>
            </element>
            <element name='yAxisLabelsShowAll' nl:name='Show all yAxis Labels' type='boolean' default='true' />
            <element name='yAxisMinorTicks' nl:name='Y Axis Minor Ticks' nl:xlate='Sedona.CommonPages.yAxisMinorTicks' default='10'>
              <simpleType>
                <restriction base='int'>
                  <minInclusive value='0' />
                  <maxInclusive value='999' />
                </restriction>
              </simpleType>
            </element>
            <element name='rightAxisMinorTicks' nl:name='Right Axis Minor Ticks' nl:xlate='Sedona.CommonPages.rightAxisMinorTicks' default='10'>
              <simpleType>
                <restriction base='int'>
                  <minInclusive value='0' />
                  <maxInclusive value='999' />
                </restriction>
              </simpleType>
            </element>
            <element name='topAxisMinorTicks' nl:name='Top Axis Minor Ticks' nl:xlate='Sedona.CommonPages.topAxisMinorTicks' default='10'>
              <simpleType>
                <restriction base='int'>
                  <minInclusive value='0' />
                  <maxInclusive value='999' />
                </restriction>
              </simpleType>
            </element>
            <element name='xAxisTickIncrement' nl:name='X Axis Tick Increment' nl:xlate='Sedona.CommonPages.xAxisTickIncrement' default='10.000'>
              <simpleType>
                <restriction base='decimal'>
                  <minInclusive value='0.000' />
                  <maxInclusive value='99999.999' />
                  <totalDigits value='8' />
                  <fractionDigits value='3' />
                </restriction>
              </simpleType>
            </element>
            <element name='yAxisTickIncrement' nl:name='Y Axis Tick Increment' nl:xlate='Sedona.CommonPages.yAxisTickIncrement' default='10.000'>
              <simpleType>
                <restriction base='decimal'>
                  <minInclusive value='0.000' />
                  <maxInclusive value='99999.999' />
                  <totalDigits value='8' />
                  <fractionDigits value='3' />
                </restriction>
              </simpleType>
            </element>
            <element name='rightAxisTickIncrement' nl:name='Right Axis Tick Increment' nl:xlate='Sedona.CommonPages.rightAxisTickIncrement' default='10.000'>
              <simpleType>
                <restriction base='decimal'>
                  <minInclusive value='0.000' />
                  <maxInclusive value='99999.999' />
                  <totalDigits value='8' />
                  <fractionDigits value='3' />
                </restriction>
              </simpleType>
            </element>
            <element name='topAxisTickIncrement' nl:name='Top Axis Tick Increment' nl:xlate='Sedona.CommonPages.topAxisTickIncrement' default='10.000'>
              <simpleType>
                <restriction base='decimal'>
                  <minInclusive value='0.000' />
                  <maxInclusive value='99999.999' />
                  <totalDigits value='8' />
                  <fractionDigits value='3' />
                </restriction>
              </simpleType>
            </element>
            <element name='majorTickSize' nl:name='Major Tick Size' nl:xlate='Sedona.CommonPages.majorTickSize' default='10'>
              <simpleType>
                <restriction base='int'>
                  <minInclusive value='0' />
                  <maxInclusive value='999' />
                </restriction>
              </simpleType>
            </element>
            <element name='minorTickSize' nl:name='Minor Tick Size' nl:xlate='Sedona.CommonPages.minorTickSize' default='10'>
              <simpleType>
                <restriction base='int'>
                  <minInclusive value='0' />
                  <maxInclusive value='999' />
                </restriction>
              </simpleType>
            </element>
            <element name='rotationAngle' type='RotationAngle' nl:xlate='Sedona.CommonPages.rotationAngle' />
            <element name='xStartScaling' nl:name='X Start' default='0.000'  nl:xlate='Sedona.CommonPages.xStartScaling'>
              <simpleType>
                <restriction base='decimal'>
                  <minInclusive value='0.000' />
                  <maxInclusive value='99999.999' />
                  <totalDigits value='8' />
                  <fractionDigits value='3' />
                </restriction>
              </simpleType>
            </element>
            <element name='xEndScaling' nl:name='X End' default='0.000' nl:xlate='Sedona.CommonPages.xEndScaling'>
              <simpleType>
                <restriction base='decimal'>
                  <minInclusive value='0.000' />
                  <maxInclusive value='99999.999' />
                  <totalDigits value='8' />
                  <fractionDigits value='3' />
                  </restriction>
              </simpleType>
            </element>
            <element name='yStartScaling' nl:name='Y Start' default='0.000' nl:xlate='Sedona.CommonPages.yStartScaling'>
              <simpleType>
                <restriction base='decimal'>
                  <minInclusive value='0.000' />
                  <maxInclusive value='99999.999' />
                  <totalDigits value='8' />
                  <fractionDigits value='3' />
                </restriction>
              </simpleType>
            </element>
            <element name='yEndScaling' nl:name='Y End' default='0.000'  nl:xlate='Sedona.CommonPages.yEndScaling'>
              <simpleType>
                <restriction base='decimal'>
                  <minInclusive value='0.000' />
                  <maxInclusive value='99999.999' />
                  <totalDigits value='8' />
                  <fractionDigits value='3' />
                </restriction>
              </simpleType>
            </element>
          </schema>";

      // The four font elements are spliced in from the resource string as raw text. A family name
      // containing XML markup characters would therefore make LoadXml in the setter throw.
      this.XMLDrawDef2D =
      @"<drawDef xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xsi:type=""DrawDefPlot2DChrom"">
            <title>Plot 2D Chromatogram</title>  
            <useXYBox>true</useXYBox>
            <useYAxisLabel>true</useYAxisLabel>
            <leftLabel>AU</leftLabel>
            <useXAxisLabel>true</useXAxisLabel>
            <bottomLabel>Minutes</bottomLabel> 
            <useRightAxisLabel>true</useRightAxisLabel>
            <rightLabel>test</rightLabel>    
            <useTopAxisLabel>true</useTopAxisLabel>
            <topLabel>My Graph</topLabel>
            <useXAxisUnits>true</useXAxisUnits>
            <useYAxisUnits>true</useYAxisUnits>
            <useRightAxisUnits>true</useRightAxisUnits>
            <useTopAxisUnits>true</useTopAxisUnits>
            <useXAxisAutoTicks>true</useXAxisAutoTicks>
            <useYAxisAutoTicks>true</useYAxisAutoTicks>
            <useRightAxisAutoTicks>true</useRightAxisAutoTicks>
            <useTopAxisAutoTicks>true</useTopAxisAutoTicks>
            <fullView>
                <x>0.00</x>
                <y>0.00</y>
                <width>0.00</width>
                <height>0.00</height>
            </fullView>
			<gridLineStyle>NONE</gridLineStyle>
			<gridLinesPerMinorTick>false</gridLinesPerMinorTick>
            <useScrollbars>false</useScrollbars>
            <mousePositionDisplayType>CORNER</mousePositionDisplayType>     
            <overlayType>STACK</overlayType> 
            <autoStack>true</autoStack> 
            <autoStackSize>50</autoStackSize>
            <stackCount>10</stackCount>
            <individualStackZoom>false</individualStackZoom>
            <fontTitle>" + plotFontFamily + @"</fontTitle>
            <fontLegend>" + plotFontFamily + @"</fontLegend>
            <fontAxisLabel>" + plotFontFamily + @"</fontAxisLabel>
            <fontUnitLabel>" + plotFontFamily + @"</fontUnitLabel>
            <penAxisLines>0xFF000000</penAxisLines>
            <penGridLines>0xFF000000</penGridLines>
            <penScaleLines>0xFF000000</penScaleLines>
            <penSelectedData>0xFF000000</penSelectedData>
            <penChromTickMarks>0xFF000000</penChromTickMarks>
            <penBaselines>0xFF000000</penBaselines>
            <penEventMarkers>0xFF000000</penEventMarkers>
            <penComponentMarkers>0xFF000000</penComponentMarkers>
            <penDataLine1>0xFFFF0000</penDataLine1>
            <penDataLine2>0xFF0000FF</penDataLine2>
            <penDataLine3>0xFF00FF00</penDataLine3>
            <penDataLine4>0xFFBEBEBE</penDataLine4>
            <penDataLine5>0xFFFFC0CB</penDataLine5>
            <penDataLine6>0xFFA020F0</penDataLine6>
            <penDataLine7>0xFFFFFF00</penDataLine7>
            <penDataLine8>0xFFFFA500</penDataLine8>
            <penBackground>0xFFFFFFFF</penBackground>
            <scaleType>HIGHEST_Y_IN_LIST</scaleType>
            <normalizeType>NT_MIN_MAX</normalizeType>
            <axisTransparent>false</axisTransparent>
            <axisColor>Black</axisColor>
            <scalePercent>100.000</scalePercent>
            <normalizeX>true</normalizeX>
            <normalizeY>true</normalizeY>  
            <normalizeFullY>true</normalizeFullY>    
            <normalizeValue>0.000</normalizeValue>
            <xAxisMajorTicks>10</xAxisMajorTicks>
            <yAxisMajorTicks>10</yAxisMajorTicks>  
            <rightAxisMajorTicks>10</rightAxisMajorTicks>
            <topAxisMajorTicks>10</topAxisMajorTicks>
            <xAxisMinorTicks>10</xAxisMinorTicks>
            <yAxisLabelsShowAll>true</yAxisLabelsShowAll>
            <yAxisMinorTicks>10</yAxisMinorTicks>
            <rightAxisMinorTicks>10</rightAxisMinorTicks>
            <topAxisMinorTicks>10</topAxisMinorTicks>
            <xAxisTickIncrement>10.000</xAxisTickIncrement>
            <yAxisTickIncrement>10.000</yAxisTickIncrement>
            <rightAxisTickIncrement>10.000</rightAxisTickIncrement>
            <topAxisTickIncrement>10.000</topAxisTickIncrement>
            <majorTickSize>10</majorTickSize>
            <minorTickSize>10</minorTickSize>
            <rotationAngle>RA_0</rotationAngle>
            <xStartScaling>0.000</xStartScaling>
            <xEndScaling>0.000</xEndScaling>
            <yStartScaling>0.000</yStartScaling>
            <yEndScaling>0.000</yEndScaling>
            </drawDef>";
    }

    /// <summary>
    /// Reads mousePositionDisplayType, falling back to CORNER when no definition is loaded or the
    /// element is missing.
    /// </summary>
    private void UpdateMousePosition()
    {
      string mousePositionDisplayType = "CORNER";
      if (plotDrawable2D.xmlDrawDefPlot2D != null)
      {
        XmlElement mousePositionDisplayTypeNode = plotDrawable2D.xmlDrawDefPlot2D["mousePositionDisplayType"];
        if (mousePositionDisplayTypeNode != null)
        {
          mousePositionDisplayType = mousePositionDisplayTypeNode.InnerText;
        }

      }
    }

    /// <summary>
    /// Called on each right press after ContextMenu has been set to cm. Overrides can add their own
    /// entries here.
    /// </summary>
    public virtual void BuildContextMenu()
    {
      this.ContextMenu.MenuItems.AddRange(menuItemsPlot2DControl);
    }

    public void InitializePlotToolBar()
    {
    }

    /// <summary>
    /// The button's index in the toolbar picks the action: 0 returns to full view and empties the
    /// zoom stack, and 1 opens the built-in properties dialog.
    /// </summary>
    protected void OnPlotToolBarButtonClick(System.Object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
    {
      switch (plotToolBar.Buttons.IndexOf(e.Button))
      {
        case 0:     // Full View
          FullView(true);
          break;
        case 1:
          ShowWindowsProperties();
          break;
      }
    }

    /// <summary>
    /// Only clears visibility. Callers are responsible for the redraw.
    /// </summary>
    public void HideAll()
    {
      for (int i = 0; i < plotDrawable2D.grobs.Count; i++)
      { 
        GrCurve grob = (GrCurve)plotDrawable2D.grobs[i];
        grob.visible = false;
      }
    }

    /// <summary>
    /// Curve ids join the injection and the channel with '?', so injection 12 and channel A give
    /// 12?A. Each curve with that id becomes visible, and no curve is hidden.
    /// </summary>
    public void ShowGrob(string injId, string cName)
    {
      string grobId = injId + "?" + cName;
      for (int i = 0; i < plotDrawable2D.grobs.Count; i++)
      { 
        GrCurve grob = (GrCurve)plotDrawable2D.grobs[i];
        if (grob.id == grobId)
        {
          grob.visible = true;
        }
      }

      RedrawPlot();
    }

    /// <summary>
    /// The three filter fields remember the last filter applied so that InitGrobs can apply it
    /// again. Each Show method clears all three first, so at most one of them is non-empty at any
    /// time.
    /// </summary>
    string showGrobBasedOnId = "";
    
    /// <summary>
    /// Shows exactly the curves whose id equals id and hides all the rest.
    /// </summary>
    public void ShowGrobBasedOnId(string id)
    {
      InitVisibleFilterIds();
      showGrobBasedOnId = id;
      
      HideAll();

      for (int i = 0; i < plotDrawable2D.grobs.Count; i++)
      { 
        GrCurve grob = (GrCurve)plotDrawable2D.grobs[i];
        if (grob.id == id)
        {
          grob.visible = true;
        }
      }

      RedrawPlot();
    }

    protected string showOnlyInjectionsGrobsId = "";

    public void ShowOnlyInjectionsGrobs(string injId)
    {
      InitVisibleFilterIds();
      showOnlyInjectionsGrobsId = injId;

      HideAll();

      for (int i = 0; i < plotDrawable2D.grobs.Count; i++)
      { 
        GrCurve grob = (GrCurve)plotDrawable2D.grobs[i];
        // Matches by substring anywhere in the id, so injection 1 also matches an id such as 12?A.
        if (grob.id.IndexOf(injId) != -1)
        {
          grob.visible = true;
        }
      }

      RedrawPlot();
    }

    private string showOnlyChannelsGrobsId = "";

    /// <summary>
    /// Every curve id must contain '?'. The segment after the first '?' is compared with channelId,
    /// so 12?A matches channel A.
    /// </summary>
    public void ShowOnlyChannelsGrobs(string channelId)
    {
      InitVisibleFilterIds();

      HideAll();

      for (int i = 0; i < plotDrawable2D.grobs.Count; i++)
      { 
        GrCurve grob = (GrCurve)plotDrawable2D.grobs[i];
        string[] tokens = grob.id.Split(new char[] {'?'});

        if (tokens[1] == channelId)
        {
          grob.visible = true;
        }
      }

      RedrawPlot();
    }

    private void InitVisibleFilterIds()
    {
      showGrobBasedOnId = "";
      showOnlyInjectionsGrobsId = "";
      showOnlyChannelsGrobsId = "";
    }

    public void PushZoom(string id, System.Drawing.Rectangle normalizeRect)
    {
      plotDrawable2D.isZoomed = true;
      PlotDrawable2D.ZoomAxisInfo info = new PlotDrawable2D.ZoomAxisInfo();
    }

    /// <summary>
    /// An empty stack means fully zoomed out: isZoomed is cleared along with each curve's
    /// individual-zoom flag. Otherwise the top entry is removed, and isZoomed ends true only if
    /// entries remain. For example, with two entries one pop leaves the plot zoomed and a second
    /// pop clears it.
    /// </summary>
    public void PopZoom()
    {
      if (zoomStack.Count == 0)
      {
        plotDrawable2D.isZoomed = false;
        for (int i = 0; i < plotDrawable2D.grobs.Count; i++)
        { 
          GrCurve grob = (GrCurve)plotDrawable2D.grobs[i];
          grob.isIndividualZoomed = false;
        }
        return;
      }

      object obj = zoomStack.Pop();

      // A null entry returns at once and leaves isZoomed unchanged.
      if (obj == null)
      {
        return;
      }

      PlotDrawable2D.ZoomAxisInfo info = (PlotDrawable2D.ZoomAxisInfo)obj;

      bool individualStackZoom = false;

      if (plotDrawable2D.xmlDrawDefPlot2D != null)
      {
        // Whenever a definition is loaded, it must contain an individualStackZoom element holding
        // true or false, or this line throws.
        individualStackZoom = Convert.ToBoolean(plotDrawable2D.xmlDrawDefPlot2D["individualStackZoom"].InnerText);
      }

      string overlayType = "STACK";
      if (plotDrawable2D.xmlDrawDefPlot2D != null)
      {
        overlayType = plotDrawable2D.xmlDrawDefPlot2D["overlayType"].InnerText;
      }

      if (overlayType == "STACK")
      {
        for (int i = 0; i < plotDrawable2D.grobs.Count; i++)
        { 
          GrCurve grob = (GrCurve)plotDrawable2D.grobs[i];
        }
      }
      
      if (zoomStack.Count == 0)
      {
        plotDrawable2D.isZoomed = false;
        return;
      }

      plotDrawable2D.isZoomed = true;
    }

    /// <summary>
    /// Leaves isZoomed as it is. FullView clears that flag itself when it calls this method.
    /// </summary>
    public void DeleteZoomStack()
    {
      zoomStack.Clear();
    }

    /// <summary>
    /// All four bars share the 0..1000 range that the scroll handlers clamp to, and the first paint
    /// replaces these locations. topsb shares bottomsb's handler, and only rightsb goes to the
    /// stack handler.
    /// </summary>
    public void CreateScrollbars()
    {
      leftsb = new System.Windows.Forms.VScrollBar();
      leftsb.Minimum = 0;
      leftsb.Maximum = 1000;
      leftsb.Location = new System.Drawing.Point(0,24);   
      leftsb.Name = "leftsb";
      leftsb.TabIndex = 0;
      leftsb.Scroll += new ScrollEventHandler(this.OnScrollVertical);
      this.Controls.Add(leftsb);

      bottomsb = new System.Windows.Forms.HScrollBar();
      bottomsb.Minimum = 0;
      bottomsb.Maximum = 1000;
      bottomsb.Location = new System.Drawing.Point(0,24);
      bottomsb.Name = "bottomsb";
      bottomsb.TabIndex = 1;
      bottomsb.Scroll += new ScrollEventHandler(this.OnScrollHorizontal);
      this.Controls.Add(bottomsb);

      topsb = new System.Windows.Forms.HScrollBar();
      topsb.Minimum = 0;
      topsb.Maximum = 1000;
      topsb.Location = new System.Drawing.Point(0,24);
      topsb.Name = "topsb";
      topsb.TabIndex = 2;
      topsb.Scroll += new ScrollEventHandler(this.OnScrollHorizontal);
      this.Controls.Add(topsb);

      rightsb = new System.Windows.Forms.VScrollBar();
      rightsb.Minimum = 0;
      rightsb.Maximum = 1000;
      rightsb.Location = new System.Drawing.Point(0,24);
      rightsb.Name = "rightsb";
      rightsb.TabIndex = 3;
      rightsb.Scroll += new ScrollEventHandler(this.OnScrollVerticalStack);
      this.Controls.Add(rightsb);
    }

    /// <summary>
    /// Builds a rectangle with non-negative size from two corners in any order. For example,
    /// (10,40) and (30,20) give X 10, Y 20, width 20, height 20.
    /// </summary>
    public Rectangle NormalizeRect(System.Drawing.Point p1, System.Drawing.Point p2)
    {
      Rectangle rect = new Rectangle();
      rect.X = 0;
      rect.Y = 0;
      rect.Width = 0;
      rect.Height = 0;

      if (p1.X < p2.X)
      {
        rect.X = p1.X;
        rect.Width = p2.X - p1.X;
      }
      else
      {
        rect.X = p2.X;
        rect.Width = p1.X - p2.X;
      }
      if (p1.Y < p2.Y)
      {
        rect.Y = p1.Y;
        rect.Height = p2.Y - p1.Y;
      }
      else
      {
        rect.Y = p2.Y;
        rect.Height = p1.Y - p2.Y;
      }

      return rect;
    }

    /// <summary>
    /// Takes page points, converts them to client pixels and then to screen coordinates, because
    /// DrawReversibleFrame works in screen coordinates.
    /// </summary>
    private void DrawReversibleRectangle(System.Drawing.Point p1, System.Drawing.Point p2)
    {
      Rectangle rect = new Rectangle();
      rect.X = 0;
      rect.Y = 0;
      rect.Width = 0;
      rect.Height = 0;

      TransformToPixels(ref p1);
      TransformToPixels(ref p2);

      p1 = this.PointToScreen(p1);
      p2 = this.PointToScreen(p2);

      rect = NormalizeRect(p1, p2);

      const FrameStyle cfs = FrameStyle.Dashed;
      ControlPaint.DrawReversibleFrame(rect, Color.Transparent, cfs);
    }

    /// <summary>
    /// Handles a press. It attaches the menu on right clicks, gives panning and curve picking the
    /// first chance at the press, and starts a zoom box on a plain left press inside the plot.
    /// </summary>
    public virtual void OnMouseDown(System.Object sender, System.Windows.Forms.MouseEventArgs e)
    {
      if ((e.Button == MouseButtons.Right) && (disableRightClickMenu == true))
      {
        return;
      }

      // ContextMenu is cleared on every press, so a left press never pops the menu. Only a right
      // press attaches cm.
      this.ContextMenu = null;

      if (e.Button == MouseButtons.Right)
      {
        this.ContextMenu = cm;
        BuildContextMenu();
      }

      System.Drawing.Point pt = new System.Drawing.Point(e.X, e.Y);
      // From here on pt is in page coordinates, the unit that hit tests and viewports use.
      TransformToPoints(ref pt);

      if (!InWindowForm)
      {
        // A press inside a pan band scrolls and ends the handling, so it never starts a zoom.
        if (panPlot.OnMouseDown(pt) == true)
        {
          return;
        }

        bool grobPicked, startAnnotate, inPlot;
        grobPicked = startAnnotate = inPlot = false;

        // notifyGrob is true here, so a pick calls GrobPicked and redraws.
        CheckButtonDown(e, pt, true, ref grobPicked, ref inPlot, ref startAnnotate, true);

        // No zoom starts when a curve was picked, an annotation began, or the point is outside the
        // plot. When FindGrob finds no curve, CheckButtonDown leaves inPlot false, and that alone
        // ends the handling here.
        if ((grobPicked == true) || (inPlot == false) || (startAnnotate == true))
        {
          return;
        }
      }

      if (e.Button == MouseButtons.Left)
      {
        // The anchor is snapped into the nearest stacked curve's viewport, so the box always
        // starts inside a plot.
        zoomBox = new ZoomBox();
        Point vPt = FindViewPoint(pt);
        zoomBox.Init(this, vPt);
        this.Cursor = Cursors.Cross;
      }
    }

    public virtual void OnMouseMove(System.Object sender, System.Windows.Forms.MouseEventArgs e)
    {
      // Locked, like OnPaint, so that a mouse move does not run in the middle of a data append.
      lock (this)
      {
        Point pt = new System.Drawing.Point(e.X, e.Y);
        // mouseXY keeps the raw client pixels, which are used only to place the hover label.
        Point mouseXY = new System.Drawing.Point(pt.X, pt.Y);
        TransformToPoints(ref pt);
      
        Point viewPt = FindViewPoint(pt);
        pt = viewPt;

        // Continues panning while the left button is held in a pan band.
        panPlot.OnMouseMove(pt, e);

        // SetViewport and SetCursor run before the clamp below, so viewport already reflects the
        // curve under the point when it is used for clamping.
        SetViewport(pt);
        SetCursor(e);

        if (pt.X > viewport.Right)
          pt.X = viewport.Right;
        if (pt.X < viewport.Left)
          pt.X = viewport.Left;
        if (pt.Y > viewport.Bottom)
          pt.Y = viewport.Bottom;
        if (pt.Y < viewport.Top)
          pt.Y = viewport.Top;

        bool mousePosChanged = (mousePos.Equals(pt) == false);
        mousePos = pt;

        // Redraws the rubber band to the clamped point while a zoom is in progress.
        if (zoomBox != null)
        {
          zoomBox.Draw(pt);
        }

        string overlayType = "STACK";
        if (plotDrawable2D.xmlDrawDefPlot2D != null)
        {
          overlayType = plotDrawable2D.xmlDrawDefPlot2D["overlayType"].InnerText;
        }

        GrCurve grob = FindGrob(pt);

        // Outside any curve, the corner readout and the tooltip are not updated.
        if (grob == null)
        return;

        ConvertCoordinates convert = new ConvertCoordinates(grob.viewport, grob.currentAxis);
        plotDrawable2D.mousePositionString = ComputeMousePosString(pt, convert);

        string mousePositionDisplayType = "CORNER";
        if (plotDrawable2D.xmlDrawDefPlot2D != null)
        {
          XmlElement mousePositionDisplayTypeNode = plotDrawable2D.xmlDrawDefPlot2D["mousePositionDisplayType"];
          if (mousePositionDisplayTypeNode != null)
          {
            mousePositionDisplayType = mousePositionDisplayTypeNode.InnerText;
          }
        }

        int top;
        // The readout sits 15 units above the scrollbar strip at the control's bottom left. Only
        // that 250x20-pixel band is invalidated, so each move repaints just the readout.
        top = plotDrawable2D.rectControl.Bottom - plotDrawable2D.iScrollBarWidth - 15;
        Point topLeft = new Point(plotDrawable2D.rectControl.Left, top);
        TransformToPixels(ref topLeft);
        plotDrawable2D.rectMouseCoordinateString.X = topLeft.X;
        plotDrawable2D.rectMouseCoordinateString.Y = topLeft.Y;

        plotDrawable2D.rectMouseCoordinateString.Width  = 250;
        plotDrawable2D.rectMouseCoordinateString.Height = 20;

        Invalidate(plotDrawable2D.rectMouseCoordinateString);

        // The tooltip gets the page point for hit testing and the raw pixels for placement.
        toolTip.OnMouseMove(pt, mouseXY);
      }
    }

    /// <summary>
    /// Chooses the cursor: a hand over a pickable curve, a pan arrow in an edge band of a zoomed
    /// plot, and the default cursor otherwise.
    /// </summary>
    public virtual void SetCursor(MouseEventArgs e)
    {
      System.Drawing.Point pt = new System.Drawing.Point(e.X, e.Y);
      TransformToPoints(ref pt);

      bool grobPicked, startAnnotate, inPlot;
      grobPicked = startAnnotate = inPlot = false;

      // notifyGrob is false, so this pick test never calls GrobPicked or redraws.
      CheckButtonDown(e, pt, true, ref grobPicked, ref inPlot, ref startAnnotate, false);

      if (grobPicked == true)
      {
        Cursor.Current = Cursors.Hand;
        return;
      }

      if (panPlot.SetCursor(pt) == false)
      {
        Cursor.Current = Cursors.Default;
      }
    }

    /// <summary>
    /// In STACK mode, pulls a point into the viewport of a visible stacked curve and makes that
    /// viewport current unless a zoom box is open. Other modes return the point unchanged.
    /// </summary>
    public System.Drawing.Point FindViewPoint(System.Drawing.Point pt)
    {
      string overlayType = "STACK";
      if (plotDrawable2D.xmlDrawDefPlot2D != null)
      {
        overlayType = plotDrawable2D.xmlDrawDefPlot2D["overlayType"].InnerText;
      }

      if (overlayType == "STACK")
      {
        // The first loop leaves firstGrobIndex at the highest index of a visible stacked curve.
        // That curve catches points that lie below every viewport.
        int firstGrobIndex = 0;
        for (int i = 0; i < plotDrawable2D.grobs.Count; i++)
        {
          GrCurve grob = (GrCurve)plotDrawable2D.grobs[i];
          if ((grob.visible) && (grob.inStackView) )
          {
            firstGrobIndex = i;
          }
        }
        for (int i = 0; i < plotDrawable2D.grobs.Count; i++)
        {
          GrCurve grob = (GrCurve)plotDrawable2D.grobs[i];
        
          if ((grob.visible) && (grob.inStackView))
          {
            // Worked case: with viewports spanning Y 0..100 and 100..200 and pt.Y at 250, the
            // first curve fails both tests. The second curve is the last index, so X is clamped
            // and Y becomes 199.
            if ((pt.Y < grob.viewport.Bottom) || (i == firstGrobIndex))
            {
              if (zoomBox == null)
              {
                viewport = grob.viewport;
              }
              if (grob.viewport.Contains(pt))
              {
                break;
              }
              if (pt.X < grob.viewport.Left)
              {
                pt.X = grob.viewport.Left;
              }
              else if (pt.X >= grob.viewport.Right)
              {
                pt.X = grob.viewport.Right - 1;
              }
              if (pt.Y < grob.viewport.Top)
              {
                pt.Y = grob.viewport.Top;
                break;
              }
              else if (pt.Y < grob.viewport.Bottom)
              {
                break;
              }
              else
              {
                pt.Y = grob.viewport.Bottom - 1;
                break;
              }
            }
          }
        }
      }

      // For non-STACK overlays the point comes back unchanged.
      return pt;
    }

    /// <summary>
    /// In STACK mode, makes the viewport of the visible stacked curve containing pt current, unless
    /// a zoom box is open. If viewports overlap, the last match wins; outside every curve, viewport
    /// keeps its old value.
    /// </summary>
    public void SetViewport(System.Drawing.Point pt)
    {
      string overlayType = "STACK";
      if (plotDrawable2D.xmlDrawDefPlot2D != null)
      {
        overlayType = plotDrawable2D.xmlDrawDefPlot2D["overlayType"].InnerText;
      }

      if (overlayType == "STACK")
      {
        for (int i = 0; i < plotDrawable2D.grobs.Count; i++)
        {
          GrCurve grob = (GrCurve)plotDrawable2D.grobs[i];
          if ((grob.visible) && (grob.inStackView)
             && (grob.viewport.Contains(pt))
             && (zoomBox == null))
          {
            viewport = grob.viewport;
          }
        }
      }
    }
    
    /// <summary>
    /// Converts the page point to world coordinates and appends the axis labels. For example, world
    /// (2.5, 0.13) with labels Minutes and AU gives "2.5 Minutes, 0.13 AU".
    /// </summary>
    public virtual string ComputeMousePosString(System.Drawing.Point pt, ConvertCoordinates convert)
    {
      PointF wp = convert.LPtoWP(pt);
      string mousePositionString = wp.X.ToString() + " " + plotDrawable2D.GetLabel("bottomLabel") + ", " + wp.Y.ToString() + " " + plotDrawable2D.GetLabel("leftLabel");

      return mousePositionString;
    }

    /// <summary>
    /// The base plot has no hover text, so the hover label never appears unless a derived plot
    /// overrides this method.
    /// </summary>
    public virtual string GetHoverString(Graphics g, System.Drawing.Point pt, GrCurve grob)
    {
      return "";
    }

    public virtual void OnMouseUp(System.Object sender, System.Windows.Forms.MouseEventArgs e)
    {
      // Right releases are ignored, so a right click changes neither panning nor zooming.
      if (e.Button == MouseButtons.Right)
      {
        return;
      }

      if (!InWindowForm)
      {
        // Ends any edge pan started by the press.
        panPlot.Reset();
      }

      if (zoomBox != null)
      {
        this.Cursor = Cursors.Default;

        // Removes the last frame from the screen before the box is dropped.
        zoomBox.Erase();

        System.Drawing.Point anchor = zoomBox.anchorPt;
        System.Drawing.Point pt = zoomBox.currentPt;

        // Cleared before any early return, so an aborted zoom still ends the drag.
        zoomBox = null;

        // A click without a drag, where X is still -1, or a box with zero width or height, does
        // nothing apart from the redraw below.
        if ((pt.X == -1) || (pt.X == anchor.X) || (pt.Y == anchor.Y))
        {
          return;
        }
      
        Rectangle r = NormalizeRect(anchor, pt);

        // Hit testing uses the anchor, so the zoom applies to the curve where the drag started.
        SetViewport(anchor);
        GrCurve grob = FindGrob(anchor);

        if (grob == null)
        {
          return;
        }
        
        // Converts with the viewport that SetViewport has just taken from the anchor, which
        // matches the box's page coordinates.
        ConvertCoordinates convert = new ConvertCoordinates(viewport, grob.currentAxis);
        string grobId = "";
        if (grob != null)
        {
          grobId = grob.id;
        }
        PushZoom(grobId, r);
      
        // Both box corners are converted to world coordinates: the top-left corner gives pw and
        // the bottom-right corner gives pw2.
        System.Drawing.Point pnt = new System.Drawing.Point(r.Left, r.Top);
        PointF pw = convert.LPtoWP(pnt);
        System.Drawing.Point pnt2 = new System.Drawing.Point(r.Right, r.Bottom);
        PointF pw2 = convert.LPtoWP(pnt2);
              
        bool individualStackZoom = false;
        if (plotDrawable2D.xmlDrawDefPlot2D != null)
        {
          individualStackZoom = Convert.ToBoolean(plotDrawable2D.xmlDrawDefPlot2D["individualStackZoom"].InnerText);
        }

        for (int i = 0; i < plotDrawable2D.grobs.Count; i++)
        { 
          GrCurve thisGrob = (GrCurve)plotDrawable2D.grobs[i];
         
          // The curve under the anchor takes the box's X and Y ranges, and every other curve takes
          // only the new X range and keeps its Y range. For example, corners mapping to world
          // (2,5) and (4,1) give the zoomed curve X 2, Y 1, width 2 and height 4.
          if (thisGrob.id == grob.id) 
          {
            thisGrob.currentAxis = new RectangleF(pw.X, pw2.Y, pw2.X - pw.X, pw.Y - pw2.Y);   
          }
          else
          {
            thisGrob.currentAxis = new RectangleF(pw.X, thisGrob.currentAxis.Y, pw2.X - pw.X, thisGrob.currentAxis.Height);   
          }
        }
        
        FireOnZoomChanged();

        plotDrawable2D.grobFlag = true;

        this.Text = "Zoom Rectangle:((" + r.Left + "," + r.Top + "), (" + r.Right + "," + r.Bottom + "))";
      }

      RedrawPlot();
    }

    /// <summary>
    /// Asserting UnmanagedCode lets handlers that call unmanaged code pass code-access checks
    /// without walking further up the stack. RevertAssert ends the assertion once the handlers
    /// return.
    /// </summary>
    protected void FireOnZoomChanged()
    {
      if (OnZoomChanged != null)
      {
        new SecurityPermission(SecurityPermissionFlag.UnmanagedCode).Assert();
        OnZoomChanged(plotDrawable2D.grobs);
        System.Security.CodeAccessPermission.RevertAssert();
      }
    }

    protected override void OnMouseLeave(System.EventArgs e)
    {
      toolTip.CancelTimer();
    }

    /// <summary>
    /// Escape cancels a zoom in progress, erasing its frame and restoring the cursor. The curve
    /// axes stay as they were.
    /// </summary>
    public virtual void OnKeyDown(System.Object sender,  System.Windows.Forms.KeyEventArgs e)
    {
      if ((e.KeyCode == Keys.Escape) && (zoomBox != null))
      {
        this.Cursor = Cursors.Default;
        zoomBox.Erase();
        zoomBox = null;
      }
    }

    protected void MenuClickFullView(System.Object sender, System.EventArgs e)
    {
      FullView(true);
    }


    /// <summary>
    /// Returns every curve to its autoscaled range. Passing true also empties the zoom stack and
    /// marks the plot unzoomed.
    /// </summary>
    public void FullView(bool clearZoomStack)
    {
      // With false, an active zoom is kept as it is. AppendData, SetData and ClearData pass false,
      // so new data never undoes a zoom the user made.
      if (!clearZoomStack && plotDrawable2D.isZoomed)
      {
        return;
      }

      for (int i = 0; i < plotDrawable2D.grobs.Count; i++)
      { 
        GrCurve grob = (GrCurve)plotDrawable2D.grobs[i];
        // autoscaleView comes from each curve's data within scalingRect. For a manually scaled
        // curve the Y range is then replaced: a min of 0 and a max of 2 give Y 0 and height 2.
        grob.autoscaleView = grob.GetMinMax(plotDrawable2D.scalingRect);
        if (grob.yAxisIndividualScaling == GrCurve.ScalingType.ManualScaled)
        {
          grob.autoscaleView.Y = grob.yAxisIndividualScalingMinY;
          grob.autoscaleView.Height = grob.yAxisIndividualScalingMaxY - grob.autoscaleView.Y;
        }
        // The current and full axes are both reset, and the FullAxis properties report the full
        // axis.
        grob.currentAxis = grob.autoscaleView;
        grob.fullAxis = grob.autoscaleView;
      }

      // Only the clearing call marks the plot unzoomed, so the pan bands go inactive.
      if (clearZoomStack)
      {
        DeleteZoomStack();
        plotDrawable2D.isZoomed = false;
      }

      RedrawPlot();
    }

    /// <summary>
    /// Pops one zoom level and redraws.
    /// </summary>
    protected void MenuClickZoomOut(System.Object sender, System.EventArgs e)
    {
      PopZoom();
      RedrawPlot();
    }

    protected void MenuClickPrintBMP(System.Object sender, System.EventArgs e)
    {
      PreviewPlot(ImageFormat.Bmp);
    }

    protected void MenuClickPrintJPG(System.Object sender, System.EventArgs e)
    {
      PreviewPlot(ImageFormat.Jpeg);
    }

    protected void MenuClickPrintPNG(System.Object sender, System.EventArgs e)
    {
      PreviewPlot(ImageFormat.Png);
    }

    protected void MenuClickPrintEMF(System.Object sender, System.EventArgs e)
    {
      PreviewPlot(ImageFormat.Emf);
    }

    protected void MenuClickPrintWMF(System.Object sender, System.EventArgs e)
    {
      PreviewPlot(ImageFormat.Wmf);
    }

    protected void MenuClickPrintTIFF(System.Object sender, System.EventArgs e)
    {
      PreviewPlot(ImageFormat.Tiff);
    }


    /// <summary>
    /// Renders the plot into a new bitmap the size of the drawable's bounding area, on a white
    /// background.
    /// </summary>
    public Bitmap GetImage()
    {
      PlotDrawable2D plotToPrint = new PlotDrawable2D();
      // plotToPrint refers to the live drawable, not a copy, so this render uses the same layout
      // state as the screen paint.
      plotToPrint = plotDrawable2D;

      System.Drawing.Point iconSize = (System.Drawing.Point)plotToPrint.boundingLP.Size;
      // An empty bounding size returns null. PreviewPlot's Save call then throws, and its catch
      // reports the error.
      if (iconSize.IsEmpty == true)
      {
        return null;
      }
      // The size is converted as a point, so the bitmap's pixel size matches the bounding area as
      // drawn on screen.
      TransformToPixels(ref iconSize);

      Bitmap iconBmp = new Bitmap(iconSize.X, iconSize.Y);
      Graphics gBmp = Graphics.FromImage(iconBmp);
      // Drawing is done in the screen's unit so the logical layout of boundingLP and rectControl
      // matches the screen render.
      gBmp.PageUnit = GraphicsUnit.Pixel;

      // When trying to draw to an EMF or WMF format the
      // graphic is always rendered with a white background. In order to
      // improve usability, manually set the entire background to white to
      // match all other formats.
      PointF point1 = new PointF(0f, 0f);
      Color background;
      background = Color.White;

      // Create solid brush.
      SolidBrush back = new SolidBrush(background);

      gBmp.FillRectangle(back, plotToPrint.boundingLP);

      // With no curves, only the white background is saved.
      if (plotToPrint.grobs.Count > 0)
      {
        Rectangle rectControl = plotToPrint.rectControl;
        plotToPrint.SetBoundingRect(ref rectControl, gBmp);
        plotToPrint.Draw(gBmp, rectControl);
      }

      gBmp.Dispose();

      return iconBmp;
    }

    /// <summary>
    /// Exports the current plot in the chosen format to a temporary file and opens that file. Any
    /// failure along the way is shown in a message box.
    /// </summary>
    public void PreviewPlot(ImageFormat imageFormat)
    {
      try
      {
        Bitmap myImage = GetImage();

        MemoryStream ms = new MemoryStream();

        // The image is encoded in memory first, so the temporary file is written in one step.
        myImage.Save(ms, imageFormat);

        ms.Position = 0;
        string ext = "";
        if (imageFormat == ImageFormat.Jpeg)
        {
          ext = "jpg";
        }
        else if (imageFormat == ImageFormat.Png)
        {
          ext = "png";
        }
        else if (imageFormat == ImageFormat.Emf)
        {
          ext = "emf";
        }
        else if (imageFormat == ImageFormat.Wmf)
        {
          ext = "wmf";
        }
        else if (imageFormat == ImageFormat.Tiff)
        {
          ext = "tiff";
        }
        else if (imageFormat == ImageFormat.Bmp)
        {
          ext = "bmp";
        }

        string newFilename = "Plot.";
        newFilename += ext;

        // The file is %temp%\Plot.<ext>, so each export in a format replaces the previous export
        // in that format.
        string tempPath = System.Environment.GetEnvironmentVariable("temp");
        tempPath += "\\" + newFilename;

        // Create a temporary file to contain the plot image
        CreateTempStorage(tempPath, ms);

        ms.Close();

        // Process.Start on a file path opens the file with the program that the shell associates
        // with its extension.
        Process p = Process.Start(tempPath);
      }
      catch (System.Exception ex)
      {
        System.Windows.Forms.MessageBox.Show(Resources.GetString("Plot2DControl_ShowPlotError") + ex.Message);
      }
    }

    /// <summary>
    /// Copies a memory stream into a file, locked on the control.
    /// </summary>
    public void CreateTempStorage(string filename, System.IO.MemoryStream stream)
    {
      lock (this)
      {
        // An empty stream returns before any file is created.
        if (stream.Length <= 0)
        {
          return;
        }

        System.IO.BinaryReader memoryReader = new System.IO.BinaryReader(stream);
        System.IO.BinaryWriter iconWriter = null;
        System.IO.FileStream fs = new System.IO.FileStream(filename,
                                                               System.IO.FileMode.Create);
        iconWriter = new System.IO.BinaryWriter(fs);

        int pngStart = 0;
        stream.Seek(0, System.IO.SeekOrigin.Begin);

        try
        {
          // The whole stream is read from its start into one buffer and written out.
          // FileMode.Create has already truncated any existing file.
          byte[] memBlock = new byte[stream.Length];
          memoryReader.Read(memBlock, pngStart, (int)stream.Length);
          iconWriter.Write(memBlock, pngStart, (int)stream.Length);
        }
        catch (System.IO.EndOfStreamException) { }

        iconWriter.Close();
      }
    }

    /// <summary>
    /// Shows the properties: the built-in dialog in window-form mode, otherwise the
    /// OnPropertiesClick event carrying the current definition text. With no subscriber, the click
    /// does nothing.
    /// </summary>
    protected void MenuClickProperties(System.Object sender, System.EventArgs e)
    {
      if (InWindowForm)
      {
        ShowWindowsProperties();
        return;
      }

      if (OnPropertiesClick != null)
      {
        new SecurityPermission(SecurityPermissionFlag.UnmanagedCode).Assert();
        OnPropertiesClick(this.XMLDrawDef2D);
        System.Security.CodeAccessPermission.RevertAssert();
      }
    }

    protected void MenuClickPropertiesWindows(System.Object sender, System.EventArgs e)
    {
      ShowWindowsProperties();
    }

    /// <summary>
    /// The dialog works on the grobs reference and on the definition text.
    /// </summary>
    private void ShowWindowsProperties()
    {
      PropertiesDialog propertiesDialog = new PropertiesDialog();
      propertiesDialog.grobs = plotDrawable2D.grobs;
      propertiesDialog.xmlDrawDef2DSchema = this.XMLDrawDef2DSchema;
      propertiesDialog.xmlDrawDef2D = this.XMLDrawDef2D;
      // Only OK writes the results back. The definition goes through the XMLDrawDef2D setter, so
      // it is parsed again and applied before the redraw.
      if (propertiesDialog.ShowDialog() == DialogResult.OK)
      {
        plotDrawable2D.grobs = propertiesDialog.grobs;
        this.XMLDrawDef2D = propertiesDialog.xmlDrawDef2D;
        RedrawPlot();
      }
    }

    /// <summary>
    /// Below 100 pixels in either dimension no explicit redraw is requested. ResizeRedraw still
    /// invalidates the control on each resize.
    /// </summary>
    protected virtual void OnResize(System.Object sender, System.EventArgs e)
    {
      if ((this.ClientRectangle.Height < 100) || (this.ClientRectangle.Width < 100))
      {
        return;
      } 
     
      RedrawPlot();
    }

    /// <summary>
    /// Hides the bar when no definition is loaded, when useScrollbars is false or missing, or when
    /// the drawable gave no rectangle. Otherwise it moves and sizes the bar to the rectangle
    /// converted to pixels.
    /// </summary>
    public void ResizeHScrollBar(HScrollBar sb, Rectangle sbrect)
    {
      bool vertPanelEnabled = false;

      if (plotDrawable2D.xmlDrawDefPlot2D != null)
      {
        XmlElement useScrollbarsNode = plotDrawable2D.xmlDrawDefPlot2D["useScrollbars"];
        if (useScrollbarsNode != null)
        {
          // ToLower lets True or TRUE parse, because XmlConvert.ToBoolean accepts only the
          // lowercase forms true and false, or 1 and 0.
          vertPanelEnabled = XmlConvert.ToBoolean(useScrollbarsNode.InnerText.ToLower());
        }
      }

      if ((sbrect == Rectangle.Empty) || (vertPanelEnabled == false))
      {
        sb.Hide();
        return;
      }
      System.Drawing.Point pt = new System.Drawing.Point(sbrect.X, sbrect.Y);
      TransformToPixels(ref pt);
      sb.Location = pt;

      System.Drawing.Point size = new System.Drawing.Point(sbrect.Width, sbrect.Height);
      TransformToPixels(ref size);
      sb.Size = new System.Drawing.Size(size.X, size.Y);

      sb.Show();
      sb.Refresh();
    }

    /// <summary>
    /// Places a vertical bar like ResizeHScrollBar does, with separate rules for the stack bar.
    /// </summary>
    public void ResizeVScrollBar(VScrollBar sb, Rectangle sbrect, bool stackScrollBar)
    {
      bool vertPanelEnabled = false;

      if (plotDrawable2D.xmlDrawDefPlot2D != null)
      {
        XmlElement useScrollbarsNode = plotDrawable2D.xmlDrawDefPlot2D["useScrollbars"];
        if (useScrollbarsNode != null)
        {
          vertPanelEnabled = XmlConvert.ToBoolean(useScrollbarsNode.InnerText.ToLower());
        }
      }

      string overlayType = "STACK";
      if (plotDrawable2D.xmlDrawDefPlot2D != null)
      {
        overlayType = plotDrawable2D.xmlDrawDefPlot2D["overlayType"].InnerText;
      }

      // The stack bar is hidden in every overlay mode except STACK.
      if ((stackScrollBar == true) && (overlayType != "STACK"))
      {
        sb.Hide();
        return;
      }

      // The stack bar skips this test. It is shown even with useScrollbars off or with an empty
      // rectangle, and with an empty rectangle it is sized to 0x0.
      if ((sbrect == Rectangle.Empty) || (vertPanelEnabled == false))
      {
        if (stackScrollBar == false)
        {
          sb.Hide();
          return;
        }
      }
          
      System.Drawing.Point pt = new System.Drawing.Point(sbrect.X, sbrect.Y);
      TransformToPixels(ref pt);
      sb.Location = pt;

      System.Drawing.Point size = new System.Drawing.Point(sbrect.Width, sbrect.Height);
      TransformToPixels(ref size);
      sb.Size = new System.Drawing.Size(size.X, size.Y);

      sb.Show();
      sb.Refresh();
    }

    /// <summary>
    /// Converts device coordinates to page coordinates on a fresh Graphics set up by
    /// PrepareGraphics and disposed afterwards. Each call creates a Graphics, and a single mouse
    /// event may call this several times.
    /// </summary>
    protected void TransformToPoints(ref System.Drawing.Point pt)
    {
      Graphics g = this.CreateGraphics();
      PrepareGraphics(g);

      Point[] pointList = new Point[1];
      pointList[0] = pt;
      g.TransformPoints(CoordinateSpace.Page, CoordinateSpace.Device, pointList);
      pt = pointList[0];

      g.Dispose();
    }

    /// <summary>
    /// The reverse of TransformToPoints: it converts page coordinates to device pixels, with the
    /// same per-call Graphics.
    /// </summary>
    protected void TransformToPixels(ref System.Drawing.Point pt)
    {
      Graphics g = this.CreateGraphics();
      PrepareGraphics(g);

      Point[] pointList = new Point[1];
      pointList[0] = pt;
      g.TransformPoints(CoordinateSpace.Device, CoordinateSpace.Page, pointList);
      pt = pointList[0];

      g.Dispose();
    }

    /// <summary>
    /// Sets the Graphics to pixels, the unit Mono's GDI+ places and measures text in (it has no
    /// TransformPoints), and returns the client area in it. The second point holds the size, so the
    /// result is (origin, width, height).
    /// </summary>
    protected Rectangle PrepareGraphics(Graphics g)
    {
      Rectangle rcV = this.ClientRectangle;
      Point[] pntList = new Point[2];
      pntList[0] = rcV.Location;
      pntList[1].X = rcV.Size.Width;
      pntList[1].Y = rcV.Size.Height;

      g.PageUnit = GraphicsUnit.Pixel;
      g.TransformPoints(CoordinateSpace.Page, CoordinateSpace.Device, pntList);

      return new Rectangle(pntList[0].X, pntList[0].Y, pntList[1].X, pntList[1].Y);
    }

    /// <summary>
    /// Works out whether a press at point falls inside the plot and on a curve, and reports through
    /// the ref flags. If no curve is under the point, the method returns early and the flags keep
    /// the values the caller gave them.
    /// </summary>
    public void CheckButtonDown(MouseEventArgs e, Point point, bool lButtonDown, ref bool grobPicked, 
                                ref bool inPlot, ref bool startAnnotate, bool notifyGrob)
    {
      Graphics g = this.CreateGraphics();
      GrCurve grob = FindGrob(point);

      if (grob == null)
      {
        return;
      }

      ConvertCoordinates convert = new ConvertCoordinates(grob.viewport, grob.currentAxis);

      grobPicked = false;

      inPlot = false;
      startAnnotate = false;

      System.Drawing.Point pt = point;
      GrCurve pickedGrob = new GrCurve();

      string overlayType = "STACK";
      if (plotDrawable2D.xmlDrawDefPlot2D != null)
      {
        overlayType = plotDrawable2D.xmlDrawDefPlot2D["overlayType"].InnerText;
      }
         
      // In STACK mode with several curves, each curve whose viewport contains the point is tested
      // with its own axis. There is no break, so if viewports overlap the last curve tested
      // decides grobPicked and pickedGrob.
      if ((overlayType == "STACK") && (plotDrawable2D.grobs.Count > 1))
      {
        for (int i = 0; i < plotDrawable2D.grobs.Count; i++)
        {
          GrCurve tgrob = (GrCurve)plotDrawable2D.grobs[i];
          if (tgrob.viewport.Contains(point))
          {
            viewport = tgrob.viewport;
            inPlot = true;
            pickedGrob = tgrob;
            ConvertCoordinates convert1 = new ConvertCoordinates(tgrob.viewport, tgrob.currentAxis);

            PickRegion region = pickedGrob.CalcPickRegion(convert1, point);
            region.leftButtonPressed = lButtonDown;
            // The comparison checks the whole modifier set, so Control held together with Shift
            // sets neither flag.
            region.controlKeyPressed = (ModifierKeys == Keys.Control);
            region.shiftKeyPressed   = (ModifierKeys == Keys.Shift);

            grobPicked = pickedGrob.Picked(g, convert1, region, notifyGrob);
          }
        }
      }
      else
      {
        // Every other mode requires the point to lie in the current viewport, and a miss leaves
        // inPlot false.
        if (!viewport.Contains(pt))
        {
          return;
        }

        inPlot = true;

        MouseButtons button = e.Button;

        // A selected curve is tried first, with the axis of the curve FindGrob returned. Only the
        // first selected curve is tried.
        for (int i = 0; i < plotDrawable2D.grobs.Count; i++)
        { 
          pickedGrob = (GrCurve)plotDrawable2D.grobs[i];
          if (pickedGrob.selected)
          {
            pickedGrob = (GrCurve)plotDrawable2D.grobs[i];
            PickRegion region = pickedGrob.CalcPickRegion(convert, pt);
            region.controlKeyPressed = (ModifierKeys == Keys.Control);
            region.shiftKeyPressed = (ModifierKeys == Keys.Shift);
            region.leftButtonPressed = lButtonDown;

            grobPicked = pickedGrob.Picked(g, convert, region, notifyGrob);
            break;
          }
        }

        if (!grobPicked)
        {
          // indexWithinStack counts only the unselected visible stacked curves actually tested,
          // starting at 1.
          int indexWithinStack = 1;
          for (int i = 0; i < plotDrawable2D.grobs.Count; i++)
          {
            pickedGrob = (GrCurve)plotDrawable2D.grobs[i];
            if ((pickedGrob.selected == false) &&
                (pickedGrob.visible == true) &&
                (pickedGrob.inStackView == true))
            {
              // Since the Chrom and Title of the component would have been adjusted off the center
              // of the wave in order to show the Chrom amd Title in the same stack we also need to 
              // adjust the CalcPickRegion in the same proportion the Chrom and Title is adjusted for the 
              // each wave in the stack 
              System.Drawing.Point offsetPoint = new System.Drawing.Point(0, 0);
              offsetPoint = pt;
              // With z-axis plotting, each candidate is tested at a point shifted by its position
              // in the stack. With offsets 5 wide and 3 high, the third candidate is tested 15 to
              // the left and 9 lower.
              if (plotDrawable2D.useZAxisPlotting == true)
              {
                SizeF offsetZAxis = new SizeF(0f, 0f);
                plotDrawable2D.CalculateZAxisOffsets(ref offsetZAxis, viewport);
                System.Drawing.Point offsetPtZaxis = new System.Drawing.Point(0, 0);
                offsetPtZaxis = pt;
                offsetPtZaxis.X -= (indexWithinStack * (int) offsetZAxis.Width);
                offsetPtZaxis.Y += (indexWithinStack * (int) offsetZAxis.Height);
                offsetPoint     = offsetPtZaxis;
              }

              PickRegion region = pickedGrob.CalcPickRegion(convert, offsetPoint);
              region.leftButtonPressed = lButtonDown;

              // Picked is called with notification set to true here, whatever the caller asked
              // for.
              grobPicked = pickedGrob.Picked(g, convert, region, true);
              if (grobPicked == true)
              {
                break;
              }
              indexWithinStack++;
            }
          }
        }
      }
      g.Dispose();

      // In window-form mode a pick never counts, so callers always go on to zooming.
      if (inWindowForm)
      {
        grobPicked = false;
      }
      else
      {
        // Only calls with notifyGrob set, meaning presses and not cursor checks, reach the
        // GrobPicked hook and the redraw.
        if (grobPicked && notifyGrob)
        {
          GrobPicked(pickedGrob);
          RedrawPlot();
        }
      }
    }

    /// <summary>
    /// Vertical scroll handler for leftsb and for PanPlot. The end-of-scroll event is ignored, a
    /// small increment adds 10, and the result is clamped to 0..1000.
    /// </summary>
    public void OnScrollVertical(System.Object sender, System.Windows.Forms.ScrollEventArgs e)
    {
      if (e.Type == System.Windows.Forms.ScrollEventType.EndScroll)
      {
        return;
      }
    
      int pos = e.NewValue;
      int newValue = pos;
      if (e.Type == System.Windows.Forms.ScrollEventType.SmallIncrement)
      {
        newValue = pos + 10;
      }

      // For example, a NewValue of 995 with SmallIncrement gives 1005, which is capped to 1000.
      if (newValue > 1000)
      {
        newValue = 1000;
      }
      if (newValue < 0)
      {
        newValue = 0;
      }

      RectangleF newView = new RectangleF(float.NaN, float.NaN, float.NaN, float.NaN);
      // ScrollNewView as shown returns true for every input, so the redraw always follows.
      if (!ScrollNewView(newValue, true, ref newView, null, leftsb))
      {
        return;
      }

      RedrawPlot();
    }

    /// <summary>
    /// Handler for rightsb, which pages through stacked curves by moving rightSBScrollPos in the
    /// drawable.
    /// </summary>
    public void OnScrollVerticalStack(System.Object sender, System.Windows.Forms.ScrollEventArgs e)
    {
      int stackCount = 0;

      if (plotDrawable2D.xmlDrawDefPlot2D != null)
      {
        stackCount = XmlConvert.ToInt32(plotDrawable2D.xmlDrawDefPlot2D["stackCount"].InnerText);
      }

      // A zero or negative count is treated as unlimited.
      if (stackCount <= 0) 
      {
        stackCount = Int32.MaxValue;
      }

      // Positions past the scroll range, or equal to the current one, are ignored, so repeated
      // events at the same position do not redraw.
      if ((e.NewValue > plotDrawable2D.rightSBScrollRange) || (e.NewValue == plotDrawable2D.rightSBScrollPos))
      {
        return;
      }

      // -1 is passed through without moving the bar, but it still triggers the redraw.
      if (e.NewValue != -1)
      {
        rightsb.Value = e.NewValue;
        plotDrawable2D.rightSBScrollPos = e.NewValue;
      }

      // inStackScroll stays true while the thumb is moving and is cleared by the end-of-scroll
      // event.
      if (e.Type == System.Windows.Forms.ScrollEventType.EndScroll)
      {
        plotDrawable2D.inStackScroll = false;
      }
      else
      {
        plotDrawable2D.inStackScroll = true;
      }

      RedrawPlot();
    }

    /// <summary>
    /// Horizontal scroll handler for bottomsb, topsb and PanPlot. Instead of a full redraw, it
    /// blanks the plot and scale areas and invalidates only them.
    /// </summary>
    public void OnScrollHorizontal(System.Object sender, System.Windows.Forms.ScrollEventArgs e)
    {
      if (e.Type == System.Windows.Forms.ScrollEventType.EndScroll)
      {
        return;
      }

      Graphics g = this.CreateGraphics();

      int pos = e.NewValue;
      int newValue = pos;

      if (e.Type == System.Windows.Forms.ScrollEventType.SmallIncrement)
      {
        newValue = pos + 10;
      }

      if (newValue > 1000)
      {
        newValue = 1000;
      }
      if (newValue < 0)
      {
        newValue = 0;
      }
      
      RectangleF newView = new RectangleF(float.NaN, float.NaN, float.NaN, float.NaN);
      if (!ScrollNewView(newValue, false, ref newView, bottomsb, null))
      {
        return;
      }

      // The union of the viewport and the four scale rectangles is the area that changes when the
      // view moves sideways. Areas outside it are not repainted.
      Rectangle r = Rectangle.Union(viewport, plotDrawable2D.leftScales);
      r = Rectangle.Union(r, plotDrawable2D.rightScales);
      r = Rectangle.Union(r, plotDrawable2D.topScales);
      r = Rectangle.Union(r, plotDrawable2D.bottomScales);

      // The clip is set to the bounding area before the white fill, then the union is invalidated
      // so the next paint redraws it.
      plotDrawable2D.SetClippingRegion(g, ref plotDrawable2D.boundingLP);
      SolidBrush sb = new SolidBrush(Color.White);
      g.FillRectangle(sb, r);

      g.Dispose();
      
      Invalidate(r);
    }

    /// <summary>
    /// Returns true for every input. newView keeps the NaN rectangle the caller passed in.
    /// </summary>
    public bool ScrollNewView(int newPos, bool vertical, ref RectangleF newView, 
                              HScrollBar myhScrollBar, VScrollBar myvScrollBar)
    {
      return true;
    }

    /// <summary>
    /// Starts from position 500 with a page step of 100 and a line step of 10, and lets
    /// CalcScrollParams adjust them. A position above 1000 is capped, and a negative one leaves the
    /// bars where they are.
    /// </summary>
    public void DrawHorizontalBars(bool redraw)
    {
      int pos = 500;
      hPageInc = 100;
      hLineInc = 10;

      CalcScrollParams(ref pos, ref hPageInc, ref hLineInc, false);

      if (pos > 1000)
      {
        pos = 1000;
      }

      if (plotDrawable2D.rBottomsb != Rectangle.Empty)
      {
        if ((pos >= 0) && (pos <= 1000))
        {
          // bottomsb and topsb always receive the same position, each only when the drawable gave
          // it a rectangle.
          bottomsb.Value = pos;
        }
        if (redraw)
        {
          bottomsb.Invalidate();
        }
      }

      if (plotDrawable2D.rTopsb != Rectangle.Empty)
      {
        if ((pos >= 0) && (pos <= 1000))
        {
          topsb.Value = pos;
        }
        if (redraw)
        {
          topsb.Invalidate();
        }
      }
    }

    /// <summary>
    /// Sets leftsb from the computed position, or keeps its value once after a user scroll, and
    /// sets rightsb from the stack position.
    /// </summary>
    public void DrawVerticalBars(bool redraw)
    {
      int pos = 500;
      vPageInc = 100;
      vLineInc = 10;

      if (inScroll)
      {
        pos = leftsb.Value;
        inScroll = false;
      }
      else
      {
        CalcScrollParams(ref pos, ref vPageInc, ref vLineInc, true);
      }
      
      if (plotDrawable2D.rLeftsb != Rectangle.Empty)
      {
        if ((pos >= 0) && (pos <= 1000))
        {
          leftsb.Value = pos;
        }
        if (redraw)
        {
          leftsb.Invalidate();
        }
      }

      if (plotDrawable2D.rRightsb != Rectangle.Empty)
      {
        if ((pos >= 0) && (pos <= 1000))
        {
          // rightsb shows the stack position, not pos. That position is first capped to the bar's
          // Maximum, which ArrangeStack set earlier in the same paint, so a shrinking stack cannot
          // push Value above the range.
          if (plotDrawable2D.rightSBScrollPos > rightsb.Maximum)
          {
            plotDrawable2D.rightSBScrollPos = rightsb.Maximum;
          }
          rightsb.Value = plotDrawable2D.rightSBScrollPos;
        }
        if (redraw)
        {
          rightsb.Invalidate();
        }
      }
    }
 
    /// <summary>
    /// backwards is false for RA_0 and RA_180 and true for any other angle, by the same rule in
    /// both directions. The ref values are not changed here, so callers keep their starting values.
    /// </summary>
    public void CalcScrollParams(ref int iPos, ref int pageInc, ref int lineInc, bool vertical)
    {
      string rotationAngle = "RA_0";

      if (plotDrawable2D.xmlDrawDefPlot2D != null)
      {
        rotationAngle = plotDrawable2D.xmlDrawDefPlot2D["rotationAngle"].InnerText;
      }

      bool backwards;

      if (vertical)
      {
        // Whenever a definition is loaded, it must contain a rotationAngle element, or the read
        // above throws.
        backwards = (rotationAngle == "RA_0" || 
        rotationAngle == "RA_180")? false : true;
      }
      else 
      {
        backwards = (rotationAngle == "RA_0" || 
        rotationAngle == "RA_180")? false : true;
      }
    }
  
    /// <summary>
    /// Replaces the stream's contents with the characters of sData in BinaryWriter's default UTF-8
    /// encoding, without a length prefix, and leaves the position at the end. Callers rewind before
    /// reading. The method always returns 0.
    /// </summary>
    public static int ConvertStringToMemoryStream(string sData, System.IO.MemoryStream memoryStream)
    {
      memoryStream.SetLength(0);
      memoryStream.Seek(0, System.IO.SeekOrigin.Begin);
      System.IO.BinaryWriter bw = new System.IO.BinaryWriter(memoryStream);

      char[] cData = sData.ToCharArray();
      bw.Write(cData);

      return 0;
    }

    /// <summary>
    /// Serializes the zoom stack as an XML ArrayList with the oldest entry first.
    /// </summary>
    public string GetZoomStackXml()
    {
      string xmlData = "";

      Type[] types = new Type[1];
      types[0] = typeof(PlotDrawable2D.ZoomAxisInfo);
      XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(ArrayList), types);

      ArrayList myArray = new ArrayList();

      // Stack.ToArray lists the top entry first, so the loop below reverses it. Zooms pushed as A,
      // B, C come out as [C, B, A] and are written as [A, B, C].
      object[] trayArray = zoomStack.ToArray();

      for (int i = trayArray.Length-1; i > -1; i--)
      { 
        PlotDrawable2D.ZoomAxisInfo info = (PlotDrawable2D.ZoomAxisInfo) trayArray[i];
        myArray.Add(info);
      }

      MemoryStream memoryStream = new System.IO.MemoryStream();
      TextWriter writerStream = new StreamWriter(memoryStream);
      serializer.Serialize(writerStream, myArray);

      memoryStream.Seek(0, System.IO.SeekOrigin.Begin);
      bool more = true;
      // ReadByte returns -1 at the end of the stream, which casts to 0xFF and ends the loop. 0xFF
      // never occurs in UTF-8 text, so it cannot end the loop early. Each byte becomes one char.
      while (more)
      {
        byte[] sData = new byte[1];
        sData[0] = (byte) memoryStream.ReadByte();
        if (sData[0] == 0xFF) 
        {
          more = false;
        }
        else
        {
          xmlData += ((char) sData[0]).ToString();
        }
      }

      writerStream.Close();

      return xmlData;
    }

    /// <summary>
    /// Rebuilds the zoom stack from XML in GetZoomStackXml's format.
    /// </summary>
    public void SetZoomStackXml(string xmlZoomStack)
    {
      MemoryStream memoryStream = new MemoryStream();
      ConvertStringToMemoryStream(xmlZoomStack, memoryStream);
      memoryStream.Position = 0;

      Type[] types = new Type[1];
      types[0] = typeof(PlotDrawable2D.ZoomAxisInfo);
      XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(ArrayList), types);

      ArrayList myArray = new ArrayList();

      myArray = (ArrayList) serializer.Deserialize(memoryStream);
      memoryStream.Close();

      zoomStack.Clear();
      // Pushing in list order puts the last list entry on top, which matches GetZoomStackXml's
      // oldest-first output.
      foreach (PlotDrawable2D.ZoomAxisInfo info in myArray)
      {   
        zoomStack.Push(info);
      }
      // PopZoom then removes the top entry and sets isZoomed from what remains.
      PopZoom();

      RedrawPlot();
    }

    public void UnSelectGrobs()
    {
      foreach (GrCurve grob in plotDrawable2D.grobs)
      {
        grob.selected = false;
      }
    }

    /// <summary>
    /// The given curve becomes selected only when no id is currently selected or cached. Otherwise
    /// the current id is set again, which reselects its curve and deselects all the others.
    /// </summary>
    public void SetSelectedGrob(GrCurve grob)
    {
      if (SelectedGrobId == "")
      {
        SelectedGrobId = grob.id;
      }
      else if (SelectedGrobId != "")
      {
        SelectedGrobId = SelectedGrobId;
      }
    }

    /// <summary>
    /// Applies again whichever single filter was last used. Because each Show method clears the
    /// other filter ids, at most one of these branches runs.
    /// </summary>
    public void InitGrobs()
    {
      if (showGrobBasedOnId != "")
      {
        ShowGrobBasedOnId(showGrobBasedOnId);
      }

      if (showOnlyInjectionsGrobsId != "")
      {
        ShowOnlyInjectionsGrobs(showOnlyInjectionsGrobsId);
      }

      if (showOnlyChannelsGrobsId != "")
      {
        ShowOnlyChannelsGrobs(showOnlyChannelsGrobsId);
      }
    }

    /// <summary>
    /// Writes four files under user and assembly scope: the zoom stack, the scrollbar values, the
    /// draw definition (only when storeDrawDefInIso is set and the text is non-empty) and the
    /// selected curve id.
    /// </summary>
    public void StorePlotSettingsInIsoStorage()
    {
      try
      {
        string filename = null;
        filename = this.PlotId + "-ZoomStack-" + this.SessionId + ".xml";

        // The scope makes files per user and per assembly, so any plot instance with the same
        // PlotId and SessionId sees them.
        IsolatedStorageFile isoStore = IsolatedStorageFile.GetStore(IsolatedStorageScope.User | IsolatedStorageScope.Assembly, null, null);

        // Each file is deleted first because FileMode.CreateNew throws if the file already exists.
        IsolatedStorageUtils.DeleteIsoStore(filename, isoStore);

        Type[] types = new Type[1];
        types[0] = typeof(PlotDrawable2D.ZoomAxisInfo);
        XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(ArrayList), types);

        ArrayList myArray = new ArrayList();

        // PushZoom sets isZoomed, so the previous value is restored immediately afterwards.
        bool wasZoomed = plotDrawable2D.isZoomed;
        PushZoom("", new Rectangle(0, 0, 0, 0));
        plotDrawable2D.isZoomed = wasZoomed;
        object[] trayArray = zoomStack.ToArray();

        // Written oldest first, the same order GetZoomStackXml uses, so the fetch can push the
        // entries back in list order.
        for (int i = trayArray.Length - 1; i > -1; i--)
        {
          PlotDrawable2D.ZoomAxisInfo info = (PlotDrawable2D.ZoomAxisInfo)trayArray[i];
          myArray.Add(info);
        }

        // Each writer is closed right after serializing, which flushes the file before the next
        // one is opened.
        TextWriter writer = new StreamWriter(new IsolatedStorageFileStream(filename, FileMode.CreateNew, isoStore));

        serializer.Serialize(writer, myArray);
        writer.Close();

        filename = this.PlotId + "-ScrollBarPositions-" + this.SessionId + ".xml";
        IsolatedStorageUtils.DeleteIsoStore(filename, isoStore);

        ScrollBarPositions scrollBarPositions = new ScrollBarPositions();
        scrollBarPositions.leftsbPos   = this.leftsb.Value;
        scrollBarPositions.bottomsbPos = this.bottomsb.Value;
        scrollBarPositions.rightsbPos  = this.rightsb.Value;
        scrollBarPositions.topsbPos = this.topsb.Value;

        XmlSerializer serializer1 = new XmlSerializer(typeof(ScrollBarPositions));

        TextWriter writer1 = new StreamWriter(new IsolatedStorageFileStream(filename, FileMode.CreateNew, isoStore));

        serializer1.Serialize(writer1, scrollBarPositions);
        writer1.Close();

        // The definition is written from the stored text, not from the parsed node, so overlay
        // changes that OnPaint made only in the node are not saved.
        if (storeDrawDefInIso == true)
        {
          if ((this.xmlDrawDef2D != null) && (this.xmlDrawDef2D != String.Empty))
          {
            filename = this.PlotId + "-DrawDef-" + this.SessionId + ".xml";
            IsolatedStorageUtils.DeleteIsoStore(filename, isoStore);

            XmlTextWriter xmlWriter = new XmlTextWriter(new IsolatedStorageFileStream(filename, FileMode.CreateNew, isoStore), System.Text.Encoding.ASCII);

            XmlDocument doc = new XmlDocument();
            doc.LoadXml(this.xmlDrawDef2D);

            doc.WriteTo(xmlWriter);

            xmlWriter.Close();
          }
        }

        filename = this.PlotId + "-SelectedGrobInfo-" + this.SessionId + ".xml";
        IsolatedStorageUtils.DeleteIsoStore(filename, isoStore);

        XmlTextWriter deviceWriter = new XmlTextWriter(new IsolatedStorageFileStream(filename, FileMode.CreateNew, isoStore), System.Text.Encoding.ASCII);

        XmlDocument newdoc = new XmlDocument();
        XmlNode itemNode = newdoc.AppendChild(newdoc.CreateElement("selectedGrobId"));

        // The getter rescans the curves, so the id saved is that of the currently selected curve
        // or the cached one.
        itemNode.InnerText= this.SelectedGrobId; 
        newdoc.WriteTo(deviceWriter);
        deviceWriter.Close();
      }
      catch (System.Exception)
      {
      }
    }

    /// <summary>
    /// Reads back what StorePlotSettingsInIsoStorage wrote. Each missing file falls back to a
    /// default, and any exception silently ends the remaining steps.
    /// </summary>
    public void FetchPlotSettingsFromIsoStorage()
    {
      try
      {
        Type[] types = new Type[1];
        types[0] = typeof(PlotDrawable2D.ZoomAxisInfo);
        XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(ArrayList), types);

        string filename = this.PlotId + "-ZoomStack-" + this.SessionId + ".xml";

        IsolatedStorageFile isoStore = IsolatedStorageFile.GetStore(IsolatedStorageScope.User | IsolatedStorageScope.Assembly, null, null);

        ArrayList myArray = new ArrayList();

        // Without a zoom-stack file the list stays empty, and PopZoom on the empty stack marks the
        // plot unzoomed.
        if (IsolatedStorageUtils.IsoStoreExists(filename, isoStore))
        {
          IsolatedStorageFileStream isoStream = new IsolatedStorageFileStream(filename, FileMode.Open, isoStore);
          myArray = (ArrayList)serializer.Deserialize(isoStream);
          isoStream.Close();
        }

        zoomStack.Clear();
        foreach (PlotDrawable2D.ZoomAxisInfo info in myArray)
        {
          zoomStack.Push(info);
        }
        PopZoom();

        XmlSerializer serializer1 = new XmlSerializer(typeof(ScrollBarPositions));

        filename = this.PlotId + "-ScrollBarPositions-" + this.SessionId + ".xml";
        ScrollBarPositions scrollBarPositions = new ScrollBarPositions();

          // Without a saved file all four bars are set to 0. A saved value outside a bar's
          // Minimum..Maximum makes the Value setter throw, and the catch then skips the draw
          // definition and the selection.
          if (IsolatedStorageUtils.IsoStoreExists(filename, isoStore))
        {
          IsolatedStorageFileStream isoStream = new IsolatedStorageFileStream(filename, FileMode.Open, isoStore);
          scrollBarPositions = (ScrollBarPositions)serializer1.Deserialize(isoStream);
          isoStream.Close();
        }

        this.bottomsb.Value = scrollBarPositions.bottomsbPos;
        RectangleF bottomNewView = new RectangleF(float.NaN, float.NaN, float.NaN, float.NaN);
        this.leftsb.Value = scrollBarPositions.leftsbPos;
        RectangleF leftNewView = new RectangleF(float.NaN, float.NaN, float.NaN, float.NaN);
        this.rightsb.Value  = scrollBarPositions.rightsbPos;
        this.topsb.Value = scrollBarPositions.topsbPos;

        if (storeDrawDefInIso == true)
        {
          filename = this.PlotId + "-DrawDef-" + this.SessionId + ".xml";

          if (IsolatedStorageUtils.IsoStoreExists(filename, isoStore))
          {
            IsolatedStorageFileStream isoStream = new IsolatedStorageFileStream(filename, FileMode.Open, isoStore);
            XmlDocument drawDefDoc = new XmlDocument();
            drawDefDoc.XmlResolver = null;
            drawDefDoc.Load(isoStream);
            // Applied through the XMLDrawDef2D setter, so the definition is parsed, applied and
            // redrawn exactly as if it had been set directly.
            this.XMLDrawDef2D = drawDefDoc.OuterXml;
            isoStream.Close();
          }
        }

        filename = this.PlotId + "-SelectedGrobInfo-" + this.SessionId + ".xml";
        if (IsolatedStorageUtils.IsoStoreExists(filename, isoStore))
        {
          IsolatedStorageFileStream isoStream = new IsolatedStorageFileStream(filename, FileMode.Open, isoStore);
          XmlDocument deviceDoc = new XmlDocument();
          deviceDoc.XmlResolver = null;
          deviceDoc.Load(isoStream);
          // The saved document's root is selectedGrobId. Assigning its text through the setter
          // selects the matching curve and deselects the others.
          XmlNode device = deviceDoc.DocumentElement.SelectSingleNode("/selectedGrobId");

          if (device != null)
          {
            this.SelectedGrobId = device.InnerText;
          }
    
          isoStream.Close();
        }

        RedrawPlot();
      }
      catch (System.Exception)
      {
      }
    }

    /// <summary>
    /// Appends a stream of points to the curve with grobId. It then invalidates just the touched
    /// area, or rescales the whole plot when the Y limits moved while unzoomed.
    /// </summary>
    public void AppendData(string grobId, System.IO.Stream stream)
    {
      // An empty stream does nothing. The stream must support Length.
      if (stream.Length <= 0)
      {
        return;
      }

      // Waits, polling every 100 ms, while OnPaint reports a paint in progress. The lock below
      // then keeps a paint or mouse move from running during the append itself.
      while (bBusyDrawing == true)
      {
        System.Threading.Thread.Sleep(100);
      }

      GrCurve grob = FindGrob(grobId);

      if (grob != null)
      {
        RectangleF range;
        // Only the append runs under the lock. The invalidation and any rescale below run outside
        // it.
        lock (this)
        {
          range = grob.data2D.Append(stream);
        }

        Rectangle invalidRect = new Rectangle(0, 0, 0, 0);

        ConvertCoordinates convert = null;

        string overlayType = "STACK";

        if (plotDrawable2D.xmlDrawDefPlot2D != null)
        {
          overlayType = plotDrawable2D.xmlDrawDefPlot2D["overlayType"].InnerText;
        }

        // In STACK mode a hidden or off-stack curve gets no converter, so invalidRect stays empty.
        // Other modes convert with the shared viewport.
        if (overlayType == "STACK")
        {
          if (grob.visible && grob.inStackView)
          {
            convert = new ConvertCoordinates(grob.viewport, grob.currentAxis);
          }
        }
        else
        {
          convert = new ConvertCoordinates(viewport, grob.currentAxis);
        }

        if (convert != null)
        {
          Point pt = new Point();
          pt = convert.WPtoLP(new PointF(range.Left, range.Bottom));

          Point pt2 = new Point();
          pt2 = convert.WPtoLP(new PointF(range.Right, range.Top));

          TransformToPixels(ref pt);
          TransformToPixels(ref pt2);

          invalidRect.X = pt.X;
          invalidRect.Y = pt.Y;
          // The RectangleF that Append returns is converted corner by corner to pixels. For
          // example, left and right edges mapping to pixels 100 and 140 give X 100 and width 42.
          invalidRect.Width = pt2.X + 2 - pt.X;
          invalidRect.Height = pt2.Y + 2 - pt.Y;
        }


        // see if appended data effects min/max
        float yMin = grob.data2D.YMin;
        float yMax = grob.data2D.YMax;

        // Limits are tracked only when not zoomed, so a zoomed view gets only partial invalidates.
        // A curve laid out before it had data (NaN view) is scaled on its first data, even when
        // its limits equal the last ones seen (a steady reading, e.g. 0 AU on a second channel).
        if (plotDrawable2D.isZoomed == false)
        {
          if ((YMin != yMin) || (YMax != yMax) || float.IsNaN(grob.currentAxis.Height))
          {
            YMin = yMin;
            YMax = yMax;
            YMinMaxChanged = true;
          }
        }

        // With unchanged limits, window-form mode redraws everything, and other modes repaint only
        // the new points' area.
        if (YMinMaxChanged == false)
        {
          if (inWindowForm)
          {
            RedrawPlot();
          }
          else
          {
            this.Invalidate(invalidRect);
          }
        }

        // because grob is changing yMin/yMax, we need a a full redraw
        if (YMinMaxChanged == true)
        {
          // The flag is cleared before FullView. While a hover label is visible the rescale is
          // skipped for this append, and because YMin and YMax already hold the new limits, a
          // later append with the same limits does not retry it.
          YMinMaxChanged = false;
          if (this.TooltipIsVisible == false)
          {
            FullView(false);
          }
        }
      }
    }

    /// <summary>
    /// Replaces a curve's data and autoscales unless zoomed. An unknown id still runs FullView.
    /// </summary>
    public void SetData(string grobId, Data2D data2D)
    {
      GrCurve grob = FindGrob(grobId);

      if (grob != null)
      {
        grob.data2D = data2D;
      }

      FullView(false);
    }

    /// <summary>
    /// Replaces the curve's data with a Data2DDownload built from six zero floats, then autoscales
    /// unless zoomed.
    /// </summary>
    public void ClearData(string grobId)
    {
      GrCurve grob = FindGrob(grobId);

      if (grob != null)
      {
        MemoryStream memoryStream = new System.IO.MemoryStream();
        System.IO.BinaryWriter chWriter = new BinaryWriter(memoryStream);
        chWriter.Write(0f);
        chWriter.Write(0f);
        chWriter.Write(0f);
        chWriter.Write(0f);
        chWriter.Write(0f);
        chWriter.Write(0f);
        memoryStream.Position = 0;
        grob.data2D = new Data2DDownload(memoryStream);
      }

      FullView(false);
    }

    /// <summary>
    /// Scans all Y values for the smallest and the largest.
    /// </summary>
    protected void CalcMinMax(Data2D data2D, ref float yMin, ref float yMax)
    {
      // With no points, yMin stays float.MaxValue and yMax stays float.MinValue, so yMin > yMax
      // tells callers the data was empty.
      yMin = float.MaxValue;
      yMax = float.MinValue;

      for (int i = 0; i < data2D.Count; i++)
      {
        if (data2D.Y(i) < yMin)
        {
          yMin = data2D.Y(i);
        }
        if (data2D.Y(i) > yMax)
        {
          yMax = data2D.Y(i);
        }
      }
    }

    /// <summary>
    /// Returns the first curve with exactly this id, or null if there is none.
    /// </summary>
    public GrCurve FindGrob(string grobId)
    {
      foreach (GrCurve grob in plotDrawable2D.grobs)
      {
        if (grob.id == grobId)
        {
          return grob;
        }
      }
      return null;
    }

    protected GrCurve FindGrob(System.Drawing.Point pt)
    {
      return FindGrob(pt, true);
    }

    /// <summary>
    /// Finds the curve under a page point. In STACK mode this is the first visible stacked curve
    /// whose viewport contains the point.
    /// </summary>
    protected GrCurve FindGrob(System.Drawing.Point pt, bool onlyIfNullZoom)
    {
      string overlayType = "STACK";
      if (plotDrawable2D.xmlDrawDefPlot2D != null)
      {
        overlayType = plotDrawable2D.xmlDrawDefPlot2D["overlayType"].InnerText;
      }

      if (overlayType == "STACK")
      {
        for (int i = 0; i < plotDrawable2D.grobs.Count; i++)
        {
          GrCurve grob = (GrCurve)plotDrawable2D.grobs[i];

          if ((grob.visible) && (grob.inStackView))
          {
            if (grob.viewport.Contains(pt))
            {
              // While a zoom box is open, the default overload finds no stacked curve, so hit
              // tests during a drag return null.
              if ((zoomBox == null) || (!onlyIfNullZoom))
              {
                return grob;
              }
            }
          }
        }
      }
      else if (plotDrawable2D.grobs.Count == 1)
      {
        // Outside STACK mode a curve is returned only when there is exactly one. With two or more
        // overlaid curves this returns null, and the mouse readout, the hover label, curve picking
        // and zoom on mouse up all stop early.
        return plotDrawable2D.grobs[0] as GrCurve;
      }

      return null;
    }

    /// <summary>
    /// Reinitialises the curve with new data through GrCurve.Init. Unlike SetData, it neither
    /// rescales nor redraws.
    /// </summary>
    public void SetGrobData(string grobId, Data2D data2D)
    {
      GrCurve grob = FindGrob(grobId);

      if (grob != null)
      {
        grob.Init(data2D);
      }
    }

    protected void serializer_UnknownNode(object sender, XmlNodeEventArgs e)
    {
    }

    protected void serializer_UnknownAttribute(object sender, XmlAttributeEventArgs e)
    {
      System.Xml.XmlAttribute attr = e.Attr;
    }

    /// <summary>
    /// Every click assigns false to EnableUpdates. The base setter ignores it, and overrides can
    /// use it to pause live updates.
    /// </summary>
    private void Plot2DControl_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      this.EnableUpdates = false;
    }
  }
}
