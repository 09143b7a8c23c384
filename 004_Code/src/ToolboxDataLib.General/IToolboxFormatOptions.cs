/*
 * Formatting settings read by callers: the current culture and UI culture, a settable number of
 * significant digits, list and range separators, and a settable unit conversion.
 */
using RENDALOR.UoM.Interfaces;
using RENDALOR.UoM.Interfaces.SmoothConvert;
using System.Globalization;

namespace Toolbox.General
{
	public interface IToolboxFormatOptions
	{
		CultureInfo CurrentCulture { get; }
		CultureInfo CurrentUiCulture { get; }
		int SignificantDigits { get; set; }
		string ListSeparator { get; set; }
		string RangeSeparator { get; set; }
		IUnitConversion Conversion { get; set; }

	}
}
