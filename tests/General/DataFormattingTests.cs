/*
 * Tests the text produced for toolbox data: data points with qualifiers and ranges, scalars, times
 * and plain numbers, plus unit names, min-max strings and chemical values. Aggregation names and
 * defaults, and data type labels, are tested too. Format options use the invariant culture. They
 * carry a unit conversion built from preferred units only when a fill callback is given; otherwise
 * values keep their own unit. A nested data type adds a molecular weight so molar-to-mass
 * conversion can be checked. Numbers are expected with three significant digits unless stated
 * otherwise.
 */
using System;
using System.Globalization;
using RENDALOR.StructureMap;
using RENDALOR.UoM.Interfaces;
using RENDALOR.UoM.Interfaces.SmoothConvert;
using Toolbox.Declarations.Data;
using Toolbox.General;
using Toolbox.General.Data;
using Xunit;

namespace Toolbox.Tests.General
{
  public class DataFormattingTests
  {
    private static readonly IFamilyGroup Units = StructureMapContainer.Container.GetInstance<IFamilyGroup>();
    /// <summary>
    /// Looks up a unit by its text in the shared family group.
    /// </summary>
    private static IUnitInfo U(string text) => Units.Unit(text);

    private static ToolboxFormatOptions Options(Action<ConversionCollection> fill = null)
    {
      var preferred = new ConversionCollection();
      fill?.Invoke(preferred);
      // With no callback, Conversion stays null even though an empty collection was built. A
      // callback that adds nothing still yields a conversion.
      return new ToolboxFormatOptions(CultureInfo.InvariantCulture) { Conversion = fill == null ? null : new UnitConversion(preferred) };
    }

    /// <summary>
    /// Carries an optional molecular weight next to the value. With null, molar data is expected to
    /// keep its unit.
    /// </summary>
    private class MolWeightData : ToolboxData, IDataWithMolWeight
    {
      public MolWeightData(double value, IUnitInfo unit, double? molWeight) : base(value, DataQualifier.None, unit) { MolWeight = molWeight; }
      public double? MolWeight { get; }
    }

    /// <summary>
    /// Greater is written as "&gt;" and Circa as "ca. ". A range follows an own value in
    /// parentheses, with each bound's qualifier. Without an own value, the range stands alone. An
    /// open side leaves only the hyphen, as in "&gt;1.00- mg/L" and "-&lt;10.0 mg/L".
    /// </summary>
    [Theory]
    [InlineData(5.0, DataQualifier.Greater, null, DataQualifier.None, null, DataQualifier.None, ">5.00 mg/L")]
    [InlineData(5.0, DataQualifier.Circa, 1.0, DataQualifier.GreaterOrEqual, 10.0, DataQualifier.LessOrEqual, "ca. 5.00 (>=1.00-<=10.0) mg/L")]
    [InlineData(null, DataQualifier.None, 1.0, DataQualifier.Greater, 10.0, DataQualifier.Lower, ">1.00-<10.0 mg/L")]
    [InlineData(null, DataQualifier.None, 1.0, DataQualifier.Greater, null, DataQualifier.None, ">1.00- mg/L")]
    [InlineData(null, DataQualifier.None, null, DataQualifier.None, 10.0, DataQualifier.Lower, "-<10.0 mg/L")]
    public void DataPointIsShownWithQualifiersAndRange(double? value, DataQualifier q, double? min, DataQualifier minQ, double? max, DataQualifier maxQ, string expected)
    {
      var data = new ToolboxData(value, q, U("mg/L"), min, minQ, max, maxQ);

      // With Conversion null, the used unit is the data's own unit.
      Assert.Equal(expected, data.DataPointText(Options(), null, out var usedUnit));
      Assert.Equal("mg/L", usedUnit);
    }

