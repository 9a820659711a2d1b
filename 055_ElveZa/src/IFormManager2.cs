/*
 * Extends IFormManager with a control-panel viewport built for a given height and width, plus a
 * flow parameter control.
 */
using System.Windows.Forms;
using Crownwood.DotNetMagic.Menus;
using ElveZa.Remote;

namespace ElveZa
{
    public interface IFormManager2 : IFormManager
    {
        Panel ControlPanelViewPort( int height, int width );
        IParameterControl FlowControl { get; }
    }
}
