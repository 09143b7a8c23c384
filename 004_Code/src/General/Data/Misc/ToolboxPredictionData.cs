/*
 * Extends ToolboxData with a ContainsPrivateData flag; the copy constructor copies the base data
 * and then the flag, while the protected constructor leaves the flag false.
 */
using System;
using Toolbox.Declarations.Data;

namespace Toolbox.General.Data
{
    [Serializable]
    public class ToolboxPredictionData : ToolboxData, IToolboxPredictionData
    {
        protected ToolboxPredictionData() : base() { }

        public ToolboxPredictionData(IToolboxPredictionData other) : base(other)
        {
            _containsPrivateData = other.ContainsPrivateData;
        }

        private bool _containsPrivateData;
        
        public bool ContainsPrivateData
        {
            get { return _containsPrivateData; }
            set { _containsPrivateData = value; }
        }
    }
}
