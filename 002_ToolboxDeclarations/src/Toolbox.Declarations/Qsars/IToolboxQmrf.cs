using System;

namespace Toolbox.Declarations.Objects.Qsars
{
  /// <summary>
  /// Generic information about available QMRFs
  /// </summary>
  public interface IToolboxQmrf
  {
    /// <summary>
    /// Endpoint
    /// </summary>
    string Caption { get; }
    /// <summary>
    /// Lowest version of the QMRF
    /// </summary>
    Version Version { get; }
    /// <summary>
    /// Defines location of the QMRF, either embedded ID or file path
    /// </summary>
    string ContentLocation { get; }
  }
}
