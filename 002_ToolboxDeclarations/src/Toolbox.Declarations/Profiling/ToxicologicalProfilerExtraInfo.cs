/*
 * Carries extra metadata from a toxicological profiler definition: a list of category labels
 * alongside a list of item lists. Each item is a label/value pair with a list of child items, so
 * items can nest. The copy constructor builds new outer lists holding the source's existing
 * entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Toolbox.Declarations.Objects.Profiling
{
  /// <summary>
  /// Contains additional information from definition which can be matched to each of the descriptors
  /// </summary>
  [Serializable]
  public class ToxicologicalProfilerExtraInfo
  {
    public List<string> CategoryLabels;
    public List<List<ToxicologicalProfilerExtraInfoItem>> CorrespondingToxInfo;

    public ToxicologicalProfilerExtraInfo()
    {
      CategoryLabels = new List<string>();
      CorrespondingToxInfo = new List<List<ToxicologicalProfilerExtraInfoItem>>();
    }

    /// <summary>
    /// The outer lists are new, but the inner item lists are the same objects as in the source, so
    /// changing an inner list affects both instances.
    /// </summary>
    public ToxicologicalProfilerExtraInfo(ToxicologicalProfilerExtraInfo source) : this()
    {
      CategoryLabels.AddRange(source.CategoryLabels);
      CorrespondingToxInfo.AddRange(source.CorrespondingToxInfo);
    }
  }

  [Serializable]
  public sealed class ToxicologicalProfilerExtraInfoItem
  {
    private List<ToxicologicalProfilerExtraInfoItem> _children;

    public string MetadataLabel;
    public string MetadataValue;

    public ToxicologicalProfilerExtraInfoItem()
    {
      _children = new List<ToxicologicalProfilerExtraInfoItem>();
    }

    public List<ToxicologicalProfilerExtraInfoItem> Children
    {
      get => _children;
      // Assigns any value, including null, in place of the list created by the constructor.
      set => _children = value;
    }

    /// <summary>
    /// Falls back to the label when the value is null or empty; for example, label "CAS" with no
    /// value gives "CAS Not defined".
    /// </summary>
    public string ItemString => string.IsNullOrEmpty(MetadataValue) ? MetadataLabel + " Not defined" : MetadataValue;
  }
}