    [Fact]
    public void DataPointIsConvertedToThePreferredUnitOrCategory()
    {
      var toMg = Options(c => c.Add(U("g/L").Family, U("mg/L")));
      // Bounds with qualifier None are expected to show no sign.
      var range = new ToolboxData(0.002, DataQualifier.None, U("g/L"), 0.001, DataQualifier.None, 0.003, DataQualifier.None);
      var toPx = Options(c => c.Add(U("mol/L").Family, U("-log(mol/L)")));
      var molar = new ToolboxData(1e-3, DataQualifier.Greater, U("mol/L"), 1e-4, DataQualifier.Greater, 1e-2, DataQualifier.Lower);
      var toClass = Options(c => c.Add(U("mg/L").Family, (IQualitativeFamily)U("Medium").Family));

      // 0.002 g/L, with bounds 0.001-0.003, becomes 2.00 (1.00-3.00) mg/L, and usedUnit reports
      // the unit actually written.
      Assert.Equal("2.00 (1.00-3.00) mg/L", range.DataPointText(toMg, null, out var usedUnit));
      Assert.Equal("mg/L", usedUnit);
      // Turning off preferred conversion keeps g/L. addFamilyName appends the family name in
      // parentheses.
      Assert.Equal("2E-3 (1E-3-3E-3) g/L (Mass concentration)", range.DataPointText(toMg, null, out _, convert2Preffered: false, addFamilyName: true));
      Assert.Equal("2.00 (1.00-3.00)", range.DataPointText(toMg, null, out _, writeUnit: false));
      // On the reversed scale, 1e-3 > becomes <3.00. The bound 1e-4 > becomes the upper bound
      // <4.00, and 1e-2 < becomes the lower bound >2.00.
      Assert.Equal("<3.00 (>2.00-<4.00) -log(mol/L)", molar.DataPointText(toPx, null, out _));
      // A qualitative target replaces number and unit with the category name.
      Assert.Equal("Medium (Solubility class)", new ToolboxData(50, DataQualifier.None, U("mg/L")).DataPointText(toClass, null, out _, addFamilyName: true));
    }

    [Fact]
    public void MolarDataIsConvertedToMassWithItsMolecularWeight()
    {
      var toMg = Options(c => c.Add(U("mol/L").Family, U("mg/L")));

      // 2 mmol/L with weight 50 gives 2 × 50 = 100 mg/L. Without a weight, the value stays in
      // mmol/L.
      Assert.Equal("100 mg/L", new MolWeightData(2, U("mmol/L"), 50).DataPointText(toMg, null, out _));
      Assert.Equal("2.00 mmol/L", new MolWeightData(2, U("mmol/L"), null).DataPointText(toMg, null, out _));
    }

    [Fact]
    public void InvalidDataIsShownWithItsReason()
    {
      var fo = Options();

      // Each kind of invalid input is expected to name its own reason: a null data object, a
      // missing unit, a missing value.
      Assert.Equal("Invalid data: No data", ((IData)null).DataPointText(fo, null, out _));
      Assert.Equal("Invalid data: No unit", new ScalarData(5, null).ScalarToText(fo, null, out _));
      Assert.Equal("Invalid data: No value", new ToolboxData(U("h")).TimeToText(fo));
    }

    [Fact]
    public void ScalarIsShownInThePreferredUnitOrCategory()
    {
      var fo = Options(c => c.Add(U("g/L").Family, U("mg/L")));
      var toClass = Options(c => c.Add(U("mg/L").Family, (IQualitativeFamily)U("Medium").Family));

      // 0.5 g/L becomes 500 mg/L through the preferred mg/L.
      Assert.Equal("500 mg/L", new ScalarData(0.5, U("g/L")).ScalarToText(fo, null, out var usedUnit));
      Assert.Equal("mg/L", usedUnit);
      Assert.Equal("500", new ScalarData(0.5, U("g/L")).ScalarToText(fo, null, out _, skipUnit: true));
      Assert.Equal("Medium", new ScalarData(50, U("mg/L")).ScalarToText(toClass, null, out _));
      // A qualifier on ToolboxData is still written by the scalar formatter.
      Assert.Equal(">500 mg/L", new ToolboxData(0.5, DataQualifier.Greater, U("g/L")).ScalarToText(fo, null, out _));
    }

    [Fact]
    public void MinMaxStringShowsOneValueOrARange()
    {
      var fo = Options();

      // If either end is null, the fallback text is returned. Equal ends give one number, and
      // different ends are joined by " - ". No unit is written.
      Assert.Equal("n/a", DataValueTools.GetMinMaxString(null, new ScalarData(1, U("h")), "n/a", fo));
      Assert.Equal("n/a", DataValueTools.GetMinMaxString(new ScalarData(1, U("h")), null, "n/a", fo));
      Assert.Equal("5.00", DataValueTools.GetMinMaxString(new ScalarData(5, U("h")), new ScalarData(5, U("h")), "n/a", fo));
      Assert.Equal("1.00 - 10.0", DataValueTools.GetMinMaxString(new ScalarData(1, U("h")), new ScalarData(10, U("h")), "n/a", fo));
    }

