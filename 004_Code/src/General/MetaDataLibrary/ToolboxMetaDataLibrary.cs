/*
 * Builds a lookup from metadata definitions so that a value can be brought to the spelling its
 * definition lists. Each label gets its own dictionary that maps every listed value to itself,
 * compared ignoring case, so a lookup returns the stored spelling. Labels themselves are matched
 * with case.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Toolbox.General.MetaDataLibrary
{
   public class MetadataDefinition
   {
      public string Label { get; set; }
      public List<string> Values { get; set; }
   }

   public class ToolboxMetadataDefinitionContainer
   {
      public List<MetadataDefinition> MetadataDefinition { get; set; }
   }


   public class ToolboxMetaDataLibrary
   {
      /// <summary>
      /// Outer dictionary uses the default comparer, so "Strain" and "strain" are different labels.
      /// </summary>
      private readonly Dictionary<string, Dictionary<string, string>> _library = new Dictionary<string, Dictionary<string, string>>();

      public ToolboxMetaDataLibrary(IEnumerable<MetadataDefinition> metadata)
      {
         foreach (MetadataDefinition metadataDefinition in metadata)
         {
            Dictionary<string, string> lib = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
            // Add throws ArgumentException when two definitions share a label.
            _library.Add(metadataDefinition.Label, lib);

            // A value that repeats, even differing only in case, makes Add throw.
            foreach (string value in metadataDefinition.Values)
               lib.Add(value, value);
         }
      }


      /// <summary>
      /// Looking up "ames test" where "Ames Test" is listed returns "Ames Test". An unknown label
      /// or an unlisted value returns the input unchanged.
      /// </summary>
      public string UnifyValue(string key, string value)
      {
         Dictionary<string, string> dict = null;
         if (_library.TryGetValue(key, out dict))
         {
            string unifiedValue;
            if (dict.TryGetValue(value, out unifiedValue)) return unifiedValue;
         }
         return value;
      }

      public IReadOnlyDictionary<string, string> GetLibrary(string key)
      {
         Dictionary<string, string> dict=null;
         // When the label is missing, TryGetValue leaves dict null, so null is returned.
         if (_library.TryGetValue(key, out dict)) return dict;
         return dict;
      }

      public bool HasLibrary(string key)
      {
         return _library.ContainsKey(key);
      }

   }
}
