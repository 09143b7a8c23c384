/*
 * Text metadata that also carries a description of its transformation, fixed at construction.
 */
using System;

namespace Toolbox.General.Metadata
{
   [Serializable]
   public class TransformedMetaDText:MetaDText
   {
      public readonly string TransformationDescription;

      public TransformedMetaDText(string name, string value, string transformationDescription) : base(name, value)
      {
         TransformationDescription = transformationDescription;
      }
   }
}
