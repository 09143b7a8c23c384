/*
 * Holds read-only descriptive information about a toolbox object: name, description, donator,
 * disclaimer, authors, URL, documentation path and label/value pairs. It is built from values,
 * copied from another ITbObjectAbout, or made as a placeholder for an object that gives no
 * information.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Toolbox.Declarations.Objects
{
  /// <summary>
  /// Additional information about Toolbox object
  /// </summary>
  [Serializable]
  public class ToolboxObjectAbout : ITbObjectAbout
  {
    private readonly List<AboutTextPair> _additionalInfo;

    public ToolboxObjectAbout(string description, string donator, string disclaimer, string authors, string url, string name, string documentationFilePath, IEnumerable<AboutTextPair> additionalInfo)
    {
      Description = description;
      Donator = donator;
      Disclaimer = disclaimer;
      Authors = authors;
      Url = url;
      Name = name;
      DocumentationFilePath = documentationFilePath;
      // Copies the pairs into a new list, so later changes to the passed sequence do not show
      // here; null gives an empty list, so AdditionalInfo is never null.
      _additionalInfo = additionalInfo?.ToList() ?? new List<AboutTextPair>();
    }

    public ToolboxObjectAbout(ITbObjectAbout other)
      : this(other.Description, other.Donator, other.Disclaimer, other.Authors, other.Url, other.Name, other.DocumentationFilePath, other.AdditionalInfo)
    {
    }

    /// <summary>
    /// About information of an object, which does not provide any
    /// </summary>
    public static ToolboxObjectAbout NotImplemented(IToolboxObjectId objectId)
    {
      // The name is the caption, and the null pairs become an empty list through the main
      // constructor.
      return new ToolboxObjectAbout($"No information is available about {objectId.Caption}.", "", "", "", "", objectId.Caption, null, null);
    }

    public string Name { get; }
    public string Description { get; }
    public string Donator { get; }
    public string Disclaimer { get; }
    public string Authors { get; }
    public string Url { get; }
    public IReadOnlyList<AboutTextPair> AdditionalInfo => _additionalInfo;
    public string DocumentationFilePath { get; }
  }
}
