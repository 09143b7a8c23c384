// Stand-in for the maker's units-of-measure library (RENDALOR.UoM.Interfaces): the default family group that the
// program's container hands out as IFamilyGroup, with only the families that the general library and QSARs use.
using System.Collections.Generic;
using System.Linq;

namespace RENDALOR.UoM.Interfaces
{
    public class DefaultFamilyGroup : IFamilyGroup
    {
        private readonly List<UnitFamily> _families = new List<UnitFamily>();

        public DefaultFamilyGroup()
        {
            var mgPerL = new UnitInfo("mg/L", factor: 1e-3);
            var mass = new UnitFamily("Mass concentration", "MASSCONC", DataValueType.Continuous,
                new UnitInfo("g/L"), mgPerL, new UnitInfo("µg/L", factor: 1e-6));
            var molar = new MolarConcentrationFamily("Molar concentration", "MOLCONC", mass,
                new UnitInfo("mol/L"), new UnitInfo("mmol/L", factor: 1e-3), new UnitInfo("µmol/L", factor: 1e-6),
                new UnitInfo("-log(mol/L)", operations: UnitOperation.NegativeLog10));
            Time = new UnitFamily("Time", "TIME", DataValueType.Continuous,
                new UnitInfo("s", "Seconds"), new UnitInfo("min", "Minutes", 60), new UnitInfo("h", "Hours", 3600),
                new UnitInfo("d", "Days", 86400), new UnitInfo("y", "Years", 365 * 86400));
            var kow = new RatioFamily("Kow", "KOW",
                new UnitInfo("ratio"), new UnitInfo("log", operations: UnitOperation.Log10));
            var solubility = new QualitativeFamily("Solubility class", "SOLCLASS",
                new[] { new UnitInfo("High"), new UnitInfo("Medium"), new UnitInfo("Low") },
                mgPerL, 1, 100);

            _families.AddRange(new[] { mass, molar, (UnitFamily)Time, kow, solubility, (UnitFamily)NoUnit.UnknownDataType.Family });
        }

        public IUnitFamily Time { get; }

        public IUnitInfo Unit(string text)
        {
            if (text == null)
                return null;
            text = text.Trim();
            if (text.Length == 0)
                return NoUnit.UnknownDataType;
            int separator = text.IndexOf(':');
            if (separator >= 0)
                return UnitInvCode(text.Substring(0, separator), text.Substring(separator + 1));
            foreach (var family in _families)
                if (family.Unit(text, out IUnitInfo unit))
                    return unit;
            return null;
        }

        public IUnitInfo UnitInvCode(string familyInvCode, string unit)
        {
            var family = FamilyByInvCode(familyInvCode);
            return family != null && family.Unit(unit, out IUnitInfo found) ? found : null;
        }

        public IUnitFamily FamilyByInvCode(string invCode)
        {
            return _families.FirstOrDefault(f => f.InvCode == invCode);
        }
    }
}
