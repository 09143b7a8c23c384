/*
 * Lists serializable prediction workflow kinds; Default is zero and so the default value.
 */
using System;

namespace Toolbox.General.Predictions
{
    [Serializable]
    public enum PredictionWorkflowType
    {
        Default = 0,
        Automated = 1,
        Standard = 2
    }
}
