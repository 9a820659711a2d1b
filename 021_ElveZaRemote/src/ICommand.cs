/*
 * Declares commands: set properties singly or by group, run a named command, then read its result.
 */
namespace ElveZa.Remote
{
    public interface ICommand
    {
        void SetProperty(Property property);
        void SetPropertyGroup(string groupName, Property[] properties);
        bool Run(string command, Property[] properties);
        string GetResult(string command);
    }
}
