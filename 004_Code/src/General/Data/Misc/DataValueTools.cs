using System;
using System.Collections.Generic;
using Toolbox.Declarations.Data;
using RENDALOR.UoM.Interfaces;
using RENDALOR.UoM.Interfaces.SmoothConvert;
using Toolbox.General.Metadata;
using Toolbox.General.Data;
using Toolbox.General;

namespace Toolbox.General.Data
{
    /// <summary>
    /// Contains methods for formatting units, measured and predicted data values.
    /// </summary>
    public static class DataValueTools
    {
        #region CONSTANTS

        /// <summary>
        /// Caption of the column with data values - for CSV reports.
        /// </summary>
        public const string DataValueCaption = "Value";
        
        /// <summary>
        /// Caption of the column with original data value before unit conversion - for CSV reports.
        /// </summary>
        public const string OriginalDataValueCaption = "Original value";

        #endregion
        #region UNITS's FORMATTING

        /// <summary>
        /// Convert the units to the prefered one.
        /// </summary>
        /// <param name="fromUnit">The original unit (argument can be null).</param>
        /// <param name="preferedConv">Prefered conversion (argument can be null).</param>
        /// <returns>SmoothConvert.IUnitInfo or null</returns>
        /// <remarks>Returns same object if could not convert!</remarks>
        public static RENDALOR.UoM.Interfaces.IUnitInfo PrefferredUnitString(this RENDALOR.UoM.Interfaces.IUnitInfo fromUnit, ConversionCollection preferedConv)
        {
            // With no preferred conversions, or none that applies to fromUnit, the input object
            // itself is returned.
            if(preferedConv == null)
                return fromUnit;

            var destination = preferedConv.Destination(fromUnit);

            if (destination == null)
                return fromUnit;

            // An explicit destination unit takes precedence over the family rules below.
            if (destination.DestinationIsUnit)
                return destination.ToUnit;

            // For ratio families the base unit of the destination family is returned without any
            // conversion attempt.
            if(fromUnit.Family is IRatioFamily)
                return ((IUnitFamily)destination.QualitativeFamily).BaseUnit;
            
            IUnitInfo convertedUnit;
            // The conversion only tests whether the unit can reach the destination family.
            // convertedUnit is discarded and the family's base unit is returned instead.
            if (!fromUnit.ConvertTo(null, destination.QualitativeFamily, out convertedUnit))
                return fromUnit;

            return((IUnitFamily)destination.QualitativeFamily).BaseUnit;
        }


        /// <summary>
        /// Creates a information about a property of a unknown metadata type
        /// </summary>
        /// <param name="metaDataTitle">Title of the metadata</param>
        /// <returns>Result text</returns>
        public static string UnknownMetaData(string metaDataTitle)
        {
            return String.Format(Resource1.UnknownMetaData, metaDataTitle);
        }

        /// <summary>
        /// Formats unit to string.
        /// </summary>
        /// <param name="info">The unit information.</param>
        /// <returns>String representation of the unit (unit string for disscrete units, family name for continuous)</returns>
        public static string UnitToString(IUnitInfo info)
        {
            if (info == null)
                return "<no units>";

            // Custom families are tested before NoUnit, so the family name replaces the unit
            // string. A ratio family with operations is prefixed by its unit.
            if (info.Family is ICustomFamily)
            {
                if (info.Family is IRatioFamily && info.Operations != UnitOperation.None)
                {
                    //display ratio of perimeters to work with it
                    return info.Unit + " " + info.Family.Name;
                }
                return info.Family.Name;
            }

            if (info is NoUnit)
                return "<no units>";

            return info.Unit;
        }

        /// <summary>
        /// Gets the medadata text.
        /// </summary>
        /// <param name="metaData">The metadata.</param>
        /// <param name="fo">The converting options.</param>
        /// <param name="allFamiles">The support families.</param>
        /// <returns>Converted text</returns>
        public static string GetMedaDataText(IMetaData metaData, IToolboxFormatOptions fo, IFamilyGroup allFamiles)
        {
            if(metaData is IStringMetaData)
                return ((IStringMetaData)metaData).Value;

            // A null metaData also fails both type tests and yields this text.
            if(!(metaData is IDataMetaData))
                return "Unknown metadata type?";

            return FormatNumericMetaData((IDataMetaData)metaData, fo, allFamiles);
        }

