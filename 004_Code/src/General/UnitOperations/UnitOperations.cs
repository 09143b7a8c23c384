/*
 * Splits a text such as "12.5 mg/L" into a number and a unit. The unit is looked up through a
 * family group resolved from the StructureMap container.
 */
using System;
using RENDALOR.StructureMap;
using RENDALOR.UoM.Interfaces;

namespace Toolbox.General.Helper
{
   public static class UnitOperations
   {

      private static IFamilyGroup _familyGroup;
      public static IFamilyGroup FamilyGroup
      {
         get
         {
            // The family group is resolved on first access and kept for later calls.
            if (_familyGroup == null) _familyGroup = StructureMapContainer.Container.GetInstance<IFamilyGroup>();
            return _familyGroup;
         }
      }

      /// <summary>
      /// Returns null only when the trimmed text is empty. Otherwise it returns whatever the family
      /// group gives for the unit text.
      /// </summary>
      public static IUnitInfo TryParse(string expr)
      {
         double? value;
         IUnitInfo unit;
         if (TryParse(expr, out value, out unit)) return unit;
         return null;
      }

     public static bool TryParse(string expr, out double? value, out IUnitInfo unit)
     {
        value = default(double?);
        unit = NoUnit.UnknownDataType;
        expr = expr.Trim();
        bool hasValue = false;
        bool hasUnit = false;
        
        int index = 0;

        // Every prefix is tried, and the longest that parses under the current culture wins. For
        // "12.5 mg/L", "12.5 " parses because trailing white space is allowed, so index is 5.
        for (int i = 1; i <= expr.Length;i++)
        {
           string val = expr.Substring(0, i);
           double pValue;
           if (Double.TryParse(val, out pValue))
           {
              index = i; hasValue = true;
           }
        }

        if (hasValue) value = Double.Parse(expr.Substring(0, index));


		  // The rest is taken as the unit text. With no number, index stays 0 and the whole text
		  // is treated as a unit.
		  if (index < expr.Length)
		  {
			  string unitExpr = expr.Substring(index);
			  unit = FamilyGroup.Unit(unitExpr);

		    hasUnit = true;
       }

        // False only for empty text, since any leftover text sets hasUnit.
        return hasValue || hasUnit;
     }


      
   }
}
