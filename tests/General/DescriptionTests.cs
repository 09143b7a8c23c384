/*
 * Tests descriptions, sets of string and numeric metadata keyed by caption without regard to case.
 * Repeated string values are expected to merge into one deduplicated, sorted OR value. Repeated
 * numeric values of one unit family merge into a range. Tests also cover the relations between
 * descriptions (covers, satisfied, contains, intersect, equals), removal and replacement, caption
 * order, value unification, and a metadata library that supplies known spellings.
 */
using System;
using System.Collections.Generic;
using Toolbox.Declarations.Data;
using Toolbox.General.Data;
using Toolbox.General.Helper;
using Toolbox.General.Metadata;
using Toolbox.General.MetaDataLibrary;
using Xunit;

namespace Toolbox.Tests.General
{
  public class DescriptionTests
  {
    /// <summary>
    /// Every qualifier is Exact, including those of unused bounds.
    /// </summary>
    static ToolboxData Hours(double? value, double? min = null, double? max = null) =>
      new ToolboxData(value, DataQualifier.Exact, UnitOperations.FamilyGroup.Unit("h"), min, DataQualifier.Exact, max, DataQualifier.Exact);

    /// <summary>
    /// A null sex is expected to add no metadata, since descriptions made without one show no Sex.
    /// </summary>
    static Description Make(string species, ToolboxData duration, string sex = null)
    {
      var d = new Description();
      d.AddStringMatadata("Species", species);
      d.AddStringMatadata("Sex", sex);
      d.AddNumeicalMetaData("Duration", duration);
      return d;
    }

    [Fact]
    public void MetadataAddedAgainIsMergedIntoValuesAndRanges()
    {
      var d = new Description();
      d.AddStringMatadata("Test type", "in vitro");
      d.AddStringMatadata("test type", "IN VITRO");
      d.AddStringMatadata("Test type", "In  vivo");
      d.AddNumeicalMetaData("duration", Hours(2));
      d.AddNumeicalMetaData("Duration", Hours(3));
      d.AddNumeicalMetaData("Duration", new ToolboxData(180, DataQualifier.Exact, UnitOperations.FamilyGroup.Unit("min")));
      d.AddNumeicalMetaData("Duration", new ToolboxData(0.5, DataQualifier.Exact, UnitOperations.FamilyGroup.Unit("d")));
      d.AddNumeicalMetaData("Duration", new ToolboxData(7, DataQualifier.Exact, UnitOperations.FamilyGroup.Unit("mg/L")));

      // The first two values are one value in different case. The double space in "In  vivo"
      // collapses, and the Test type rule writes the words as "in Vitro". Durations 2 h, 3 h, 180
      // min = 3 h and 0.5 d = 12 h merge into 2-12 h. 7 mg/L is left out.
      Assert.Equal("Test type=in Vitro <OR> in Vivo#Duration=2-12 h", d.ToString());
      // The upper-case lookup succeeds, and the merged value is a multi-value.
      Assert.IsAssignableFrom<IMultiValueStringMetaData>(d.StringDescription["TEST TYPE"]);
    }

    [Fact]
    public void ValuesAddedAsListOrWithOrBecomeOneMultiValue()
    {
      var d = new Description();
      d.AddStringMatadata("Species", new[] { "Fish", "Daphnia" });
      d.AddStringMatadata("Sex", new[] { "male" });
      d.AddStringMatadata("Strain", "TA98 <OR> TA100");
      d.AddStringMatadata("Route", new[] { "Oral <OR> Dermal" });

      // A list, a one-item list, an OR string and a list item holding an OR all become the same
      // kind of sorted OR value.
      Assert.Equal("Species=Daphnia <OR> Fish#Sex=male#Strain=TA100 <OR> TA98#Route=Dermal <OR> Oral", d.ToString());
    }

    [Fact]
    public void BroadDescriptionCoversNarrowOne()
    {
      var broad = Make("Fish <OR> Daphnia", Hours(null, 24, 96));
      var narrow = Make("fish", Hours(48));
      var narrowWithSex = Make("Fish", Hours(48), "male");

      // Covers needs the argument to fall within every metadata item and to carry nothing extra.
      // So an added Sex breaks it, while Satisfied is expected to tolerate it.
      Assert.True(broad.Covers(narrow));
      Assert.False(narrow.Covers(broad));
      Assert.False(broad.Covers(narrowWithSex));
      Assert.True(broad.Satisfied(narrowWithSex));
      Assert.False(narrowWithSex.Satisfied(broad));
      Assert.False(Make("Algae", Hours(null, 24, 96)).Satisfied(narrowWithSex));
      // Both Species and Duration of the narrow description are covered, giving a count of 2.
      Assert.Equal(2, broad.Coverage(narrow).MetaDataCount);
      Assert.True(narrow.Coverage(broad).IsEmpty());
      // An empty measured item does not cover a duration.
      Assert.False(new MeasuredData().Cover(new MeasuredData("Duration", Hours(48))));
    }