    [Theory]
    [InlineData(null, "<no units>")]
    [InlineData("", "<no units>")]
    [InlineData("mg/L", "mg/L")]
    [InlineData("KOW:ratio", "Kow")]
    [InlineData("KOW:log", "log Kow")]
    public void UnitIsShownAsItsTextOrFamily(string unit, string expected)
    {
      // Null and empty unit text both fall back to "<no units>". The two KOW units are expected as
      // the given texts, not as their unit strings.
      Assert.Equal(expected, DataValueTools.UnitToString(U(unit)));
    }

    [Theory]
    [InlineData(30, "min", "30.0 min")]
    [InlineData(36, "s", "36.0 s")]
    [InlineData(36, "h", "36.0 h")]
    [InlineData(200, "h", "8.33 d")]
    [InlineData(2, "y", "2.00 y")]
    [InlineData(5, "mg/L", "5.00 mg/L")]
    public void TimeIsShownInAReadableUnit(double value, string unit, string expected)
    {
      // 200 h is 200 / 24 ≈ 8.33 d, while 36 h stays in hours. Data that is not a time is written
      // in its own unit.
      Assert.Equal(expected, new ToolboxData(value, DataQualifier.None, U(unit)).TimeToText(Options()));
    }

    [Theory]
    [InlineData(0.0, -1, "0.00")]
    [InlineData(0.001234, -1, "1.23E-3")]
    [InlineData(0.05, -1, "0.0500")]
    [InlineData(0.5, -1, "0.500")]
    [InlineData(5.0, -1, "5.00")]
    [InlineData(-50.0, -1, "-50.0")]
    [InlineData(500.0, -1, "500")]
    [InlineData(12345.0, -1, "1.23E4")]
    [InlineData(12345.0, 3, "1.23E+04")]
    public void DoubleIsFormattedByItsMagnitudeOrSignificantDigits(double number, int digits, string expected)
    {
      // With digits -1, the layout follows magnitude: fixed notation from 0.05 to 500 and exponent
      // notation beyond that. Three significant digits are kept either way. Explicit digits give a
      // signed two-digit exponent instead, as in 1.23E+04.
      Assert.Equal(expected, DataValueTools.FormatDouble(number, digits, CultureInfo.InvariantCulture));
    }

    [Fact]
    public void DoubleIsFormattedWithTheOptionsCultureAndDigits()
    {
      var fo = new ToolboxFormatOptions(new CultureInfo("de-DE")) { SignificantDigits = 2 };

      // The culture supplies the comma, and SignificantDigits 2 gives 1,2E+03.
      Assert.Equal("1,2E+03", DataValueTools.FormatDouble(1234.5, fo));
      // A null number is replaced by the given fallback text.
      Assert.Equal("-", DataValueTools.FormatDouble(null, "-"));
    }

    [Fact]
    public void AggregationNamesMapBothWays()
    {
      // Every enum member must survive a round trip through its name.
      foreach (DataAggregationType type in Enum.GetValues(typeof(DataAggregationType)))
        Assert.Equal(type, type.GetDataAggregationName().FromDataAggregationName());

      Assert.Equal("All values", DataAggregationType.None.GetDataAggregationName());
      // Parsing ignores case and accepts both the spaced name and the bare enum name. Text
      // matching neither throws ArgumentException.
      Assert.Equal(DataAggregationType.HigherMedian, "higher MEDIAN".FromDataAggregationName());
      Assert.Equal(DataAggregationType.GeometricMean, "GeometricMean".FromDataAggregationName());
      Assert.Throws<ArgumentException>(() => "Average".FromDataAggregationName());
    }

