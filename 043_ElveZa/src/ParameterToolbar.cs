/*
 * Shows three clickable images (ok, cancel, help) on a user control and reports which one was
 * pressed through the control's own Click event, with Tag naming the image only during that event.
 * The constructor makes the image backgrounds transparent, and EndInit applies the console
 * background style.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Talrelor.Console.Utilities;        // used to change backgrounds

namespace ElveZa
{
  public class ParameterToolbar : System.Windows.Forms.UserControl, System.ComponentModel.ISupportInitialize
  {
    private System.Windows.Forms.PictureBox ok;
    private System.Windows.Forms.PictureBox cancel;
    private System.Windows.Forms.PictureBox help;

    IContainer components = null;

    /// <summary>
    /// Construct an AMT parameter toolbar
    /// </summary>
    public ParameterToolbar()
    {
      InitializeComponent();

      // set transparency for images
      Bitmap bitmap = (Bitmap)ok.Image;
      // The colour at pixel (1,1) of the ok image becomes the transparent colour for all three
      // images, so the cancel and help images must share that background colour.
      Color backColor = bitmap.GetPixel(1, 1);
      bitmap.MakeTransparent(backColor);
      ok.Image = bitmap;

      bitmap = (Bitmap)cancel.Image;
      bitmap.MakeTransparent(backColor);
      cancel.Image = bitmap;

      bitmap = (Bitmap)help.Image;
      bitmap.MakeTransparent(backColor);
      help.Image = bitmap;
    }

    private void ok_Click(object sender, EventArgs e)
    {
      // Tag holds the image name only while OnClick runs, so the toolbar's Click subscribers can
      // read it; clearing it afterwards keeps the value from outliving the event.
      Tag = "ok";
      OnClick(e);
      Tag = null;
    }

    private void cancel_Click(object sender, EventArgs e)
    {
      Tag = "cancel";
      OnClick(e);
      Tag = null;
    }

    private void help_Click(object sender, EventArgs e)
    {
      Tag = "help";
      OnClick(e);
      Tag = null;
    }

    /// <summary>
    /// BeginInit has no work to do; only EndInit, run after designer initialization, applies the
    /// background style.
    /// </summary>
    public void BeginInit()
    {
    }

    // End the Init phase of Initialization
    public void EndInit()
    {
      // change background style
      ConsoleStyles.ChangeBackground(this, BackgroundStyleType.Default);
    }

    #region Component Designer generated code

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ParameterToolbar));
      this.ok = new System.Windows.Forms.PictureBox();
      this.cancel = new System.Windows.Forms.PictureBox();
      this.help = new System.Windows.Forms.PictureBox();
      ((System.ComponentModel.ISupportInitialize)(this.ok)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.cancel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.help)).BeginInit();
      this.SuspendLayout();
      // 
      // ok
      // 
      this.ok.Cursor = System.Windows.Forms.Cursors.Hand;
      resources.ApplyResources(this.ok, "ok");
      this.ok.Name = "ok";
      this.ok.TabStop = false;
      this.ok.Click += new System.EventHandler(this.ok_Click);
      // 
      // cancel
      // 
      this.cancel.Cursor = System.Windows.Forms.Cursors.Hand;
      resources.ApplyResources(this.cancel, "cancel");
      this.cancel.Name = "cancel";
      this.cancel.TabStop = false;
      this.cancel.Click += new System.EventHandler(this.cancel_Click);
      // 
      // help
      // 
      this.help.Cursor = System.Windows.Forms.Cursors.Hand;
      resources.ApplyResources(this.help, "help");
      this.help.Name = "help";
      this.help.TabStop = false;
      this.help.Click += new System.EventHandler(this.help_Click);
      // 
      // ParameterToolbar
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
      this.BackColor = System.Drawing.Color.FromArgb(((byte)(213)), ((byte)(223)), ((byte)(238)));
      resources.ApplyResources(this, "$this");
      this.CausesValidation = false;
      this.Controls.Add(this.help);
      this.Controls.Add(this.cancel);
      this.Controls.Add(this.ok);
      this.Name = "ParameterToolbar";
      ((System.ComponentModel.ISupportInitialize)(this.ok)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.cancel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.help)).EndInit();
      this.ResumeLayout(false);

    }
    #endregion
  }
}
