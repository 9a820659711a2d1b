/*
 * Holds the limits for trimming a journal (size in MB, age in days, line count, margin, the
 * criterion that applies, whether to back up, and a poll interval), loading them from the shared
 * settings group "Journal" and writing them back. Each value keeps its field default unless a
 * stored string is found.
 */
using System;

namespace ElveZa
{
	/// <summary>
	/// Summary description for Journal.
	/// </summary>
	public class JournalMaintenance
	{
		static string group = "Journal";
		public float maxMB = .1f;
		public int maxDays = 1;
		public int maxLines = 100;
		public int margin = 50;
		public Criterion criterion = Criterion.None;
		public bool backup = true;
		public int pollSeconds = 60;

		public enum Criterion
		{
			None = 0,
			MBytes,
			Days,
			Lines
		}
        
        /// <summary>
        /// Set initial values from the settings record.
        /// </summary>
		public JournalMaintenance()
		{
			// Any failure while loading is swallowed, so values parsed before the failing one keep
			// what was stored and the rest keep their defaults.
			try
			{
				LoadSettings();
			}
			catch(System.Exception)
			{
			}
		}

		private void LoadSettings()
		{
			string temp = AutomationSettings.LoadSharedSetting(group, "MaxMB");
			// MaxMB is parsed with invariant format, matching how StoreSettings writes it; the
			// other numbers use the current culture.
			if(temp != null) maxMB = Convert.ToSingle(temp, System.Globalization.NumberFormatInfo.InvariantInfo);
			temp = AutomationSettings.LoadSharedSetting(group,  "MaxDays");
			if(temp != null) maxDays = Convert.ToInt32(temp);
			temp = AutomationSettings.LoadSharedSetting(group,  "MaxLines");
			if(temp != null) maxLines = Convert.ToInt32(temp);
			temp = AutomationSettings.LoadSharedSetting(group,  "Margin");
			if(temp != null) margin = Convert.ToInt32(temp);
			temp = AutomationSettings.LoadSharedSetting(group,  "Criterion");
			// Expects the name as StoreSettings writes it, e.g. "Days"; an unknown name throws and
			// ends loading.
			if(temp != null) criterion = (Criterion)Enum.Parse(typeof(Criterion), temp);
			temp = AutomationSettings.LoadSharedSetting(group,  "Backup");
			// Only the exact string "false" turns backup off; any other stored value, including
			// "False", turns it on.
			if(temp != null) backup = (temp == "false") ? false : true;
			temp = AutomationSettings.LoadSharedSetting(group,  "PollSec");
			if(temp != null)
			{
				pollSeconds = Convert.ToInt32(temp);
				// Values below 10 are raised to 10, so a stored 5 becomes 10.
				if(pollSeconds < 10) pollSeconds = 10;
			}
		}

		public void StoreSettings()
		{
			// F1 keeps one decimal, so 0.26 is stored as "0.3" and comes back changed on the next
			// load.
			AutomationSettings.StoreSharedSetting(group,  "MaxMB",  maxMB.ToString("F1", System.Globalization.NumberFormatInfo.InvariantInfo));
			AutomationSettings.StoreSharedSetting(group,  "MaxDays", maxDays.ToString());
			AutomationSettings.StoreSharedSetting(group,  "MaxLines", maxLines.ToString());
			AutomationSettings.StoreSharedSetting(group,  "Margin", margin.ToString());
			AutomationSettings.StoreSharedSetting(group,  "Criterion", criterion.ToString("g"));
			AutomationSettings.StoreSharedSetting(group, "Backup", backup ? "true" : "false");
			AutomationSettings.StoreSharedSetting(group, "PollSec", pollSeconds.ToString());
		}
	}
}
