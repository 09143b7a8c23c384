/*
 * Tests comparison, range containment, unit conversion and min/max helpers of toolbox data. Every
 * value is built from units resolved through one shared family group. The Data helper gives every
 * value inclusive bounds, so cases differ only in value, unit, bounds and own qualifier.
 * Comparisons are expected to work across units of one family and to treat other families as
 * unequal or out of range. Conversion onto a reversed scale is expected to swap bounds together
 * with their qualifiers.
 */
using System;
using System.Linq;
using RENDALOR.StructureMap;
using RENDALOR.UoM.Interfaces;
using Toolbox.Declarations.Data;
using Toolbox.General.Data;
using Xunit;

namespace Toolbox.Tests.General
{
  public class DataComparisonTests
  {
    /// <summary>
    /// Shared by all tests; every unit string below is looked up here.
    /// </summary>
    static readonly IFamilyGroup Units = StructureMapContainer.Container.GetInstance<IFamilyGroup>();
    /// <summary>
    /// The tests at 84-86 expect this family's categories indexed Low, Medium, High. The cast
    /// throws if the family of "High" is not qualitative.
    /// </summary>
    static readonly IQualitativeFamily Solubility = (IQualitativeFamily)Units.Unit("High").Family;

    /// <summary>
    /// The min qualifier is always GreaterOrEqual and the max qualifier always LessOrEqual, even
    /// when the bound itself is null. A null value gives data with no own value.
    /// </summary>
    static ToolboxData Data(double? value, string unit, double? min = null, double? max = null, DataQualifier qualifier = DataQualifier.None)
    {
      return new ToolboxData(value, qualifier, Units.Unit(unit), min, DataQualifier.GreaterOrEqual, max, DataQualifier.LessOrEqual);
    }

    [Fact]
    public void DataInAnotherUnitOfTheFamilyAreEqualWithinTheTolerance()
    {
      // 1 g/L is 1000 mg/L, so the values differ by 0.005 mg/L and are expected to count as equal.
      // The bounds 0.5-2 g/L match 500-2000 mg/L, and the None and Equal qualifiers are expected
      // to match.
      Assert.True(Data(1, "g/L", 0.5, 2).EqualData(Data(1000.005, "mg/L", 500, 2000, DataQualifier.Equal)));
    }

    [Theory]
    [InlineData(1000.0, "mg/L", null, DataQualifier.Lower)]
    [InlineData(1002.0, "mg/L", null, DataQualifier.None)]
    [InlineData(1000.0, "mg/L", 500.0, DataQualifier.None)]
    [InlineData(1.0, "s", null, DataQualifier.None)]
    [InlineData(null, "g/L", null, DataQualifier.None)]
    public void DataDifferInQualifierValueRangeFamilyOrValidity(double? value, string unit, double? min, DataQualifier qualifier)
    {
      // Each case changes one thing against 1 g/L: a Lower qualifier, a value 2 mg/L off, an added
      // 500 mg/L lower bound, a unit of another family, or no value at all.
      Assert.False(Data(1, "g/L").EqualData(Data(value, unit, min, null, qualifier)));
    }

    [Theory]
    [InlineData(1.0, null, 500.0, "mg/L", 1)]
    [InlineData(1.0, null, 2000.0, "mg/L", -1)]
    [InlineData(1.0, null, 1.0, "s", -1)]
    [InlineData(null, 1.0, 1.0, "g/L", 1)]
    [InlineData(null, null, 1.0, "g/L", -1)]
    [InlineData(1.0, null, null, "g/L", 1)]
    [InlineData(null, null, null, "g/L", 0)]
    public void DataCompareByValueThenFamilyInvalidFirstAndNoOwnValueLast(double? valueA, double? minA, double? valueB, string unitB, int expected)
    {
      // Only the sign is checked. 1 g/L against 500 mg/L compares as 1000 against 500, so the
      // result is positive. A value-less range (null, min 1) sorts after 1 g/L. Data with neither
      // a value nor a range sorts before anything valid, and two such items compare as 0.
      Assert.Equal(expected, Math.Sign(Data(valueA, "g/L", minA).CompareData(Data(valueB, unitB))));
    }

    [Theory]
    [InlineData(5000.0, null, null, "mg/L", true)]
    [InlineData(null, 2000.0, 5000.0, "mg/L", true)]
    [InlineData(20000.0, null, null, "mg/L", false)]
    [InlineData(null, 500.0, 5000.0, "mg/L", false)]
    [InlineData(null, 2000.0, 20000.0, "mg/L", false)]
    [InlineData(5.0, null, null, "s", false)]
    public void RangeContainsValuesAndRangesWithinItsBounds(double? value, double? min, double? max, string unit, bool expected)
    {
      // The container is 1-10 g/L. 5000 mg/L and 2000-5000 mg/L fall inside it. 20000 mg/L,
      // 500-5000 mg/L (0.5 g/L below the minimum) and 2000-20000 mg/L fall outside. Seconds cannot
      // be compared at all.
      Assert.Equal(expected, Data(null, "g/L", 1, 10).RangeContains(Data(value, unit, min, max)));
    }

    [Fact]
    public void RangeOfOneValueContainsEqualData()
    {
      // Data without bounds is expected to act as a range of its single value.
      Assert.True(Data(1, "g/L").RangeContains(Data(1000, "mg/L")));
    }

