/*
 * Normalizes metadata text. For the listed captions, each word of a value gets a capital first
 * letter, except a few connecting words, which are lowered. For any other caption, runs of spaces
 * collapse and the ends are trimmed. Rigid paths and captions are passed back unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Toolbox.General.Helper
{
    public static class MetaDataUnifyHelper
    {
       /// <summary>
       /// Matched ignoring case, so "Or" and "OR" are both lowered.
       /// </summary>
       private static readonly HashSet<string> NotCapitalizedStrings = new HashSet<string>(new[]
        {
            "TO",
            "ON",
            "OF",
            "IN",
            "OR",
            "AND"
        }, StringComparer.InvariantCultureIgnoreCase);
        
        /// <summary>
        /// Matched ignoring case. UnifyValue cleans the caption's spaces before matching;
        /// GetFormatter matches the label as given.
        /// </summary>
        public static readonly ICollection<string> UnifyMetaDataValueCaptions = new HashSet<string>(
            new[] {
                "Metabolic activation",
                "Test type",
                "Type of method",
                "Assay",
                "Type of genotoxicity",
                "Strain",
                "Route of administration",
                "Effect",
                "Test guideline"
            }, StringComparer.InvariantCultureIgnoreCase);

      private static string AdjustString(string str)
      {
         // Splitting on spaces drops empty pieces, so runs of spaces collapse. Only the first
         // letter is raised and the rest kept, so "with or without S9" becomes "With or Without
         // S9".
         string[] tokens = str.Split(new[] {" "}, StringSplitOptions.RemoveEmptyEntries);
        
         return string.Join(" ", tokens.Select(x =>
         {
            return NotCapitalizedStrings.Contains(x) ? x.ToLower() : x.First().ToString().ToUpper() + x.Substring(1);
         }));
      }

      private static string SimpleClean(string str)
      {
         while (str.Contains("  ")) str = str.Replace("  ", " ");
         return str.Trim();
      }

       public static string UnifyRigidPath(string str)
       {
           return str;
       }

        public static string UnifyCaption(this string str)
        {
            return str;
        }
        
        public static string UnifyValue(string caption, string str)
        {
           var pCaption = MetaDataUnifyHelper.SimpleClean(caption);
           return UnifyMetaDataValueCaptions.Contains(pCaption) ?  AdjustString(str) : SimpleClean(str);
        }

        public static Func<string, string> GetFormatter(string metadataLabel)
        {
           // Hands back the chosen method itself, for callers that format many values of one
           // label.
           return UnifyMetaDataValueCaptions.Contains(metadataLabel) ?  (Func<string,string>)AdjustString : SimpleClean;
        }
   }
}
