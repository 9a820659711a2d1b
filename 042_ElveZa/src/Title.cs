/*
 * Title is a diagram comment node with multiline, editable text and no background shape.
 * ProcessTime extends it into a stopwatch that shows its elapsed time as the node text. Start,
 * Stop and Reset change the recorded local clock times, and each one calls Update to rewrite the
 * text.
 */
using System;

namespace ElveZa
{
   using Northwoods.Go;

   #region Title Class
   [Serializable()]
   public class Title : GoComment
   {
      public Title()
      {
         Label.Multiline = true;
         Label.Editable = true;
         Label.Alignment = GoObject.MiddleTop;
      }

      /// <summary>
      /// Returning null leaves the comment without any background object.
      /// </summary>
      protected override GoObject CreateBackground()
      {
         return null;
      }

      public string Name
      {
         get { return name; }
         set { name = value; }
      }

      /// <summary>
      /// Kept apart from the displayed text, which Update can overwrite.
      /// </summary>
      string name = "";
   }
   #endregion

   #region ProcessTime Class
   [Serializable()]
   public class ProcessTime : Title
   {
      // These values can be null, so they are nullable types
      private DateTime? start = null;
      private DateTime? final = null;
      private bool running = false;

      public ProcessTime()
         : base()
      {
      }

      /// <summary>
      /// Does nothing while already running. A restart after Stop replaces start, so Elapsed then
      /// counts from the new start.
      /// </summary>
      public void Start()
      {
         if (!running)
         {
            start = DateTime.Now;
            running = true;
            Update();
         }
      }

      public void Stop()
      {
         if (running)
         {
            running = false;
            final = DateTime.Now;
            Update();
         }
      }

      public void Reset()
      {
         this.Stop();
         this.start = this.final = null;
         Update();
      }

      /// <summary>
      /// Zero before the first Start or after Reset. While running it counts up to now, and once
      /// stopped it is fixed at final minus start.
      /// </summary>
      public TimeSpan Elapsed
      {
         get
         {
            TimeSpan elapsed = TimeSpan.Zero;
            if (running)
            {
               if (start.HasValue)
                  elapsed = DateTime.Now - start.Value;
            }
            else
            {
               if (start.HasValue && final.HasValue)
                  elapsed = final.Value - start.Value;
            }
            return elapsed;
         }
      }

      public bool IsRunning
      {
         get { return running; }
      }

      /// <summary>
      /// Fields are not zero-padded and days are dropped. For example, 1h 5m 7s shows "1:5:7", 65
      /// seconds shows "1:5", and 25 hours shows "1:0:0".
      /// </summary>
      public void Update()
      {
         TimeSpan t = this.Elapsed;

         // hours:minutes:seconds
         if (t.TotalHours >= 1)
            this.Text = string.Format("{0}:{1}:{2}", t.Hours, t.Minutes, t.Seconds);
         // minutes:seconds
         else
            this.Text = string.Format("{0}:{1}", t.Minutes, t.Seconds);
      }
   }
   #endregion
}