    [Theory]
    [InlineData(DataValueType.Continuous, DataAggregationType.ArithmeticMean, DataAggregationType.ArithmeticMean)]
    [InlineData(DataValueType.InterpretationResults, DataAggregationType.None, DataAggregationType.Mode)]
    [InlineData(DataValueType.InterpretationResultsOrdinal, DataAggregationType.None, DataAggregationType.HighestMode)]
    public void DefaultAggregationFollowsTheValueType(DataValueType type, DataAggregationType descriptor, DataAggregationType prediction)
    {
      Assert.Equal((descriptor, descriptor), (type.DefaultAggregationTypeForYData(), type.DefaultAggregationTypeForXDescriptor()));
      // Y data and x descriptors share one default. Read-across and independent mode-of-action
      // predictions share another, which for interpretation results is Mode, or HighestMode when
      // ordinal.
      Assert.Equal((prediction, prediction), (type.DefaultAggregationTypeForReadAcross(), type.DefaultAggregationTypeForIndependentMOA()));
    }

    [Fact]
    public void ChemicalDataIsShownInThePreferredUnit()
    {
      var preferred = new ConversionCollection();
      preferred.Add(U("mg/L").Family, U("mg/L"));
      preferred.Add(U("mol/L").Family, (IQualitativeFamily)U("Medium").Family);
      var conversion = new UnitConversion(preferred);

      // 250000 µg/L is shown as 250 mg/L, the preferred unit of that family.
      Assert.Equal("250 mg/L", DataValueTools.FormatChemicalData(250000, U("µg/L"), "CCO", conversion));
      // A null value is written as "-" followed by the original unit, without conversion.
      Assert.Equal("- µg/L", DataValueTools.FormatChemicalData(null, U("µg/L"), "CCO", conversion));
      // The mol/L family is mapped to the solubility class, yet this value is expected to stay in
      // µmol/L.
      Assert.Equal("500 µmol/L", DataValueTools.FormatChemicalData(500, U("µmol/L"), "CCO", conversion));
      Assert.Equal("Low", DataValueTools.FormatChemicalData(null, U("Low"), "CCO", conversion));
    }

    [Fact]
    public void PreferredUnitIsTheDestinationOrTheQualitativeBaseUnit()
    {
      var solubility = (IQualitativeFamily)U("Medium").Family;
      var preferred = new ConversionCollection();
      preferred.Add(U("g/L").Family, solubility);
      preferred.Add(U("h").Family, solubility);
      preferred.Add(U("KOW:log").Family, solubility);
      preferred.Add(U("mol/L").Family, U("mmol/L"));

      // The same instance comes back from each lookup, so Assert.Same checks identity. A null
      // collection leaves the unit unchanged.
      Assert.Same(U("mg/L"), U("mg/L").PrefferredUnitString(null));
      Assert.Same(U("mmol/L"), U("mol/L").PrefferredUnitString(preferred));
      // A family mapped to a qualitative family is expected to give that family's High unit.
      // Hours, though mapped the same way, are expected to stay unchanged.
      Assert.Same(U("High"), U("mg/L").PrefferredUnitString(preferred));
      Assert.Same(U("High"), U("KOW:log").PrefferredUnitString(preferred));
      Assert.Same(U("h"), U("h").PrefferredUnitString(preferred));
      // An empty collection leaves the unit unchanged.
      Assert.Same(U("d"), U("d").PrefferredUnitString(new ConversionCollection()));
    }

    [Theory]
    [InlineData(DataType.Undefined, "n/a: ", "Undefined value type!", false, false, false)]
    [InlineData(DataType.Measured, "M: ", "Measured value.", false, false, false)]
    [InlineData(DataType.QsarMeasured, "MQ: ", "QSAR training/test set value.", false, false, true)]
    [InlineData(DataType.PredictionSimpleReadAcross, "R: ", "Read-across prediction.", true, false, false)]
    [InlineData(DataType.PredictionSimilarMoa, "SMOA: ", "Similar mode of action prediction.", true, true, false)]
    public void DataTypeHasItsPrefixDescriptionAndKind(DataType type, string prefix, string description, bool prediction, bool mixture, bool qsar)
    {
      Assert.Equal((prefix, description), (type.GetDataTypePrefix(), type.GetDataTypeDesription()));
      // The three flags tell a prediction, a mixture prediction and QSAR data apart. Similar mode
      // of action counts as both prediction and mixture.
      Assert.Equal((prediction, mixture, qsar), (type.IsPrediction(), type.IsMixturePrediction(), type.IsQsarData()));
    }
  }
}
