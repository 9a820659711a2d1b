/*
 * Joins IStartup and IFormManager2 with the PrimeControl, EquilControl and CharacterizeControl
 * views, an XmlDocument and a log, string-keyed Set and Get, UpdateData, and a Validate that
 * returns a message.
 */
using System.Windows.Forms;
using System.Xml;

using ElveZa.Remote;

namespace ElveZa
{
	public interface IStartupFormManager: IStartup, IFormManager2
	{
		UserControl PrimeControl {get;}
		UserControl EquilControl {get;}
		UserControl CharacterizeControl {get;}
		XmlDocument doc {get;}
		MessageLog Log {get;set;}

		void LoadSettings();
		void Set(string parameter, string value);
		string Get(string parameter);
		void UpdateData(bool readFromForms);
		bool Validate(out string msg);

	}
}
