/*
 * Builds the user-facing texts that report what an export left out because of restrictions.
 */
using System;

namespace Toolbox.General.Restrictions
{
   public static class RestrictionsMessages
   {
      public static string CommonRestrictionsMessage()
      {
         return  string.Format("Due to restrictions some chemicals or data are not available in report content or in supplementary files");
      }

      
      public static string DataMatrixExportMessage(int? dataCount, int chemCount, int restrictedChemCount, int restrictedChemLimit)
      {
         // When dataCount is null, only chemicals are counted. The second line holds the quota
         // note only when restrictedChemCount is above 0; otherwise it is empty after the newline.
         // For example, (null, 3, 2, 5) gives "3 chemical(s) were marked private and not
         // exported." followed by "2 restricted chemicals without data were exported (quota of
         // 5)".
         return dataCount == null ? 
            string.Format( "{0} chemical(s) were marked private and not exported." + Environment.NewLine + "{1}", chemCount,restrictedChemCount>0?string.Format("{0} restricted chemicals without data were exported (quota of {1})", restrictedChemCount, restrictedChemLimit):"") : 
            string.Format("{0} data point(s) and {1} chemical(s) were marked private and not exported." + Environment.NewLine + "{2}", dataCount, chemCount, restrictedChemCount > 0 ? string.Format("{0} restricted chemicals without data were exported (quota of {1})", restrictedChemCount, restrictedChemLimit) : "");
      }

      public static string ListExportMessage(int allChemical, int restrictedChemicals)
      {
         // Zero restricted chemicals gives an empty text rather than a message.
         if (restrictedChemicals == 0) return string.Empty;
         return string.Format("{0} chemical(s) out of {1} were marked private and not exported.", restrictedChemicals, allChemical);
      }

   }
}
