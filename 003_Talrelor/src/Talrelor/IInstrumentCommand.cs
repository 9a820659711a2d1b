/*
 * Declares what an instrument command exposes: command code, raw and data bytes, length and two
 * response flags.
 */
namespace Talrelor
{
    public interface IInstrumentCommand
    {
        byte[] CommandBytes { get; }
        byte[] DataBytes { get; set; }
        int Command { get; set; }
        bool ExpectResponse { get; set; }
        bool IgnoreResponse { get; set; }
        long Length { get; }
    }
}
