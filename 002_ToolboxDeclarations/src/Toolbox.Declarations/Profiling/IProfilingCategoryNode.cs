/*
 * Extends the minimal category node with parent and child links, so nodes form a navigable tree.
 */
using System.Collections.Generic;

namespace Toolbox.Declarations.Objects.Profiling
{
  public interface IProfilingCategoryNode : IProfilingCategoryNodeBase
  {
    IProfilingCategoryNode ParentNode { get; }
    IReadOnlyList<IProfilingCategoryNode> ChildList { get; }
  }
}