        #endregion UNITS's FORMATTING
        
        #region DATA's FORMATTING

        /// <summary>
        /// Format qualitative unit.
        /// </summary>
        /// <param name="unit">The qualitative unit.</param>
        /// <param name="addFammily">if set to <c>true</c> add family name.</param>
        /// <returns>Formatted string.</returns>
        public static string FormatQualitativeUnit(IUnitInfo unit, bool addFammily)
        {
            return addFammily ? string.Format("{0} ({1})", unit.Unit, unit.Family.Name) : unit.Unit;
        }

        /// <summary>
        /// Gets the string representation of the interval defined by the min and max data points.
        /// </summary>
        /// <param name="min">The min data point.</param>
        /// <param name="max">The max data point.</param>
        /// <param name="notApplicableStr">String used for invalid or null data points.</param>
        /// <param name="formatOptions">The format options including converting and rounding setting.</param>
        /// <returns>
        /// String representation of the interval.
        /// </returns>
        public static string GetMinMaxString(IScalarData min, IScalarData max, string notApplicableStr, IToolboxFormatOptions formatOptions)
        {
            //both bounds
            if (min == null || !min.IsValid() || min.Value == null || max == null || !max.IsValid() || max.Value == null)
                return notApplicableStr;

            // Min and max are formatted without unit conversion, and the separator is padded with
            // spaces here, unlike in DataPointText.
            var minValue = FormatDouble(min.Value.Value, formatOptions);

            // The nullable values compare by value, so equal bounds print once: min 2 and max 2
            // give "2.00".
            if (min.Value == max.Value)
                return minValue;

            return minValue + @" " + formatOptions.RangeSeparator + @" " + FormatDouble(max.Value.Value, formatOptions);
        }

        /// <summary>
        /// Formats the qualitative or scalar data according to the options.
        /// </summary>
        /// <param name="scalarData">The scalar data that can be qualitative or quantitative.</param>
        /// <param name="fo">The formatting options.</param>
        /// <param name="smiles">The chemical structure (for chemical properties).</param>
        /// <param name="usedUnit">The final unit used for the formatting.</param>
        /// <param name="addFamilyName">Add name of the family (for qualitative units)</param>
        /// <param name="skipUnit">if set to <c>true</c> don't format the unit</param>
        /// <returns>
        /// The formatted string.
        /// </returns>
        /// <remarks>This method is used when passing scalar data points or data points transformed to the scalar data.
        /// If qualitative scalar (not IData) is being passed, the qualitative value data type is assumed.</remarks>
        public static string ScalarToText(this IScalarData scalarData, IToolboxFormatOptions fo, string smiles, out string usedUnit, bool addFamilyName = false, bool skipUnit = false)
        {
            // The out value must be set before the early returns; callers see "<no units>" for
            // invalid and qualitative data.
            usedUnit = "<no units>";
            if (scalarData == null || !scalarData.IsValid())
                return Resource1.Data_InvalidData + ": " + InvalidReason(scalarData);

            // Data points take the DataPointText path, which also prints min and max. skipUnit is
            // not passed on, so their unit is always written.
            var dataPoint = scalarData as IData;

            if (dataPoint != null)
                return DataPointText(dataPoint, fo, smiles, out usedUnit, addFamilyName: addFamilyName);
 
            // Plain scalars are always converted to the preferred unit.
            var convertData = GetFormattedData(scalarData, fo, smiles, true);

            if (convertData.Unit.Family is IQualitativeFamily)
                return FormatQualitativeUnit(convertData.Unit, addFamilyName);
  
            // A missing mean is printed as 0.
            var dataStr = convertData.Qualifier.ToText() + FormatDouble(convertData.MeanValue.GetValueOrDefault(0), fo);
            // usedUnit is reported even when skipUnit keeps the unit out of the text.
            usedUnit = convertData.Unit.Unit;
            if (!string.IsNullOrEmpty(convertData.Unit.Unit) && !skipUnit)
                dataStr += " " + usedUnit;
            return dataStr;
        }

