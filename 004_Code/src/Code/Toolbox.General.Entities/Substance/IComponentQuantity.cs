/*
 * Extends a quantitative range with qualifiers for its minimum, maximum and typical values, plus a
 * nullable typical value with its own unit text.
 */
using System;
using Toolbox.Declarations.Data;

namespace Toolbox.General.Substance
{
    public interface IComponentQuantity : IQuantitativeRange
    {
        DataQualifier MinQualifier { get; }

        DataQualifier MaxQualifier { get; }

        DataQualifier TypicalQualifier { get; }

        Single? TypicalValue { get; }

        String UnitTypicalAsText { get; }
    }
}
