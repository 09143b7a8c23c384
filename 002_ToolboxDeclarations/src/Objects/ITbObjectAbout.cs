using System.Collections.Generic;

namespace Toolbox.Declarations.Objects
{
  /// <summary>
  /// Provide additional information about Toolbox objects
  /// </summary>
  public interface ITbObjectAbout
  {
    /// <summary>
    /// Toolbox content name
    /// </summary>
    string Name { get; }
    /// <summary>
    /// Provides detailed description
    /// </summary>
    string Description { get; }
    /// <summary>
    /// Professional Organization, which provided content
    /// </summary>
    string Donator { get; }
    /// <summary>
    /// Content disclaimer
    /// </summary>
    string Disclaimer { get; }
    /// <summary>
    /// Content creation and maintenance authors
    /// </summary>
    string Authors { get; }
    /// <summary>
    /// Link to content developer page
    /// </summary>
    string Url { get; }
    /// <summary>
    /// Additional information in title/text pairs, such as CAS number
    /// </summary>
    IReadOnlyList<AboutTextPair> AdditionalInfo { get; }
    /// <summary>
    /// The documentation folder will be automatically searched for file with the matching Content ID and any extension.
    /// </summary>
    string DocumentationFilePath { get; }
  }
}
