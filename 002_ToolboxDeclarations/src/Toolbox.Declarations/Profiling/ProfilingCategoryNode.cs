/*
 * Implements a profiling category tree node whose caption, version, color, parent and child list
 * are set once by a constructor and exposed read-only. FullCaption is rebuilt on every read by
 * HierarchicalCategoryFormatter, which walks ParentNode links up to the root and joins the
 * captions root-first with the " >> " separator.
 */
using System;

namespace Toolbox.Declarations.Objects.Profiling
{
  /// <summary>
  /// Creates a hierarchical category.
  /// </summary>
  [Serializable]
  public class ProfilingCategoryNode : IProfilingCategoryNode
  {
    private readonly string _versioned = null;
    private readonly string _unversioned = null;

    /// <summary>
    /// Stores the given child list reference as is, so later changes made through the caller's list
    /// show up in this node.
    /// </summary>
    public ProfilingCategoryNode(string nodeCaption, int version, System.Collections.Generic.IReadOnlyList<IProfilingCategoryNode> childList, IProfilingCategoryNode parent, System.Drawing.Color color)
    {
      NodeCaption = nodeCaption;
      ChildList = childList;
      Version = version;
      ParentNode = parent;
      Color = color;
    }

    /// <summary>
    /// Gives the node its own new empty child list; passing a null parent makes the node a root.
    /// </summary>
    public ProfilingCategoryNode(string nodeCaption, int version, IProfilingCategoryNode parent, System.Drawing.Color color)
    {
      NodeCaption = nodeCaption;
      Version = version;
      ChildList = new System.Collections.Generic.List<IProfilingCategoryNode>();
      ParentNode = parent;
      Color = color;
    }

    public string NodeCaption { get; }
    public System.Collections.Generic.IReadOnlyList<IProfilingCategoryNode> ChildList { get; }
    public int Version { get; }
    public IProfilingCategoryNode ParentNode { get; }

    public string CategoryToString(bool addVersion = false)
    {
      if (addVersion)
      {
        return _versioned;
      }
      else
      {
        return _unversioned;
      }
    }

    /// <summary>
    /// Explicit interface implementation that returns the same ParentNode as the public property.
    /// </summary>
    IProfilingCategoryNode IProfilingCategoryNode.ParentNode => ParentNode;

    /// <summary>
    /// For a node "B" whose parent is root "A", this yields "A &gt;&gt; B"; a root node yields just
    /// its own caption.
    /// </summary>
    public string FullCaption => HierarchicalCategoryFormatter.CategoryString(this);

    public System.Drawing.Color Color { get; }

    public System.Collections.Generic.IReadOnlyList<ToxicologicalProfilerExtraInfoItem> ToxProfilerDefinition { get; }
  }
}
