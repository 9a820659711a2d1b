using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;
using NUnit.Framework;

namespace ElveZa.CommonFormsTests
{
	[TestFixture, Apartment(ApartmentState.STA)]
	public class SolventTrackingTests
	{
		/// <summary>
		/// Clicks a bottle and confirms its set-volume dialog as it opens; whatever opens after it is
		/// recorded and closed. Without a remote the volumes cannot be sent, and the operator is told so.
		/// </summary>
		[Test]
		public void ConfirmingTheVolumesWithoutARemoteShowsTheFailure()
		{
			using (SolventTrackingUserControl control = new SolventTrackingUserControl(null, false))
			using (Timer answerer = new Timer { Interval = 100 })
			{
				bool confirmed = false;
				string shown = null;
				answerer.Tick += (s, e) =>
				{
					foreach (Form open in Application.OpenForms)
					{
						if (open is SetSolventVolumeForm)
						{
							if (!confirmed) FormTesting.Field<Button>(open, "okButton").PerformClick();
							confirmed = true;
						}
						else if (open.Visible) { shown = open.Text; open.Close(); }
						return;
					}
				};
				answerer.Start();
				typeof(SolventTrackingUserControl).GetMethod("solventCounter_Click", BindingFlags.NonPublic | BindingFlags.Instance)
					.Invoke(control, new object[] { control, EventArgs.Empty });
				Assert.IsTrue(confirmed, "the dialog was confirmed");
				Assert.AreEqual("Error", shown);
			}
		}
	}
}
