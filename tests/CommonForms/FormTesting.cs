using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;

namespace ElveZa.CommonFormsTests
{
	/// <summary>
	/// Helpers for driving a form from a test: reading its designer fields and pumping its messages.
	/// </summary>
	public static class FormTesting
	{
		public static T Field<T>(object form, string name)
		{
			return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
		}

		public static bool PumpUntil(Func<bool> condition, int milliseconds = 10000)
		{
			Stopwatch sw = Stopwatch.StartNew();
			while (!condition() && sw.ElapsedMilliseconds < milliseconds)
			{
				Application.DoEvents();
				System.Threading.Thread.Sleep(20);
			}
			return condition();
		}
	}
}
