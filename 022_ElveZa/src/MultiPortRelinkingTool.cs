/*
 * Lets a relink in the view connect a link to any port pair, because IsValidLink accepts every
 * combination.
 */
using Northwoods.Go;

namespace ElveZa
{
    [System.Serializable]
    public class MultiPortRelinkingTool : GoToolRelinking
    {
        public MultiPortRelinkingTool(GoView view)
            : base(view)
        { }

        public override bool IsValidLink(IGoPort fromPort, IGoPort toPort)
        {
            return true;
        }
            
    }
}
