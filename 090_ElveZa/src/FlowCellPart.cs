using ElveZa.Remote;

namespace ElveZa
{
    // This class defines flow cell part information.
    public class FlowCellPart
    {
        public string partNumberFCP;        // Part Number Requested
        public ServerLibEnum.TUVFlowCellType typeFCP;          // Flow Cell Type
        public string typeNameFCP;          // Flow Cell Type name
        public float pathLengthFCP;         // Optical Path Length
        public float volumeFCP;             // Volume

        /// <summary>
        /// Stores the values as given, without range or null checks. Path length and volume keep
        /// whatever units the caller supplies.
        /// </summary>
        public FlowCellPart(string pn, ServerLibEnum.TUVFlowCellType t, string tname, float path, float vol)
        {
            partNumberFCP = pn;
            typeFCP = t;
            typeNameFCP = tname;
            pathLengthFCP = path;
            volumeFCP = vol;
        }
    }
}
