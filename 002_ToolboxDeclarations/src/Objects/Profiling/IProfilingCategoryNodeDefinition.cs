using System.Collections.Generic;
using System.Drawing;

namespace Toolbox.Declarations.Objects.Profiling
{
#pragma warning disable 1591

  /// <summary>
  /// Minimal definition of category node
  /// </summary>
  public interface IProfilingCategoryNodeBase
  {
    /// <summary>
    /// Caption of this node alone; FullCaption adds the captions of its ancestors, root first.
    /// </summary>
    string NodeCaption { get; }
    int Version { get; }
    string FullCaption { get; } // E.g. FullCaption = NodeCaption, if ParentNode == null
    Color Color { get; }
    IReadOnlyList<ToxicologicalProfilerExtraInfoItem> ToxProfilerDefinition { get; }
  }
#pragma warning restore 1591
}
