// A stand-in for the chromatography data system's toolkit extension COM library (MillenniumToolkitExtension): the names of
// the logged-on project's methods by type, from the data system's storage folder as the toolkit stand-in keeps it
// (<database>\<project>\<type>\<name>.xml).
namespace MillenniumToolkitExtension
{
    public enum mtkMethodType
    {
        mtkMethTypeAcquisition,
        mtkInstThisInstrument,
        mtkMassSpecification
    }

    public class MethodClass
    {
        public object Names(mtkMethodType type)
        {
            return MillenniumToolkit.Storage.Names(type.ToString());
        }
    }
}
