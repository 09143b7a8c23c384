/*
 * Checks how profiler result captions, text levels joined by " >> ", are reduced for display.
 * Results that are an upper or a lower level of another result are dropped, and each caption is
 * cut down to the fewest trailing levels that still tell it apart from the others. The last test
 * builds ProfilingCategories from nodes and from strings and checks the values carried onto their
 * top-level nodes. The tests share no state.
 */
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
      // FullCaption joins a node's caption to its parents' captions; the first assertion shows the
      // leaf's as "Protein binding >> Acylation >> Anhydrides".
      var root = new ProfilingCategoryNode("Protein binding", 1, null, Color.Red);
      var child = new ProfilingCategoryNode("Acylation", 1, root, Color.Red);
      var leaf = new ProfilingCategoryNode("Anhydrides", 1, child, Color.Red);

      // child's caption is an upper level of leaf's, so only leaf's survives the strip.
      var results = HierarchicalProfilerCategoriesTools.StripUpperLevelProfilingResults(new[] { child.FullCaption, leaf.FullCaption });
      // The returned dictionary is keyed by full caption; a caption with no other caption to tell
      // apart from needs no parent levels, leaving only "Anhydrides".
      var shown = HierarchicalProfilerCategoriesTools.RemoveLessInformativeHierarchy(results.ToList());

      Assert.Equal(new[] { "Protein binding >> Acylation >> Anhydrides" }, results);
      Assert.Equal("Anhydrides", shown[leaf.FullCaption]);
    }

    [Fact]
    public void LessInformativeHierarchyIsRemovedUntilSharedLeavesDiffer()
    {
      // Leaf X is shared by two categories, so both get one more level ("B >> X" against "D >>
      // X"). Y is unique and loses all parents. "B >> Z" has no level left to add, so the longer
      // "A >> B >> Z" keeps all three to differ from it.
      var categories = new List<string> { "A >> B >> X", "C >> D >> X", "A >> Y", "B >> Z", "A >> B >> Z" };

      var removed = HierarchicalProfilerCategoriesTools.RemoveLessInformativeHierarchy(categories);
      var stripped = HierarchicalProfilerCategoriesTools.PrepareLessInformativeHierarchyStrippedDown(categories);

      // Both methods give the same mapping for this input; the results are read back through the
      // dictionaries in input order.
      Assert.Equal(new[] { "B >> X", "D >> X", "Y", "B >> Z", "A >> B >> Z" }, categories.Select(c => removed[c]));
      Assert.Equal(new[] { "B >> X", "D >> X", "Y", "B >> Z", "A >> B >> Z" }, categories.Select(c => stripped[c]));
    }

    [Fact]
    public void UpperOrLowerLevelResultsAreStrippedOnlyWithinTheirHierarchy()
    {
      // Levels are matched as whole parts between " >> " separators, so "Acylation agents" is not
      // below "Acylation" even though it shares that text, and it survives both strips.
      var results = new[] { "Acylation", "Acylation >> Anhydrides", "Acylation >> Anhydrides >> Cyclic", "Acylation agents" };

      // The upper strip keeps only the deepest result of each chain and the lower strip only the
      // topmost, and both keep the input order.
      Assert.Equal(new[] { "Acylation >> Anhydrides >> Cyclic", "Acylation agents" }, HierarchicalProfilerCategoriesTools.StripUpperLevelProfilingResults(results));
      Assert.Equal(new[] { "Acylation", "Acylation agents" }, HierarchicalProfilerCategoriesTools.StripLowerLevelProfilingResults(results));
    }

    [Fact]
    public void CategoriesFromStringsAndFromNodesAreTopLevelNodes()
    {
      var parent = new ProfilingCategoryNode("Binding", 7, null, Color.Red);
      // The node keeps its version and colour, while the collection keeps the sorted flag and the
      // counter category passed to it.
      var fromNodes = new ProfilingCategories(new IProfilingCategoryNodeBase[] { new ProfilingCategoryNode("Acylation", 7, parent, Color.Red) }, true, "Count");
      var fromStrings = new ProfilingCategories(new[] { "Binding >> Acylation" }, 2);

      // The listed node's FullCaption is only "Acylation", without the "Binding" parent it was
      // built under.
      var node = fromNodes.ChildList.Single();
      Assert.Equal(("Acylation", 7, Color.Red, true, "Count"), (node.FullCaption, node.Version, node.Color, fromNodes.IsSorted, fromNodes.CounterCategory));
      // The string becomes one node whose caption is the whole text, not split at " >> ", coloured
      // black and not sorted.
      var stringNode = fromStrings.ChildList.Single();
      Assert.Equal(("Binding >> Acylation", 5, Color.Black, false), (stringNode.FullCaption, stringNode.Version, stringNode.Color, fromStrings.IsSorted));
    }
  }
}
