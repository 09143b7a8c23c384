/*
 * Small helpers for unit value types and unit families.
 */
using System.Linq;
using RENDALOR.UoM.Interfaces;

namespace Toolbox.General.UoM
{
    public static class UnitInfoTools
    {
        public static DataValueType ConvertToKnownValueType(DataValueType valueType)
        {
            // Only dvtReal changes, becoming dvtTime; every other value passes through unchanged.
            return valueType == DataValueType.dvtReal ? DataValueType.dvtTime : valueType;
        }

        public static IUnitInfo GetValidForSerializationUnit(IQualitativeFamily unitFamily)
        {
            // Picks the first unit with a non-empty unit string, and returns null for a null
            // family or when none is found.
            return unitFamily == null ? null : unitFamily.Units.FirstOrDefault(u => !string.IsNullOrEmpty(u.Unit));
        }
    }
}
