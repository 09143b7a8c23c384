/*
 * Describes a range whose single-precision bounds are nullable, so either end may be missing, with
 * its unit given as text.
 */
using System;

namespace Toolbox.General.Substance
{
    public interface IQuantitativeRange
    {
        Single? Min { get; }

        Single? Max { get; }

        String UnitRangeAsText { get; }
    }
}
