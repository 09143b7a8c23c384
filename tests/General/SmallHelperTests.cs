/*
 * Covers small helpers one at a time: version text parsing, the topological calculator
 * definitions, export restriction messages, comparing toolbox objects by GUID, and ChemId
 * surviving binary serialization. The private ObjectId class is a minimal IToolboxObjectId used
 * only to feed the comparer.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using Toolbox.Declarations.Objects;
using Toolbox.General;
using Toolbox.General.Helper;
using Toolbox.General.Restrictions;
using Toolbox.General.Server;
using Toolbox.General.Tools;
using Xunit;

namespace Toolbox.Tests.General
{
  public class SmallHelperTests
  {
    [Theory]
    [InlineData("4.3.1", "4.3.1")]
    [InlineData("", "1.0")]
    [InlineData("four", null)]
    public void VersionTextIsReadBackOrDefaultsForEmptyText(string text, string expected)
    {
      // Empty text reads as version 1.0, while text that is not a version gives null, so the null
      // case is compared as null instead of being formatted.
      var version = VersionTools.TextToVersion(text);

      Assert.Equal(expected, version == null ? null : VersionTools.VersionToText(version));
    }

    [Fact]
    public void EveryTopologicalCalculatorHasItsOwnDefinition()
    {
      var calculators = Enum.GetValues(typeof(ToolboxTopologicalCalculatorEnum)).Cast<ToolboxTopologicalCalculatorEnum>().ToList();

      Assert.Equal("Number of rings", ToolboxTopologicalCalculatorEnum.NumberOfRings.GetCalcName());
      Assert.Equal(new Guid("22BD1F84-E7B6-47BD-B063-70D6E0AC3ED4"), ToolboxTopologicalCalculatorEnum.NumberOfRings.GetCalcGuid());
      Assert.Equal("2.0", ToolboxTopologicalCalculatorEnum.NumberOfRings.GetCalcVersion());
      Assert.Equal("Toolbox 3.3", ToolboxTopologicalCalculatorEnum.NumberOfNitroGroups.GetCalcInfo().Adopted);
      // The GUID list from ToolboxTopologicalCalculatorConsts must hold the same GUIDs as the enum
      // members; both sides are sorted so only membership is checked.
      Assert.Equal(calculators.Select(c => c.GetCalcGuid()).OrderBy(g => g), ToolboxTopologicalCalculatorConsts.NumberCalculatorGuids().OrderBy(g => g));
      // Nine distinct GUIDs across the enum members means no two calculators share a definition
      // GUID.
      Assert.Equal(9, calculators.Select(c => c.GetCalcGuid()).Distinct().Count());
    }

    [Fact]
    public void RestrictionMessagesCountWhatWasNotExported()
    {
      // A null data point count leaves out the data point part, and zero restricted chemicals
      // leaves out the quota line, though the first line still ends with a newline.
      Assert.Equal("2 chemical(s) were marked private and not exported." + Environment.NewLine,
        RestrictionsMessages.DataMatrixExportMessage(null, 2, 0, 200));
      Assert.Equal("5 data point(s) and 2 chemical(s) were marked private and not exported." + Environment.NewLine + "3 restricted chemicals without data were exported (quota of 200)",
        RestrictionsMessages.DataMatrixExportMessage(5, 2, 3, 200));
      // When nothing was held back, the list message is empty rather than reporting zero
      // chemicals.
      Assert.Equal("", RestrictionsMessages.ListExportMessage(10, 0));
      Assert.Equal("3 chemical(s) out of 10 were marked private and not exported.", RestrictionsMessages.ListExportMessage(10, 3));
    }

    [Fact]
    public void ToolboxObjectsAreTheSameWhenTheirGuidsAre()
    {
      var guid = Guid.NewGuid();
      // The comparer looks only at Guid: the first two objects differ in caption and version yet
      // count as one, so Distinct leaves 2.
      var comparer = new ToolboxObjectIdEqualityComparer<IToolboxObjectId>();
      var objects = new IToolboxObjectId[] { new ObjectId("Ecosar", guid, "1.0"), new ObjectId("ECOSAR v2", guid, "2.0"), new ObjectId("Ecosar", Guid.NewGuid(), "1.0") };

      Assert.Equal(2, objects.Distinct(comparer).Count());
      Assert.False(comparer.Equals(objects[0], objects[2]));
      // Two nulls are equal, and null against any object is unequal from either side.
      Assert.True(comparer.Equals(null, null));
      Assert.False(comparer.Equals(objects[0], null));
      Assert.False(comparer.Equals(null, objects[0]));
    }

    [Fact]
    public void ChemIdTakesTheIdOfAnotherChemAndSurvivesSerialization()
    {
      var id = Guid.NewGuid();
      var stream = new MemoryStream();

      // The inner ChemId is built from the GUID and the outer one copies its Id; only that Id has
      // to come back after the binary round trip.
      new BinaryFormatter().Serialize(stream, new ChemId(new ChemId(id)));
      stream.Position = 0;

      Assert.Equal(id, ((ChemId)new BinaryFormatter().Deserialize(stream)).Id);
    }

    /// <summary>
    /// Minimal IToolboxObjectId whose three values are set once in the constructor; the version
    /// text must be parseable by Version.
    /// </summary>
    private class ObjectId : IToolboxObjectId
    {
      public ObjectId(string caption, Guid guid, string version)
      {
        Caption = caption;
        Guid = guid;
        Version = new Version(version);
      }

      public string Caption { get; }
      public Guid Guid { get; }
      public Version Version { get; }
    }
  }
}
