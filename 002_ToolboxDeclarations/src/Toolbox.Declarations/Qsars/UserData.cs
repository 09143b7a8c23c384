using System;

namespace Toolbox.Declarations.Objects.Qsars
{
  /// <summary>
  /// Base of the data, which user attaches to categories and predictions
  /// </summary>
  [Serializable]
  public abstract class UserData
  {
  }
}
