/*
 * Holds a chemical's common name, IUPAC name and a set of synonyms. The set is created only when
 * the first synonym is added. AllNames yields the two names, when not empty, and then every
 * synonym. Equality compares these combined names regardless of order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Toolbox.General.Helper;

namespace Toolbox.General.ChemId
{
   [Serializable]
   public class NamesCollection : IChemicalNames
   {
      private string _chemicalName;
      private string _iupacName;
      /// <summary>
      /// Stays null until a synonym is added; the set compares with case, so "Benzene" and
      /// "benzene" are both kept.
      /// </summary>
      private HashSet<string> _synonims;

      public string ChemicalName
      {
         get { return _chemicalName; }
         set { _chemicalName = value; }
      }

      public string IupacName
      {
         get { return _iupacName; }
         set { _iupacName = value; }
      }

      public IEnumerable<string> Synonims
      {
         get
         {
            if (_synonims == null) yield break;
            foreach (string pSynonim in _synonims) yield return pSynonim;
         }
      }

      public IEnumerable<string> AllNames
      {
         get
         {
            // Empty or null names are skipped, but synonyms are yielded without that check.
            if (!string.IsNullOrEmpty(ChemicalName)) yield return ChemicalName;
            if (!string.IsNullOrEmpty(IupacName)) yield return IupacName;
            if (_synonims != null)
               foreach (string synonim in _synonims) yield return synonim;
         }
      }

      /// <summary>
      /// The counts must match and every name of the other must appear here, with case. Order does
      /// not matter.
      /// </summary>
      public bool Equals(IChemicalNames other)
      {
         bool pCountEquals = AllNames.Count() == other.AllNames.Count();

         if (!pCountEquals) return false;

         return other.AllNames.All(name=>AllNames.Any(x=>x==name));
      }

      public void AddSynonim(string aSynonim)
      {
         if (_synonims==null)_synonims = new HashSet<string>();
         _synonims.Add(aSynonim);
      }

      public void AddSynonims(IEnumerable<string> synonims)
      {
         // An array input is used as is, and any other sequence is enumerated once. An empty input
         // leaves the set uncreated.
         string[] pArray = synonims as string[]?? synonims.ToArray();
         if (!pArray.Any()) return;
         if (_synonims == null) _synonims = new HashSet<string>();
         foreach (string syn in pArray) _synonims.Add(syn);
      }
   }
}
