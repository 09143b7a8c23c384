/*
 * Tests rigid paths and designations. Paths compare by nodes regardless of case, and one path
 * contains another when that one is its prefix. A designation is contained in another on the same
 * path that holds all its metadata and more. Designations convert to and from REF17 text, where
 * path nodes are followed by tagged caption:value tokens. They also survive a data contract
 * serialization round trip. The Position helper builds an LC50 designation with species and an
 * exact duration in hours.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using Toolbox.Declarations.Data;
using Toolbox.General.Data;
using Toolbox.General.EndpointTree;
using Toolbox.General.Helper;
using Toolbox.General.Metadata;
using Xunit;

namespace Toolbox.Tests.General
{
  public class EndpointPositionTests
  {
    static Designation Position(string path, string species, double hours)
    {
      var d = new Description();
      d.AddStringMatadata("Endpoint", "LC50");
      d.AddStringMatadata("Species", species);
      d.AddNumeicalMetaData("Duration", new ToolboxData(hours, DataQualifier.Exact, UnitOperations.FamilyGroup.Unit("h")));
      return new Designation(path.Split('#'), d);
    }

    [Fact]
    public void RigidPathsCompareByNodesIgnoringCase()
    {
      // The separator is given explicitly here. Other paths use the '#' form.
      var path = new RigidPath("Ecotox/Aquatic/Fish", '/');

      Assert.True(path == new RigidPath(new[] { "ECOTOX", "aquatic", "Fish" }));
      Assert.True(path.Equals((IRigidPath)new RigidPath("ecotox#AQUATIC#fish")));
      // A plain string array is not equal to a path, even for matching nodes.
      Assert.False(path.Equals(new[] { "Ecotox", "Aquatic" }));
      Assert.True(path.Contains(new RigidPath("ecotox#Aquatic")));
      // Containment means prefix, so "Aquatic#Fish" is not contained.
      Assert.False(path.Contains(new RigidPath("Aquatic#Fish")));
      Assert.False(new RigidPath("Ecotox").Contains(path));
      Assert.Equal("Ecotox#Aquatic#Fish", path.ToString());
      // PathKey lower-cases the nodes and joins them with " | ".
      Assert.Equal("ecotox | aquatic | fish", path.PathKey);
    }

    [Fact]
    public void DesignationIsContainedInOneWithMoreMetadataOnTheSamePath()
    {
      var position = new Designation("Ecotox#Aquatic", new Dictionary<string, string> { { "Endpoint", "LC50" } });
      var wider = Position("Ecotox#Aquatic", "Fish", 96);

      Assert.True(position.IsContainedIn(wider));
      Assert.False(wider.IsContainedIn(position));
      // Containment needs the same path, not just a shared start.
      Assert.False(position.IsContainedIn(Position("Ecotox", "Fish", 96)));
      Assert.True(wider.Equals(new Designation(Position("ECOTOX#aquatic", "fish", 96))));
      Assert.False(wider.Equals(Position("Ecotox#Aquatic", "Fish", 48)));
    }

    [Fact]
    public void Ref17TextGoesBackToAnEqualOrderedDesignation()
    {
      var position = Position("Ecotox#Aquatic", "Fish <OR> Daphnia", 120);
      var text = position.ToREF17();
      var back = DesignationHelper.FromREF17(text + "#[c]Source:ECHA");

      // String tokens are tagged [s] and values [v]. 120 h is written as 120 / 24 = 5.00 d.
      Assert.Equal("Ecotox#Aquatic#[s]Endpoint:LC50#[s]Species:Daphnia <OR> Fish#[v]Duration:5.00 d", text);
      // The appended Source token is expected not to affect equality.
      Assert.True(back.Equals(position));
      // The captions keep their order from the text.
      Assert.Equal(new[] { "Endpoint", "Species", "Duration" }, back.DescriptionOrdered.OrderedCaptions);
      Assert.Equal(@"Ecotox#Aquatic\Endpoint=LC50\Species=Daphnia <OR> Fish\Duration=5 d", back.ToString());
    }

    [Fact]
    public void DurationsMergedIntoARangeShowAsRef17Text()
    {
      var d = new Description();
      d.AddNumeicalMetaData("Duration", new ToolboxData(28, DataQualifier.Exact, UnitOperations.FamilyGroup.Unit("d")));
      d.AddNumeicalMetaData("Duration", new ToolboxData(90, DataQualifier.Exact, UnitOperations.FamilyGroup.Unit("d")));
      var position = new Designation(new[] { "Human health", "Repeated dose" }, d);

      // 28 d and 90 d merged into a range are written as 28.0-90.0 d.
      Assert.Equal("Human health#Repeated dose#[v]Duration:28.0-90.0 d", position.ToREF17());
    }

    [Theory]
    [InlineData("A#[v]Duration:<2 h", "A\\Duration=2 h")]
    [InlineData("A#[v]Duration:two h", null)]
    [InlineData("A#[v]Duration:2 parsec", null)]
    public void Ref17ValuesLoseQualifiersAndUnreadableOnesGiveNothing(string text, string expected)
    {
      // The "<" qualifier is dropped when parsing. A number or unit that cannot be read gives null
      // instead of throwing.
      Assert.Equal(expected, DesignationHelper.FromREF17(text)?.ToString());
    }

    [Fact]
    public void Ref17TokenWithoutColonIsRejectedAndAValueKeepsItsColons()
    {
      var position = new Designation("A", new Dictionary<string, string> { { "Time", "12:00" } });
      // Only the first colon separates caption from value, so "12:00" survives the round trip.
      Assert.True(DesignationHelper.FromREF17(position.ToREF17()).Equals(position));
      // A token without a colon throws instead of giving null.
      Assert.Throws<InvalidOperationException>(() => DesignationHelper.FromREF17("A#[s]Time"));
    }

    [Fact]
    public void DesignationSurvivesDataContractSerialization()
    {
      var position = Position("Ecotox#Aquatic", "Fish <OR> Daphnia", 96);
      var serializer = new DataContractSerializer(typeof(Designation));
      var stream = new MemoryStream();
      serializer.WriteObject(stream, position);
      // The stream must be rewound before it is read back.
      stream.Position = 0;
      var back = (Designation)serializer.ReadObject(stream);

      Assert.True(back.Equals(position));
      Assert.Equal(position.RigidPathObject.PathKey, back.RigidPathObject.PathKey);
      // The Species OR value is expected to come back as a multi-value.
      Assert.IsAssignableFrom<IMultiValueStringMetaData>(back.Description.StringDescription["Species"]);
    }
  }
}
