using System;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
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

		[DllImport("libX11")]
		static extern IntPtr XSetErrorHandler(Delegate handler);

		/// <summary>
		/// Unloads a domain that ran Windows Forms. Under Mono each domain's Windows Forms hands Xlib its own X error
		/// handler, and Xlib keeps one for the whole process: once the domain is gone that handler is freed code, and
		/// the next X error (cairo's late ones come often) jumps into whatever took its place, crashing the test host.
		/// The test host's own handler is set again first.
		/// </summary>
		public static void UnloadDomain(AppDomain domain)
		{
			Assembly forms = typeof(Control).Assembly;
			RuntimeHelpers.RunClassConstructor(forms.GetType("System.Windows.Forms.XplatUI").TypeHandle);
			XSetErrorHandler((Delegate)forms.GetType("System.Windows.Forms.XplatUIX11")
				.GetField("ErrorHandler", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null));
			AppDomain.Unload(domain);
		}
	}
}
