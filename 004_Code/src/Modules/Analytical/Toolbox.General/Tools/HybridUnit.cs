/*
 * Describes a unit that is either a specific continuous unit or only a unit family. Neither live
 * object is serialized directly: the family travels as its InvCode, and the unit travels through
 * SerializableUnitInfo. After deserialization the family is looked up again through the
 * IFamilyGroup in the StructureMap container.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using RENDALOR.StructureMap;
using RENDALOR.UoM.Interfaces;

namespace Toolbox.General.Tools
{
    [Serializable]
    public class HybridUnit
    {
        [NonSerialized] private IUnitFamily _family;

        [DataMember(Name = "_family")] private string _familyInvCode;

        [DataMember(Name = "_unitInfo")] private SerializableUnitInfo _unit;

        [SuppressMessage("ReSharper", "UnusedMember.Global")]
        [SuppressMessage("ReSharper", "NotAccessedField.Local")]
        public HybridUnit()
        {
        }

        public HybridUnit(IUnitInfo unit)
        {
            _unit = new SerializableUnitInfo(unit);
        }

        public HybridUnit(IUnitFamily family)
        {
            _family = family;
        }

        public IUnitFamily Family
        {
            get { return _family; }
        }

        public IUnitInfo Unit
        {
            get { return _unit != null ? _unit.Unit : null; }
        }

        public bool IsContinuousUnit
        {
            // True only when the object was built from an IUnitInfo; a family-only instance
            // returns false.
            get { return _unit != null; }
        }

        // ReSharper disable once UnusedMember.Local - NonSerialized called on serialize
        [OnSerializing]
        private void PrepareForSerialization(StreamingContext sc)
        {
            // Runs before serialization so that the non-serialized family is carried by its code.
            if (_family != null)
                _familyInvCode = _family.InvCode;
        }

        // ReSharper disable once UnusedMember.Local - NonSerialized called after deserialize
        [OnDeserialized]
        private void CompleteDeserialization(StreamingContext sc)
        {
            // A null code means no family was set, so Family stays null.
            if (_familyInvCode != null)
            {
                var container = StructureMapContainer.Container;
                var fgroup = container.GetInstance<IFamilyGroup>();
                _family = fgroup.FamilyByInvCode(_familyInvCode);
            }
        }

        public override string ToString()
        {
            // A continuous unit prints as the family name with the unit in parentheses; otherwise
            // it prints the family name, which needs Family to be set.
            return IsContinuousUnit
                ? string.Format("{0} ({1})", _unit.Unit.Family.Name, _unit.Unit.Unit)
                : Family.Name;
        }
    }
}
