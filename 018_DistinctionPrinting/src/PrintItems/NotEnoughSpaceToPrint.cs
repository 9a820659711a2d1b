/*
 * Exception thrown when a print item cannot fit; PageBreak declares no members.
 */
using System;

namespace Distinction.Printing.PrintItems
{
	public class NotEnoughSpaceToPrintExceptoin :Exception
	{
		public NotEnoughSpaceToPrintExceptoin() : base()
		{

		}
    }

    public class PageBreak
    {
        public PageBreak()
        {
        }

    }
}
