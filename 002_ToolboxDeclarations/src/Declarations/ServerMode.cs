using System;

namespace Toolbox.Declarations
{
  /// <summary>
  /// Enumeration of server modes definition for usage in tools, which are not supposed to share database file.
  /// </summary>
  [Serializable]
  public enum ServerMode
  {
    /// <summary>
    /// Mode designed for single-user database hosting
    /// </summary>
    SingleUser,
    /// <summary>
    /// Mode designed for multi-user for database hosting
    /// </summary>
    MultiUser
  }
}