        /// <summary>
        /// Gets the data printed as a string point including format and conversion.
        /// </summary>
        /// <param name="dataPoint">The data point.</param>
        /// <param name="fo">The formatting options.</param>
        /// <param name="smiles">The SMILES or null - chemical structure used by some conversions.</param>
        /// <param name="usedUnit">The unit used for the formatting - quantitative data.</param>
        /// <param name="convert2Preffered">if set to <c>true</c> use the preferred unit (default).</param>
        /// <param name="addFamilyName">Add name of the family (for qualitative units)</param>
        /// <param name="writeUnit">if set to <c>true</c> include the unit string (default).</param>
        /// <returns>
        /// The formatted string.
        /// </returns>
        public static string DataPointText(this IData dataPoint, IToolboxFormatOptions fo, string smiles, out string usedUnit, bool convert2Preffered = true, bool addFamilyName = false, bool writeUnit = true)
        {
            usedUnit = "<no units>";

            if (dataPoint == null || !dataPoint.IsValid())
                return Resource1.Data_InvalidData + ": " + InvalidReason(dataPoint);
                
            var convertData = GetFormattedData(dataPoint, fo, smiles, convert2Preffered);

            // Valid qualitative data prints only its label, and usedUnit stays "<no units>".
            if(convertData.IsValid && convertData.Unit.Family is IQualitativeFamily)
                return FormatQualitativeUnit(convertData.Unit, addFamilyName);

            // Without a mean, a single bound gives an open range such as "4.00-" or "-6.00", and
            // no values at all give "???".
            string dataStr;
            // With a mean, the range follows in brackets. Mean 5, min 4, max 6 and separator "-"
            // give "5.00 (4.00-6.00)", with qualifier text and unit added around these numbers.
            if (convertData.MeanValue != null)
            {
                //Simply mean value
                dataStr = convertData.Qualifier.ToText() + FormatDouble(convertData.MeanValue.Value, fo);
                //Add the min max if available
                if(convertData.MinValue != null && convertData.MaxValue != null)
                    //specific data: same values too
                    dataStr += @" (" + convertData.MinQualifier.ToText() + FormatDouble(convertData.MinValue.Value, fo) + fo.RangeSeparator + convertData.MaxQualifier.ToText() + FormatDouble(convertData.MaxValue.Value, fo) + @")";
            }
            else
            {
                //No mean value - pick Min/Max
                if (convertData.MinValue != null && convertData.MaxValue != null)
                    dataStr = convertData.MinQualifier.ToText() + FormatDouble(convertData.MinValue.Value, fo) + fo.RangeSeparator + convertData.MaxQualifier.ToText() + FormatDouble(convertData.MaxValue.Value, fo);
                else if (convertData.MinValue != null)
                    dataStr = convertData.MinQualifier.ToText() + FormatDouble(convertData.MinValue.Value, fo) + fo.RangeSeparator;
                else if (convertData.MaxValue != null)
                    dataStr = fo.RangeSeparator + convertData.MaxQualifier.ToText() + FormatDouble(convertData.MaxValue.Value, fo);
                else
                    dataStr = @"???";
            }

            usedUnit = convertData.Unit.Unit;
            if(writeUnit)
                dataStr += " " + usedUnit;

            return addFamilyName ? string.Format("{0} ({1})", dataStr, convertData.Unit.Family.Name) : dataStr;
        }

