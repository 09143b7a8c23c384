/*
 * Pins down a set of small rule tables: how QSAR set types map to list types, which capabilities
 * each list type has, which document list type follows each stereo mode, and what data each
 * prediction approach loads. It also covers workflow abbreviations, the dissimilarity categories
 * below a threshold, and reading, explaining and weighting source QA flags. Several theories pack
 * many boolean answers into one "T"/"F" string, so a whole row of rules is compared in one
 * assertion and a mismatch shows every flag at once.
 */
using System;
using System.Linq;
using Toolbox.General;
using Toolbox.General.ChemicalList;
using Toolbox.General.Helper;
using Toolbox.General.Predictions;
using Toolbox.General.Qsars;
using Toolbox.General.Substance.QA;
using Xunit;

namespace Toolbox.Tests.General
{
  public class ListAndPredictionRuleTests
  {
    /// <summary>
    /// The position of each rule here is the position of its letter in the flag strings of
    /// ListTypesAllowWhatTheirOriginPermits, so reordering or inserting a rule means rewriting
    /// every expected string.
    /// </summary>
    private static readonly Func<ChemListType, bool>[] ListRules = { ChemListTypeHelper.ListContainsComponentsLists,
      ChemListTypeHelper.CanBeMultipliedByTarget, ChemListTypeHelper.CanGatherData, ChemListTypeHelper.CanDefineGroup,
      ChemListTypeHelper.CanRunWorkflow, ChemListTypeHelper.CanSetDifferentTarget, ChemListTypeHelper.CanDeleteChemicals,
      ChemListTypeHelper.GatherDataForTarget };

    [Fact]
    public void QsarSetsBecomeTrainingAndTestListsThatCanRunWorkflows()
    {
      // Each QSAR set type maps to the list type of the same name, and the mapped test set list
      // must allow running a workflow.
      Assert.Equal(ChemListType.TrainingSet, QsarChemicalSetType.TrainingSet.GetListType());
      Assert.Equal(ChemListType.TestSet, QsarChemicalSetType.TestSet.GetListType());
      Assert.True(QsarChemicalSetType.TestSet.GetListType().CanRunWorkflow());
    }

    [Fact]
    public void UnknownSetsModesAndListTypesAreRejected()
    {
      // The cast value 2 and AsItIs must raise ArgumentOutOfRangeException instead of falling back
      // to a default.
      Assert.Throws<ArgumentOutOfRangeException>(() => ((QsarChemicalSetType)2).GetListType());
      Assert.Throws<ArgumentOutOfRangeException>(() => ChemListTypeHelper.DocumentTypeFromStereoMode(StereoMode.AsItIs));
      // Every rule in ListRules must reject MakeOrphan, so a rule added to the array must throw
      // for it too.
      foreach (var rule in ListRules)
        Assert.Throws<ArgumentOutOfRangeException>(() => rule(ChemListType.MakeOrphan));
    }

    // Flags in the order of ListRules
    [Theory]
    [InlineData(ChemListType.Metabolites, "TFTFTTFF")]
    [InlineData(ChemListType.Document2D, "FTFTFFFT")]
    [InlineData(ChemListType.File, "FTTTTFTT")]
    [InlineData(ChemListType.Category, "FFTFFFFT")]
    public void ListTypesAllowWhatTheirOriginPermits(ChemListType type, string flags)
    {
      // For Metabolites, "TFTFTTFF" reads as: contains component lists, not multipliable by
      // target, can gather data, cannot define a group, can run a workflow, can set a different
      // target, cannot delete chemicals, does not gather data for the target.
      Assert.Equal(flags, string.Concat(ListRules.Select(rule => rule(type) ? "T" : "F")));
    }

    [Theory]
    [InlineData(StereoMode.AccountStereo, ChemListType.Document25D)]
    [InlineData(StereoMode.IgnoreStereo, ChemListType.Document2D)]
    [InlineData(StereoMode.TautomericSet, ChemListType.DocumentTautoSet)]
    public void DocumentListTypeFollowsStereoMode(StereoMode mode, ChemListType expected)
    {
      Assert.Equal(expected, ChemListTypeHelper.DocumentTypeFromStereoMode(mode));
    }

