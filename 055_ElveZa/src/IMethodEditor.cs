/*
 * Declares the operations of a method editor. It can create a new method or initialize one from
 * XML, a name, a configuration and flags. It can validate the method, edit it, and report whether
 * it was modified.
 */
namespace ElveZa
{
    public interface IMethodEditor
    {
        void NewMethod();
        bool Initialize(string methodXml, string methodName, string instrumentConfiguration, int editorFlags);
        bool ValidateAndReturn(out string method, out string errors);
        bool ValidateMethod();
        string Method { get; set;}
        bool EditMethod(string methodXml, string methodName);
        bool IsModified();
    }
}
