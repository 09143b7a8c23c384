/*
 * Text metadata that pairs a name with a value and compares both case-insensitively under the
 * invariant culture. The value can be unified through a metadata library at construction, and
 * GetNewTextMetaData copies any string metadata, keeping multi-value metadata multi-valued.
 */
using System;
using Toolbox.General.MetaDataLibrary;

namespace Toolbox.General.Metadata
{
   /// <summary>
   /// Text metadata: name and value
   /// </summary>
   [Serializable]
   public class MetaDText : IStringMetaData
   {
      private readonly string _name;
      private string _value;

      public MetaDText(string name, string value)
      {
         _name = name;
         _value = value;
      }

      /// <summary>
      /// The value is passed through library.UnifyValue for this name before the other constructor
      /// stores it.
      /// </summary>
      public MetaDText(string name, string value, ToolboxMetaDataLibrary library) : this(name, library.UnifyValue(name, value))
      {
      }

      public string Name
      {
         get { return _name; }
      }

      public string Value
      {
         get { return _value; }
         protected set { _value = value; }
      }

      public virtual bool Equals(IStringMetaData other)
      {
         // Name is compared with instance Equals, so it must not be null; Value uses static
         // String.Equals, so two null values count as equal.
         return other != null && Name.Equals(other.Name, StringComparison.InvariantCultureIgnoreCase)
                && String.Equals(Value, other.Value, StringComparison.InvariantCultureIgnoreCase);
      }

      public bool Equals(IMetaData other)
      {
         return Equals(other as IStringMetaData);
      }

      public virtual bool Cover(IStringMetaData other)
      {
         return Equals(other);
      }

      public static MetaDText GetNewTextMetaData(IStringMetaData stringMd)
      {
         var multiMd = stringMd as IMultiValueStringMetaData;
         return multiMd != null ? new MultiValueStringMetaData(multiMd) : new MetaDText(stringMd.Name, stringMd.Value);
      }

      public override string ToString()
      {
         return Name + "=" + Value;
      }
   }
}