        /// <summary>
        /// Gets the formatted converter data.
        /// </summary>
        /// <param name="dataPoint">The data point.</param>
        /// <param name="fo">The formatting options.</param>
        /// <param name="smiles">The SMILES or null - chemical structure used by some conversions.</param>
        /// <param name="convert2Preffered">if set to <c>true</c> [convert2 preffered].</param>
        /// <returns>Converted data that could be further formatted</returns>
        public static ToolboxConverData GetFormattedData(this IData dataPoint, IToolboxFormatOptions fo, string smiles, bool convert2Preffered)
        {
            // When conversion is disabled or no conversion is configured, the data point is
            // wrapped unchanged.
            if(!convert2Preffered || fo.Conversion == null)
                return new ToolboxConverData(dataPoint);

            // Data that carries its own molecular weight, in a family that supports overriding it,
            // is converted with that weight instead of through SMILES.
            if (dataPoint is IDataWithMolWeight && dataPoint.Unit.Family is IConvertToGramScaleOverrideMolW)
            {
                var dataWithMolWeight = (IDataWithMolWeight)dataPoint;
                
                double? convertedMoles = null;
                IUnitInfo newUnit = null;
                if (dataWithMolWeight.MolWeight != null &&
                    fo.Conversion.GetPreferredUnit(dataWithMolWeight.Unit, out newUnit) &&
                    newUnit != null &&
                    ((IConvertToGramScaleOverrideMolW) dataWithMolWeight.Unit.Family).ConvertToWithOverrideMolWeight(dataWithMolWeight.Unit, dataWithMolWeight.Value, newUnit, out convertedMoles, (double) dataWithMolWeight.MolWeight))
                {
                    // Only the mean and its qualifier survive this path; min, max and their
                    // qualifiers are dropped.
                    return new ToolboxConverData
                    {
                        MeanValue = convertedMoles,
                        Qualifier = dataPoint.Qualifier,
                        Unit = newUnit
                    };
                }

                // Any failure on this path, including a missing molecular weight, falls back to
                // the unconverted point. The general conversion below is not tried.
                return new ToolboxConverData(dataPoint);
            }

            ConvertData cd;
            if (!fo.Conversion.Data(dataPoint.OwnValue, dataPoint.MinValue, dataPoint.MaxValue, dataPoint.Unit, smiles, out cd))
                return new ToolboxConverData(dataPoint);


            // Qualifiers are not part of the conversion result, so they are copied from the source
            // point.
            var converData = new ToolboxConverData(cd) { Qualifier = dataPoint.Qualifier, MinQualifier = dataPoint.MinQualifier, MaxQualifier = dataPoint.MaxQualifier };

            // This call receives the unit before conversion; the converted unit is already held in
            // converData.
            converData.CheckOrderOfValues(dataPoint.Unit);

            return converData;
        }

        /// <summary>
        /// Gets the formatted converter data.
        /// </summary>
        /// <param name="dataPoint">The data point.</param>
        /// <param name="fo">The formatting options.</param>
        /// <param name="smiles">The SMILES or null - chemical structure used by some conversions.</param>
        /// <param name="convert2Preffered">if set to <c>true</c> [convert2 preffered].</param>
        /// <returns>
        /// Converted data that could be further formatted
        /// </returns>
        public static ToolboxConverData GetFormattedData(this IScalarData dataPoint, IToolboxFormatOptions fo, string smiles, bool convert2Preffered)
        {
            double? newValue;
            IUnitInfo newUnits;
            // Short-circuiting keeps Scallar from running when conversion is off or absent. On
            // failure, value and unit pass through unchanged and carry no qualifiers.
            if (!convert2Preffered || fo.Conversion == null ||
                !fo.Conversion.Scallar(dataPoint.Value, dataPoint.Unit, out newValue, out newUnits, smiles))
                return new ToolboxConverData { MeanValue = dataPoint.Value, Unit = dataPoint.Unit };

            var converData = new ToolboxConverData {MeanValue = newValue, Unit = newUnits};

            converData.CheckOrderOfValues(dataPoint.Unit);

            return converData;
        }

        /// <summary>
        /// Formats the numeric metadata.
        /// </summary>
        /// <param name="dataMd">The data metadata.</param>
        /// <param name="fo">The format options.</param>
        /// <param name="familyGroup">The family group.</param>
        /// <returns>Formatted string</returns>
        public static string FormatNumericMetaData(this IDataMetaData dataMd, IToolboxFormatOptions fo, IFamilyGroup familyGroup)
        {
             // Time values go through TimeToText for readable units, and everything else is
             // formatted with an empty SMILES string. dataMd.Unit must be non-null.
             return dataMd.Unit.Family.Equals(familyGroup.Time) ? TimeToText(dataMd, fo) :
                 dataMd.DataPointText(fo, "", out var usedUnit);
        }

