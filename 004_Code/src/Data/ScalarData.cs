using RENDALOR.UoM.Interfaces;
using Toolbox.Declarations.Data;

namespace Toolbox.General.Data
{
    /// <summary>
    ///  Single value with a unit (categorical data: the unit is the category)
    /// </summary>
    public class ScalarData : IScalarData
    {
        private readonly double? _value;
        private readonly IUnitInfo _unit;

        public ScalarData(double? value, IUnitInfo unit)
        {
            _value = value;
            _unit = unit;
        }

        public DataQualifier Qualifier { get { return DataQualifier.Unknown; } }

        public double? Value { get { return _value; } }

        public IUnitInfo Unit { get { return _unit; } }

        /// <summary>Has a unit and, for continuous data, a value</summary>
        public bool IsValid()
        {
            if (Unit == null) return false;
            return !ToolboxGeneralDataTools.IsContinuousData(Unit.ValueType) || Value != null;
        }

        /// <summary>
        ///  Converts the value to the unit; null when it cannot be converted.
        ///  Data without value (category) converts only to its own unit.
        /// </summary>
        public IScalarData ConvertTo(IUnitInfo toUnit, string structure = "")
        {
            if (Unit == null || toUnit == null) return null;
            if (Equals(Unit, toUnit)) return new ScalarData(Value, Unit);
            if (Value == null) return null;

            double? converted = Unit.ConvertTo(Value, toUnit, structure);
            return converted == null ? null : new ScalarData(converted, toUnit);
        }
    }
}
