/*
 * Declares a parameter control bound to a remote instrument. It reports error and blank states,
 * tracks an active field, and has establish, activate, deactivate, OK and cancel hooks.
 * IParameterControl2 adds ReadOnly. RoleDelegate assigns Remote when it is constructed.
 */
using ElveZa.Remote;

namespace ElveZa
{
    public interface IParameterControl
    {
        bool HasError { get; }
       	bool HasBlank { get; }
       
        IInstrumentBase2 Remote { get; set; }
        int ActiveField { get; set; }

       	void Establish();
        void OnActivate();
        void OnDeactivate();
        bool OnOk();
        void OnCancel();
    }

    public interface IParameterControl2 : IParameterControl
    {
        bool ReadOnly { get; set; }
    }
}
