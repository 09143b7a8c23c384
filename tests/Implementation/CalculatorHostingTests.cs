using System;
using System.Collections.Generic;
using System.Linq;
using RENDALOR.StructureMap;
using RENDALOR.Toolbox;
using RENDALOR.Toolbox.Interfaces.Control;
using RENDALOR.Toolbox.Interfaces.ExtraActions;
using RENDALOR.Toolbox.Interfaces.ToolboxObjects.Calculators;
using RENDALOR.Toolbox.TbObjectToFactoryWrappers;
using RENDALOR.UoM.Interfaces;
using Toolbox.Declarations.Objects;
using Toolbox.Docking.Api.Objects;
using Toolbox.Docking.Api.Objects.Calculator;
using Toolbox.General.Data;
using Toolbox.General.ExtraAction;
using Toolbox.General.Plugin;
using Xunit;

namespace Toolbox.Tests.Implementation
{
  public class CalculatorHostingTests
  {
    /// <summary>
    /// Fixed GUIDs let the tests match the factory's object id and the extra action against known
    /// values.
    /// </summary>
    static readonly Guid CalcGuid = new Guid("6f1c1a52-3a0e-4c55-9a55-0d3a2b7c1e01");
    static readonly Guid ActionGuid = new Guid("6f1c1a52-3a0e-4c55-9a55-0d3a2b7c1e02");

    /// <summary>Add-in calculator: half a log unit of Kow per carbon atom of the SMILES.</summary>
    class CarbonLogKowCalculator : ExtraActionToolboxObject, IToolboxCalculator
    {
      readonly ITbObjectAbout _about;

      /// <summary>
      /// mixtures, tautomers and threadSafe go to the base constructor, canBeDeleted to the base
      /// capabilities, and experimental and is3D to this class's own properties; a createError is
      /// registered as a create error.
      /// </summary>
      public CarbonLogKowCalculator(ITbObjectAbout about = null, string createError = null, bool mixtures = true, bool tautomers = false,
        bool threadSafe = true, bool canBeDeleted = false, bool experimental = false, bool is3D = true)
        : base("Carbon logKow", CalcGuid, new Version(1, 2), mixtures, tautomers, threadSafe)
      {
        _about = about;
        _capabilities.CanBeDeleted = canBeDeleted;
        IsExperimental = experimental;
        Is3D = is3D;
        ResultsExplainer = "CarbonExplainer";
        if (createError != null) AddCreateErrors(createError);
      }

      /// <summary>
      /// The unit is looked up from the StructureMap container on each access, so the container
      /// must already provide an IFamilyGroup.
      /// </summary>
      public IUnitInfo Unit => StructureMapContainer.Container.GetInstance<IFamilyGroup>().Unit("KOW:log");
      public bool IsExperimental { get; }
      public bool Is3D { get; }
      /// <summary>
      /// Without an about object the factory produces its own "No information is available" text
      /// instead.
      /// </summary>
      public override ITbObjectAbout AboutInfo => _about ?? base.AboutInfo;

      /// <summary>
      /// Each upper or lower case 'C' counts half a unit, so "CCO" gives 2 × 0.5 = 1.0.
      /// </summary>
      public IScalarData Calculate(IWorkBasket target) => new ScalarData(0.5 * target.Smiles.Count(c => c == 'C' || c == 'c'), Unit);

      public override IEnumerable<ExtraActionInfo> GetExtraActions()
      {
        yield return new ExtraActionInfo("Count carbons", ActionGuid, ToolboxPluginBindingTarget.ChemEntry);
      }

      public override ExtraActionResult ExecuteExtraAction(Guid actionId, IExtraActionParameters parameters)
      {
        // Any other id goes to the base class, and the factory then raises
        // InvalidOperationException.
        return actionId == ActionGuid ? new ExtraActionResult("counted", "", 1) : base.ExecuteExtraAction(actionId, parameters);
      }
    }

    class InitTask : IInitTask { }

    class Basket : IWorkBasket
    {
      public string Smiles { get; set; }
    }

