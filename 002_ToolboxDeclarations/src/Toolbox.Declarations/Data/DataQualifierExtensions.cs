namespace Toolbox.Declarations.Data
{
  /// <summary>
  /// Text and comparison of data qualifiers
  /// </summary>
  public static class DataQualifierExtensions
  {
    /// <summary>
    /// The qualifier as it is shown before a value
    /// </summary>
    public static string ToText(this DataQualifier qualifier)
    {
      switch (qualifier)
      {
        case DataQualifier.LessOrEqual: return "<=";
        case DataQualifier.Lower: return "<";
        case DataQualifier.Greater: return ">";
        case DataQualifier.GreaterOrEqual: return ">=";
        case DataQualifier.NotEqual: return "<>";
        case DataQualifier.Circa: return "ca. ";
        default: return "";
      }
    }

    /// <summary>
    /// Whether both qualifiers say the same of their value; a value without qualifier is an exact one
    /// </summary>
    public static bool EqualQualifiers(this DataQualifier qualifier, DataQualifier other)
    {
      return Normalized(qualifier) == Normalized(other);
    }

    /// <summary>
    /// The qualifier that holds when the order of values is reversed
    /// </summary>
    public static DataQualifier GetReversedDataQualifier(this DataQualifier qualifier)
    {
      switch (qualifier)
      {
        case DataQualifier.LessOrEqual: return DataQualifier.GreaterOrEqual;
        case DataQualifier.Lower: return DataQualifier.Greater;
        case DataQualifier.Greater: return DataQualifier.Lower;
        case DataQualifier.GreaterOrEqual: return DataQualifier.LessOrEqual;
        default: return qualifier;
      }
    }

    private static DataQualifier Normalized(DataQualifier qualifier)
    {
      return qualifier == DataQualifier.None || qualifier == DataQualifier.MeasuredValue ? DataQualifier.Equal : qualifier;
    }
  }
}
