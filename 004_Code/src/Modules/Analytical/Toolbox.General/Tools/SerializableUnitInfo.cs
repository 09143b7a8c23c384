/*
 * Wraps an IUnitInfo so it can be serialized as text. Before serialization the unit becomes
 * "familyInvCode^unit". After deserialization that text is resolved back to a unit through the
 * IFamilyGroup in the StructureMap container.
 */
using System;
using System.Runtime.Serialization;
using RENDALOR.StructureMap;
using RENDALOR.UoM.Interfaces;

namespace Toolbox.General.Tools
{
    [Serializable]
    public class SerializableUnitInfo
    {
        private const char Separator = '^';

        [DataMember(Name = "_unit")] private string _transportUnits;

        [NonSerialized] private IUnitInfo _unit;

        public SerializableUnitInfo()
        {
        }

        public SerializableUnitInfo(IUnitInfo unit)
        {
            _unit = unit;
        }

        public IUnitInfo Unit
        {
            get { return _unit; }
            private set { _unit = value; }
        }

        // ReSharper disable once UnusedMember.Local - NonSerialized called on serialize
        [OnSerializing]
        private void PrepareForSerialization(StreamingContext sc)
        {
            // With no unit the transport string stays null, and deserialization then yields a null
            // unit.
            if (Unit != null)
                _transportUnits = SerializeUnit(Unit);
        }

        // ReSharper disable once UnusedMember.Local - NonSerialized called after deserialize
        [OnDeserialized]
        private void CompleteDeserialization(StreamingContext sc)
        {
            Unit = Deserialize(_transportUnits);
        }

        public static IUnitInfo Deserialize(string transportUnits)
        {
            if (transportUnits == null)
                return null;
            var container = StructureMapContainer.Container;
            var fgroup = container.GetInstance<IFamilyGroup>();
            // Only the first two pieces are used, so a unit string that contains the separator is
            // cut off at it.
            var parts = transportUnits.Split(Separator);
            return fgroup.UnitInvCode(parts[0], parts[1]);
        }

        public static string SerializeUnit(IUnitInfo unit)
        {
            // For example, family code "F" and unit "mg" give "F^mg".
            return unit.Family.InvCode + Separator + unit.Unit;
        }
    }
}
