using System;

namespace Toolbox.Declarations.Data
{
  /// <summary>
  /// Defining qualifier to data value
  /// </summary>
  [Serializable]
  public enum DataQualifier
  {
    /// <summary>
    /// Not defined
    /// </summary>
    None = 0,
    /// <summary>
    /// Equal
    /// </summary>
    Equal = 1,
    /// <summary>
    /// Less or equal
    /// </summary>
    LessOrEqual = 3,
    /// <summary>
    /// Lower
    /// </summary>
    Lower = 4,
    /// <summary>
    /// Greater
    /// </summary>
    Greater = 5,
    /// <summary>
    /// Greater or equal
    /// </summary>
    GreaterOrEqual = 6,
    /// <summary>
    /// Not equal
    /// </summary>
    NotEqual = 7,
    /// <summary>
    /// Circa = Approximately
    /// </summary>
    Circa = 8,
    /// <summary>
    /// Defines closed ranges (less than equal to or greater than equal to) as opposed to open ranges ("lt" or "gt", respectively). The present qualifier will usually indicate that the values field holds two values defining the two end points of the range inclusively.
    /// </summary>
    ClosedRange = 10,
    /// <summary>
    /// Value of a measurement
    /// </summary>
    MeasuredValue = 2,
    /// <summary>
    /// Parameter outside of the range between min and max
    /// </summary>
    ParameterOutsideMinMax = 11,

    /// <summary>
    /// Aliases below have no value of their own. Each equals its target, so a switch cannot list
    /// both an alias and its target as cases. ParameterBelowMin and Lower both hold 4.
    /// </summary>
    Unknown = None,
    NotAvailable = None,
    Exact = Equal,
    ParameterNotLimited = Equal,
    /// <summary>
    /// ParameterBetweenMinMax is ClosedRange (10); ParameterOutsideMinMax (11) has no alias.
    /// </summary>
    ParameterBetweenMinMax = ClosedRange,
    ParameterBelowMin = Lower,
    ParameterBelowOrEqualMin = LessOrEqual,
    ParameterAboveMin = Greater,
    ParameterAboveOrEqualMin = GreaterOrEqual
  }

}
