// Stand-in for the maker's units-of-measure library (RENDALOR.UoM.Interfaces.SmoothConvert): conversion of data to
// preferred units. UnitConversion converts to the preferred units (or qualitative families) that its caller sets
// in a ConversionCollection.
using System.Collections.Generic;

namespace RENDALOR.UoM.Interfaces.SmoothConvert
{
    /// <summary>Values converted to another unit.</summary>
    public class ConvertData
    {
        public double? MeanValue { get; set; }
        public double? MinValue { get; set; }
        public double? MaxValue { get; set; }
        public IUnitInfo Unit { get; set; }

        /// <summary>There is a unit, and a category or a value.</summary>
        public bool IsValid
        {
            get { return Unit != null && (Unit.Family is IQualitativeFamily || MeanValue != null || MinValue != null || MaxValue != null); }
        }

        /// <summary>Swaps the min and max values, always or only when they are in descending order.</summary>
        public void SwapMinAndMax(bool always)
        {
            if (!always && !(MinValue > MaxValue))
                return;
            var min = MinValue;
            MinValue = MaxValue;
            MaxValue = min;
        }
    }

    /// <summary>Where data of a family are to be converted: a unit or a qualitative family.</summary>
    public class ConversionDestination
    {
        public ConversionDestination(IUnitInfo toUnit)
        {
            ToUnit = toUnit;
        }

        public ConversionDestination(IQualitativeFamily qualitativeFamily)
        {
            QualitativeFamily = qualitativeFamily;
        }

        public bool DestinationIsUnit { get { return ToUnit != null; } }
        public IUnitInfo ToUnit { get; }
        public IQualitativeFamily QualitativeFamily { get; }
    }

    /// <summary>The preferred destination of each family.</summary>
    public class ConversionCollection
    {
        private readonly Dictionary<IUnitFamily, ConversionDestination> _destinations = new Dictionary<IUnitFamily, ConversionDestination>();

        public void Add(IUnitFamily fromFamily, IUnitInfo toUnit)
        {
            _destinations[fromFamily] = new ConversionDestination(toUnit);
        }

        public void Add(IUnitFamily fromFamily, IQualitativeFamily toFamily)
        {
            _destinations[fromFamily] = new ConversionDestination(toFamily);
        }

        /// <summary>The destination set for the unit's family, or null.</summary>
        public ConversionDestination Destination(IUnitInfo unit)
        {
            ConversionDestination destination;
            return unit != null && unit.Family != null && _destinations.TryGetValue(unit.Family, out destination) ? destination : null;
        }
    }

    public interface IUnitConversion
    {
        bool GetPreferredUnit(IUnitInfo unit, out IUnitInfo preferredUnit);
        bool GetPreferredFamily(IUnitInfo unit, out IQualitativeFamily preferredFamily);
        /// <summary>Converts one value to the preferred unit (or category); false when there is none or it cannot.</summary>
        bool Scallar(double? value, IUnitInfo unit, out double? newValue, out IUnitInfo newUnit, string structure);
        /// <summary>Converts mean, min and max to the preferred unit (or category); false when there is none or it cannot.</summary>
        bool Data(double? meanValue, double? minValue, double? maxValue, IUnitInfo unit, string structure, out ConvertData data);
    }

    public class UnitConversion : IUnitConversion
    {
        public UnitConversion(ConversionCollection preferred)
        {
            Preferred = preferred;
        }

        public ConversionCollection Preferred { get; }

        public bool GetPreferredUnit(IUnitInfo unit, out IUnitInfo preferredUnit)
        {
            var destination = Preferred.Destination(unit);
            preferredUnit = destination != null ? destination.ToUnit : null;
            return preferredUnit != null;
        }

        public bool GetPreferredFamily(IUnitInfo unit, out IQualitativeFamily preferredFamily)
        {
            var destination = Preferred.Destination(unit);
            preferredFamily = destination != null ? destination.QualitativeFamily : null;
            return preferredFamily != null;
        }

        public bool Scallar(double? value, IUnitInfo unit, out double? newValue, out IUnitInfo newUnit, string structure)
        {
            newValue = null;
            newUnit = null;
            var destination = Preferred.Destination(unit);
            if (destination == null)
                return false;
            if (!destination.DestinationIsUnit)
                return unit.ConvertTo(value, destination.QualitativeFamily, out newUnit, structure) && newUnit != null;
            newUnit = destination.ToUnit;
            return Convert(value, unit, newUnit, structure, out newValue);
        }

        public bool Data(double? meanValue, double? minValue, double? maxValue, IUnitInfo unit, string structure, out ConvertData data)
        {
            data = null;
            var destination = Preferred.Destination(unit);
            if (destination == null)
                return false;
            if (!destination.DestinationIsUnit)
            {
                IUnitInfo category;
                if (!unit.ConvertTo(meanValue ?? minValue ?? maxValue, destination.QualitativeFamily, out category, structure) || category == null)
                    return false;
                data = new ConvertData { Unit = category };
                return true;
            }
            double? mean, min, max;
            var toUnit = destination.ToUnit;
            if (!Convert(meanValue, unit, toUnit, structure, out mean) || !Convert(minValue, unit, toUnit, structure, out min) ||
                !Convert(maxValue, unit, toUnit, structure, out max))
                return false;
            data = new ConvertData { MeanValue = mean, MinValue = min, MaxValue = max, Unit = toUnit };
            return true;
        }

        private static bool Convert(double? value, IUnitInfo unit, IUnitInfo toUnit, string structure, out double? converted)
        {
            converted = value == null ? null : unit.ConvertTo(value, toUnit, structure);
            return value == null ? unit.Family == toUnit.Family : converted != null;
        }
    }
}
