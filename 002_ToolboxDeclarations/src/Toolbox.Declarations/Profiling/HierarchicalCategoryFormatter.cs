using System.Collections.Generic;

namespace Toolbox.Declarations.Objects.Profiling
{
  /// <summary>
  /// Formats a category node with all its parents as a single hierarchical string.
  /// </summary>
  public static class HierarchicalCategoryFormatter
  {
    /// <summary>
    /// Walks ParentNode links up to the root, then reverses, so node C under A &gt;&gt; B gives "A
    /// &gt;&gt; B &gt;&gt; C".
    /// </summary>
    public static string CategoryString(this IProfilingCategoryNode category)
    {
      var captions = new List<string> { category.NodeCaption };
      for (var parent = category.ParentNode; parent != null; parent = parent.ParentNode)
      {
        captions.Add(parent.NodeCaption);
      }
      captions.Reverse();
      return HierarchicalProfilerCategoriesTools.CategoryString(captions);
    }
  }
}
