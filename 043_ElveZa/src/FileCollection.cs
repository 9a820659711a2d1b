using System.Collections.Generic;
using System.IO;

namespace ElveZa
{
	/// <summary>
	/// The external commands a service profile runs, one output file each. "{OUTPUTFILE}" in the
	/// arguments becomes the file's path in the temp folder; ServiceProfile runs the commands in the
	/// order they were added and zips each output file.
	/// </summary>
	public class FileCollection
	{
		public List<string> outputfiles = new List<string>();
		public List<string> commandlines = new List<string>();
		public List<string> commandargs = new List<string>();

		public int Count
		{
			get { return outputfiles.Count; }
		}

		public void Add(string fileName, string commandline, string commandargs)
		{
			string outputFile = Path.Combine(Path.GetTempPath(), fileName);
			outputfiles.Add(outputFile);
			commandlines.Add(commandline);
			this.commandargs.Add(commandargs.Replace("{OUTPUTFILE}", "\"" + outputFile + "\""));
		}
	}
}
