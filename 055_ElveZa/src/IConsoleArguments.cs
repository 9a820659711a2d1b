/*
 * Declares one settable string that holds a form's console arguments.
 */
namespace ElveZa
{
    public interface IConsoleArguments
    {
        string ConsoleArguments { get; set; }
    }
}
