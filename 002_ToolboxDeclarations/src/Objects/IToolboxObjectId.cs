using System;

namespace Toolbox.Declarations.Objects
{
  /// <summary>
  /// Core information about specific Toolbox object
  /// </summary>
  public interface IToolboxObjectId
  {
    /// <summary>
    /// Defines tool name
    /// </summary>
    string Caption { get; }
    /// <summary>
    /// Defines guid
    /// </summary>
    Guid Guid { get; }
    /// <summary>
    /// Defines tool's version
    /// </summary>
    Version Version { get; }
  }
}