    // Flags: LoadQsarData, LoadPredictions, IsMixtureApproach, IsContinuousApproachOnly
    [Theory]
    [InlineData(ToolboxPredictionApproach.ReadAcross, "FFFF")]
    [InlineData(ToolboxPredictionApproach.TrendAnalysis, "FFFT")]
    [InlineData(ToolboxPredictionApproach.RegressionQsar, "TFFT")]
    [InlineData(ToolboxPredictionApproach.ExternalQsar, "TFFF")]
    [InlineData(ToolboxPredictionApproach.IndependentMoa, "FTTF")]
    [InlineData(ToolboxPredictionApproach.SimilarMoa, "FTTT")]
    public void ApproachDecidesWhichDataToLoad(ToolboxPredictionApproach approach, string flags)
    {
      // IsMixtureApproach is reached through the nullable form, hence the cast to
      // ToolboxPredictionApproach? before the call.
      var actual = new[] { approach.LoadQsarData(), approach.LoadPredictions(), ((ToolboxPredictionApproach?)approach).IsMixtureApproach(),
        approach.IsContinuousApproachOnly() };

      Assert.Equal(flags, string.Concat(actual.Select(f => f ? "T" : "F")));
      // LoadDbData is checked outside the flag string because every approach listed above must
      // return true for it.
      Assert.True(approach.LoadDbData());
    }

    [Theory]
    [InlineData(PredictionWorkflowType.Automated, "AW")]
    [InlineData(PredictionWorkflowType.Standard, "SW")]
    [InlineData(PredictionWorkflowType.Default, "")]
    public void WorkflowAbbreviation(PredictionWorkflowType type, string expected)
    {
      // Default has no abbreviation and yields the empty string, not null.
      Assert.Equal(expected, type.Abbrevition());
    }

    [Theory]
    [InlineData(0, 1, "[0%,10%)")]
    [InlineData(20, 2, "[10%,20%)")]
    [InlineData(25, 3, "[20%,30%)")]
    [InlineData(150, 10, "[90%,100%]")]
    public void DissimilarCategoriesReachTheOneHoldingTheThreshold(int threshold, int count, string last)
    {
      // The cases fit 10% bands from [0%,10%), with the count equal to the threshold divided by
      // ten and rounded up, at least 1 and at most 10: 20 gives 2 bands, 25 gives 3, 0 gives 1,
      // and 150 is capped at 10, whose last band is closed at 100%.
      var categories = SimilarityHelper.DissimilaritySimilarCategories(threshold);

      Assert.Equal(count, categories.Count);
      Assert.Equal("[0%,10%)", categories[0]);
      Assert.Equal(last, categories.Last());
    }

    [Theory]
    [InlineData("High QA", SubstanceSourceQaFlag.High, "High quality source")]
    [InlineData("Distribute to QA", SubstanceSourceQaFlag.Distribute, "Distribute to QA")]
    [InlineData("Low", SubstanceSourceQaFlag.Distribute, "Distribute to QA")]
    [InlineData("Not distribute", SubstanceSourceQaFlag.NotDistribute, "Does not distribute to QA")]
    [InlineData("unheard of", SubstanceSourceQaFlag.NotDistribute, "Does not distribute to QA")]
    public void SourceQaFlagIsReadFromTextAndExplained(string text, SubstanceSourceQaFlag flag, string explained)
    {
      // Text that matches no known wording, such as "unheard of", falls to NotDistribute, while
      // "Low" is read as Distribute.
      Assert.Equal(flag, SourceQaFlagHelpers.ToSourceQaFlag(text));
      Assert.Equal(explained, flag.ExplainSourceQA());
    }

    [Fact]
    public void SourceQaWeightsAreTheFlagValues()
    {
      // FromWeight is called on None, but its result depends only on the weight passed: 1 gives
      // Distribute and 2 throws ArgumentException.
      Assert.Equal(100000, SubstanceSourceQaFlag.High.Weight());
      Assert.Equal("None QA", SubstanceSourceQaFlag.None.ExplainSourceQA());
      Assert.Equal(SubstanceSourceQaFlag.Distribute, SubstanceSourceQaFlag.None.FromWeight(1));
      Assert.Throws<ArgumentException>(() => SubstanceSourceQaFlag.None.FromWeight(2));
      Assert.Throws<ArgumentOutOfRangeException>(() => ((SubstanceSourceQaFlag)2).ExplainSourceQA());
    }
  }
}
