/*
 * Describes a top-level list of profiling category nodes, with a sorted flag and counter category.
 */
using System.Collections.Generic;

namespace Toolbox.Declarations.Objects.Profiling
{
  public interface IProfilingCategories
  {
    bool IsSorted { get; }
    string CounterCategory { get; }
    IReadOnlyList<IProfilingCategoryNode> ChildList { get; }
  }
}