        /// <summary>
        /// Converts time (in hours or other units) to more readable text (minutes, hours, days etc.)
        /// </summary>
        /// <param name="dataPoint">The data point.</param>
        /// <param name="fo">The formatting options.</param>
        /// <returns>Formatted string.</returns>
        public static string TimeToText(this IData dataPoint, IToolboxFormatOptions fo)
        {
            if (dataPoint == null || !dataPoint.IsValid())
                return Resource1.Data_InvalidData + ": " + InvalidReason(dataPoint);
            
            // unit first receives the hour unit. If the family has none, the data point is
            // formatted as it stands.
            IUnitInfo unit;

            //convert to hours first if possible
            if (!dataPoint.Unit.Family.Unit("h", out unit))
                return dataPoint.DataPointText(fo, "", out var _);//could not find unit

            // This conversion only measures the magnitude in hours; the final text comes from a
            // second conversion of the original data point.
            var hoursData = dataPoint.ConvertTo(unit);
            // The unit choice below uses this value in hours. Below 1/60 h (one minute) it goes to
            // seconds, below 1 h to minutes, and 1 to 100 h stays in hours. Up to 8760 h (365 *
            // 24) it goes to days and beyond that to years. So 0.01 h becomes seconds, 0.5 h
            // minutes, 150 h days and 10000 h years. At least one of mean, min or max must be set,
            // since reading Value on an empty double? throws InvalidOperationException.
            var value = (hoursData.Value ?? hoursData.MinValue ?? hoursData.MaxValue).Value;

            //other conversions

            if (value < 1)
            {
                // The return values of these lookups are ignored; only the null check on unit
                // below guards them.
                if (value < 1.0 / 60)
                    dataPoint.Unit.Family.Unit("Seconds", out unit);
                else
                    dataPoint.Unit.Family.Unit("Minutes", out unit);
            }
            //up to 100 hours stay in hours, then convert to days
            else if (value <= 100)
            {
                //its OK in hours
            }
            else if (value <= (365 * 24))
                dataPoint.Unit.Family.Unit("Days", out unit);
            else
                dataPoint.Unit.Family.Unit("Years", out unit);

            // Values from 1 to 100 hours reach here with the hour unit from the first lookup, so
            // they are converted to hours again.
            if (unit == null)
                return dataPoint.DataPointText(fo, "", out var _);//could not find unit

            var convertedData = dataPoint.ConvertTo(unit);

            if (convertedData == null)
                return dataPoint.DataPointText(fo, "", out var _);//conversion failed?

            //format data point
            return convertedData.DataPointText(fo, "", out var _);
        }
        
        /// <summary>
        /// Converts the Double value to string.
        /// </summary>
        /// <param name="number">The number to be printed.</param>
        /// <param name="formatOptions">The formatting options.</param>
        /// <returns>
        /// Data string.
        /// </returns>
        public static string FormatDouble(double number, IToolboxFormatOptions formatOptions)
        {
            // Digits and culture both come from the format options.
            return FormatDouble(number, formatOptions.SignificantDigits, formatOptions.CurrentCulture);
        }

        /// <summary>
        /// Gets the reason of data being invalid (null data, no unit etc.)
        /// </summary>
        /// <param name="data">The data.</param>
        /// <returns>Reason or empty string</returns>
        public static string InvalidReason(IScalarData data)
        {
            if (data == null)
                return Resource1.Data_NoData;
            if (data.Unit == null)
                return Resource1.Data_NoUnit;
            // Qualitative data is checked before validity, so it never gets a reason text, whether
            // valid or not.
            if(data.Unit.Family is IQualitativeFamily)
                return string.Empty;
            if (!data.IsValid())
                return Resource1.Data_NoValue;
            return string.Empty;
        }

