/*
 * Adds a shutdown control and shutdown options to IStartupFormManager2, with persist and default
 * string methods for startup and shutdown settings, and exposes an IStartupFormManager for code
 * that needs that interface.
 */
using System.Windows.Forms;
using System.Collections;

using ElveZa.Remote;

namespace ElveZa
{
	public interface IStartupShutdownFormManager: IStartupFormManager2
	{
		UserControl ShutdownControl {get;}
		ArrayList ShutdownOptions {get; set; }

		string PersistStartupSettings(bool toXml, bool isAMT);
		string DefaultStartupSettings();

		string PersistShutdownSettings(bool toXml, bool isAMT);
		string DefaultShutdownSettings();

		IStartupFormManager CompatStartupFormManager {get;}


	}
}
