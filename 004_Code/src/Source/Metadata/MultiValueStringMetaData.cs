/*
 * String metadata holding several values. Each value is unified by the metadata name, duplicates
 * are dropped ignoring case, and the rest are sorted. The sorted values are joined with " <OR> "
 * into the single Value text. Equals and Cover compare value sets ignoring case and order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Toolbox.General.Helper;

namespace Toolbox.General.Metadata
{
   [Serializable]
   public class MultiValueStringMetaData : MetaDText, IMultiValueStringMetaData
   {
      private readonly List<string> _values;
      
      public MultiValueStringMetaData(string name, IEnumerable<string> values) : base(name,"")
      {
         // Name is already set by the base constructor, so it can steer unification. Distinct
         // keeps the first spelling it meets.
         _values = new List<string>(values.Select(x => MetaDataUnifyHelper.UnifyValue(Name, x)).Distinct(StringComparer.InvariantCultureIgnoreCase));
         // Sorting uses the default string comparer, so values "b" and "A" give the Value "A <OR>
         // b".
         _values.Sort(); string pVal = "";
         if (_values.Count > 0) pVal = _values[0];
         for (int i = 1; i < _values.Count; i++) pVal += " <OR> " + _values[i];
         Value = pVal;
      }


      public MultiValueStringMetaData(IMultiValueStringMetaData stringMd) : this(stringMd.Name, stringMd.Values)
      {
      }

      public IReadOnlyList<string> Values
      {
         get { return _values; }
      }


      public override bool Equals(IStringMetaData other)
      {
         if (other == null) return false;

         IMultiValueStringMetaData asMultiValueOther = other as IMultiValueStringMetaData;

         // Against a single-valued item, the comparison falls back to the base text comparison.
         if (asMultiValueOther == null) return base.Equals(other);

         if (!Name.Equals(other.Name, StringComparison.InvariantCultureIgnoreCase)) return false;
         if (!(asMultiValueOther.Values.Count == _values.Count)) return false;

         // Equal counts and every other value found here make the two equal.
         return asMultiValueOther.Values.All(otherV => _values.Contains(otherV, StringComparer.InvariantCultureIgnoreCase));
      }

      /// <summary>
      /// A single value is covered when it is one of these values. A multi-value item is covered
      /// when all its values are among these; a larger count rules that out early.
      /// </summary>
      public override bool Cover(IStringMetaData other)
      {
         if (other == null) return false;
         if (!Name.Equals(other.Name, StringComparison.InvariantCultureIgnoreCase)) return false;

         IMultiValueStringMetaData asMultiValueOther = other as IMultiValueStringMetaData;

         if (asMultiValueOther == null) return _values.Contains(other.Value, StringComparer.InvariantCultureIgnoreCase);
         if (asMultiValueOther.Values.Count > _values.Count) return false;

         return asMultiValueOther.Values.All(otherV => _values.Contains(otherV, StringComparer.InvariantCultureIgnoreCase));
      }

   }
}
