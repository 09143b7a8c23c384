/*
 * Lists serializable prediction approaches with implicit values counted from 0, so ReadAcross is 0
 * and SimilarMoa is 5.
 */
using System;

namespace Toolbox.General.Predictions
{
    [Serializable]
    public enum ToolboxPredictionApproach
    {
        ReadAcross,
        TrendAnalysis,
        RegressionQsar,
        ExternalQsar,
        IndependentMoa,
        SimilarMoa
    }
}
