/*
 * Marks whether a QSAR chemical belongs to the training set, value 0, or the test set, value 1.
 */
using System;

namespace Toolbox.General.Qsars
{
    [Serializable]
    public enum QsarChemicalSetType
    {
        TrainingSet = 0,
        TestSet = 1
    }
}