    [Fact]
    public void ConvertDataDropsWhatCannotBeConvertedAndClassifiesIntoCategories()
    {
      // The 1 s item cannot become mg/L and is dropped from the result, leaving two values.
      var values = ToolboxGeneralDataTools.ConvertData(new IScalarData[] { Data(1, "g/L"), Data(1, "s"), Data(250, "mg/L") }, Units.Unit("mg/L"), "");
      // The target unit only selects the qualitative family. 50 mg/L falls into Medium, and Value
      // holds that category's index, 1.
      var category = ToolboxGeneralDataTools.ConvertData(Data(50, "mg/L"), Units.Unit("Low"), "");

      // Rounding absorbs floating error from the g/L to mg/L scaling.
      Assert.Equal(new[] { 1000.0, 250.0 }, values.Select(v => Math.Round(v, 9)));
      Assert.Equal("Medium", category.Unit.Unit);
      Assert.Equal(1, category.Value);
    }

    [Fact]
    public void CategoriesAreIndexedFromTheLowest()
    {
      // High has index 2, so indices run Low 0, Medium 1, High 2.
      Assert.Equal(2, ToolboxGeneralDataTools.GetCategoricalUnitIndex(Units.Unit("High")));
      // The flag picks counting from the lowest category (true) or from the highest (false).
      Assert.Equal("Low", ToolboxGeneralDataTools.GetCategoricalUnitByIndex(0, Solubility, true).Unit);
      Assert.Equal("High", ToolboxGeneralDataTools.GetCategoricalUnitByIndex(0, Solubility, false).Unit);
      Assert.Equal(1, ToolboxGeneralDataTools.ConvertContinuousDataToValue(Data(null, "Medium"), Units.Unit("Medium"), ""));
      Assert.Null(ToolboxGeneralDataTools.ConvertCategoricalDataToUnit(Data(1, "s"), Solubility, ""));
    }

    [Fact]
    public void MinAndMaxSkipInvalidDataButNeedOneUnit()
    {
      IScalarData min, max;
      var low = Data(1, "g/L");
      var high = Data(3, "g/L");

      // The null item and the value-less item are skipped. min and max are the very instances
      // passed in, not copies.
      Assert.True(ToolboxGeneralDataTools.GetConsistentScalarMinMax(new IScalarData[] { null, high, Data(null, "g/L"), low, Data(2, "g/L") }, out min, out max));
      Assert.Same(low, min);
      Assert.Same(high, max);
      Assert.False(ToolboxGeneralDataTools.GetConsistentScalarMinMax(new IScalarData[0], out min, out max));
      // g/L and mg/L belong to one family, but mixing them throws instead of converting.
      Assert.Throws<InvalidOperationException>(() => ToolboxGeneralDataTools.GetConsistentScalarMinMax(new IScalarData[] { low, Data(1000, "mg/L") }, out min, out max));
      Assert.False(ToolboxGeneralDataTools.DataHasValue(new ScalarData(5, null)));
    }

    [Theory]
    [InlineData("mmol/L", true)]
    [InlineData("-log(mol/L)", false)]
    [InlineData("g/L", false)]
    public void UnitConversionIsConsistentWhenItKeepsTheOrder(string toUnit, bool expected)
    {
      // Scaling mol/L to mmol/L keeps the order of values. The negative log reverses it, and g/L
      // cannot be reached at all.
      Assert.Equal(expected, ToolboxGeneralDataTools.IsUnitConversionConsistent(Units.Unit("mol/L"), Units.Unit(toUnit), ""));
    }

    [Fact]
    public void ConvertingToAReversedScaleSwapsBoundsWithTheirQualifiers()
    {
      // The own value is 5e-3 with Lower, the minimum 1e-3 with GreaterOrEqual, and the maximum
      // 1e-2 with Lower.
      var range = new ToolboxData(5e-3, DataQualifier.Lower, Units.Unit("mol/L"), 1e-3, DataQualifier.GreaterOrEqual, 1e-2, DataQualifier.Lower);

      var converted = range.ConvertTo(Units.Unit("-log(mol/L)"));

      // -log10(5e-3) ≈ 2.30103. The old maximum 1e-2 becomes the new minimum 2, and the old
      // minimum 1e-3 becomes the new maximum 3.
      Assert.Equal(new[] { 2.30103, 2, 3 }, new[] { converted.OwnValue, converted.MinValue, converted.MaxValue }.Select(v => Math.Round(v.Value, 5)));
      // Each qualifier flips with its bound: Lower turns into Greater, and GreaterOrEqual on the
      // old minimum turns into LessOrEqual on the new maximum.
      Assert.Equal(new[] { DataQualifier.Greater, DataQualifier.Greater, DataQualifier.LessOrEqual }, new[] { converted.Qualifier, converted.MinQualifier, converted.MaxQualifier });
      Assert.Null(range.ConvertTo(Units.Unit("g/L")));
    }

    [Fact]
    public void ConvertingALowerBoundToAReversedScaleMakesItAnUpperBound()
    {
      var lowerBound = new ToolboxData(null, DataQualifier.None, Units.Unit("mol/L"), 1e-3, DataQualifier.GreaterOrEqual, null, DataQualifier.None);

      var converted = lowerBound.ConvertTo(Units.Unit("-log(mol/L)"));

      Assert.Null(converted.MinValue);
      // The lone lower bound 1e-3 turns into an upper bound of 3, leaving no lower bound.
      Assert.Equal(3, converted.MaxValue.Value, 9);
      Assert.Equal(DataQualifier.LessOrEqual, converted.MaxQualifier);
    }
  }
}
