/*
 * Declares typed list classes for MultiPortNode and AMTLink, and a relinking tool for a GoView.
 * The relinking tool never refuses a relink on the grounds of link validity.
 */
namespace ElveZa {
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using Northwoods.Go;
    using Northwoods.Go.Xml;

    public class MultiPortNodeList : List<MultiPortNode> {
        public MultiPortNodeList() : base() {
        }
    }
    public class ConnectionList : List<AMTLink> {
        public ConnectionList() : base() {
        }
    }

    /// <summary>Extends the standard GoTool for creating and changing LinkModel links.</summary>
    [Serializable]
    public class MultiPortRelinkingTool : GoToolRelinking {
        #region Constructors
        public MultiPortRelinkingTool(GoView view) : base(view) { }
        #endregion
    
        #region Methods
        /// <summary>
        /// Returns true for every pair of ports, so the base tool's validity check never rejects a
        /// reconnection.
        /// </summary>
        public override bool IsValidLink(IGoPort fromPort, IGoPort toPort) {
            return true;
        }
        #endregion
    }
}