        #endregion DATA's FORMATTING
        #region STATIC METHODS

        /// <summary>
        /// Converts the Double value to string and replace null value with the noValue string.
        /// </summary>
        /// <param name="number">The number.</param>
        /// <param name="nullReplacement">The string to use instead of null value.</param>
        /// <param name="significantDigits">The number of the significant digits - if  <c>-1</c> also rounding is skipped.</param>
        /// <param name="formatProvider">The culture format provider.</param>
        /// <returns>
        /// Data string.
        /// </returns>
        public static string FormatDouble(double? number, string nullReplacement, int significantDigits = -1, IFormatProvider formatProvider = null)
        {
            // A null number returns the replacement before any formatting.
            if (number == null)
                return nullReplacement;
            return FormatDouble(number.Value, significantDigits, formatProvider);
        }

        /// <summary>
        /// Converts the Double value to string.
        /// </summary>
        /// <param name="number">The number to be printed.</param>
        /// <param name="significantDigits">The number of the significant digits - if <c>-1</c> also rounding is skipped.</param>
        /// <param name="formatProvider">The culture format provider.</param>
        /// <returns>Data string.</returns>
        public static string FormatDouble(double number, int significantDigits = -1, IFormatProvider formatProvider = null)
        {
            // Any significantDigits above zero uses the "G" format. Zero or any negative value
            // picks a format by magnitude, and a negative number gets the same format as its
            // absolute value.
            string format;

            //explicit number of the significant digits
            if (significantDigits > 0)
            {
                format = @"G" + significantDigits;
            }
            else
            {
                // Worked values with the automatic formats: 1e-31 gives "0.00", 0.005 gives
                // "5E-3", 0.05 gives "0.0500", 0.5 gives "0.500", 5 gives "5.00", 50 gives "50.0",
                // 500 gives "500" and 12345 gives "1.23E4".
                var abs = Math.Abs(number);

                //smaller than 1
                if (abs < 1)
                {
                    if (abs < 1e-30)
                    {//real zero
                        format = @"F2";
                    }
                    else if (abs < 0.01)
                    {//numbers very closed to 0
                        format = @"0.##E0";
                    }
                    else
                        format = abs < 0.1 ? @"F4" : @"F3";
                }
                //bigger than 1
                else
                {
                    //1 - 10
                    if (abs < 10)
                    {
                        format = @"F2";
                    }
                    //10 - 100
                    else if (abs < 100)
                    {
                        format = @"F1";
                    }
                    //100 - 1000
                    else if (abs < 1000)
                    {
                        format = @"F0";
                    }
                    else
                        format = @"0.##E0";
                }
            }

            // Without a provider, ToString uses the current thread culture, so the decimal
            // separator follows the machine settings.
            return formatProvider != null ? number.ToString(format, formatProvider) : number.ToString(format);
        }
        
        /// <summary>
        /// Gets the Defaule aggregation type for Y Data based on total UoM data value type
        /// </summary>
        /// <param name="dataType">Total UoM data type</param>
        /// <returns>DataAggregationType enum value</returns>
        public static DataAggregationType DefaultAggregationTypeForYData(this DataValueType dataType)
        {
            // Interpretation results get no aggregation by default, and every other value type
            // gets the arithmetic mean. The X descriptor default uses the same rule.
            switch(dataType)
            {
                case DataValueType.InterpretationResultsOrdinal:
                case DataValueType.InterpretationResults:
                    return DataAggregationType.None;
            }
            return DataAggregationType.ArithmeticMean;
        }

        /// <summary>
        /// Gets the Defaule aggregation type for X Data based on total UoM data value type
        /// </summary>
        /// <param name="dataType">Total UoM data type</param>
        /// <returns>DataAggregationType enum value</returns>
        public static DataAggregationType DefaultAggregationTypeForXDescriptor(this DataValueType dataType)
        {
            switch (dataType)
            {
                case DataValueType.InterpretationResultsOrdinal:
                case DataValueType.InterpretationResults:
                    return DataAggregationType.None;
            }
            return DataAggregationType.ArithmeticMean;
        }

