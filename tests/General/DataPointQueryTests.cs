/*
 * Tests conversion of a designation, a path of nodes plus text and numeric metadata, into a data
 * point query and back. The Position helper fills in an endpoint, a two-species OR value, an exact
 * 96 h duration and a 1-10 mg/L concentration range whose lower qualifier varies by test. In the
 * query, the endpoint and the given sources are expected as nested path nodes below the path.
 * Species goes to text metadata and concentration to numeric descriptors. Tests also cover which
 * metadata are dropped or rejected on the way.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENDALOR.Queries.Definitions.DataQuery;
using Toolbox.Declarations.Data;
using Toolbox.General.Data;
using Toolbox.General.EndpointTree;
using Toolbox.General.Extensions;
using Toolbox.General.Helper;
using Toolbox.General.Metadata;
using Xunit;

namespace Toolbox.Tests.General
{
  public class DataPointQueryTests
  {
    static Designation Position(string path, string endpoint, DataQualifier minQualifier = DataQualifier.GreaterOrEqual)
    {
      var d = new Description();
      d.AddStringMatadata("Endpoint", endpoint);
      d.AddStringMatadata("Species", "Fish <OR> Daphnia");
      d.AddNumeicalMetaData("Duration", new ToolboxData(96, DataQualifier.Exact, UnitOperations.FamilyGroup.Unit("h")));
      d.AddNumeicalMetaData("Concentration", new ToolboxData(null, DataQualifier.Unknown, UnitOperations.FamilyGroup.Unit("mg/L"), 1, minQualifier, 10, DataQualifier.LessOrEqual));
      // The path text is split on '#' into nodes.
      return new Designation(path.Split('#'), d);
    }

    [Fact]
    public void DesignationGoesToQueryAndBack()
    {
      var position = Position("Ecotox#Aquatic", "LC50");
      var query = position.ToDataPointQuery(sources: new[] { "ECHA" });

      // The expected nesting is root, path child, endpoint node, then source node.
      var endpoint = query.DataPath.Single().Children.Single().Children.Single();
      Assert.Equal(("Aquatic", "LC50", "ECHA"), (query.DataPath[0].Children[0].Name, endpoint.Name, endpoint.Children.Single().Name));
      Assert.IsType<EndpointTreeNode>(endpoint);
      // Only Species appears as text metadata, because Endpoint moved into the path. Its values
      // are expected in sorted order.
      Assert.Equal(new[] { "Daphnia", "Fish" }, query.TextMetadata.Single().Values.Select(v => v.Label));
      var concentration = query.Descriptors.Single(p => p.Name == "Concentration").Value;
      // Data qualifiers are expected to map to query qualifier types, and the unit to its
      // family-prefixed text.
      Assert.Equal((QualifierType.GreaterOrEqualThan, 1.0, QualifierType.LessThanOrEqual, 10.0, "MASSCONC:mg/L"),
        (concentration.MinValue.Qualifier, concentration.MinValue.Value, concentration.MaxValue.Qualifier, concentration.MaxValue.Value, concentration.Unit));
      // The query converted back must equal the starting designation.
      Assert.True(query.ToDataMatrixPosition().Equals(position));
    }

    [Fact]
    public void EachOfSeveralEndpointsIsRestrictedToTheSources()
    {
      var query = Position("Ecotox#Aquatic#Algae", "EC50 <OR> NOEC").ToDataPointQuery(sources: new[] { "ECOTOX" });

      var endpoints = query.DataPath.Single().Children.Single().Children.Single().Children;
      // An OR of endpoints becomes sibling endpoint nodes, each with its own source child.
      Assert.Equal(new[] { "EC50 > ECOTOX", "NOEC > ECOTOX" }, endpoints.Select(e => e.Name + " > " + e.Children.Single().Name));
      var endpoint = new Description();
      endpoint.AddStringMatadata("Endpoint", "EC50");
      // With an empty path, the endpoint node itself becomes the single root.
      var withoutPath = new Designation(new string[0], endpoint).ToDataPointQuery(sources: new[] { "ECOTOX" });
      Assert.Equal("EC50 > ECOTOX", withoutPath.DataPath.Single().Name + " > " + withoutPath.DataPath.Single().Children.Single().Name);
    }

    [Fact]
    public void MeasuredValueQualifierComesBack()
    {
      var back = Position("Ecotox", "LC50", DataQualifier.MeasuredValue).ToDataPointQuery().ToDataMatrixPosition();

      // MeasuredValue is expected to survive the round trip as the minimum qualifier.
      Assert.Equal(DataQualifier.MeasuredValue, back.Description.ValueDescription["Concentration"].MinQualifier);
    }

    [Fact]
    public void PathWithoutEndpointComesBackUnchanged()
    {
      var position = new Designation("Ecotox#Aquatic", new Dictionary<string, string>());

      Assert.Equal("Ecotox#Aquatic", position.ToDataPointQuery().ToDataMatrixPosition().ToString());
      // An empty query gives a designation with an empty path.
      Assert.Empty(new DataPointQuery().ToDataMatrixPosition().RigidPath);
    }

    [Fact]
    public void EndpointsFromTextMetadataJoinThoseOfThePath()
    {
      var query = Position("Ecotox", "LC50").ToDataPointQuery();
      var text = new TextQuery("endpoint");
      text.AddValue(new TextQueryItem("EC50", StringQualifierType.Equal));
      query.TextMetadata.Add(text);
      query.TextMetadata.Add(new TextQuery("Sex"));

      var back = query.ToDataMatrixPosition();
      // The lower-case "endpoint" text query merges with the LC50 from the path, giving sorted OR
      // values.
      Assert.Equal("EC50 <OR> LC50", back.Description.StringDescription["Endpoint"].Value);
      // A text query with no values is dropped.
      Assert.False(back.Description.StringDescription.ContainsKey("Sex"));
    }

    [Fact]
    public void TransformedMetadataIsLeftOutUnlessAsked()
    {
      var position = Position("Ecotox", "LC50");
      position.DescriptionObject.ReplaceStringMetaData(new TransformedMetaDText("Species", "Fish", "from genus"));

      // Transformed metadata is left out by default. Passing false includes it.
      Assert.Empty(position.ToDataPointQuery().TextMetadata);
      Assert.Equal("Fish", position.ToDataPointQuery(false).TextMetadata.Single().Values.Single().Label);
    }

    [Fact]
    public void QualifierWithoutQueryFormIsRejected()
    {
      // Circa has no query qualifier, so conversion throws.
      Assert.Throws<InvalidOperationException>(() => Position("Ecotox", "LC50", DataQualifier.Circa).ToDataPointQuery());
    }
  }
}
