/*
 * Lists serializable input substance categories; Unknown is zero and so the default, and Other is
 * set apart at 255.
 */
using System;

namespace Toolbox.General.Substance
{
    [Serializable]
    public enum InputSubstanceType
    {
        Unknown = 0,
        MonoConstituent = 1,
        MultiConstituent = 2,
        Polymer = 3,
        Uvcb = 4,
        Other = 255
    }
}
