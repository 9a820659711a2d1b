/*
 * Declares one settable ShowInConsole flag and does not extend IFormManager.
 */
using System.Windows.Forms;
using Crownwood.DotNetMagic.Menus;
using ElveZa.Remote;

namespace ElveZa
{
    public interface IFormManagerEx 
    {
        bool ShowInConsole{ get; set; }
    }
}
