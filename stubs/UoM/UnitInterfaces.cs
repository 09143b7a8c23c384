// Stand-in for the maker's units-of-measure library (RENDALOR.UoM.Interfaces): the unit, family and
// family-group interfaces, the value types and the unit operations, as 004 and 005 call them.
using System.Collections.Generic;

namespace RENDALOR.UoM.Interfaces
{
    /// <summary>Kind of values a unit holds.</summary>
    public enum DataValueType
    {
        /// <summary>default(DataValueType): the type is not known (ToolboxGeneralDataTools.IsContinuousData counts it as continuous).</summary>
        Unknown = 0,
        Continuous = 1,
        Integer = 2,
        Category = 3,
        InterpretationResults = 4,
        InterpretationResultsOrdinal = 5,
        /// <summary>Old name of real values; UnitInfoTools.ConvertToKnownValueType maps it to dvtTime.</summary>
        dvtReal = 6,
        /// <summary>Old name of time values, a known (continuous) type.</summary>
        dvtTime = Continuous
    }

    /// <summary>Operation applied on top of a unit's linear scale.</summary>
    public enum UnitOperation
    {
        None = 0,
        /// <summary>value = log10(x)</summary>
        Log10 = 1,
        /// <summary>value = -log10(x): reverses the order of values</summary>
        NegativeLog10 = 2
    }

    public interface IUnitInfo
    {
        /// <summary>Text of the unit.</summary>
        string Unit { get; }
        IUnitFamily Family { get; }
        DataValueType ValueType { get; }
        UnitOperation Operations { get; }
        /// <summary>Text that <see cref="IFamilyGroup.Unit"/> parses back to this unit.</summary>
        string FullString { get; }

        /// <summary>Converts the value to the other unit; null when it cannot be converted.</summary>
        double? ConvertTo(double? value, IUnitInfo toUnit, string structure = "");

        /// <summary>Finds the category of the qualitative family the value falls in; false when the family cannot take it.
        /// With a null value only tells whether it could (toUnit is then null unless this unit is of that family).</summary>
        bool ConvertTo(double? value, IQualitativeFamily toFamily, out IUnitInfo toUnit, string structure = "");
    }

    public interface IUnitFamily
    {
        string Name { get; }
        string InvCode { get; }
        IUnitInfo BaseUnit { get; }

        /// <summary>Finds a unit of the family by its text or its long name.</summary>
        bool Unit(string name, out IUnitInfo unit);
    }

    /// <summary>A family of ordered categories.</summary>
    public interface IQualitativeFamily
    {
        string Name { get; }
        /// <summary>The categories, highest first.</summary>
        IEnumerable<IUnitInfo> Units { get; }
        DataValueType UnitType { get; }
    }

    /// <summary>A family of ratios of two quantities.</summary>
    public interface IRatioFamily : IUnitFamily
    {
    }

    /// <summary>A family defined by the user with its own transformations.</summary>
    public interface ICustomFamily : IUnitFamily
    {
    }

    /// <summary>A molar family that converts to a mass scale with a given molecular weight.</summary>
    public interface IConvertToGramScaleOverrideMolW
    {
        bool ConvertToWithOverrideMolWeight(IUnitInfo fromUnit, double? value, IUnitInfo toUnit, out double? converted, double molWeight);
    }

    public interface IFamilyGroup
    {
        /// <summary>Parses a unit text (plain unit text, long name or <see cref="IUnitInfo.FullString"/>); null when unknown.</summary>
        IUnitInfo Unit(string text);
        IUnitInfo UnitInvCode(string familyInvCode, string unit);
        IUnitFamily FamilyByInvCode(string invCode);
        /// <summary>The time family.</summary>
        IUnitFamily Time { get; }
    }
}