        /// <summary>
        /// Gets the Defaule aggregation type for Read-Across algorithm based on total UoM data value type
        /// </summary>
        /// <param name="dataType">Total UoM data type</param>
        /// <returns>DataAggregationType enum value</returns>
        public static DataAggregationType DefaultAggregationTypeForReadAcross(this DataValueType dataType)
        {
            // Unlike the X and Y defaults, interpretation results are aggregated here: plain ones
            // by Mode and ordinal ones by HighestMode.
            switch (dataType)
            {
                case DataValueType.InterpretationResults:
                    return DataAggregationType.Mode;
                case DataValueType.InterpretationResultsOrdinal:
                    return DataAggregationType.HighestMode;
                default:
                    return DataAggregationType.ArithmeticMean;
            }
        }

        /// <summary>
        /// Gets the Defaule aggregation type for Independent MOA algorithm based on total UoM data value type
        /// </summary>
        /// <param name="dataType">Total UoM data type</param>
        /// <returns>DataAggregationType enum value</returns>
        public static DataAggregationType DefaultAggregationTypeForIndependentMOA(this DataValueType dataType)
        {
            // Same mapping as the read-across default.
            switch (dataType)
            {
                case DataValueType.InterpretationResults:
                    return DataAggregationType.Mode;
                case DataValueType.InterpretationResultsOrdinal:
                    return DataAggregationType.HighestMode;
                default:
                    return DataAggregationType.ArithmeticMean;
            }
        }

        /// <summary>
        /// Gets the data aggregation name.
        /// </summary>
        /// <param name="aggregationType">Type of the aggregation.</param>
        /// <returns>Aggregation name</returns>
        public static string GetDataAggregationName(this DataAggregationType aggregationType)
        {
            switch (aggregationType)
            {
                case DataAggregationType.None:
                    return ResourceDataAggregation.AggregationTypeCaption_All;
                case DataAggregationType.ArithmeticMean:
                    return ResourceDataAggregation.AggregationTypeCaption_ArithmeticMean;
                case DataAggregationType.Minimal:
                    return ResourceDataAggregation.AggregationTypeCaption_Minimal;
                case DataAggregationType.Maximal:
                    return ResourceDataAggregation.AggregationTypeCaption_Maximal;
                case DataAggregationType.GeometricMean:
                    return ResourceDataAggregation.AggregationTypeCaption_GeometricMean;
                case DataAggregationType.Median:
                    return ResourceDataAggregation.AggregationTypeCaption_Median;
                case DataAggregationType.LowerMedian:
                    return ResourceDataAggregation.AggregationTypeCaption_LowerMedian;
                case DataAggregationType.HigherMedian:
                    return ResourceDataAggregation.AggregationTypeCaption_HigherMedian;
                case DataAggregationType.Mode:
                    return ResourceDataAggregation.AggregationTypeCaption_Mode;
                case DataAggregationType.LowestMode:
                    return ResourceDataAggregation.AggregationTypeCaption_LowestMode;
                case DataAggregationType.HighestMode:
                    return ResourceDataAggregation.AggregationTypeCaption_HighestMode;
                default:
                    // Unlisted members fall back to their enum name, which FromDataAggregationName
                    // parses back.
                    return aggregationType.ToString();
            }
        }

