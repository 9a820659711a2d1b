using System;
using System.Globalization;
using System.Windows.Forms;

namespace ElveZa
{
	/// <summary>
	/// Validation helpers for numeric edit box input.
	/// </summary>
	public class EditBoxValidation
	{
		/// <summary>
		///		Validates that text is convertible to a float and that
		///		it is in the specified range (if so specified by enforceRange).
		///		The result is assigned to result if validated.  Any error
		///		message is assigned to error.
		/// </summary>
		/// <param name="text">The text to validate</param>
		/// <param name="min">The lower bound of the range</param>
		/// <param name="max">the upper bound of the range</param>
		/// <param name="enforceRange">Flag to indicate if range should be validated</param>
		/// <param name="result">Converted result if successful</param>
		/// <param name="error">Error message to post should the validation fail</param>
		/// <returns>True if successful, false otherwise</returns>
		public static bool ValidationFloat(string text, float min, float max, 
			bool enforceRange, out float result, out string error)
		{
			string INVALID_INPUT = Resources.GetString("EditValid_Invalid");
			string OUTSIDE_RANGE = Resources.GetString("EditValid_OutOfRange");
			bool valudationSuccessful = true;
			result = 0;
			error = "";
			
			float newValue = 0;
			try
			{
				// The invariant culture makes "." the only decimal separator whatever the user's
				// regional settings, so "1,5" is not read as 1.5.
				newValue = Convert.ToSingle( text, CultureInfo.InvariantCulture.NumberFormat);
				if (enforceRange)
				{
					// Both bounds are inclusive; a value equal to min or max passes.
					if( (newValue > max) || (newValue < min))
					{	
						valudationSuccessful = false;
						// The range shown in the message uses the current culture, so it may
						// format differently from what the parser accepts.
						error = OUTSIDE_RANGE + min.ToString() + Resources.GetString("DASH") + max.ToString();
					}
				}
			}
			catch (OverflowException)
			{
				valudationSuccessful = false;
				error = INVALID_INPUT;
			}
			catch (FormatException)
			{
				valudationSuccessful = false;
				error = INVALID_INPUT;
			}
			catch (ArgumentNullException)
			{
				valudationSuccessful = false;
				error = INVALID_INPUT;
			}

			// On failure result stays 0, so callers must test the return value before using
			// result.
			if (valudationSuccessful)
				result = newValue;
			else
			{
				// Posting the box here means every failed call shows a dialog; error is still
				// returned for callers that also log or display it.
				ErrorMessageBox.Post(error);
			}
			return valudationSuccessful;
		}

		/// <summary>
		///		Attempt to convert the string input to Int32. If successful,
		///		optionally check that integer is within the specified range
		///		(defined by parameters min and max). If integer is then still 
		///		accepted, return the integer value; otherwise post the error.
		/// </summary>
		
		public static bool ValidationInt(string text, Int32 min, Int32 max, 
									bool enforceRange, out Int32 result, out string error)
		{
			string INVALID_INPUT = Resources.GetString("EditValid_Invalid");
			string OUTSIDE_RANGE = Resources.GetString("EditValid_OutOfRange");

			bool valudationSuccessful = true;
			result = 0;

			error = "";
			Int32 newValue = 0;
			try
			{
				// Unlike the float path, this uses the current culture, and a decimal entry such
				// as "2.5" throws FormatException rather than being rounded.
				newValue = Convert.ToInt32( text);
				if (enforceRange)
				{
					if( (newValue > max) || (newValue < min))
					{	
						valudationSuccessful = false;
						error = OUTSIDE_RANGE + min.ToString() + Resources.GetString("DASH") + max.ToString();
					}
				}
			}
			catch (OverflowException)
			{
				valudationSuccessful = false;
				error = INVALID_INPUT;
			}
			catch (FormatException)
			{
				valudationSuccessful = false;
				// Only format failures get the extra integer hint; overflow and null get the plain
				// message.
				error = INVALID_INPUT + Resources.GetString("EditBoxValidation_IntegerInputValue");
			}
			catch (ArgumentNullException)
			{
				valudationSuccessful = false;
				error = INVALID_INPUT;
			}

			if (valudationSuccessful)
				result = newValue;
			else
			{
				ErrorMessageBox.Post(error);
				
			}
			return valudationSuccessful;
		}
	}
}
