// Stand-in for the maker's units-of-measure library (RENDALOR.UoM.Interfaces): the units and families behind the
// interfaces. A unit lies on its family's base scale by a factor, with an optional log operation on top;
// conversions are computed from these.
using System.Collections.Generic;
using System.Linq;

namespace RENDALOR.UoM.Interfaces
{
    public class UnitInfo : IUnitInfo
    {
        private readonly double _factor;

        /// <param name="unit">Text of the unit.</param>
        /// <param name="longName">Other name the unit is found by (e.g. "Minutes"), or null.</param>
        /// <param name="factor">Size of one unit (before the operation) in the family's base unit.</param>
        /// <param name="operations">Operation applied on top of the linear scale.</param>
        public UnitInfo(string unit, string longName = null, double factor = 1, UnitOperation operations = UnitOperation.None)
        {
            Unit = unit;
            LongName = longName;
            _factor = factor;
            Operations = operations;
        }

        public string Unit { get; }
        public string LongName { get; }
        public IUnitFamily Family { get; internal set; }
        public DataValueType ValueType { get { return ((UnitFamily)Family).ValueType; } }
        public UnitOperation Operations { get; }
        public string FullString { get { return Family.InvCode + ":" + Unit; } }

        internal double ToBase(double value)
        {
            switch (Operations)
            {
                case UnitOperation.Log10: value = System.Math.Pow(10, value); break;
                case UnitOperation.NegativeLog10: value = System.Math.Pow(10, -value); break;
            }
            return value * _factor;
        }

        internal double FromBase(double value)
        {
            value /= _factor;
            switch (Operations)
            {
                case UnitOperation.Log10: return System.Math.Log10(value);
                case UnitOperation.NegativeLog10: return -System.Math.Log10(value);
            }
            return value;
        }

        /// <summary>Converts within the family (a category only to itself). Other families need the
        /// structure's molecular weight, which this stand-in does not compute: null.</summary>
        public double? ConvertTo(double? value, IUnitInfo toUnit, string structure = "")
        {
            if (value == null || ReferenceEquals(toUnit, this))
                return value;
            var to = toUnit as UnitInfo;
            if (to == null || to.Family != Family || Family is IQualitativeFamily)
                return null;
            double result = to.FromBase(ToBase(value.Value));
            return double.IsNaN(result) || double.IsInfinity(result) ? (double?)null : result;
        }

        public bool ConvertTo(double? value, IQualitativeFamily toFamily, out IUnitInfo toUnit, string structure = "")
        {
            toUnit = null;
            var family = toFamily as QualitativeFamily;
            return family != null && family.Classify(this, value, out toUnit);
        }

        public override string ToString()
        {
            return Unit;
        }
    }

    public class UnitFamily : IUnitFamily
    {
        private readonly List<UnitInfo> _units;

        /// <param name="valueType">Type of the values of the family's units.</param>
        /// <param name="units">The units, the base unit (factor 1) first.</param>
        public UnitFamily(string name, string invCode, DataValueType valueType, params UnitInfo[] units)
        {
            Name = name;
            InvCode = invCode;
            ValueType = valueType;
            _units = units.ToList();
            foreach (var unit in _units)
                unit.Family = this;
        }

        public string Name { get; }
        public string InvCode { get; }
        public DataValueType ValueType { get; }
        public IUnitInfo BaseUnit { get { return _units[0]; } }
        public IEnumerable<IUnitInfo> Units { get { return _units; } }

        public bool Unit(string name, out IUnitInfo unit)
        {
            unit = _units.FirstOrDefault(u => u.Unit == name)
                ?? _units.FirstOrDefault(u => u.LongName != null && string.Equals(u.LongName, name, System.StringComparison.OrdinalIgnoreCase));
            return unit != null;
        }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>Molar concentrations; turned into mass concentrations with a molecular weight (g/mol).</summary>
    public class MolarConcentrationFamily : UnitFamily, IConvertToGramScaleOverrideMolW
    {
        private readonly UnitFamily _massFamily;

        /// <param name="massFamily">The mass concentration family; its base unit must be g/L when this one's is mol/L.</param>
        public MolarConcentrationFamily(string name, string invCode, UnitFamily massFamily, params UnitInfo[] units)
            : base(name, invCode, DataValueType.Continuous, units)
        {
            _massFamily = massFamily;
        }

        public bool ConvertToWithOverrideMolWeight(IUnitInfo fromUnit, double? value, IUnitInfo toUnit, out double? converted, double molWeight)
        {
            converted = null;
            var from = fromUnit as UnitInfo;
            var to = toUnit as UnitInfo;
            if (value == null || from == null || to == null || from.Family != this)
                return false;
            if (to.Family == this)
                converted = from.ConvertTo(value, to);
            else if (to.Family == _massFamily)
            {
                double result = to.FromBase(from.ToBase(value.Value) * molWeight);
                converted = double.IsNaN(result) || double.IsInfinity(result) ? (double?)null : result;
            }
            return converted != null;
        }
    }

    /// <summary>A ratio family defined by its own transformation (e.g. a partition coefficient and its log).</summary>
    public class RatioFamily : UnitFamily, IRatioFamily, ICustomFamily
    {
        public RatioFamily(string name, string invCode, params UnitInfo[] units)
            : base(name, invCode, DataValueType.Continuous, units)
        {
        }
    }

    /// <summary>Ordered categories, optionally found for values of another family by thresholds.</summary>
    public class QualitativeFamily : UnitFamily, IQualitativeFamily
    {
        private readonly UnitInfo _sourceUnit;
        private readonly double[] _thresholds;

        /// <param name="categories">The categories, highest first.</param>
        /// <param name="sourceUnit">Unit of the thresholds (its family's values can be classified), or null.</param>
        /// <param name="thresholds">Ascending lower bounds (in sourceUnit) of all categories but the lowest.</param>
        public QualitativeFamily(string name, string invCode, UnitInfo[] categories, UnitInfo sourceUnit = null, params double[] thresholds)
            : base(name, invCode, DataValueType.InterpretationResultsOrdinal, categories)
        {
            _sourceUnit = sourceUnit;
            _thresholds = thresholds;
        }

        public DataValueType UnitType { get { return DataValueType.Category; } }

        internal bool Classify(UnitInfo fromUnit, double? value, out IUnitInfo category)
        {
            category = null;
            if (fromUnit.Family == this)
            {
                category = fromUnit;
                return true;
            }
            if (_sourceUnit == null || fromUnit.Family != _sourceUnit.Family)
                return false;
            if (value == null)
                return true;
            double? v = fromUnit.ConvertTo(value, _sourceUnit);
            if (v == null)
                return false;
            int index = 0;
            while (index < _thresholds.Length && v.Value >= _thresholds[index])
                index++;
            category = Units.Reverse().ElementAt(index);
            return true;
        }
    }

    /// <summary>The unit of values that have none: it belongs to no family of the group but a one-unit family of its own.</summary>
    public sealed class NoUnit : UnitInfo
    {
        public static readonly NoUnit UnknownDataType = new NoUnit();

        private NoUnit() : base(string.Empty)
        {
            new UnitFamily("No unit", "NOUNIT", default(DataValueType), this);
        }
    }
}
