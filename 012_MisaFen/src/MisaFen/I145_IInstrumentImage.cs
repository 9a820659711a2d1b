/*
 * Declares a stack-position enum and an interface exposing an image module name.
 */
namespace MisaFen
{
    public enum I145_StackLocation
    {
        /// <summary>
        /// -1 marks no position; LeftMost through FifthStack take the values 0 to 4.
        /// </summary>
        None = -1,
        LeftMost,
        SecondStack,
        ThirdStack,
        FourthStack,
        FifthStack            
    }

    public interface I145_IInstrumentImage
    {

        string ImageModuleName { get; }

    }
}