    [Fact]
    public void EqualMetadataIsFoundAcrossUnitsAndCase()
    {
      var d1 = Make("Fish", Hours(48));
      var d2 = Make("FISH", new ToolboxData(2, DataQualifier.Exact, UnitOperations.FamilyGroup.Unit("d")), "male");

      // FISH matches Fish and 2 d matches 48 h, and the extra Sex in d2 does not prevent
      // containment. 47 h does not match.
      Assert.True(d2.Contains(d1));
      Assert.False(d1.Contains(d2));
      Assert.False(d2.Contains(Make("Fish", Hours(47))));
      // The intersection keeps the common items with d1's spelling.
      Assert.Equal("Species=Fish#Duration=48 h", d1.Intersect(d2).ToString());
      Assert.True(d1.Equals(new Description(d2.Intersect(d1))));
      Assert.False(d1.Equals(d2));
      // Equality and hashing ignore the case of the caption.
      Assert.Contains(new MeasuredData("duration", Hours(48)), new HashSet<IDataMetaData> { new MeasuredData("Duration", Hours(48)), new MeasuredData() });
      // Clone is expected to keep Id.
      Assert.Equal(7, ((Duration)new Duration(new MeasuredData("Duration", Hours(48))) { Id = 7 }.Clone()).Id);
    }

    [Fact]
    public void RemoveAndAddOrUpdateReplaceInsteadOfMerging()
    {
      var d = Make("Fish", Hours(48), "male");
      d.RemoveDescription("sex");
      d.RemoveDescription("DURATION");
      // Unlike the Add calls, AddOrUpdate replaces Fish instead of merging into an OR. Both
      // removals match their captions regardless of case.
      d.AddOrUpdate(Make("Daphnia", Hours(24)));

      Assert.Equal("Species=Daphnia#Duration=24 h", d.ToString());
    }

    [Fact]
    public void OrderedDescriptionKeepsGivenOrder()
    {
      var d = Make("Fish", Hours(48), "male");
      var ordered = new DescriptionOrdered(d, new[] { "Duration", "Sex", "Species" });

      // Captions follow the given order and are joined by backslashes.
      Assert.Equal(@"Duration=48 h\Sex=male\Species=Fish", ordered.ToString());
      // Equality ignores caption order.
      Assert.True(ordered.Equals(d));
      // An order list that omits captions is rejected.
      Assert.Throws<ArgumentException>(() => new DescriptionOrdered(d, new[] { "Duration" }));
    }

    [Theory]
    [InlineData(" Test  type ", "in vitro  OF the  AND test", "in Vitro of The and Test")]
    [InlineData("Species", "  fish   OF  sea ", "fish OF sea")]
    public void ValuesAreUnifiedByCaption(string caption, string value, string expected)
    {
      // The caption is also normalized. For Test type, spaces collapse and words are capitalized,
      // except the first word and "of" and "and", which are lower-cased. For Species, only
      // surrounding and repeated spaces are removed.
      Assert.Equal(expected, MetaDataUnifyHelper.UnifyValue(caption, value));
    }

    [Fact]
    public void LibraryGivesItsSpellingOfKnownValues()
    {
      var library = new ToolboxMetaDataLibrary(new[] { new MetadataDefinition { Label = "Species", Values = new() { "Danio rerio" } } });
      var d = new Description();
      // A known value takes the library's spelling.
      d.AddStringMatadata("Species", "DANIO RERIO", library);
      // Sex has no definition in the library, so its values are expected to stay as given.
      d.AddStringMatadata("Sex", "male <OR> female", library);

      Assert.Equal("Species=Danio rerio#Sex=male <OR> female", d.ToString());
      // A value the library does not know is returned unchanged.
      Assert.Equal("Oryzias", library.UnifyValue("Species", "Oryzias"));
      Assert.Null(library.GetLibrary("Sex"));
    }
  }
}