    [Fact]
    public void HostCalculatesTheAddInValueInItsUnit()
    {
      var factory = new TbObjectCalculatorFactory(new CarbonLogKowCalculator());
      var errors = new List<string>();

      // InitFactory returns true and adds nothing to the error list when the object has no create
      // errors.
      Assert.True(factory.InitFactory(errors, new InitTask()));
      var value = factory.GetCalculator(new InitTask(), false).Calculate(new Basket { Smiles = "CCO" });

      Assert.Equal(1.0, value.Value);
      Assert.Equal(("KOW", "log"), (value.Unit.Family, value.Unit.Unit));
      Assert.Equal(("KOW", "log"), (factory.ScaleDeclaration.Unit.Family, factory.ScaleDeclaration.Unit.Unit));
      Assert.Equal(("Carbon logKow", CalcGuid, new Version(1, 2)), (factory.ObjectId.Caption, factory.ObjectId.Guid, factory.ObjectId.Version));
      Assert.Equal("CarbonExplainer", factory.ClientExplainModule);
      Assert.Null(factory.ClientOptionsModule);
      Assert.Empty(errors);
    }

    /// <summary>
    /// WorkWithMixtures, WorkWithTautomericSets, IsThreadSafe and CanBeDeleted follow the first
    /// four arguments in turn, and Experimental and Is3D follow the next two; with all false both
    /// flag sets are None.
    /// </summary>
    [Theory]
    [InlineData(true, false, true, false, false, true, TbObjectFlags.WorkWithMixtures | TbObjectFlags.IsThreadSafe, CalculatorFlags.Is3D)]
    [InlineData(false, true, false, true, true, false, TbObjectFlags.WorkWithTautomericSets | TbObjectFlags.CanBeDeleted, CalculatorFlags.Experimental)]
    [InlineData(false, false, false, false, false, false, TbObjectFlags.None, CalculatorFlags.None)]
    public void FlagsFollowTheCapabilitiesAndTheCalculatorKind(bool mixtures, bool tautomers, bool threadSafe, bool canBeDeleted,
      bool experimental, bool is3D, TbObjectFlags flags, CalculatorFlags calculatorFlags)
    {
      var factory = new TbObjectCalculatorFactory(new CarbonLogKowCalculator(null, null, mixtures, tautomers, threadSafe, canBeDeleted, experimental, is3D));

      Assert.Equal(flags, factory.Flags);
      Assert.Equal(calculatorFlags, factory.CalculatorFlags);
    }

    [Fact]
    public void AboutIsCopiedFromTheObjectOrNotImplemented()
    {
      var about = new ToolboxObjectAbout("Counts carbons", "Donor", "None", "Me", "http://localhost/", "Carbon", null, new[] { new AboutTextPair("CAS", "64-17-5") });

      var copied = new TbObjectCalculatorFactory(new CarbonLogKowCalculator(about)).ObjectAbout;
      var missing = new TbObjectCalculatorFactory(new CarbonLogKowCalculator()).ObjectAbout;

      // The factory's about object is a new object carrying the same values, not the calculator's
      // instance.
      Assert.NotSame(about, copied);
      Assert.Equal(("Counts carbons", "Donor", "Me", "Carbon"), (copied.Description, copied.Donator, copied.Authors, copied.Name));
      Assert.Equal("64-17-5", copied.AdditionalInfo.Single().Value);
      Assert.Equal(("No information is available about Carbon logKow.", "Carbon logKow"), (missing.Description, missing.Name));
    }

    [Fact]
    public void ObjectWithCreateErrorsFailsInit()
    {
      var factory = new TbObjectCalculatorFactory(new CarbonLogKowCalculator(createError: "data file missing"));
      var errors = new List<string>();

      // The create error makes InitFactory return false and is copied into the caller's list
      // unchanged.
      Assert.False(factory.InitFactory(errors, new InitTask()));
      Assert.Equal(new[] { "data file missing" }, errors);
    }

    [Fact]
    public void ExtraActionsAreListedAndExecutedThroughTheFactoryUnknownOnesRefused()
    {
      var factory = new TbObjectCalculatorFactory(new CarbonLogKowCalculator());
      var result = factory.ExecuteExtraAction(ActionGuid, null);

      Assert.Equal(ActionGuid, factory.GetExtraActions().Single().Guid);
      Assert.Equal(("counted", 1), (result.Explainer, result.Result));
      Assert.Throws<InvalidOperationException>(() => factory.ExecuteExtraAction(Guid.NewGuid(), null));
    }

    [Fact]
    public void OptionsAreEmptyAndNoneAreAccepted()
    {
      var calculator = new TbObjectCalculatorFactory(new CarbonLogKowCalculator()).GetCalculator(new InitTask(), true);

      // Empty and null options are both accepted and read back as the empty string; any other text
      // throws ArgumentException.
      calculator.SetOptions("");
      calculator.SetOptions(null);
      Assert.Equal("", calculator.GetOptions());
      Assert.Throws<ArgumentException>(() => calculator.SetOptions("fast=1"));
    }
  }
}
