/*
 * Checks that model statistics are copied by the factory as their own runtime type and cleared to
 * nulls. It also checks that each prediction user data kind clones with its type and shared
 * fields, and that a kind's own fields are copied only from the same kind. The last two tests
 * cover the person copy constructor with its empty text defaults, and SpecificOptions equality
 * ignoring case.
 */
using System;
using Toolbox.General.Data;
using Toolbox.General.Statistics;
using Toolbox.General.UserData;
using Xunit;

namespace Toolbox.Tests.General
{
  public class StatisticsAndUserDataTests
  {
    [Fact]
    public void StatisticsAreCopiedAsTheirOwnKind()
    {
      var ratio = new ToolboxRatioModelStatistics { TrainingSetCount = 40, TestSetCount = 10, R2 = 0.81, ConfLevel = 0.95 };

      // GetObject returns a new object of the input's runtime type with its values copied, so a
      // ratio statistics stays a ratio statistics.
      var copy = Assert.IsType<ToolboxRatioModelStatistics>(ToolboxStatisticsFactory.GetObject(ratio));
      // The empty statistics copy is the plain base type, with TrainingSetDataCount 0 rather than
      // null.
      var plain = ToolboxStatisticsFactory.GetObject(ToolboxStatisticsFactory.EmptyModelStatistics);
      // A null input does not throw; it returns an object whose counts are null.
      var none = ToolboxStatisticsFactory.GetObject(null);

      Assert.NotSame(ratio, copy);
      Assert.Equal(new double?[] { 40, 10, 0.81, 0.95 }, new double?[] { copy.TrainingSetCount, copy.TestSetCount, copy.R2, copy.ConfLevel });
      Assert.Equal(typeof(ToolboxModelStatistics), plain.GetType());
      Assert.Equal(0, plain.TrainingSetDataCount);
      Assert.Null(none.TrainingSetCount);
    }

    [Fact]
    public void ClearEmptiesCountsAndRatioValues()
    {
      var ratio = new ToolboxRatioModelStatistics { TrainingSetDataCount = 40, TestSetDataCount = 10, Q2 = 0.7, FisherThreshold = 4.1 };

      // Clear resets both the shared counts and the ratio-only values, such as Q2 and
      // FisherThreshold, to null.
      ratio.Clear();

      Assert.Equal(new double?[] { null, null, null, null }, new double?[] { ratio.TrainingSetDataCount, ratio.TestSetDataCount, ratio.Q2, ratio.FisherThreshold });
    }

    [Theory]
    [InlineData(typeof(QsarPredictionUserDataTB4))]
    [InlineData(typeof(RAPredictionUserDataTB4))]
    [InlineData(typeof(GenotoxPredictionUserDataTB4))]
    [InlineData(typeof(ImoaPredictionUserDataTB4))]
    [InlineData(typeof(SmoaPredictionUserDataTB4))]
    [InlineData(typeof(TAPredictionUserDataTB4))]
    public void PredictionUserDataCloneKeepsItsTypeAndEveryField(Type type)
    {
      // Only the base PredictionUserDataTB4 fields are set, so the same check applies to every
      // listed kind.
      var data = (PredictionUserDataTB4)Activator.CreateInstance(type);
      data.Author = "Ann";
      data.ReportedChemicalsCount = 3;
      data.Hypothesis = "Same mechanism";
      data.ExperimenatalDataJustification = "Measured";
      data.AdditionalComments = "None";

      var clone = (PredictionUserDataTB4)data.Clone();

      Assert.IsType(type, clone);
      Assert.NotSame(data, clone);
      Assert.Equal(new object[] { "Ann", 3, "Same mechanism", "Measured", "None" },
        new object[] { clone.Author, clone.ReportedChemicalsCount, clone.Hypothesis, clone.ExperimenatalDataJustification, clone.AdditionalComments });
    }

    [Fact]
    public void OwnFieldsAreCopiedOnlyFromTheSameKind()
    {
      var qsar = new QsarPredictionUserDataTB4 { Author = "Ann", Comment = "QSAR note" };
      var genotox = new GenotoxPredictionUserDataTB4 { StrainInformationComments = "TA98" };

      // Building a Genotox object from a QSAR one copies the shared Author but leaves the Genotox
      // field at its empty default, since the source is another kind.
      var genotoxFromQsar = new GenotoxPredictionUserDataTB4(qsar);

      Assert.Equal("Ann", genotoxFromQsar.Author);
      Assert.Equal("", genotoxFromQsar.StrainInformationComments);
      Assert.Equal("", new QsarPredictionUserDataTB4(genotox).Comment);
      Assert.Equal("QSAR note", ((QsarPredictionUserDataTB4)qsar.Clone()).Comment);
      Assert.Equal("TA98", ((GenotoxPredictionUserDataTB4)genotox.Clone()).StrainInformationComments);
      // A null source gives a null Author, unlike the empty-string defaults of the other fields.
      Assert.Null(new RAPredictionUserDataTB4(null).Author);
    }

    [Fact]
    public void PersonCopyKeepsContactsAndNewPersonHasEmptyTexts()
    {
      var person = new PersonUserData { Name = "Ann", Email = "ann@example.org", Url = "http://localhost/ann" };

      // Phone was never set on the source, so the copy holds the empty default that a new
      // PersonUserData also has.
      var copy = new PersonUserData(person);
      var empty = new PersonUserData();

      Assert.Equal(new[] { "Ann", "", "ann@example.org", "http://localhost/ann" }, new[] { copy.Name, copy.Phone, copy.Email, copy.Url });
      Assert.Equal(new[] { "", "", "", "", "", "" }, new[] { empty.Name, empty.Organization, empty.Address, empty.Phone, empty.Email, empty.Url });
    }

    [Fact]
    public void SpecificOptionsCompareIgnoringCase()
    {
      // Equality ignores case, and hash codes must agree with it. Two null Options are equal, null
      // against text is unequal, and a plain string never equals a SpecificOptions.
      var options = new SpecificOptions { Options = "Depth=2" };
      var upper = new SpecificOptions { Options = "DEPTH=2" };
      var none = new SpecificOptions { Options = null };

      Assert.Equal(options, options.Clone());
      Assert.Equal("Depth=2", options.Clone().ToString());
      Assert.True(options.Equals(upper));
      Assert.Equal(options.GetHashCode(), upper.GetHashCode());
      Assert.False(options.Equals(none));
      Assert.True(none.Equals(new SpecificOptions { Options = null }));
      Assert.False(options.Equals("Depth=2"));
    }
  }
}
