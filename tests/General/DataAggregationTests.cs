/*
 * Tests the general library's aggregation of a chemical's many data values into one, with unit
 * texts parsed by the unit family group from the program's container. Continuous data are
 * converted to the first entry's unit and reduced by the chosen type (minimum, maximum, means,
 * medians, modes), skipping missing values and, when weighted, entries without a weight.
 * Categorical data take the mode of their categories. Other tests check the prediction band around
 * a mean and which aggregation types each value type allows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENDALOR.StructureMap;
using RENDALOR.UoM.Interfaces;
using Toolbox.General.Data;
using Xunit;

namespace Toolbox.Tests.General
{
  public class DataAggregationTests
  {
    /// <summary>
    /// Shared by all tests; unit texts such as "mg/L" and category names such as "High" are looked
    /// up in this group, so they must exist in it.
    /// </summary>
    static readonly IFamilyGroup Units = StructureMapContainer.Container.GetInstance<IFamilyGroup>();

    static IScalarData Data(double? value, string unit) { return new ScalarData(value, Units.Unit(unit)); }

    [Fact]
    public void ContinuousDataInMixedUnitsAreAggregatedInTheFirstUnit()
    {
      // The values are converted to g/L, the first entry's unit, giving 1, 0.5 and 3, whose mean
      // is 1.5.
      var result = ToolboxGeneralDataTools.AggregateData(new[] { Data(1, "g/L"), Data(500, "mg/L"), Data(3000, "mg/L") }, DataAggregationType.ArithmeticMean);

      Assert.Equal(1.5, result.Value.Value, 10);
      Assert.Equal("g/L", result.Unit.Unit);
      // UnitFamily's constructor sets the family of the units passed to it, so creating the family
      // and dropping it still attaches molar to a family outside the group.
      var molar = new StructureUnit();
      new UnitFamily("Molar", "MOLAR", DataValueType.Continuous, molar);
      // The structure is passed down to the conversion: 2 becomes 2 × 30 = 60 g/L for "C=O", and
      // (30 + 60) / 2 = 45.
      Assert.Equal(45, ToolboxGeneralDataTools.AggregateData(new[] { Data(30, "g/L"), new ScalarData(2, molar) }, DataAggregationType.ArithmeticMean, "C=O").Value);
    }

    /// <summary>mol/L that converts only with the structure's molecular weight (30 g/mol for formaldehyde, C=O).</summary>
    class StructureUnit : UnitInfo, IUnitInfo
    {
      public StructureUnit() : base("mol/L") { }

      /// <summary>
      /// Because the class lists IUnitInfo again, calls through the interface reach this method
      /// rather than UnitInfo.ConvertTo; it ignores toUnit and converts only for "C=O", giving null
      /// otherwise.
      /// </summary>
      public new double? ConvertTo(double? value, IUnitInfo toUnit, string structure = "") => structure == "C=O" ? value * 30 : null;
    }

    [Theory]
    [InlineData(DataAggregationType.Minimal, true, 1.0)]
    [InlineData(DataAggregationType.Maximal, true, 16.0)]
    [InlineData(DataAggregationType.ArithmeticMean, true, 28.0 / 6)]
    [InlineData(DataAggregationType.GeometricMean, true, 2.82842712474619)]
    [InlineData(DataAggregationType.Median, true, 3.0)]
    [InlineData(DataAggregationType.Median, false, null)]
    [InlineData(DataAggregationType.LowerMedian, false, 2.0)]
    [InlineData(DataAggregationType.HigherMedian, false, 4.0)]
    [InlineData(DataAggregationType.Mode, true, null)]
    [InlineData(DataAggregationType.LowestMode, true, 1.0)]
    [InlineData(DataAggregationType.HighestMode, true, 4.0)]
    [InlineData(DataAggregationType.None, true, null)]
    public void EachAggregationTypeSkipsMissingValues(DataAggregationType type, bool canTakeAverage, double? expected)
    {
      // The null is skipped, leaving 1, 1, 2, 4, 4, 16: sum 28, product 512 whose sixth root is
      // 2^1.5, and middle pair 2 and 4, which gives 3 only when averaging is allowed. 1 and 4 tie
      // with two each, so plain Mode gives null.
      var values = new List<double?> { 1, 4, null, 4, 2, 1, 16 };

      AssertNear(expected, ToolboxGeneralDataTools.AggregateValues(values, type, canTakeAverage));
    }

    [Theory]
    [InlineData(new double[] { 3, 1, 2 }, DataAggregationType.Median, 2.0)]
    [InlineData(new double[] { 1, 2, 2 }, DataAggregationType.Mode, 2.0)]
    [InlineData(new double[] { 5, 5 }, DataAggregationType.Median, 5.0)]
    public void OddMedianUniqueModeAndEqualValues(double[] data, DataAggregationType type, double expected)
    {
      var values = data.Select(d => (double?)d).ToList();

      // An odd count has one middle value, and an even count whose middle values are equal needs
      // no averaging, so 5 comes out even with canTakeAverage false.
      Assert.Equal(expected, ToolboxGeneralDataTools.AggregateValues(values, type, false));
    }

    [Theory]
    [InlineData(DataAggregationType.ArithmeticMean, 1.8)]
    [InlineData(DataAggregationType.GeometricMean, 1.5157165665103982)]
    [InlineData(DataAggregationType.Median, 1.0)]
    [InlineData(DataAggregationType.Mode, 1.0)]
    public void WeightsCountAndEntriesWithoutWeightAreSkipped(DataAggregationType type, double expected)
    {
      // The 100 has no weight and is skipped: the mean is (3·1 + 4 + 2) / 5 = 1.8 and the
      // geometric mean (1³·4·2)^(1/5) = 8^0.2. The value 1 holds 3 of the 5 weights, so it is both
      // median and mode.
      var values = new List<double?> { 1, 100, 4, 2 };
      var weights = new List<double?> { 3, null, 1, 1 };

      AssertNear(expected, ToolboxGeneralDataTools.AggregateValues(values, type, true, weights));
    }

    [Theory]
    [InlineData(DataAggregationType.Median, true, 2.0)]
    [InlineData(DataAggregationType.Median, false, null)]
    [InlineData(DataAggregationType.Mode, true, null)]
    [InlineData(DataAggregationType.LowestMode, true, 1.0)]
    [InlineData(DataAggregationType.HighestMode, true, 3.0)]
    public void WeightedTiesAreAveragedOrBroken(DataAggregationType type, bool canTakeAverage, double? expected)
    {
      // Median: 3 and 1 weigh the same, so the middle falls between them and gives 2 only with
      // averaging. Mode: 1 and 3 both weigh 2, a tie that Mode leaves null and the lowest or
      // highest variant breaks.
      var values = type == DataAggregationType.Median ? new List<double?> { 3, 1 } : new List<double?> { 1, 2, 3 };
      var weights = type == DataAggregationType.Median ? new List<double?> { 1, 1 } : new List<double?> { 2, 1, 2 };

      Assert.Equal(expected, ToolboxGeneralDataTools.AggregateValues(values, type, canTakeAverage, weights));
    }

    [Fact]
    public void WeightsMustMatchTheValues()
    {
      // Two values with only one weight.
      Assert.Throws<ArgumentException>(() => ToolboxGeneralDataTools.AggregateValues(new List<double?> { 1, 2 }, DataAggregationType.Minimal, true, new List<double?> { 1 }));
    }

    [Theory]
    [InlineData(DataAggregationType.ArithmeticMean, 1.0, 2.0, 3.0, 2.0, -2.968275423687505, 6.968275423687505)]
    [InlineData(DataAggregationType.GeometricMean, 1.0, Math.E, Math.E * Math.E, Math.E, 0.018906009893350548, 390.8310712102961)]
    public void ConfidenceBandIsAPredictionIntervalOfTheMean(DataAggregationType type, double a, double b, double c, double mean, double min, double max)
    {
      double? m, lo, hi;
      // The null is skipped. For 1, 2, 3 the mean is 2 and the standard deviation 1, and 2 ±
      // t(0.975, 2 df) × 1 × √(1 + 1/3) = 2 ± 4.3027 × 1.1547 gives the expected bounds. The
      // geometric case does the same on the natural logs 0, 1, 2 and takes exp: e^(1 ± 4.9683).
      ToolboxGeneralDataTools.AggregateValues(out m, out lo, out hi, 0.95, new List<double?> { a, null, b, c }, type);

      Assert.Equal(mean, m.Value, 6);
      Assert.Equal(min, lo.Value, 6);
      Assert.Equal(max, hi.Value, 6);
    }

    [Fact]
    public void ConfidenceBandNeedsAMeanAndTwoValues()
    {
      double? m, lo, hi;
      // Weighted mean (1 + 2·3 + 2) / 4 = 2.25; only the mean is checked here.
      ToolboxGeneralDataTools.AggregateValues(out m, out lo, out hi, 0.95, new List<double?> { 1, 3, 2 }, DataAggregationType.ArithmeticMean, new List<double?> { 1, 2, 1 });
      Assert.Equal(2.25, m.Value, 10);

      // One value gives the mean but no band.
      ToolboxGeneralDataTools.AggregateValues(out m, out lo, out hi, 0.95, new List<double?> { 4 }, DataAggregationType.ArithmeticMean);
      Assert.Equal(new double?[] { 4, null, null }, new[] { m, lo, hi });

      // A median gives neither a mean nor a band.
      ToolboxGeneralDataTools.AggregateValues(out m, out lo, out hi, 0.95, new List<double?> { 1, 3 }, DataAggregationType.Median);
      Assert.Equal(new double?[] { null, null, null }, new[] { m, lo, hi });
    }

    [Fact]
    public void CategoricalDataTakeTheModeOfTheirCategories()
    {
      // The solubility categories split mg/L values at 1 and 100, so 50 mg/L falls in Medium.
      // Medium then appears twice and High once, which makes Medium the mode.
      var entries = new[] { Data(null, "High"), Data(50, "mg/L"), Data(null, "Medium") };

      var mode = ToolboxGeneralDataTools.AggregateData(entries, DataAggregationType.Mode);
      // 500 mg/L is at least 100 and becomes High; one entry needs no aggregation type.
      var single = ToolboxGeneralDataTools.AggregateCategoricalData(new[] { Data(500, "mg/L") }, (IQualitativeFamily)Units.Unit("Low").Family, DataAggregationType.None);

      Assert.Equal("Medium", mode.Unit.Unit);
      Assert.Equal(1, mode.Value);
      Assert.Equal("High", single.Unit.Unit);
      // A median is not taken of categories, so there is no result.
      Assert.Null(ToolboxGeneralDataTools.AggregateData(entries, DataAggregationType.Median));
    }

    [Fact]
    public void OneValueNeedsNoAggregationTypeButMoreDo()
    {
      // 500 mg/L becomes 0.5 in the target unit g/L.
      var single = ToolboxGeneralDataTools.AggregateContinuousData(new[] { Data(500, "mg/L") }, Units.Unit("g/L"), DataAggregationType.None);

      // The message gives the number of values.
      var error = Assert.ThrowsAny<Exception>(() => ToolboxGeneralDataTools.AggregateData(new[] { Data(1, "g/L"), Data(2, "g/L") }, DataAggregationType.None));

      Assert.Equal(0.5, single.Value);
      Assert.Equal("2 data values for one chemical and no aggregation type", error.Message);
    }

    [Theory]
    [InlineData(DataValueType.Continuous, DataAggregationType.GeometricMean, true)]
    [InlineData(DataValueType.Integer, DataAggregationType.ArithmeticMean, false)]
    [InlineData(DataValueType.Integer, DataAggregationType.HigherMedian, true)]
    [InlineData(DataValueType.Category, DataAggregationType.Mode, true)]
    [InlineData(DataValueType.Category, DataAggregationType.Minimal, false)]
    [InlineData(DataValueType.InterpretationResults, DataAggregationType.None, false)]
    [InlineData(DataValueType.dvtReal, DataAggregationType.ArithmeticMean, true)]
    public void AggregationTypesDependOnTheUnitsValueType(DataValueType valueType, DataAggregationType type, bool expected)
    {
      // The family's constructor attaches the unit, so the unit's value type is valueType. Integer
      // allows a median variant but not the arithmetic mean, and dvtReal allows the arithmetic
      // mean.
      var unit = new UnitInfo("x");
      new UnitFamily("Test", "TEST", valueType, unit);

      Assert.Equal(expected, ToolboxGeneralDataTools.CanAggregateData(unit, type));
    }

    /// <summary>
    /// Compares to 10 decimal places; a null expectation demands a null result.
    /// </summary>
    static void AssertNear(double? expected, double? actual)
    {
      if (expected == null)
        Assert.Null(actual);
      else
        Assert.Equal(expected.Value, actual.Value, 10);
    }
  }
}
