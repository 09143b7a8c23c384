/*
 * Maps a QSAR chemical set kind to the matching chemical list kind, so training and test sets can
 * be treated as chemical lists.
 */
using System;
using Toolbox.General.ChemicalList;
using Toolbox.General.ChemId;

namespace Toolbox.General.Qsars
{
   public static class QsarChemicalSetTypeExtensions
   {
      public static ChemListType GetListType(this QsarChemicalSetType qsarChemSetType)
      {
         switch (qsarChemSetType)
         {
            case QsarChemicalSetType.TrainingSet:
               {
                  return ChemListType.TrainingSet;
               }
            case QsarChemicalSetType.TestSet:
               {
                  return ChemListType.TestSet;
               }
            default:
               // Any other value, including an undefined cast, has no list counterpart.
               throw new ArgumentOutOfRangeException();
         }
      }
   }
}
