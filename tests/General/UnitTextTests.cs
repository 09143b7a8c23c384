/*
 * Checks parsing of "value unit" text into an optional number and a unit from the shared unit
 * family group, and serialization of single units and hybrid units. RoundTrip sends a value
 * through either BinaryFormatter or DataContractSerializer, so each serialization test runs once
 * per format.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using RENDALOR.UoM.Interfaces;
using Toolbox.General.Helper;
using Toolbox.General.Tools;
using Xunit;

namespace Toolbox.Tests.General
{
  public class UnitTextTests
  {
    /// <summary>
    /// Writes the value and reads it back from the same stream with the same kind of serializer.
    /// </summary>
    private static T RoundTrip<T>(T value, bool binary)
    {
      using (var stream = new MemoryStream())
      {
        if (binary)
          new BinaryFormatter().Serialize(stream, value);
        else
          new DataContractSerializer(typeof(T)).WriteObject(stream, value);
        // Writing leaves the stream at its end, so it is rewound before reading.
        stream.Position = 0;
        return binary ? (T)new BinaryFormatter().Deserialize(stream) : (T)new DataContractSerializer(typeof(T)).ReadObject(stream);
      }
    }

    [Fact]
    public void ValueWithUnitTextIsParsed()
    {
      // Surrounding spaces are ignored, and FullString joins the family and the unit with a colon.
      Assert.True(UnitOperations.TryParse(" 12 mg/L ", out double? value, out IUnitInfo unit));
      Assert.Equal(12, value);
      Assert.Equal("MASSCONC:mg/L", unit.FullString);
      // Parsing the same unit text again returns the very same unit instance.
      Assert.Same(unit, UnitOperations.TryParse("12 mg/L"));
    }

    [Theory]
    [InlineData("-log(mol/L)", true, null, "MOLCONC:-log(mol/L)")]
    [InlineData("7", true, 7d, "NOUNIT:")]
    [InlineData("3 furlongs", true, 3d, null)]
    [InlineData("  ", false, null, "NOUNIT:")]
    public void ValueAndUnitAreEachOptional(string text, bool parsed, double? expectedValue, string expectedUnit)
    {
      // A unit alone gives a null value, and a bare number gives NOUNIT. An unknown unit still
      // parses with a null unit, while blank text fails yet still hands out NOUNIT.
      Assert.Equal(parsed, UnitOperations.TryParse(text, out double? value, out IUnitInfo unit));
      Assert.Equal(expectedValue, value);
      Assert.Equal(expectedUnit, unit?.FullString);
      // The single-argument overload returns the unit only when parsing succeeded, otherwise null.
      Assert.Equal(parsed ? unit : null, UnitOperations.TryParse(text));
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void SerializedUnitComesBackAsTheSameUnit(bool binary)
    {
      var unit = UnitOperations.FamilyGroup.Unit("-log(mol/L)");

      // The serialized form separates family and unit with '^' instead of the ':' used by
      // FullString.
      Assert.Equal("MOLCONC^-log(mol/L)", SerializableUnitInfo.SerializeUnit(unit));
      // After either round trip the unit resolves to the same shared instance, and an empty holder
      // comes back with a null unit.
      Assert.Same(unit, RoundTrip(new SerializableUnitInfo(unit), binary).Unit);
      Assert.Null(RoundTrip(new SerializableUnitInfo(), binary).Unit);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void HybridUnitComesBackAsItsUnitOrItsFamily(bool binary)
    {
      var hours = UnitOperations.FamilyGroup.Unit("Hours");
      // A HybridUnit holds either a concrete unit or only a family. Both kinds must survive
      // serialization, and ToString shows the unit symbol in brackets only for the concrete one.
      var continuous = RoundTrip(new HybridUnit(hours), binary);
      var family = RoundTrip(new HybridUnit(UnitOperations.FamilyGroup.Time), binary);

      Assert.Same(hours, continuous.Unit);
      Assert.Equal("Time (h)", continuous.ToString());
      Assert.False(family.IsContinuousUnit);
      Assert.Same(UnitOperations.FamilyGroup.Time, family.Family);
      Assert.Equal("Time", family.ToString());
    }
  }
}
