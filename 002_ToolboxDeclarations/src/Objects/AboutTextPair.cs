using System;

namespace Toolbox.Declarations.Objects
{
  /// <summary>
  /// Additional information about Toolbox object as title/text pair
  /// </summary>
  [Serializable]
  public sealed class AboutTextPair
  {
    public AboutTextPair(string label, string value)
    {
      Label = label;
      Value = value;
    }

    /// <summary>
    /// Title of the information
    /// </summary>
    public string Label { get; }
    /// <summary>
    /// Text of the information
    /// </summary>
    public string Value { get; }
  }
}
