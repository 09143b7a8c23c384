/*
 * Static helpers for unit-bearing data values. They classify units as continuous or categorical,
 * convert values between units, test equality, order and range containment, and aggregate lists of
 * values into one result. Categorical units become integers by their position in the family's
 * reversed unit list, so they can pass through the numeric code and be mapped back to a unit.
 * Aggregation runs from AggregateData into AggregateContinuousData or AggregateCategoricalData. A
 * Decide…Processing method then picks a DataProcess outcome, which leads to a pass-through, a
 * conversion, or AggregateValues. Comparisons first convert the second operand into the first
 * operand's unit with an empty structure string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics.Contracts;

using RENDALOR.UoM.Interfaces;
using Toolbox.Declarations.Data;
using RENDALOR.Math.Base;
using RENDALOR.Math.Statistics;
using Toolbox.General.UoM;

using UoMP = RENDALOR.UoM.Interfaces;

namespace Toolbox.General.Data
{
    public static class ToolboxGeneralDataTools
    {
        /// <summary>
        /// Besides DataValueType.Continuous, the enum's default value is also treated as
        /// continuous, so a value type that was never set takes the continuous path.
        /// </summary>
        public static bool IsContinuousData(this DataValueType dataType)
        {
            return dataType == DataValueType.Continuous || dataType == default(DataValueType);
        }


        /// <summary>
        /// Non-extension overload that classifies a unit by its ValueType through the enum overload
        /// above.
        /// </summary>
        public static bool IsContinuousData(IUnitInfo unit)
        {
            return IsContinuousData(unit.ValueType);
        }


        /// <summary>
        /// A unit is categorical when its family implements IQualitativeFamily. A null unit gives
        /// false rather than throwing.
        /// </summary>
        public static bool IsCategoricalData(this IUnitInfo unit)
        {
            return unit != null && unit.Family as IQualitativeFamily != null;
        }


        /// <summary>
        /// Indicates if values of a storage unit are unambiguously convertible in a ome unit
        /// </summary>
        /// <param name="fromUnit"></param>
        /// <param name="toUnit"></param>
        /// <param name="structure"></param>
        /// <returns></returns>
        public static bool IsUnitConversionConsistent(IUnitInfo fromUnit, IUnitInfo toUnit, string structure)
        {
            // Two nearby inputs are converted with the same structure, so the result shows whether
            // the conversion keeps order.
            double? cal1 = fromUnit.ConvertTo(1, toUnit, structure);
            double? cal2 = fromUnit.ConvertTo(1.01, toUnit, structure);

            // True only when the mapping increases from 1 to 1.01. If either conversion returns
            // null, the lifted comparison yields false, so an unconvertible pair counts as
            // inconsistent.
            return (cal1 < cal2);
        }

        /// <summary>
        /// Gets the minimum and maximum value in a range of IScalarData.
        /// </summary>
        /// <param name="scalarData"></param>
        /// <param name="min"></param>
        /// <param name="max"></param>
        /// <returns></returns>
        public static bool GetConsistentScalarMinMax(IEnumerable<IScalarData> scalarData, out IScalarData min, out IScalarData max)
        {
            // Both outs stay null and the method returns false when no item is usable, including
            // when the sequence is empty.
            min = null;
            max = null;
            foreach (IScalarData item in scalarData)
            {
                // Null items, invalid items and items without a value are skipped, so they never
                // take part in the unit check.
                if (item == null || !item.IsValid() || item.Value == null)
                    continue;

                // The first usable item seeds both bounds and fixes the unit every later item must
                // share.
                if (min == null)
                {
                    min = item;
                    max = item;
                }
                else if (!object.Equals(min.Unit, item.Unit))
                    throw new InvalidOperationException("Inconistent units comparison: " + min.Unit + " and " + item.Unit);

                // On the seeding item both comparisons are false. Later items replace a bound only
                // when strictly smaller or larger, so among ties the earliest item is kept.
                if (min.Value.Value > item.Value.Value)
                    min = item;
                if (max.Value.Value < item.Value.Value)
                    max = item;
            }
            return min != null;
        }


		/// <summary>
        /// Converts IScalarData into numeric type value for temporal data usages.
		/// </summary>
		/// <param name="data"></param>
		/// <param name="toUnit"></param>
		/// <param name="structure"></param>
		/// <returns></returns>
		public static double? ConvertContinuousDataToValue(IScalarData data, IUnitInfo toUnit, string structure)
        {
            // A null input or target unit gives null and is not an error.
            if (data == null || toUnit == null)
                return null;

            IScalarData convertedData;
            // to ensure conversion is actually necessary
            if (data.Unit.Unit == "" && toUnit.Unit == "" ||
                data.Unit.Family.Name == toUnit.Family.Name && data.Unit.Unit == toUnit.Unit)
                convertedData = data;
            else
            {
                // Any exception from the conversion is swallowed and reported as null, so callers
                // cannot tell a failed conversion from a missing value.
                try { convertedData = data.ConvertTo(toUnit, structure); }
                catch (Exception e)
                {
                    return null;
                }
            }

            if (convertedData == null)
                return null;

            // A categorical result is replaced by its category index from GetCategoricalUnitIndex.
            // For a categorical unit, the category itself is the value, not data.Value.
            if (IsCategoricalData(convertedData.Unit))
            {
                int? unitValue = GetCategoricalUnitIndex(convertedData.Unit);
                return unitValue != null ? (double?)unitValue : null;
            }
            return convertedData.Value;
        }

        /// <summary>
        /// Converts one IScalarData to another IScalarData.
        /// </summary>
        /// <param name="data"></param>
        /// <param name="toUnit"></param>
        /// <param name="structure"></param>
        /// <returns></returns>
        public static IScalarData ConvertContinuousDataToNewScalarData(IScalarData data, IUnitInfo toUnit, string structure)
        {
            // Wraps the plain value in a new ScalarData in the target unit. Any null from the
            // conversion step gives null here too.
            double? value = ConvertContinuousDataToValue(data, toUnit, structure);
            if (value != null)
                return new ScalarData(value, toUnit);
            return null;
        }


        /// <summary>
        /// For the cases when you need to treat a categorical unit as a continuous.
        /// </summary>
        /// <param name="unit"></param>
        /// <returns></returns>
        public static int? GetCategoricalUnitIndex(IUnitInfo unit)
        {
            // Indexes count from the end of the family's Units sequence. With units [A, B, C] the
            // reversed list is [C, B, A], so B maps to 1 and A to 2. A unit name missing from the
            // list gives -1 from FindIndex. A family with no units throws, and a null unit returns
            // null.
            if (unit != null)
            {
                List<string> unitsInReverseOrder = (unit.Family as IQualitativeFamily).Units.Reverse().Select(x => x.Unit).ToList();
                if (unitsInReverseOrder.Count == 0)
                    throw new Exception("DataTools.cs : Cannot assign a category value if no labels are present.");
                return unitsInReverseOrder.ToList().FindIndex(l => l == unit.Unit);
            }
            return null;
        }


        /// <summary>
        /// Converts one IScalarData, into a unit in a categorical unit family. Result is the index of the target unit.
        /// </summary>
        /// <param name="data"></param>
        /// <param name="toFamily"></param>
        /// <param name="structure"></param>
        /// <returns></returns>
        public static int? ConvertCategoricalDataToUnit(IScalarData data, IQualitativeFamily toFamily, string structure)
        {
            if (data == null)
                return null;

            IUnitInfo convertedUnit;
            bool conversionSucessful;
            // Data already in the target family keeps its unit and is not converted. Families are
            // matched by name only.
            if (data.Unit.Family.Name == toFamily.Name)
            {
                convertedUnit = data.Unit;
                conversionSucessful = true;
            }
            else
                conversionSucessful = data.Unit.ConvertTo(data.Value, toFamily, out convertedUnit, structure);

            // The chosen unit is turned into its index in the reversed unit list.
            if (conversionSucessful && convertedUnit != null)
                return GetCategoricalUnitIndex(convertedUnit);
            return null;
        }


        /// <summary>
        /// Each item goes through the single-item ConvertData. Items that fail to convert or have
        /// no value are dropped, so the returned list can be shorter than the input and loses
        /// positional alignment.
        /// </summary>
        public static List<double> ConvertData(IEnumerable<IScalarData> data, IUnitInfo toUnit, string structure)
        {
            List<double> toReturn = new List<double>();
            foreach (IScalarData item in data)
            {
                IScalarData convData = ConvertData(item, toUnit, structure);
                if (convData != null && convData.Value != null)
                    toReturn.Add(convData.Value.Value);
            }
            return toReturn;
        }


        /// <summary>
        /// The target unit decides the path. A categorical target gives a ScalarData whose value is
        /// the category index, and any other target gives a continuous conversion.
        /// </summary>
        public static IScalarData ConvertData(IScalarData data, IUnitInfo toUnit, string structure)
        {
            if (IsCategoricalData(toUnit))
                return ConvertCategoricalDataToNewScalarData(data, toUnit.Family as IQualitativeFamily, structure);
            else
                return ConvertContinuousDataToNewScalarData(data, toUnit, structure);
        }


        /// <summary>
        /// Converts one IScalarData, into a unit in a categorical unit family.
        /// Cannot use Data.ConvertTo, because the behaviour is intentionally different from the ConvertTo.
        /// </summary>
        /// <param name="data"></param>
        /// <param name="toFamily"></param>
        /// <param name="structure"></param>
        /// <returns></returns>
        public static IScalarData ConvertCategoricalDataToNewScalarData(IScalarData data, IQualitativeFamily toFamily, string structure)
        {
            // The index uses the reversed unit order, and is read back from the same reversed list
            // below.
            int? unitIndex = ConvertCategoricalDataToUnit(data, toFamily, structure);

            if (!unitIndex.HasValue)
                return null;

            // The index is applied to the reversed unit list, which inverts
            // GetCategoricalUnitIndex. The new ScalarData stores that index as its value,
            // alongside the matching unit.
            IUnitInfo convertedUnit = toFamily.Units.Reverse().ToList()[unitIndex.Value];

            return new ScalarData(unitIndex, convertedUnit);
        }


        /// <summary>
        /// Gets unit with set unitValue from IQualitativeFamily range.
        /// </summary>
        /// <param name="unitValue"></param>
        /// <param name="unitFamily"></param>
        /// <param name="unitsReverseOrder"></param>
        /// <returns></returns>
        public static IUnitInfo GetCategoricalUnitByIndex(int unitValue, IQualitativeFamily unitFamily, bool unitsReverseOrder)
        {
            // With unitsReverseOrder true this matches the indexing of GetCategoricalUnitIndex.
            // With false, index 0 is the family's first unit. An index outside the list throws
            // ArgumentOutOfRangeException from the List indexer.
            List<IUnitInfo> unitInfosInOrder = new List<IUnitInfo>();
            if (unitsReverseOrder)
                unitInfosInOrder.AddRange(unitFamily.Units.Reverse());
            else
                unitInfosInOrder.AddRange(unitFamily.Units);

            return unitInfosInOrder[unitValue];
        }



        public static bool CompareQualifedNumber(DataQualifier qualiferA, double? valueA, DataQualifier qualifierB, double? valueB)
        {
            // Two missing values are equal. A missing value never equals a present one, whatever
            // the qualifiers.
            if (valueA == null)
                return (valueB == null);
            else if (valueB == null)
                return false;

            // Qualifiers must match before the numbers are looked at.
            if (!qualiferA.EqualQualifiers(qualifierB))
                return false;

            // The tolerance is relative to valueA only. With valueA = 100 the tolerance is 0.001,
            // so 100.0005 matches and 100.002 does not. When valueA is 0 the tolerance is 0 and
            // only an exact 0 matches. Swapping the arguments can change the outcome.
            double epsilon = Math.Abs(valueA.Value * 1e-5);
            return Math.Abs(valueA.Value - valueB.Value) <= epsilon;
        }


        public static bool EqualScalar(this IScalarData dataA, IScalarData dataB)
        {
            // dataB is brought into dataA's unit with an empty structure string. A null conversion
            // means the two are not comparable, so the method returns false.
            IScalarData convB = dataB.ConvertTo(dataA.Unit, "");
            if (convB == null)
                return false;

            if (!CompareQualifedNumber(dataA.Qualifier, dataA.Value, convB.Qualifier, convB.Value))
                return false;

            return true;
        }


        /// <summary>
        /// Equal means both are valid, dataB converts into dataA's unit, and the value, minimum and
        /// maximum each match under CompareQualifedNumber.
        /// </summary>
        public static bool EqualData(this IData dataA, IData dataB)
        {
            if (!dataA.IsValid() || !dataB.IsValid())
                return false;

            IData convB = dataB.ConvertTo(dataA.Unit, "");

            if (convB == null || !convB.IsValid())
                return false;

            if (!CompareQualifedNumber(dataA.Qualifier, dataA.Value, convB.Qualifier, convB.Value))
                return false;
            if (!CompareQualifedNumber(dataA.MinQualifier, dataA.MinValue, convB.MinQualifier, convB.MinValue))
                return false;
            if (!CompareQualifedNumber(dataA.MaxQualifier, dataA.MaxValue, convB.MaxQualifier, convB.MaxValue))
                return false;

            return true;
        }


        /// <summary>
        /// returns minimal value of any
        /// </summary>
        /// <param name="data"></param>
        /// <param name="minValue"></param>
        /// <returns></returns>
        public static bool GetMinValue(this IData data, out double minValue)
        {
            // Fallback order is MinValue, then OwnValue, then MaxValue. A one-sided value
            // therefore still yields a lower bound. When none is set, the out is NaN and the
            // result is false.
            if (data.MinValue != null)
            {
                minValue = data.MinValue.Value;
                return true;
            }
            else if (data.OwnValue != null)
            {
                minValue = data.OwnValue.Value;
                return true;
            }
            else if (data.MaxValue != null)
            {
                minValue = data.MaxValue.Value;
                return true;
            }

            minValue = Double.NaN;
            return false;
        }


        /// <summary>
        /// returns maximal value of any
        /// </summary>
        /// <param name="data"></param>
        /// <param name="maxValue"></param>
        /// <returns></returns>
        public static bool GetMaxValue(this IData data, out double maxValue)
        {
            // Mirror of GetMinValue with the order MaxValue, then OwnValue, then MinValue.
            if (data.MaxValue != null)
            {
                maxValue = data.MaxValue.Value;
                return true;
            }
            else if (data.OwnValue != null)
            {
                maxValue = data.OwnValue.Value;
                return true;
            }
            else if (data.MinValue != null)
            {
                maxValue = data.MinValue.Value;
                return true;
            }

            maxValue = Double.NaN;
            return false;
        }


        public static int CompareData(this IData dataA, IData dataB)
        {
            // Invalid data sorts before valid data, and two invalid items compare as equal.
            if (!dataA.IsValid())
            {
                if (dataB.IsValid())
                    return -1;
                return 0;
            }

            if (!dataB.IsValid())
                return 1;

            IData convB = dataB.ConvertTo(dataA.Unit, "");

            if (convB == null || !convB.IsValid())
                return String.Compare(dataA.Unit.Family.Name, dataB.Unit.Family.Name, StringComparison.InvariantCultureIgnoreCase);

            double? a = dataA.Value;
            double? b = convB.Value;

            // A missing value sorts after a present one. For example, a null a against b = 3
            // returns 1, and two nulls return 0.
            if (a == null)
            {
                if (b == null)
                    return 0;
                return 1;
            }
            if (b == null)
                return -1;
            return a.Value.CompareTo(b.Value);
        }



        public static bool DataHasValue(IScalarData data)
        {
            // A missing unit means no value at all.
            if (data.Unit == null)
                return false;
            IQualitativeFamily family = data.Unit.Family as IQualitativeFamily;
            // For a qualitative family the unit itself carries the category, so having a unit is
            // enough and the result is true. Other units need a non-null Value.
            if (family != null)
                return data.Unit != null;
            else
                return data.Value != null;
        }


        /// <summary>
        /// Checks if the range contains the other range. Does not support multi value data.
        /// </summary>
        /// <param name="dataA"></param>
        /// <param name="dataB"></param>
        /// <returns></returns>
        public static bool RangeContains(this IData dataA, IData dataB)
        {
            if (!dataA.IsValid() || !dataB.IsValid())
                return false;

            // dataB is converted into dataA's unit. A failed conversion means containment cannot
            // be judged, so the method returns false.
            IData convB = dataB.ConvertTo(dataA.Unit, "");

            if (convB == null)
                return false;

            double minValueA;
            double maxValueA;
            // A dataA without any bounds is a point, so containment reduces to EqualData.
            // Otherwise both bounds come from the fallbacks in GetMinValue and GetMaxValue. For
            // example, MinValue 5 with OwnValue 8 and no MaxValue gives the range [5, 8].
            if (dataA.MinValue == null && dataA.MaxValue == null)
                return EqualData(dataA, convB);
            else
                if (!dataA.GetMinValue(out minValueA) || !dataA.GetMaxValue(out maxValueA))
                return false;

            // These comparisons use nullable lifting, so a missing value, minimum or maximum on
            // convB never fails a check. Example: range [1, 10] against value 4 with max 12 fails
            // at the maximum check.
            if (convB.Value < minValueA || convB.Value > maxValueA)
                return false;

            if (convB.MinValue < minValueA)
                return false;
            if (convB.MaxValue > maxValueA)
                return false;

            return true;
        }


        /// <summary>
        /// Indicates, if aggregation type can be performed on this data type.
        /// </summary>
        /// <param name="unit"></param>
        /// <param name="aggregationType"></param>
        /// <returns></returns>
        public static bool CanAggregateData(IUnitInfo unit, DataAggregationType aggregationType)
        {
            // The unit's value type is first normalised by UnitInfoTools.ConvertToKnownValueType,
            // then checked by the enum overload.
            return CanAggregateData(UnitInfoTools.ConvertToKnownValueType(unit.ValueType), aggregationType);
        }


        /// <summary>
        /// Indicates, if aggregation type can be performed on this data type.
        /// </summary>
        /// <param name="dataType"></param>
        /// <param name="aggregationType"></param>
        /// <returns></returns>
        public static bool CanAggregateData(DataValueType dataType, DataAggregationType aggregationType)
        {
            // Continuous data allows min, max, both means, the median variants and the mode
            // variants. Integer data allows the same set minus the two means. Category data allows
            // only None and Mode. Any other value type, or any aggregation type not listed for the
            // value type, returns false.
            switch (dataType)
            {
                case DataValueType.Continuous:
                    switch (aggregationType)
                    {
                        case DataAggregationType.Minimal:
                        case DataAggregationType.Maximal:
                        case DataAggregationType.ArithmeticMean:
                        case DataAggregationType.GeometricMean:
                        case DataAggregationType.Median:
                        case DataAggregationType.LowerMedian:
                        case DataAggregationType.HigherMedian:
                        case DataAggregationType.Mode:
                        case DataAggregationType.LowestMode:
                        case DataAggregationType.HighestMode:
                        case DataAggregationType.None:
                            return true;
                        default:
                            return false;
                    }
                case DataValueType.Integer:
                    switch (aggregationType)
                    {
                        case DataAggregationType.Minimal:
                        case DataAggregationType.Maximal:
                        case DataAggregationType.Median:
                        case DataAggregationType.LowerMedian:
                        case DataAggregationType.HigherMedian:
                        case DataAggregationType.Mode:
                        case DataAggregationType.LowestMode:
                        case DataAggregationType.HighestMode:
                        case DataAggregationType.None:
                            return true;
                        default:
                            return false;
                    }
                case DataValueType.Category:
                    switch (aggregationType)
                    {
                        case DataAggregationType.None:
                        case DataAggregationType.Mode:
                            return true;
                        default:
                            return false;
                    }
            }
            return false;
        }


        /// <summary>
        /// Thrown by the Decide…Processing methods when several values arrive but the aggregation
        /// type is None. The class is nested with default private access, so outside code can only
        /// catch it as Exception.
        /// </summary>
        [Serializable]
        class DataToolsAggregationException : Exception
        {
            public DataToolsAggregationException(string message) : base(message) { }
        }


        /// <summary>
        /// Outcome chosen by the Decide…Processing methods. Null makes the aggregate methods return
        /// null, TakeFirst returns the single entry unchanged, TakeFirstConverted converts it, and
        /// AggregateAll combines every entry.
        /// </summary>
        private enum DataProcess
        {
            Null = 0,
            TakeFirst = 1,
            TakeFirstConverted = 2,
            AggregateAll = 3
        }

        /// <summary>
        /// Aggregates data by given setting.
        /// </summary>
        /// <param name="entryData"></param>
        /// <param name="aggregationType"></param>
        /// <returns></returns>
        public static IScalarData AggregateData(IReadOnlyList<IScalarData> entryData, DataAggregationType? aggregationType, string smiles = "")
        {            
            // The first entry's unit picks the path and is also the target unit for all entries,
            // so the list must be non-empty and its first entry must have a unit. The optional
            // smiles argument is passed on as the conversion structure.
            if (IsContinuousData(entryData[0].Unit))
                return AggregateContinuousData(entryData, entryData[0].Unit, aggregationType, smiles);
            else
                return AggregateCategoricalData(entryData, entryData[0].Unit.Family as IQualitativeFamily, aggregationType, smiles);
        }


        /// <summary>
        /// Aggregates data by given setting, if possible handles conversion also.
        /// </summary>
        /// <param name="entryData"></param>
        /// <param name="aggregationType"></param>
        /// <returns></returns>
        public static IScalarData AggregateContinuousData(IReadOnlyList<IScalarData> entryData, IUnitInfo unit, DataAggregationType? aggregationType, string smiles = "")
        {
            // aggregationType.Value throws InvalidOperationException when the argument is null.
            switch (DecideContinuousDataProcessing(aggregationType.Value, entryData, unit))
            {
                case DataProcess.TakeFirst:
                    return entryData[0];
                case DataProcess.TakeFirstConverted:
                    // A lone entry in a different unit is converted into the target unit. A failed
                    // conversion returns null.
                    return ConvertContinuousDataToNewScalarData(entryData[0], unit, smiles);
                case DataProcess.AggregateAll:
                    return AggregateContinuousDataManyValues(unit, entryData, aggregationType, smiles);
                case DataProcess.Null:
                default:
                    return null;
            }
        }


        /// <summary>
        /// Aggregates data by given setting, if possible handles conversion also.
        /// </summary>
        /// <param name="entryData"></param>
        /// <param name="aggregationType"></param>
        /// <returns></returns>
        public static IScalarData AggregateCategoricalData(IReadOnlyList<IScalarData> entryData, IQualitativeFamily unitFamily, DataAggregationType? aggregationType, string smiles = "")
        {
            // Same dispatch as the continuous version, but keyed on the target family instead of a
            // unit.
            switch (DecideCategoricalDataProcessing(aggregationType.Value, entryData, unitFamily))
            {
                case DataProcess.TakeFirst:
                    return entryData[0];
                case DataProcess.TakeFirstConverted:
                    return ConvertCategoricalDataToNewScalarData(entryData[0], unitFamily, smiles);
                case DataProcess.AggregateAll:
                    return AggregateCategoricalDataManyValues(unitFamily, entryData, aggregationType, smiles);
                case DataProcess.Null:
                default:
                    return null;
            }
        }


        /// <summary>
        /// Converts a collection of data into a new IScalarData, then it aggregates it.
        /// </summary>
        /// <param name="toFamily"></param>
        /// <param name="entryData"></param>
        /// <param name="structure"></param>
        /// <returns></returns>
        static IScalarData AggregateCategoricalDataManyValues(IQualitativeFamily toFamily, IReadOnlyList<IScalarData> entryData, DataAggregationType? aggregationType, string structure = "")
        {
            List<double?> convertedData = new List<double?>();
            foreach (IScalarData item in entryData)
            {
                // Each entry becomes its index in the target family's reversed unit list. Entries
                // that cannot be converted are kept as null, and AggregateValues drops them.
                int? unitNumber = ConvertCategoricalDataToUnit(item, toFamily, structure);
                convertedData.Add(unitNumber != null ? (double?)unitNumber : null);
            }

            // canTakeAverage is true, so a median with an even count averages the two middle
            // indexes.
            double? computedResult = AggregateValues(
                convertedData,
                aggregationType.Value,
                true);

            if (computedResult != null)
            {
                List<IUnitInfo> unitInfosInOrder = toFamily.Units.Reverse().ToList();
                // The (int) cast truncates toward zero before the result is used as an index into
                // the reversed unit list. For example, 1.5 selects index 1. The ScalarData keeps
                // the untruncated number as its value.
                IUnitInfo computedInfo = unitInfosInOrder[(int)computedResult.Value];
                return new ScalarData(computedResult, computedInfo);
            }

            return null;
        }


        /// <summary>
        /// Converts a collection of data into a new IScalarData, then it aggregates it.
        /// </summary>
        /// <param name="toUnit"></param>
        /// <param name="entryData"></param>
        /// <param name="structure"></param>
        /// <returns></returns>
        static IScalarData AggregateContinuousDataManyValues(IUnitInfo toUnit, IEnumerable<IScalarData> entryData, DataAggregationType? aggregationType, string structure = "")
        {
            // Each entry is converted to a plain value in toUnit. Failures become null and are
            // filtered out inside AggregateValues.
            List<double?> convertedData = new List<double?>();
            foreach (IScalarData item in entryData)
                convertedData.Add(ConvertContinuousDataToValue(item, toUnit, structure));

            // The aggregate is computed on the converted numbers, so entries in different but
            // convertible units are combined on one scale.
            double? computedResult = AggregateValues(
                convertedData,
                aggregationType.Value,
                true);

            if (computedResult != null)
                return new ScalarData(computedResult, toUnit);

            return null;
        }


        /// <summary>
        /// Computes a mean together with a prediction-style interval at the given confidence level.
        /// Only ArithmeticMean and GeometricMean are handled, and every other type leaves all three
        /// outs null. relativeWeights, when given, is read at the same indexes as entryData.
        /// </summary>
        public static void AggregateValues(out double? mean, out double? min, out double? max, double confLevel, List<double?> entryData, DataAggregationType aggregationType, List<double?> relativeWeights = null)
        {
            mean = null;
            min = null;
            max = null;

            if (aggregationType != DataAggregationType.ArithmeticMean && aggregationType != DataAggregationType.GeometricMean)
                return;

            List<double> filteredData = new List<double>();
            List<double> filteredRelativeWeights = new List<double>();
            for (int i = 0; i < entryData.Count; i++)
            {
                // An entry is dropped when its value or its weight is null.
                if (entryData[i] == null || (relativeWeights != null && relativeWeights[i] == null))
                    continue;

                // The geometric mean is computed in log space and exponentiated at the end. A zero
                // input gives negative infinity and a negative input gives NaN under Math.Log.
                if (aggregationType == DataAggregationType.GeometricMean)
                    filteredData.Add(Math.Log(entryData[i].Value));
                else
                    filteredData.Add(entryData[i].Value);

                if (relativeWeights != null)
                    filteredRelativeWeights.Add(relativeWeights[i].Value);
            }

            if (filteredData.Count == 0)
                return;

            if (relativeWeights == null)
            {
                for (int i = 0; i < filteredData.Count; i++)
                    filteredRelativeWeights.Add(1);
            }
            else
            {
                // Weights are rescaled so their average is 1 and their sum equals the count.
                // Multiplying each value by its weight therefore makes the plain Average below
                // equal the weighted mean. For example, weights 1 and 3 become 0.5 and 1.5.
                double averageWeight = filteredRelativeWeights.Sum() / filteredData.Count;
                for (int i = 0; i < filteredRelativeWeights.Count; i++)
                    filteredRelativeWeights[i] = filteredRelativeWeights[i] / averageWeight;
            }

            for (int i = 0; i < filteredData.Count; i++)
                filteredData[i] = filteredData[i] * filteredRelativeWeights[i];

            // A single value gives only the mean, and min and max stay null because no spread can
            // be estimated.
            if (filteredData.Count == 1)
            {
                mean = filteredData[0];
            }
            else
            {
                mean = filteredData.Average();
                double summedWeight = filteredRelativeWeights.Sum();
                double weightedSum = 0;
                for (int i = 0; i < filteredData.Count; i++)
                    weightedSum += Math.Pow(filteredData[i] - mean.Value, 2);
                // Sample standard deviation of the weighted values about the mean. summedWeight
                // equals the count after the normalisation above, so the divisor is n − 1.
                weightedSum = Math.Sqrt(weightedSum / (summedWeight - 1));

                // The half-width is the two-sided Student t quantile with n − 1 degrees of
                // freedom, times the deviation, times sqrt(1 + 1/n). Example for 2, 4, 6 at 0.95:
                // mean 4, deviation 2, t ≈ 4.303, factor ≈ 1.155, half-width ≈ 9.94. That gives
                // min ≈ −5.94 and max ≈ 13.94.
                double tQuantile = Statistic.CumulativeDistribution_T_Inverse((1 + confLevel) / 2, (int)summedWeight - 1);
                weightedSum = tQuantile * weightedSum * Math.Sqrt((1 + 1 / summedWeight));

                min = mean - weightedSum;
                max = mean + weightedSum;
            }

            // In the geometric case the mean and bounds are mapped back from log space, so the
            // interval is symmetric in log terms, not in the original values.
            if (aggregationType == DataAggregationType.GeometricMean)
            {
                mean = Math.Exp(mean.Value);
                if (min != null) min = Math.Exp(min.Value);
                if (max != null) max = Math.Exp(max.Value);
            }
        }


        /// <summary>
        /// Converts expData to double? values and aggregates all valid values and derivates with weights.
        /// </summary>
        /// <param name="entryData"></param>
        /// <param name="aggregationType"></param>
        /// <param name="canTakeAverage"></param>
        /// <param name="relativeWeights"></param>
        /// <returns></returns>
        public static double? AggregateValues(List<double?> entryData, DataAggregationType aggregationType, bool canTakeAverage, List<double?> relativeWeights = null)
        {
            // Weights must line up one-to-one with entryData, otherwise an ArgumentException is
            // thrown.
            if (relativeWeights != null && relativeWeights.Count != entryData.Count)
                throw new ArgumentException();

            // The same comparer, built with 1e-12, is used for sorting, for grouping modes and for
            // matching cumulative weights in the weighted median.
            DoubleEqualityComparer doubleComparer = new DoubleEqualityComparer(1e-12);

            List<double> filteredData = new List<double>();
            List<double> filteredRelativeWeights = null;

            // Without weights only null values are removed. With weights, an entry is kept only
            // when both its value and its weight are present, so the two filtered lists stay
            // aligned.
            if (relativeWeights == null)
                filteredData = entryData.Where(d => d != null).Cast<double>().ToList();
            else
            {
                filteredRelativeWeights = new List<double>();

                for (int i = 0; i < entryData.Count; i++)
                    if (entryData[i] != null && relativeWeights[i] != null)
                    {
                        filteredData.Add(entryData[i].Value);
                        filteredRelativeWeights.Add(relativeWeights[i].Value);
                    }
            }


            // Returns null when nothing usable remains, including for an empty list.
            if (filteredData.Count == 0)
                return null;

            // Shortcut: when every kept value equals entryData[0], that value is returned for any
            // aggregation type. For example, [3, 3] returns 3. A null first entry never matches,
            // so the switch runs instead.
            if (filteredData.All(d => Object.Equals(d, entryData[0])))
                return entryData[0];

            switch (aggregationType)
            {
                case DataAggregationType.Minimal:
                    return filteredData.Min();
                case DataAggregationType.Maximal:
                    return filteredData.Max();
                case DataAggregationType.ArithmeticMean:
                    // The weighted arithmetic mean is the sum of weight times value divided by the
                    // weight sum. Weights 1 and 3 on 10 and 20 give 17.5.
                    if (relativeWeights == null)
                        return filteredData.Average();
                    else
                    {
                        double weightedSum = 0;
                        for (int i = 0; i < filteredData.Count; i++)
                            weightedSum += (filteredRelativeWeights[i] * filteredData[i]);
                        return weightedSum / filteredRelativeWeights.Sum();
                    }
                case DataAggregationType.GeometricMean:
                    double weightedMulti = 1;
                    // Unweighted, this is the nth root of the product, so 2 and 8 give 4.
                    // Weighted, each value is raised to its weight and the product is raised to
                    // one over the weight sum.
                    if (relativeWeights == null)
                    {
                        foreach (double d in filteredData)
                            weightedMulti *= d;

                        return Math.Pow(weightedMulti, 1.0 / filteredData.Count);
                    }
                    for (int i = 0; i < filteredData.Count; i++)
                        weightedMulti *= Math.Pow(filteredData[i], filteredRelativeWeights[i]);

                    return Math.Pow(weightedMulti, 1.0 / filteredRelativeWeights.Sum());

                case DataAggregationType.Median:
                case DataAggregationType.LowerMedian:
                case DataAggregationType.HigherMedian:

                    // For an unweighted even count, Median averages the two middle values, or
                    // returns null when averaging is not allowed. LowerMedian and HigherMedian
                    // pick one of the two. For [1, 3, 5, 7] these give 4, 3 and 5. An odd count
                    // returns the middle value for all three types, so [1, 3, 5] gives 3.
                    if (relativeWeights == null)
                    {
                        List<double> sortedFilteredData = filteredData.OrderBy(d => d, doubleComparer).ToList();
                        if (sortedFilteredData.Count % 2 == 0)
                        {
                            if (aggregationType == DataAggregationType.Median)
                            {
                                if (canTakeAverage)
                                    return (sortedFilteredData[sortedFilteredData.Count / 2 - 1] + sortedFilteredData[sortedFilteredData.Count / 2]) / 2;
                                return null;
                            }
                            else if (aggregationType == DataAggregationType.LowerMedian)
                                return sortedFilteredData[sortedFilteredData.Count / 2 - 1];
                            else if (aggregationType == DataAggregationType.HigherMedian)
                                return sortedFilteredData[sortedFilteredData.Count / 2];
                        }
                        return sortedFilteredData[sortedFilteredData.Count / 2];
                    }

                    // Values keep their original index, so each weight stays with its value after
                    // sorting.
                    List<Tuple<double, int>> dataWithIndex = new List<Tuple<double, int>>();
                    for (int i = 0; i < filteredData.Count; i++)
                        dataWithIndex.Add(new Tuple<double, int>(filteredData[i], i));

                    List<Tuple<double, int>> sortedFilteredDataWithIndex = dataWithIndex.OrderBy(vi => vi.Item1, doubleComparer).ToList();

                    List<Tuple<double, int, double>> weightedSortedData = new List<Tuple<double, int, double>>();
                    double addedWeightedSum = 0;
                    for (int i = 0; i < sortedFilteredDataWithIndex.Count; i++)
                    {
                        // Item3 holds the running weight total up to and including this value.
                        addedWeightedSum += filteredRelativeWeights[sortedFilteredDataWithIndex[i].Item2];
                        weightedSortedData.Add(
                            new Tuple<double, int, double>(
                                sortedFilteredDataWithIndex[i].Item1,
                                sortedFilteredDataWithIndex[i].Item2,
                                addedWeightedSum));
                    }

                    // The weighted median is the first value whose running total passes half of
                    // the total weight. In this branch Median, LowerMedian and HigherMedian behave
                    // the same.
                    double halfSum = addedWeightedSum / 2;

                    for (int i = 0; i < weightedSortedData.Count; i++)
                    {
                        int compRes = doubleComparer.Compare(halfSum, weightedSortedData[i].Item3);
                        if (compRes < 0)
                            return weightedSortedData[i].Item1;
                        // When a running total lands on exactly half, the value and its successor
                        // are averaged by weight. Values 1, 2, 3 with weights 1, 1, 2 have totals
                        // 1, 2, 4 against a half of 2. That gives (2·1 + 3·2) / 3 ≈ 2.667.
                        if (compRes == 0)
                        {
                            if (canTakeAverage)
                            {
                                double weightA = filteredRelativeWeights[weightedSortedData[i].Item2];
                                double weightB = filteredRelativeWeights[weightedSortedData[i + 1].Item2];
                                return (weightedSortedData[i].Item1 * weightA + weightedSortedData[i + 1].Item1 * weightB) / (weightA + weightB);
                            }
                            else
                                return null;
                        }
                    }
                    return null;

                case DataAggregationType.Mode:
                case DataAggregationType.LowestMode:
                case DataAggregationType.HighestMode:

                    if (relativeWeights == null)
                    {
                        // Values are grouped with the comparer and groups are ordered by size.
                        // Every group sharing the largest size is a candidate mode.
                        var groupedData = filteredData.GroupBy(v => v, v => v, doubleComparer).OrderByDescending(gr => gr.Count());
                        int maxCount = groupedData.First().Count();
                        IEnumerable<IGrouping<double, double>> topCountGroups = groupedData.Where(gr => gr.Count() == maxCount);
                        // On a tie, Mode gives null, LowestMode the smallest value and HighestMode
                        // the largest. For [1, 2, 2, 3, 3] these are null, 2 and 3.
                        if (topCountGroups.Count() > 1)
                        {
                            if (aggregationType == DataAggregationType.Mode)
                                return null;

                            IOrderedEnumerable<double> orderedData = topCountGroups.SelectMany(gr => gr).OrderBy(d => d, doubleComparer);
                            if (aggregationType == DataAggregationType.LowestMode)
                                return orderedData.First();
                            else if (aggregationType == DataAggregationType.HighestMode)
                                return orderedData.Last();
                        }
                        return topCountGroups.First().First();
                    }

                    // The weighted mode ranks groups by their summed weight instead of their size,
                    // reaching each weight through the stored original index.
                    List<Tuple<double, int>> dataWithIndexW = new List<Tuple<double, int>>();
                    for (int i = 0; i < filteredData.Count; i++)
                        dataWithIndexW.Add(new Tuple<double, int>(filteredData[i], i));


                    var groupedDataW = dataWithIndexW.GroupBy(vi => vi.Item1, vi => vi, doubleComparer).OrderByDescending(gr => gr.Sum(vi => filteredRelativeWeights[vi.Item2]), doubleComparer);
                    double maxSummedWeight = groupedDataW.First().Sum(vi => filteredRelativeWeights[vi.Item2]);
                    // Ties on summed weight are tested with MathBase.EqualValues, and the tie
                    // rules match the unweighted case but use the group keys.
                    IEnumerable<IGrouping<double, Tuple<double, int>>> topCountGroupsW = groupedDataW.
                        Where(gr => MathBase.EqualValues(gr.Sum(vi => filteredRelativeWeights[vi.Item2]), maxSummedWeight));
                    if (topCountGroupsW.Count() > 1)
                    {
                        if (aggregationType == DataAggregationType.Mode)
                            return null;

                        IOrderedEnumerable<double> orderedData = topCountGroupsW.Select(gr => gr.Key).OrderBy(v => v, doubleComparer);
                        if (aggregationType == DataAggregationType.LowestMode)
                            return orderedData.First();
                        else if (aggregationType == DataAggregationType.HighestMode)
                            return orderedData.Last();
                    }
                    return topCountGroupsW.First().First().Item1;
            }
            // Aggregation types not handled by the switch give null.
            return null;
        }


        private static DataProcess DecideContinuousDataProcessing(DataAggregationType aggregationType, IReadOnlyList<IScalarData> sourceData, IUnitInfo recalcUnit)
        {
            // A single entry is never aggregated. It is dropped when it lacks a unit or a value,
            // and passed through unchanged when family name and unit name already match the
            // target. Otherwise it is marked for conversion.
            if (sourceData.Count == 1)
            {
                if (sourceData[0] == null || sourceData[0].Unit == null || sourceData[0].Value == null)
                    return DataProcess.Null;

                if (sourceData[0].Unit.Family.Name == recalcUnit.Family.Name && sourceData[0].Unit.Unit == recalcUnit.Unit)
                    return DataProcess.TakeFirst;
                return DataProcess.TakeFirstConverted;
            }

            // With two or more entries, or none, aggregation type None cannot produce one value,
            // so the method throws. The resource message is formatted with the entry count.
            if (aggregationType == DataAggregationType.None)
                throw new DataToolsAggregationException(string.Format(Resource1.Exception_TooManyDataForChemical, sourceData.Count));

            // Otherwise the target unit's value type must allow the requested aggregation, or the
            // outcome is Null.
            if (CanAggregateData(recalcUnit, aggregationType))
                return DataProcess.AggregateAll;
            return DataProcess.Null;
        }


        private static DataProcess DecideCategoricalDataProcessing(DataAggregationType aggregationType, IReadOnlyList<IScalarData> sourceData, IQualitativeFamily recalcFamily)
        {
            // Unlike the continuous case, a single entry needs only a unit, because its category
            // is the unit. A matching family name is enough to pass it through unchanged.
            if (sourceData.Count == 1)
            {
                if (sourceData[0] == null || sourceData[0].Unit == null)
                    return DataProcess.Null;

                if (sourceData[0].Unit.Family.Name == recalcFamily.Name)
                    return DataProcess.TakeFirst;
                return DataProcess.TakeFirstConverted;
            }

            if (aggregationType == DataAggregationType.None)
                throw new DataToolsAggregationException(string.Format(Resource1.Exception_TooManyDataForChemical, sourceData.Count));

            // The allowed aggregations are taken from the target family's UnitType rather than
            // from a unit's value type.
            if (CanAggregateData(recalcFamily.UnitType, aggregationType))
                return DataProcess.AggregateAll;
            return DataProcess.Null;
        }
    }
}
