/*
 * The trend fit form is either linear, value 0, or quadratic, value 1.
 */
using System;

namespace Toolbox.General.Predictions
{
    [Serializable]
    public enum TrendAnalysisType
    {
        Linear = 0,
        Quadratic = 1
    }
}
