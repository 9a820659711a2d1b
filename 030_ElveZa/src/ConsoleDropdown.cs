/*
 * Provides a combo box that can draw an icon beside each entry, an item type that pairs text with
 * an icon index, and a console dropdown built on that combo box. Assigning an ImageList switches
 * the box to fixed owner drawing. OnDrawItem then paints each entry from its ComboBoxExItem and
 * falls back to plain text for any other item. ConsoleDropdown adds the console font and colour
 * styling, offline and exclusive flags, a working tooltip and an error indicator, and it restricts
 * input to a drop-down list. As in the other console controls, font changes between BeginInit and
 * EndInit wait for EndInit.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Design = System.ComponentModel.Design;

namespace ElveZa
{

    /// <summary>
    /// Summary description for ComboBoxEx.
    /// </summary>
    /// 
    public class ComboBoxEx : System.Windows.Forms.ComboBox
    {
        /// <summary>
        /// Null means the system draws the list. A non-null list turns on owner drawing through
        /// Images.
        /// </summary>
        private System.Windows.Forms.ImageList imageList = null;

        public ComboBoxEx() : base() { }

        /// <summary>
        /// A list the system draws takes its item height from the font, as on Windows; only an owner
        /// drawn list takes the height set (under Mono a height set on the other draws no items).
        /// </summary>
        public new int ItemHeight
        {
            get { return base.ItemHeight; }
            set { if (this.DrawMode != DrawMode.Normal) base.ItemHeight = value; }
        }
        public System.Windows.Forms.ImageList Images
        {
            get { return this.imageList; }
            set
            {
                this.imageList = value;
                // Icons need owner drawing. Clearing the list returns to system drawing, and the
                // ItemHeight setter then ignores new heights again.
                this.DrawMode = (imageList == null ? DrawMode.Normal: DrawMode.OwnerDrawFixed);
            }
        }
        protected override void OnDrawItem(DrawItemEventArgs ea)
        {
            // With no image list, nothing is painted here and only the base call below runs.
            if(this.imageList != null)
            {
                ea.DrawBackground();
                ea.DrawFocusRectangle();

                ComboBoxExItem item;
                System.Drawing.Size szIcon = this.imageList.ImageSize;
                Rectangle rc = ea.Bounds;
                try
                {
                    // The cast throws for entries that are not ComboBoxExItem. Index -1, used when
                    // no entry is selected, also throws. Both cases go to the catch below.
                    item = (ComboBoxExItem)this.Items[ea.Index];
                    if(item.ImageIndex != -1)
                    {
                        // The icon is drawn at the left edge, one pixel in from the top and
                        // bottom, and the text starts two pixels past the icon width. Example:
                        // bounds at (0,20), 16 high, with 16x16 images draw the icon at (0,21)
                        // sized 16x14 and the text at (18,20).
                        this.imageList.Draw(ea.Graphics, rc.Left, rc.Top + 1, szIcon.Width, rc.Height - 2, item.ImageIndex);
                        ea.Graphics.DrawString(item.Text, ea.Font, new System.Drawing.SolidBrush(ea.ForeColor), rc.Left + szIcon.Width + 2, rc.Top);
                    }
                    else
                    {
                        // An ImageIndex of -1 draws the text flush left, with no space kept for an
                        // icon.
                        ea.Graphics.DrawString(item.Text, ea.Font, new System.Drawing.SolidBrush(ea.ForeColor), rc.Left, rc.Top);
                    }
                }
                catch // text item, no properties
                {
                    // A plain object is drawn through its ToString. With no item index, the
                    // control's current Text is drawn instead.
                    if(ea.Index != -1)
                    {
                        ea.Graphics.DrawString(this.Items[ea.Index].ToString(), ea.Font, new System.Drawing.SolidBrush(ea.ForeColor), rc.Left, rc.Top);
                    }
                    else
                    {
                        ea.Graphics.DrawString(this.Text, ea.Font, new System.Drawing.SolidBrush(ea.ForeColor), rc.Left, rc.Top);
                    }
                }
            }
            // Runs in every case, so the DrawItem event is still raised after the painting above.
            base.OnDrawItem(ea);
        }
    }

    /// <summary>
    /// The item type that OnDrawItem draws with an icon; an ImageIndex of -1 means no icon. Both
    /// parameterless and text-only constructors pass -1 down the chain.
    /// </summary>
    public class ComboBoxExItem
    {
        private string _text;
        private int _imageIndex;

        /// <summary>
        /// Gets or sets text for this item.
        /// </summary>
        public string Text
        {
            get
            {
                return _text;
            }
            set
            {
                _text = value;
            }
        }

        /// <summary>
        /// Gets or sets image list index value of image displayed for this item.
        /// </summary>
        public int ImageIndex
        {
            get
            {
                return _imageIndex;
            }
            set
            {
                _imageIndex = value;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ComboBoxExItem"/> class.
        /// </summary>
        public ComboBoxExItem()
            : this("")
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ComboBoxExItem"/> class.
        /// </summary>
        /// <param name="text">Text for this item.</param>
        public ComboBoxExItem(string text)
            : this(text, -1)
        {


        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ComboBoxExItem"/> class.
        /// </summary>
        /// <param name="text">Text for this item.</param>
        /// <param name="imageIndex">Image list index value of image displayed for this item.</param>
        public ComboBoxExItem(string text, int imageIndex)
        {
            _text = text;
            _imageIndex = imageIndex;
        }

        /// <summary>
        /// Normal, system-drawn lists show this text, so entries read the same with or without an
        /// image list.
        /// </summary>
        public override string ToString()
        {
            return _text;
        }

    }
    
    public class ConsoleDropdown : 
        ComboBoxEx, IConsoleControl, ISupportInitialize
    {
        private System.ComponentModel.IContainer components;

        public ErrorProvider errorProvider;
        private ToolTip toolTip;
        private bool initializing = false;

        private FontStyleType consoleFontStyle = FontStyleType.FontNotSet;
        private BackgroundStyleType consoleBackStyle = BackgroundStyleType.ColorNotSet;
        private bool offline = false;
        private bool exclusive = false;
        private string toolTipText = "";

        /// <summary>
        /// A public nested enum; nothing in this class reads it.
        /// </summary>
        public enum InitializationTypeEnum
        {
            LastValue,
            Fixed,
            FromHardware
        }

        public ConsoleDropdown()
        {
            // This call is required by the Windows.Forms Designer.
            try
            {
                InitializeComponent();
                // DropDownList limits the user to picking from Items; free text cannot be typed.
                this.DropDownStyle = ComboBoxStyle.DropDownList;
                // Placed after InitializeComponent, which creates errorProvider; a failure is
                // logged by the catch below.
                errorProvider.SetIconAlignment(this, ErrorIconAlignment.MiddleLeft);
            }
            catch (Exception e)
            {
                TraceLog.WriteException(e);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if(disposing)
            {
                if(components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.errorProvider = new System.Windows.Forms.ErrorProvider();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.toolTip.ShowAlways = true;
        }
        #endregion

        private void SetupFont()
        {
            // With CustomFont, the Font and ForeColor set directly on the control are kept and the
            // style table is not read. This applies to EndInit and the Offline setter as well.
            if(this.consoleFontStyle == FontStyleType.CustomFont) return;
            this.Font = new Font(
                ConsoleStyles.Fonts[(int)this.consoleFontStyle].fontFamily,
                ConsoleStyles.Fonts[(int)this.consoleFontStyle].fontSize,
                ConsoleStyles.Fonts[(int)this.consoleFontStyle].fontStyle,
                System.Drawing.GraphicsUnit.Point);
            this.ForeColor = ConsoleStyles.Fonts[(int)this.consoleFontStyle].color;
        }

        [Category("AcQuity Style"),
        RefreshProperties(RefreshProperties.All),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public FontStyleType ConsoleFontStyle
        {
            get { return this.consoleFontStyle; }
            set
            {
                this.consoleFontStyle = value;
                // Deferred while initializing, so designer loading builds the font only once, in
                // EndInit.
                if(!this.initializing) this.SetupFont();
            }
        }

        [Category("AcQuity Style"),
        RefreshProperties(RefreshProperties.All)]
        public BackgroundStyleType ConsoleBackStyle
        {
            get { return this.consoleBackStyle; }
            set
            {
                this.consoleBackStyle = value;
                this.BackColor = ConsoleStyles.GetColor(this.consoleBackStyle);
            }
        }

        public bool Offline
        {
            get { return offline; }
            set
            {
                offline = value;
                if(!this.initializing) this.SetupFont();
            }
        }

        public bool Exclusive
        {
            get { return exclusive; }
            set { exclusive = value; }
        }

        public string ToolTip
        {
            get { return this.toolTipText; }
            // Besides storing the text, this registers it with the tooltip component so it shows
            // when the pointer hovers over the control.
            set { this.toolTipText = value; this.toolTip.SetToolTip(this, value); }
        }

        public bool HasError
        {
            get { string err = errorProvider.GetError(this); return err.Length > 0; }
            // Only false has an effect: it clears the error text. Setting true leaves the provider
            // as it is.
            set { if(!value) errorProvider.SetError(this, ""); }
        }

        public void BeginInit()
        {
            this.initializing = true;
            if(this.DesignMode) Utilities.DemandLoad();
        }

        public void EndInit()
        {
            this.initializing = false;
            // The font is applied here after all properties are restored, unless ConsoleFontStyle
            // is CustomFont.
            this.SetupFont();
        }
    }
}
