/*
 * Declares the same members as IStartupFormManager, but it derives only from IFormManager2 and not
 * from IStartup, so implementers need not be IStartup.
 */
using System.Windows.Forms;
using System.Xml;
using ElveZa.Remote;

namespace ElveZa
{
    public interface IStartupFormManager2 : IFormManager2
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
