/*
 * Loads mass and intensity pairs from a reference list and selects entries from it by mass. Open
 * reads a file line by line, keeping only lines that yield two numbers. In Empower mode it first
 * fetches the content from the storage server and writes it to a local .REF file, which is then
 * read. GetSpread thins a mass range by dropping the most crowded entries.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;


namespace ElveZa
{
	public class ReferenceEntry
	{
		public double mass;
		public double intensity;

		public ReferenceEntry(double mass, double intensity)
		{
			this.mass = mass;
			this.intensity = intensity;
		}
	}

	public class ReferenceReader
	{
		private ArrayList entries;
		private MilStorageServerLib.MilStorageServerClass mss;

		public ReferenceReader()
		{
			entries = new ArrayList();
			clear();
		}

		public ReferenceReader(MilStorageServerLib.MilStorageServerClass mss)
		{
			this.mss = mss;
			entries = new ArrayList();
			clear();
		}

		/// <summary>
		/// Text after the first ';' is dropped, then the first two numbers separated by whitespace
		/// become mass and intensity, read with the invariant culture so '.' is the decimal point.
		/// "20 1.000AAZZ ; comment" gives mass 20 and intensity 1.0; a line with one number returns
		/// false, and signs are not matched.
		/// </summary>
		public bool extract(string line, out double mass, out double intensity)
		{
			string tokenizer = ";";  // standard in ToF
			char[] toks = tokenizer.ToCharArray();
			intensity = 0.0;
			mass      = 0.0;

			// remove comments of the form "20 1.000AAZZ ; comment"
			string[] tmp = null;
			tmp = line.Split(toks);
			if (tmp.Length < 1) return false;
			line   = tmp[0];

			Regex reNumbers   = null;
			MatchCollection mc = null;

			reNumbers  = new Regex(@"(\d+\.?\d*|\.\d+)\s+(\d+\.?\d*|\.\d+)");
			mc         = reNumbers.Matches(line);
			if (mc.Count < 1)         return false;
			if (mc[0].Groups.Count<3) return false;

			mass      = Convert.ToDouble(mc[0].Groups[1].ToString(), CultureInfo.InvariantCulture);
			intensity = Convert.ToDouble(mc[0].Groups[2].ToString(), CultureInfo.InvariantCulture);

			return true;
		}

        public bool Open(string filename)
        {
            if (DataSystemCheck.IsEmpower())
            {
                // In Empower mode the filename argument names the server reference, and the local
                // copy is overwritten on each call.
                string refFilename = AcquitySettings.InstrumentsDirectory + "\\HTML\\";
                refFilename += MSGlobals.GetInstrumentName() + ".REF";

                string content;
                string file;
                try
                {
                    mss.OpenMsCalRef(filename, out content, out file);
                    File.Delete(refFilename);
                    StreamWriter writer = File.CreateText(refFilename);
                    writer.Write(content);
                    writer.Close();
                }
                catch (Exception)
                {
                    return false;
                }

                filename = refFilename;
            }

			FileStream stream = null;
			StreamReader sw = null;
			FileInfo fi = new FileInfo(filename);

			double mass, intensity;

			try
			{
				stream = fi.Open(FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
			}
			catch (System.IO.IOException)
			{
				return false;
			}

			sw = new StreamReader(stream);
			String line = "";
			// Cleared only after the file opens, so a failed open keeps the previous list.
			clear();
			while ((line=sw.ReadLine())!= null){
				if (extract(line, out mass, out intensity))
				{
					ReferenceEntry entry = new ReferenceEntry(mass, intensity);
					entries.Add(entry);
				}
			}
			sw.Close();

            return true;
		}

		private void clear()
		{
			entries.Clear();
		}

		public ReferenceEntry GetReferenceEntry(int index)
		{
			return (ReferenceEntry) entries[index];
		}

		/// <summary>
		/// Both bounds are inclusive, and entries keep their file order.
		/// </summary>
		public ArrayList GetRange(double lowMass, double highMass)
		{
			ArrayList returnVal = new ArrayList();
			foreach(ReferenceEntry r in entries)
			{
				if((r.mass >= lowMass) && (r.mass <= highMass))
				{
					returnVal.Add(r);
				}
			}

			return returnVal;
		}

		// Returns number of entries evenly spread from high mass to low mass  
		public ArrayList GetSpread(double lowMass, double highMass, int count)
		{
			// Repeatedly removes the later entry of the closest adjacent pair, which assumes
			// ascending mass, until count remain. Masses 100, 101, 150 and 200 with count 3 lose
			// 101; the first entry is never removed.
			ArrayList returnVal = GetRange(lowMass, highMass);

			// Get Closest value and delete
			while (returnVal.Count > count)
			{
				int idxFound    = 1;
				double closest  = ((ReferenceEntry) returnVal[1]).mass - ((ReferenceEntry) returnVal[0]).mass;

				for(int idx= 2;idx<returnVal.Count; idx++)
				{
					double gap = ((ReferenceEntry) returnVal[idx]).mass - ((ReferenceEntry) returnVal[idx-1]).mass;
					if(gap < closest)
					{
						closest = gap;
						idxFound = idx;
					}
				}

				returnVal.RemoveAt(idxFound);
			}

			return returnVal;
		}
	}
}
