/*
 * Holds a top-level list of profiling category nodes with a sorted flag and a counter category,
 * all set once at construction. Three constructors fill the list from existing nodes, plain
 * caption strings or minimal base nodes. The last two chain to the first with null so the list
 * starts empty before they add to it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Toolbox.Declarations.Objects.Profiling
{
  [Serializable]
  public class ProfilingCategories : IProfilingCategories
  {
    private readonly List<IProfilingCategoryNode> _childList;

    public string CounterCategory { get; }

    public bool IsSorted { get; }

    public IReadOnlyList<IProfilingCategoryNode> ChildList => _childList;

    public ProfilingCategories(IEnumerable<IProfilingCategoryNode> categories = null, bool isSorted = false, string counterCategory = null)
    {
      _childList = new List<IProfilingCategoryNode>();
      if (categories != null)
        _childList.AddRange(categories);

      IsSorted = isSorted;
      CounterCategory = counterCategory;
    }

    /// <summary>
    /// Each string becomes a parentless node with an empty child list, black color and version 3
    /// plus hashModifier; for example, hashModifier 2 gives version 5. Select throws
    /// ArgumentNullException if categories is null.
    /// </summary>
    public ProfilingCategories(IEnumerable<string> categories, int hashModifier = 0, bool isSorted = false, string counterCategory = null)
        : this((IEnumerable<IProfilingCategoryNode>)null, isSorted, counterCategory)
    {
      _childList.AddRange(
        categories.Select(cat => new ProfilingCategoryNode(cat, 3 + hashModifier, null, Color.Black)));
    }

    /// <summary>
    /// Copies only caption, version and color into new parentless nodes, so any parent, children or
    /// toxicological definition on the source nodes are not carried over.
    /// </summary>
    public ProfilingCategories(IEnumerable<IProfilingCategoryNodeBase> categories, bool isSorted = false, string counterCategory = null)
    : this((IEnumerable<IProfilingCategoryNode>)null, isSorted, counterCategory)
    {
      foreach (var cat in categories)
      {
        var categoryNode = new ProfilingCategoryNode(cat.NodeCaption, cat.Version, null, cat.Color);
        _childList.Add(categoryNode);
      }
    }

  }
}
