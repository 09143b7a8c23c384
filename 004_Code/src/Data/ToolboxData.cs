/*
 * ToolboxData holds a mean (own) value, an optional min and max, a qualifier for each, and a unit.
 * ConvertTo converts every present value into another unit through a mutable ToolboxConverData.
 * CheckOrderOfValues then swaps the bounds and reverses the qualifiers when the unit operations
 * call for it, and the result becomes a new ToolboxData. The unit is not serialized as an object:
 * before serialization it is written as text into _transportUnit, and after deserialization it is
 * rebuilt from that text.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;
using RENDALOR.UoM.Interfaces;
using RENDALOR.UoM.Interfaces.Operations;
using RENDALOR.UoM.Interfaces.SmoothConvert;
using Toolbox.Declarations.Data;
using Toolbox.General.Helper;
using Toolbox.General.Tools;

namespace Toolbox.General.Data
{
    /// <summary>
    /// Mutable conversion intermediate that adds the three qualifiers ConvertData lacks; ConvertTo
    /// fills it, and CheckOrderOfValues adjusts it in place.
    /// </summary>
    public class ToolboxConverData : ConvertData
    {
        public ToolboxConverData(){}

        /// <summary>
        /// Copies values and unit only, so all three qualifiers stay Unknown.
        /// </summary>
        public ToolboxConverData(ConvertData data)
        {
            MeanValue = data.MeanValue;
            MinValue  = data.MinValue;
            MaxValue  = data.MaxValue;
            Unit      = data.Unit;
        }

        public ToolboxConverData(IData data)
        {
            // The own value of IData becomes MeanValue here, and ConvertTo reads it back from
            // MeanValue.
            MeanValue     = data.OwnValue;
            MinValue      = data.MinValue;
            MaxValue      = data.MaxValue;
            Qualifier     = data.Qualifier;
            MinQualifier  = data.MinQualifier;
            MaxQualifier  = data.MaxQualifier;
            Unit          = data.Unit;
        }
        
        public DataQualifier      Qualifier    { get; set;  }  = DataQualifier.Unknown;
        public DataQualifier      MinQualifier { get; set;  }  = DataQualifier.Unknown;
        public DataQualifier      MaxQualifier { get; set;  }  = DataQualifier.Unknown;

        /// <summary>
        ///  Ensure that value with higher magnitude for this unit is also higher
        ///  Example: bar- and psi- pressure
        ///
        ///  SwapMax and swapMin requires descending order
        /// </summary>
        /// <param name="otherUnit"></param>
        public void CheckOrderOfValues(IUnitInfo otherUnit)
        {           
            // Unit already holds the target unit and otherUnit is the source, so otherUnit must be
            // non-null whenever Unit is set; nothing changes unless ShouldSwapMinMax reports a
            // swap for the two units' operations.
            if (Unit != null && MathOperationClass.ShouldSwapMinMax(Unit.Operations, otherUnit.Operations))
            {
                Qualifier = Qualifier.GetReversedDataQualifier();
                // Swaps when the converted min exceeds the max (e.g. min 5, max 3), or when
                // exactly one bound is present; a lifted comparison with a null operand is false,
                // so the second test is what catches the single bound.
                if (MinValue > MaxValue || (MinValue == null) != (MaxValue == null))
                {
                    SwapMinAndMax(true);
                    // Each qualifier follows its value to the opposite bound and is reversed
                    // there; the min qualifier is saved first because it is overwritten on the
                    // next line.
                    var minQualifier = MinQualifier;
                    MinQualifier = MaxQualifier.GetReversedDataQualifier();
                    MaxQualifier = minQualifier.GetReversedDataQualifier();
                }
                else if (MinQualifier != DataQualifier.Unknown)
                {
                    MaxQualifier = MinQualifier.GetReversedDataQualifier();
                    MinQualifier = DataQualifier.Unknown;
                } else if (MaxQualifier != DataQualifier.Unknown)
                {
                    MinQualifier = MaxQualifier.GetReversedDataQualifier();
                    MaxQualifier = DataQualifier.Unknown;
                }
            }
        }
    }

    /// <summary>
    ///  Data value: own (mean) value, min and max with their qualifiers and a unit.
    ///  The unit is serialized as text (see SerializableUnitInfo).
    /// </summary>
    [Serializable]
    public class ToolboxData : IData, ICloneable
    {
        private double? _ownValue;
        private DataQualifier _qualifier = DataQualifier.Unknown;
        private double? _minValue;
        private DataQualifier _minQualifier = DataQualifier.Unknown;
        private double? _maxValue;
        private DataQualifier _maxQualifier = DataQualifier.Unknown;

        /// <summary>
        /// Text form of the unit, filled just before serialization and read back just after it.
        /// </summary>
        private string _transportUnit;

        /// <summary>
        /// Excluded from binary serialization; CompleteDeserialization restores it from
        /// _transportUnit.
        /// </summary>
        [NonSerialized] private IUnitInfo _unit;

        public ToolboxData() { }

        public ToolboxData(IUnitInfo unit)
        {
            _unit = unit;
        }

        public ToolboxData(double? value, DataQualifier qualifier, IUnitInfo unit) : this(unit)
        {
            _ownValue  = value;
            _qualifier = qualifier;
        }

        public ToolboxData(double? value, DataQualifier qualifier, IUnitInfo unit, double? minValue, DataQualifier minQualifier, double? maxValue, DataQualifier maxQualifier)
            : this(value, qualifier, unit)
        {
            _minValue     = minValue;
            _minQualifier = minQualifier;
            _maxValue     = maxValue;
            _maxQualifier = maxQualifier;
        }

        public ToolboxData(IData data)
            : this(data.OwnValue, data.Qualifier, data.Unit, data.MinValue, data.MinQualifier, data.MaxValue, data.MaxQualifier)
        {
        }

        public double? Value        { get { return _ownValue; } }
        public double? OwnValue     { get { return _ownValue; }     set { _ownValue = value; } }
        public double? MinValue     { get { return _minValue; }     set { _minValue = value; } }
        public double? MaxValue     { get { return _maxValue; }     set { _maxValue = value; } }
        public DataQualifier Qualifier    { get { return _qualifier; }    set { _qualifier = value; } }
        public DataQualifier MinQualifier { get { return _minQualifier; } set { _minQualifier = value; } }
        public DataQualifier MaxQualifier { get { return _maxQualifier; } set { _maxQualifier = value; } }
        public IUnitInfo Unit { get { return _unit; } }

        public void SetUnit(IUnitInfo unit)
        {
            _unit = unit;
        }

        /// <summary>
        /// True when at least one of the own, min and max values is present; IsValid and ConvertTo
        /// both rely on it.
        /// </summary>
        private bool HasAnyValue { get { return _ownValue != null || _minValue != null || _maxValue != null; } }

        /// <summary>Has a unit and, for continuous data, a value</summary>
        public bool IsValid()
        {
            if (Unit == null) return false;
            // For value types that ToolboxGeneralDataTools does not treat as continuous, a unit
            // alone is enough; continuous data also needs a value.
            return !ToolboxGeneralDataTools.IsContinuousData(Unit.ValueType) || HasAnyValue;
        }

        /// <summary>
        ///  Converts all values to the unit; null when the data cannot be converted.
        ///  Data without values (categories) converts only to its own unit.
        /// </summary>
        public IData ConvertTo(IUnitInfo toUnit, string structure = "")
        {
            if (Unit == null || toUnit == null) return null;
            // The same unit yields a copy even when there are no values, so categories still
            // convert to their own unit.
            if (Equals(Unit, toUnit)) return new ToolboxData(this);
            // From here on the units differ, so data without values cannot be converted.
            if (!HasAnyValue) return null;

            var converted = new ToolboxConverData(this)
            {
                MeanValue = Unit.ConvertTo(OwnValue, toUnit, structure),
                MinValue  = Unit.ConvertTo(MinValue, toUnit, structure),
                MaxValue  = Unit.ConvertTo(MaxValue, toUnit, structure),
                Unit      = toUnit
            };
            // If any present value fails to convert, the whole conversion fails instead of
            // returning a partial result.
            if ((OwnValue != null && converted.MeanValue == null) || (MinValue != null && converted.MinValue == null) || (MaxValue != null && converted.MaxValue == null))
                return null;
            // Passes the source unit, because converted.Unit is already toUnit.
            converted.CheckOrderOfValues(Unit);

            return new ToolboxData(converted.MeanValue, converted.Qualifier, toUnit, converted.MinValue, converted.MinQualifier, converted.MaxValue, converted.MaxQualifier);
        }

        IScalarData IScalarData.ConvertTo(IUnitInfo toUnit, string structure)
        {
            // Delegates through the IData interface to the public ConvertTo.
            return ((IData)this).ConvertTo(toUnit, structure);
        }

        public virtual object Clone()
        {
            // The copy constructor reuses the same IUnitInfo reference, so the clone shares its
            // unit object.
            return new ToolboxData(this);
        }

        public virtual void Clear()
        {
            _ownValue = _minValue = _maxValue = null;
            _qualifier = _minQualifier = _maxQualifier = DataQualifier.Unknown;
            // Clearing the unit as well makes IsValid false afterwards.
            _unit = null;
        }

        public override string ToString()
        {
            var culture = CultureInfo.InvariantCulture;
            string text;
            // Own value wins; otherwise a range such as min 1 and max 3 prints as "1-3", and a
            // lone min 1 prints as "1-", each number prefixed by its qualifier text and followed
            // by " " and the unit text when there is one.
            if (OwnValue != null)
                text = Qualifier.ToText() + OwnValue.Value.ToString(culture);
            else if (MinValue != null || MaxValue != null)
                text = (MinValue == null ? "" : MinQualifier.ToText() + MinValue.Value.ToString(culture)) + "-" +
                       (MaxValue == null ? "" : MaxQualifier.ToText() + MaxValue.Value.ToString(culture));
            else
                text = "";
            return Unit == null || string.IsNullOrEmpty(Unit.Unit) ? text : text + " " + Unit.Unit;
        }

        [OnSerializing]
        private void PrepareForSerialization(StreamingContext sc)
        {
            _transportUnit = _unit != null ? SerializableUnitInfo.SerializeUnit(_unit) : null;
        }

        [OnDeserialized]
        private void CompleteDeserialization(StreamingContext sc)
        {
            // _transportUnit is null when the object had no unit at serialization time.
            _unit = SerializableUnitInfo.Deserialize(_transportUnit);
        }
    }
}
