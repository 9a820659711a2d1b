using System;
using System.Drawing;
using System.Collections;
using System.Text;

namespace ElveZa
{
	/// <summary>
	/// Summary description for PrintXMLBlock.
	/// </summary>
	public class AcquityPrintXMLBlock : AcquityPrintTextBlock
	{
		private int _indentAmount = 3;
		/// <summary>
		/// xmlText must not be null: the base constructor accepts null, but Split here does not.
		/// </summary>
		public AcquityPrintXMLBlock(string xmlText, Font font) : base(xmlText, font)
		{
			//Lets break up the XMl into blocks.
			//Digest any leading tabs or spaces.
			string[] splits = xmlText.Split(new char[]{'<'});

			//First, split repesents each tag
			//We only want to find the begining.. the first '>'
			//This is to prevent the data that is included in the XML from shifting the text
            //If we couldn't find the '>' we want to remove the '<' 
            //as we did not find a match
            ArrayList formatedSplits = new ArrayList();
			for (int i = 0; i < splits.Length; i++)
			{
                // Trimming drops the input's own line breaks and indentation. Empty pieces, like
                // the one before the first '<', are skipped.
                string curEntry = splits[i].Trim();
                if (curEntry.Length == 0)
                    continue;
 
                string str = "<"+curEntry;
                
				// E.g. "<a>text" gives "<a>" and "text", while "<b/>" stays "<b/>" because the
				// empty piece after the last '>' is skipped.
				string[] splits2 = str.Split(new char[]{'>'});
				for (int j= 0; j < splits2.Length; j++)
				{
					curEntry = splits2[j];

					if (curEntry.Length == 0)
						continue;
					if (j < splits2.Length -1)
						formatedSplits.Add(curEntry + ">");
					else
						formatedSplits.Add(curEntry);
				}
			}

			//Now, we should have all of the blocks arranged in an array list
			int count = formatedSplits.Count;

			StringBuilder outStr = new StringBuilder();
			int indent = 0;
			bool bEnter = false;
			for (int i = 0; i < count; i++)
			{
				string tmpStr = (string)formatedSplits[i];
				//Check to see if the tag begins like this: "</"
				bool bEndTag = tmpStr.StartsWith("</") || tmpStr.EndsWith("/>");
				// A self-closing tag counts as both start and end, so its level change nets to
				// zero.
				bool bStartTag = false;
				if (tmpStr.Length > 1)
					bStartTag = (tmpStr[0]=='<' && tmpStr[1]!='/' && tmpStr[1]!='!' && tmpStr[1]!='?');//</xxx>

				//We need to back up on indenting because we don't want close tags
				//showing up indented.
				bool bBackedUp = false;
				if (bEnter && indent > 0 && tmpStr.StartsWith("</"))
				{	
					indent--;
					bBackedUp = true;
				}

				if (bEnter && indent != 0)
					outStr.Append(' ', _indentAmount * indent);

				//Append this to the output string
				outStr.Append(tmpStr);

				//Move onto the next line
				if (bStartTag) indent++;
				if (bEndTag && !bBackedUp) indent--;
				if (i < count - 1)
				{
					// A new line starts before an opening tag, comment or declaration, or before a
					// closing tag that follows another end tag. This keeps "<a>text</a>" on one
					// line.
					string tmpStr2 = (string)formatedSplits[i+1];
					//Check to see if the tag begins like this: "</"
					if ((tmpStr2.Length > 1 && tmpStr2[0]=='<' && tmpStr2[1]!='/') || 
						(bEndTag && tmpStr2.StartsWith("</")))
					{
						//If both of these conditions are true, we will not move down a line,
						//otherwise this is the case: <root><tag/></root>
						//and we don't want to add an extra line right there between
						//the tags.
						outStr.Append("\r\n");
						bEnter = true;
					}
					else
						bEnter = false;
				}
			}
			// Replaces the text set by the base constructor. _workingText still holds the raw XML
			// until BeginPrint copies this in.
			_text = outStr.ToString();
			_font = font;
			// No-wrap mode breaks lines only at the inserted "\r\n".
			this.Wrap = false;
		}
		/// <summary>
		/// Read only while constructing, so setting it afterwards does not reformat the text.
		/// </summary>
		public int IndentAmount
		{
			get
			{
				return _indentAmount;
			}
			set
			{
				_indentAmount = value;
			}
		}
	}
}
