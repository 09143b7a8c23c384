/*
 * Holds nullable counts for a model's training and test sets, each given as a data count and a set
 * count; the ratio-model extension adds nullable fit statistics such as R2, Q2, SSR, Fisher with
 * its threshold, and a confidence level.
 */
using System;

namespace Toolbox.General.Statistics
{
    public interface IToolboxModelStatistics
    {
        Int32? TrainingSetDataCount { get; }

        Int32? TrainingSetCount { get; }

        Int32? TestSetDataCount { get; }

        Int32? TestSetCount { get; }
    }

    public interface IToolboxRatioModelStatistics : IToolboxModelStatistics
    {
        Double? R2 { get; }

        Double? R2adj { get; }

        Double? Q2 { get; }

        Double? SSR { get; }

        Double? Sdev { get; }

        Double? S { get; }

        Double? Fisher { get; }

        Double? FisherThreshold { get; }

        Double? ConfLevel { get; }
    }
}
