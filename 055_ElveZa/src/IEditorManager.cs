/*
 * Declares read-only ShortName, RootXmlElement and ProgID strings for an editor manager.
 */
namespace ElveZa
{
    public interface IEditorManager
    {
        string ShortName { get; }
        string RootXmlElement { get; }
        string ProgID { get; }
    }
}
