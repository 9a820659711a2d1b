using W2489ServerLib;
using INSTRUMENTIFCLib;
using ElveZa;
using ServerLibEnum = W2489ServerLib.EnumsConstants;

namespace ElveZa
{
	//*******************************************************
	//  The following interfaces were created for Form Manager
	//  modularization. The intention is to try to provide a 
	//  "best fit" approach to allow one set of code be run 
	//  against both legacy and modular form manager models.

    public interface IServerLib
    {

        /// <summary>
        /// Accessors for the instrument server objects that both form manager models expose, so
        /// shared code can use either one.
        /// </summary>
        ITUVDiagnostics IDiag
        {
            get;
        }

        TUVServerClass TUVServerClass
        {
            get;
        }

        IInstrument IInstr
        {
            get;
        }

        IInstrument3 IInstr3
        {
            get;
        }


        IDetector IDetector
        {
            get;
        }

    }
}
