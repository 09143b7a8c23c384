using System;
using System.Collections.Generic;
using System.Linq;

namespace Toolbox.Declarations.Objects.Profiling
{
  /// <summary>
  /// Remove less informative hiearachies from profiler categories
  /// </summary>
  public static class HierarchicalProfilerCategoriesTools
  {
    /// <summary>
    /// Splitting and joining use this exact string, spaces included, so a caption containing "
    /// &gt;&gt; " splits into extra levels.
    /// </summary>
    public const string HierarchicalCategorySeparator = " >> ";

    /// <summary>
    /// Trailing part of one category, its position in the input and the joined text. Creating one
    /// also counts that text in the shared tally.
    /// </summary>
    private class SplitCategoryIndex
    {
      public SplitCategoryIndex(List<string> cat, int ind, Dictionary<string, int> accounting)
      {
        category = cat;
        index = ind;
        asString = SplitToString(cat);
        if (accounting.ContainsKey(asString)) accounting[asString]++;
        else accounting.Add(asString, 1);
      }

      public List<string> category;
      public int index;
      public string asString;
    }


    /// <summary>
    /// Convert hierarchy definition to a string basing on HierarchicalProfilerCategoriesTools.HierarchicalCategorySeparator
    /// </summary>
    public static string CategoryString(this IReadOnlyList<string> category)
    {
      return string.Join(HierarchicalCategorySeparator, category.ToArray());
    }

    /// <summary>
    /// A count larger than the list returns the whole list.
    /// </summary>
    private static List<string> TakeLast(List<string> categories, int count)
    {
      return categories.Skip(Math.Max(0, categories.Count - count)).ToList();
    }
    private static string SplitToString(List<string> cat)
    {
      return String.Join(HierarchicalCategorySeparator, cat);
    }

    /// <summary>
    /// Maps each category to a trailing part that no other category shares, widening one level per
    /// pass while parts collide. Example: "A &gt;&gt; X", "B &gt;&gt; X" and "A &gt;&gt; Y" give "A
    /// &gt;&gt; X", "B &gt;&gt; X" and "Y". An empty list throws in Max; a duplicate entry throws
    /// in ToDictionary.
    /// </summary>
    public static Dictionary<string, string> RemoveLessInformativeHierarchy(List<string> allCategoriesContext)
    {
      // split category indexes
      var splitCategoryIndex = allCategoriesContext.Select(category => category.Split(new[] { HierarchicalCategorySeparator }, StringSplitOptions.None).ToList()).ToList();

      // ge maximum level
      var maxLevel = splitCategoryIndex.Select(x => x.Count).Max();

      // Counts how many categories currently use each trailing part.
      var accounting = new Dictionary<string, int>();
      var differentiatingIndexLists = splitCategoryIndex.Select((c, ind) => new SplitCategoryIndex(TakeLast(c, 1), ind, accounting)).ToList();

      // Pass i widens every colliding part to its last i levels. A category shorter than i keeps
      // its full path, since TakeLast clamps the count.
      for (int i = 2; i <= maxLevel; i++)
      {
        // check, if a differentiating index list is shared
        var shared = accounting.Where(kvp => kvp.Value > 1).ToList();
        foreach (var pair in shared)
        {
          // Removed before rebuilding so the widened parts are counted afresh. A category too
          // short to widen adds its unchanged path back.
          accounting.Remove(pair.Key);
          // for multiuse categories take the switch and update the differentiators
          for (int j = 0; j < differentiatingIndexLists.Count; j++)
          {
            if (pair.Key == differentiatingIndexLists[j].asString)
              differentiatingIndexLists[j] = new SplitCategoryIndex(TakeLast(splitCategoryIndex[j], i), differentiatingIndexLists[j].index, accounting);
          }
        }
      }

      return differentiatingIndexLists.ToDictionary(key => allCategoriesContext[key.index], value => value.asString);
    }

    /// <summary>
    /// Returns the last size levels, or null when the category has fewer levels.
    /// </summary>
    private static string RemoveLessInformativeHierarchy(string category, int size)
    {
      var splitCat = category.Split(new[] { HierarchicalCategorySeparator }, StringSplitOptions.None).ToList();

      if (size > splitCat.Count)
        return null;

      var newSplit = splitCat.GetRange(splitCat.Count - size, size);
      return string.Join(HierarchicalCategorySeparator, newSplit);
    }


    /// <summary>
    /// For each category, picks the shortest trailing part that is unique among all categories'
    /// parts of that length, or else the full category. Example: "A &gt;&gt; X", "B &gt;&gt; X" and
    /// "Y" give "A &gt;&gt; X", "B &gt;&gt; X" and "Y". Parts for each length are built once and
    /// reused. Duplicate entries throw in ToDictionary.
    /// </summary>
    public static Dictionary<string, string> PrepareLessInformativeHierarchyStrippedDown(List<string> categories)
    {
      var splitCategory = new Dictionary<int, Dictionary<string, string>>();

      return categories.ToDictionary(
          category => category,
          category =>
          {
            var splitcat = category.Split(new[] { HierarchicalCategorySeparator }, StringSplitOptions.None).ToList();
            for (int i = 1; i <= splitcat.Count; i++)
            {
              Dictionary<string, string> dic;
              if (!splitCategory.TryGetValue(i, out dic))
              {
                dic = categories.ToDictionary(cat => cat, cat => RemoveLessInformativeHierarchy(cat, i));
                splitCategory.Add(i, dic);
              }
              var matchCount = dic.Select(kvp => kvp.Value).ToList().Count(s => s == splitCategory[i][category]);
              if (matchCount == 1)
                return dic[category];
            }
            return category;
          });
    }

    /// <summary>
    /// Since the profiling engine only extracts a single profile for a certain node at higher level it is more meaningful
    /// to remove the upper level nodes for nodes at the higher level.
    /// </summary>
    /// <param name="profilingResults">Hierarchical profiling categories.</param>
    /// <returns>A list of the categories that remain.</returns>
    public static IReadOnlyList<string> StripUpperLevelProfilingResults(IReadOnlyList<string> profilingResults)
    {
      // Keeps only entries with no deeper entry below them: "A" and "A >> B" give "A >> B".
      // Because r != item, equal duplicates do not remove each other.
      var tmpResult = new List<string>();
      foreach (var item in profilingResults)
      {
        // Appending the separator keeps "A >> B" from counting as a parent of "A >> BC".
        var lowerProfiles = profilingResults.Where(r => r != item && r.StartsWith(item + HierarchicalCategorySeparator));
        if (!lowerProfiles.Any())
          tmpResult.Add(item);
      }

      return tmpResult;
    }

    /// <summary>
    /// Since the profiling engine only extracts a single profile for a certain node at higher level it is more meaningful
    /// to remove the lower level nodes for nodes at the lower level.
    /// </summary>
    /// <param name="profilingResults">Hierarchical profiling categories.</param>
    /// <returns>A list of the categories that remain.</returns>
    public static IReadOnlyList<string> StripLowerLevelProfilingResults(IReadOnlyList<string> profilingResults)
    {
      // Opposite of the method above: keeps only entries with no ancestor in the list, so "A" and
      // "A >> B" give "A".
      return profilingResults.Where(item => !profilingResults.Any(lessernode => lessernode.Length < item.Length && item.StartsWith(lessernode + HierarchicalCategorySeparator))).ToList();
    }

  }
}
