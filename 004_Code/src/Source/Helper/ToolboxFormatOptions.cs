/*
 * Formatting options built from one culture, which serves as both the formatting and the UI
 * culture.
 */
using System.Globalization;
using RENDALOR.UoM.Interfaces.SmoothConvert;

namespace Toolbox.General
{
   /// <summary>
   /// Formatting options of one culture: no rounding, no conversion to preferred units
   /// </summary>
   public class ToolboxFormatOptions : IToolboxFormatOptions
   {
      public ToolboxFormatOptions(CultureInfo culture)
      {
         CurrentCulture = culture;
         CurrentUiCulture = culture;
         SignificantDigits = -1;
         // ListSeparator comes from the culture's TextInfo, while RangeSeparator starts as a
         // hyphen; both can be set later.
         ListSeparator = culture.TextInfo.ListSeparator;
         RangeSeparator = "-";
      }

      public CultureInfo CurrentCulture { get; private set; }
      public CultureInfo CurrentUiCulture { get; private set; }
      public int SignificantDigits { get; set; }
      public string ListSeparator { get; set; }
      public string RangeSeparator { get; set; }
      /// <summary>
      /// The constructor does not set Conversion, so it stays null until assigned.
      /// </summary>
      public IUnitConversion Conversion { get; set; }
   }
}
