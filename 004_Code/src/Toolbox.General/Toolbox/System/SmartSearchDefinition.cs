/*
 * Holds one or more SMARTS patterns together with their match options.
 */
using System.Collections.Generic;

namespace Toolbox.General.System
{
    public class SmartSearchDefinition
    {
        /// <summary>
        /// Both public constructors chain here, so the defaults are no exact match, no exact
        /// connectivity match, and Any set.
        /// </summary>
        private SmartSearchDefinition()
        {
            ExactMatch = false;
            ExactConnectivityMatch = false;
            Any = true;
        }

        public SmartSearchDefinition(string smart)
            : this()
        {
            Smarts = new List<string> {smart};
        }

        public SmartSearchDefinition(IEnumerable<string> smart)
            : this()
        {
            // Copies the input, so later changes to the source sequence do not alter Smarts.
            Smarts = new List<string>(smart);
        }

        public IReadOnlyList<string> Smarts { get; private set; }

        public bool ExactMatch { get; set; }

        public bool ExactConnectivityMatch { get; set; }

        public bool Any { get; set; }
    }
}
