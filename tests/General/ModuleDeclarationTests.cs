/*
 * Checks which module interfaces are discovered through the server and client module attributes,
 * and the rule an attribute uses to judge how many implementations are acceptable. The names are
 * sorted before comparison, so the order of discovery does not matter.
 */
using System.Linq;
using System.Reflection;
using Toolbox.General.System;
using Xunit;

namespace Toolbox.Tests.General
{
  public class ModuleDeclarationTests
  {
    [Fact]
    public void DeclaredModulesAreTheInterfacesMarkedForServerOrClient()
    {
      var server = DeclaredModules.GetDeclaredModules<ToolboxServerModuleAttribute>().Select(t => t.Name).OrderBy(n => n);
      var client = DeclaredModules.GetDeclaredModules<ToolboxClientModuleAttribute>().Select(t => t.Name).OrderBy(n => n);
      var units = typeof(IToolboxUnitsModule).GetCustomAttribute<ToolboxServerModuleAttribute>();

      Assert.Equal(new[] { "IToolboxSimilarityIntepreter", "IToolboxSmilesIntepreter", "IToolboxUnitsModule" }, server);
      Assert.Equal(new[] { "IToolboxSmilesIntepreter", "IToolboxUnitsModule" }, client);
      Assert.Equal("Unit intepreter", units.ModuleName);
      // The units module's attribute accepts one implementation and refuses two.
      Assert.True(units.Satisfies(1));
      Assert.False(units.Satisfies(2));
    }

    [Theory]
    [InlineData(true, true, 0, false, " at least one")]
    [InlineData(true, false, 2, false, " exact one ")]
    [InlineData(false, false, 0, true, "  one or any ")]
    [InlineData(false, false, 1, true, "  one or any ")]
    [InlineData(false, false, 2, false, "  one or any ")]
    [InlineData(false, true, 3, true, "")]
    public void ModuleRuleSaysHowManyImplementationsMayBeFound(bool required, bool multiple, int found, bool satisfied, string expected)
    {
      // Across the cases: required and multiple needs at least one; required alone needs exactly
      // one; neither allows zero or one but not two; multiple alone accepts any count and has an
      // empty description. The description strings, including their odd spacing, are compared
      // exactly.
      var module = new ToolboxServerModuleAttribute(required, multiple, "Module");

      Assert.Equal(satisfied, module.Satisfies(found));
      Assert.Equal(expected, module.ExpectedImplementations);
    }
  }
}
