/*
 * Defines ten similarity bands of 10 percent each, with their lower and upper bounds. They are
 * built once in the static constructor and read through parallel lists that share an index.
 */
using System;
using System.Collections.Generic;


namespace Toolbox.General.Helper
{
   public static class SimilarityHelper
   {
      public static readonly Guid SimilarityProfGuid=new Guid("AC82ED8D-A156-42D4-83E2-AC420B748304");
      public static readonly IReadOnlyList<string> SimilarityProfilerCategories;
      public static readonly IReadOnlyList<int> SimilarityProfilerCategoriesLowRange;
      public static readonly IReadOnlyList<int> SimilarityProfilerCategoriesHighRange;

      static SimilarityHelper()
      {
         List<string> pNames = new List<string>();
         List<int> pLowRangeValues = new List<int>();
         List<int> pHighRangeValues = new List<int>();
         for (int i = 0; i < 100; i+=10)
         {
            pLowRangeValues.Add(i);
            pHighRangeValues.Add(i + 10);
            // Bands are half-open, such as "[0%,10%)", except the last, "[90%,100%]", which also
            // holds 100.
            pNames.Add(i < 90 ? $"[{i}%,{i + 10}%)" : $"[{i}%,{i + 10}%]");
         }
         
         SimilarityProfilerCategories = pNames;
         SimilarityProfilerCategoriesLowRange = pLowRangeValues;
         SimilarityProfilerCategoriesHighRange = pHighRangeValues;

      }

      /// <summary>
      /// Returns the bands from the lowest up to and including the first whose upper bound reaches
      /// threshold. A threshold of 25 gives the 0, 10 and 20 bands. A threshold of 20 stops at the
      /// 10 band, since its upper bound is 20. Any threshold above 100 returns all ten.
      /// </summary>
      public static IReadOnlyList<string> DissimilaritySimilarCategories(int threshold)
      {
         List<string> pCategories=new List<string>();
         for (int i = 0; i < SimilarityProfilerCategoriesLowRange.Count; i++)
         {
            pCategories.Add(SimilarityProfilerCategories[i]);
            if (threshold <= SimilarityProfilerCategoriesHighRange[i]) break;
         }
         return pCategories;
      }
     
      
   }
}
