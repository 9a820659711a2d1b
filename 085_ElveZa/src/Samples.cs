/*
 * Creates the editor plugin's form manager and exposes it publicly.
 */
namespace ElveZa
{
    public class Samples
    {
        public IFormManager EditorFormManager;
        
        public Samples()
        {
            EditorFormManager = new EditorFormManager();
        }
    }
}
