using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using NUnit.Framework;

namespace ElveZa.AAOTests
{
	/// <summary>
	/// The logon program (007) from its Main and its form. Under Mono the service controller can't reach a
	/// service (status and custom commands are not implemented), so its start always finds the service not running.
	/// </summary>
	[TestFixture, NonParallelizable]
	public class LogonProgramTests
	{
		/// <summary>Runs the logon program's Main, closing each window it opens; returns the windows' types.</summary>
		static List<string> RunLogonProgram(params string[] args)
		{
			List<string> shown = new List<string>();
			MethodInfo main = typeof(LogonForm2).Assembly.GetType("AcquityAAOLogin.Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
			using (Timer closer = new Timer { Interval = 200 })
			{
				closer.Tick += delegate
				{
					foreach (Form form in new List<Form>(Application.OpenForms.Cast()))
					{
						shown.Add(form.GetType().Name);
						form.Close();
					}
				};
				closer.Start();
				main.Invoke(null, new object[] { args });
			}
			return shown;
		}

		[Test]
		public void StartWithTheServiceNotRunningShowsItsMessageAndNoForm()
		{
			List<string> shown = RunLogonProgram();

			Assert.That(shown, Has.Count.EqualTo(1));
			Assert.That(shown, Has.None.EqualTo("LogonForm2"));
			Assert.That(AAORegManager.UserName, Is.EqualTo(Environment.UserName));
		}

		[Test]
		public void ClearCredentialsArgumentDropsStoredCredentials()
		{
			AAORegManager.AddCred(Environment.UserDomainName, Environment.UserName, "secret");

			RunLogonProgram("/ClearCredentials");

			Assert.That(AAORegManager.GetPass(Environment.UserDomainName, Environment.UserName), Is.Null);
		}

		[Test]
		public void LogonButtonInIntegratedModeStoresTheCredentials()
		{
			AAORegManager.Domain = Environment.UserDomainName;
			AAORegManager.UserName = Environment.UserName;
			AAORegManager.DelCred(AAORegManager.Domain, AAORegManager.UserName);
			using (LogonForm2 form = new LogonForm2(1))
			{
				Field<TextBox>(form, "passwordText").Text = "typed secret";

				// The button's click handler, as a click on the shown form runs it.
				typeof(LogonForm2).GetMethod("logonButton_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });

				Assert.That(AAORegManager.GetPass(Environment.UserDomainName, Environment.UserName), Is.EqualTo("typed secret"));
			}
			// The handler ends the program (Application.Exit); take its quit message off this thread's queue.
			Application.DoEvents();
		}

		static T Field<T>(object owner, string name)
		{
			return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
		}
	}

	static class FormCollectionExtensions
	{
		public static IEnumerable<Form> Cast(this FormCollection forms)
		{
			foreach (Form form in forms)
				yield return form;
		}
	}
}