        /// <summary>
        /// Gets the data aggregation type based on it's name.
        /// </summary>
        /// <param name="aggregationName">Name of the aggregation.</param>
        /// <returns>Aggregation name</returns>
        public static DataAggregationType FromDataAggregationName(this string aggregationName)
        {
            // Captions match ignoring case under the invariant culture. A null name throws
            // NullReferenceException here.
            if (aggregationName.Equals(ResourceDataAggregation.AggregationTypeCaption_All, StringComparison.InvariantCultureIgnoreCase))
                return DataAggregationType.None;
            if (aggregationName.Equals(ResourceDataAggregation.AggregationTypeCaption_ArithmeticMean, StringComparison.InvariantCultureIgnoreCase))
                return DataAggregationType.ArithmeticMean;
            if (aggregationName.Equals(ResourceDataAggregation.AggregationTypeCaption_Minimal, StringComparison.InvariantCultureIgnoreCase))
                return DataAggregationType.Minimal;
            if (aggregationName.Equals(ResourceDataAggregation.AggregationTypeCaption_Maximal, StringComparison.InvariantCultureIgnoreCase))
                return DataAggregationType.Maximal;
            if (aggregationName.Equals(ResourceDataAggregation.AggregationTypeCaption_GeometricMean, StringComparison.InvariantCultureIgnoreCase))
                return DataAggregationType.GeometricMean;
            if (aggregationName.Equals(ResourceDataAggregation.AggregationTypeCaption_Median, StringComparison.InvariantCultureIgnoreCase))
                return DataAggregationType.Median;
            if (aggregationName.Equals(ResourceDataAggregation.AggregationTypeCaption_LowerMedian, StringComparison.InvariantCultureIgnoreCase))
                return DataAggregationType.LowerMedian;
            if (aggregationName.Equals(ResourceDataAggregation.AggregationTypeCaption_HigherMedian, StringComparison.InvariantCultureIgnoreCase))
                return DataAggregationType.HigherMedian;
            if (aggregationName.Equals(ResourceDataAggregation.AggregationTypeCaption_Mode, StringComparison.InvariantCultureIgnoreCase))
                return DataAggregationType.Mode;
            if (aggregationName.Equals(ResourceDataAggregation.AggregationTypeCaption_LowestMode, StringComparison.InvariantCultureIgnoreCase))
                return DataAggregationType.LowestMode;
            if (aggregationName.Equals(ResourceDataAggregation.AggregationTypeCaption_HighestMode, StringComparison.InvariantCultureIgnoreCase))
                return DataAggregationType.HighestMode;

            // Enum.Parse is case-sensitive, also accepts numeric strings, and throws
            // ArgumentException for an unknown name.
            return (DataAggregationType)Enum.Parse(typeof(DataAggregationType), aggregationName);
        }

        /// <summary>
        /// Format chemical data.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="unit">The units.</param>
        /// <param name="smiles">The smiles.</param>
        /// <param name="conversion">The conversion.</param>
        /// <returns>Formatted string.</returns>
        public static string FormatChemicalData(double? value, IUnitInfo unit, string smiles, IUnitConversion conversion)
        {
            string dataStr;
            var unitStr = "";
            double? newValue;
            IUnitInfo newUnit;

            // For interpretation results the value is ignored. Only the unit label is shown,
            // converted when a preferred family exists.
            if (unit.ValueType == DataValueType.InterpretationResults || unit.ValueType == DataValueType.InterpretationResultsOrdinal)
            {
                IQualitativeFamily family;
                if (conversion.GetPreferredFamily(unit, out family) &&
                    conversion.Scallar(null, unit, out newValue, out newUnit, smiles))
                    dataStr = newUnit.Unit;
                else
                    dataStr = unit.Unit;
            }
            else
            {
                // Falls back to the original value and unit when no preferred unit exists,
                // conversion fails, or conversion yields a null value. Scallar overwrites the
                // newUnit set by GetPreferredUnit.
                if (!(conversion.GetPreferredUnit(unit, out newUnit) && conversion.Scallar(value, unit, out newValue, out newUnit, smiles)) || newValue == null)
                {
                    newValue = value;
                    newUnit = unit;
                }
                //if qualitative value - present it in text not in number
                if(newUnit.ValueType == DataValueType.InterpretationResultsOrdinal || newUnit.ValueType == DataValueType.InterpretationResults)
                {
                    // Conversion can map a numeric unit to an interpretation unit, which is then
                    // shown by its label.
                    dataStr = newUnit.Unit;
                }
                else
                {
                    // A null value prints as "-".
                    dataStr = FormatDouble(newValue, @"-");
                    unitStr = newUnit != null ? @" " + newUnit.Unit : "";
                }
            }
            return dataStr + unitStr;
        }

        #endregion
    }
}
