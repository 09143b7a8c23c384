using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Toolbox.Declarations.Objects.Profiling;
using Xunit;

namespace Toolbox.Tests.Declarations
{
  public class ProfilingCategoryTests
  {
    [Fact]
    public void ProfilerResultsAreShownWithTheirShortestDistinguishingHierarchy()
    {
      var root = new ProfilingCategoryNode("Protein binding", 1, null, Color.Red);
      var child = new ProfilingCategoryNode("Acylation", 1, root, Color.Red);
      var leaf = new ProfilingCategoryNode("Anhydrides", 1, child, Color.Red);

      var results = HierarchicalProfilerCategoriesTools.StripUpperLevelProfilingResults(new[] { child.FullCaption, leaf.FullCaption });
      var shown = HierarchicalProfilerCategoriesTools.RemoveLessInformativeHierarchy(results.ToList());

      Assert.Equal(new[] { "Protein binding >> Acylation >> Anhydrides" }, results);
      Assert.Equal("Anhydrides", shown[leaf.FullCaption]);
    }
  }
}
