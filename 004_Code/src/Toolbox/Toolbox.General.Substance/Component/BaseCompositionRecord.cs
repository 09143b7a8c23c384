/*
 * Generic record of a real proportion range and a typical proportion, each with its own
 * DataQualifier, plus unit ids of type TK for the typical and the real values. The range values
 * and all qualifiers are readonly after construction; only the typical value and typical unit can
 * be changed later. The effective real unit is resolved by the UnitReal getter. It returns
 * _storedUnitReal when that field is neither null nor default(TK), and _unitReal otherwise. For
 * example, with TK = int and _storedUnitReal = 0, the getter returns _unitReal. The private
 * UnitReal setter writes _unitReal and resets _storedUnitReal to default.
 */
using Toolbox.Declarations.Data;

namespace Toolbox.General.Substance.Connectivity
{
    [System.Serializable]
    public abstract class BaseCompositionRecord<TK>
    {
        private readonly float? _proportionRealMax;
        private readonly DataQualifier _proportionRealMaxQualifier;
        private readonly float? _proportionRealMin;
        private readonly DataQualifier _proportionRealMinQualifier;
        private readonly DataQualifier _proportionTypicalQualifier;

        /// <summary>
        /// Marked optional for version 2, so serialized data without this field still loads and
        /// leaves it default. No member of this class assigns it anything but default(TK). When it
        /// does hold a non-default value, it takes precedence over _unitReal in UnitReal.
        /// </summary>
        [System.Runtime.Serialization.OptionalField(VersionAdded = 2)]
        private TK _storedUnitReal;

        private float? _proportionTypical;

        private TK _unitTypical;

        /// <summary>
        /// Marked optional for version 1, so older serialized data without it loads with
        /// default(TK).
        /// </summary>
        [System.Runtime.Serialization.OptionalField(VersionAdded = 1)]
        private TK _unitReal;

        protected BaseCompositionRecord(DataQualifier proportionRealMinQualifier, float? proportionRealMin, DataQualifier proportionRealMaxQualifier,
            float? proportionRealMax, DataQualifier proportionTypicalQualifier, float? proportionTypical, TK proportionUnitTypical, TK proportionUnitReal)
        {
            _proportionRealMinQualifier = proportionRealMinQualifier;
            _proportionRealMin = proportionRealMin;
            _proportionRealMaxQualifier = proportionRealMaxQualifier;
            _proportionRealMax = proportionRealMax;
            _proportionTypicalQualifier = proportionTypicalQualifier;
            _proportionTypical = proportionTypical;
            _unitTypical = proportionUnitTypical;
            // Goes through the UnitReal setter rather than the field, so _storedUnitReal is reset
            // and the given unit becomes the effective real unit.
            UnitReal = proportionUnitReal;
        }

        /// <summary>
        /// Copies UnitReal as resolved by the getter, so a source whose effective unit came from
        /// _storedUnitReal yields a copy that holds that unit in _unitReal.
        /// </summary>
        protected BaseCompositionRecord(BaseCompositionRecord<TK> brecord)
            : this(brecord.ProportionRealMinQualifier, brecord.ProportionRealMin, brecord.ProportionRealMaxQualifier, brecord.ProportionRealMax,
            brecord.ProportionTypicalQualifier, brecord.ProportionTypical, brecord.UnitTypical, brecord.UnitReal)
        {
        }


        /// <summary>
        /// Qualifiers and both unit ids keep their type defaults here; only the three proportions
        /// are explicitly cleared.
        /// </summary>
        protected BaseCompositionRecord()
        {
            _proportionRealMax = null;
            _proportionRealMin = null;
            _proportionTypical = null;
        }

        /// <summary>Bottom limit qualifier, specifies the carefulness specification of lowest value (LQ)</summary>
        public DataQualifier ProportionRealMinQualifier { get { return _proportionRealMinQualifier; } }

        /// <summary>Greatest value (in bottom limit) (lower value)</summary>
        public float? ProportionRealMin { get { return _proportionRealMin; } }
        /// <summary>Top limit qualifier, specifies the carefulness specification of highest value (UQ)</summary>
        public DataQualifier ProportionRealMaxQualifier { get { return _proportionRealMaxQualifier; } }
        /// <summary>Least value (in top limit) (higher value)</summary>
        public float? ProportionRealMax { get { return _proportionRealMax; } }

        public DataQualifier ProportionTypicalQualifier { get { return _proportionTypicalQualifier; } }

        /// <summary>
        /// The typical proportion is the only numeric value with a public setter; the range limits
        /// are fixed by the constructors.
        /// </summary>
        public float? ProportionTypical { get { return _proportionTypical; } set { _proportionTypical = value; } }

        /// <summary>
        /// MinQualifier, MaxQualifier, TypicalQualifier and TypicalValue return the same values as
        /// the Proportion-prefixed members.
        /// </summary>
        public DataQualifier MinQualifier { get { return this.ProportionRealMinQualifier; } }

        public DataQualifier MaxQualifier { get { return this.ProportionRealMaxQualifier; } }

        public DataQualifier TypicalQualifier { get { return this.ProportionTypicalQualifier; } }

        /// <summary>
        /// Get/set unit ID
        /// </summary>
        public TK UnitTypical { get { return _unitTypical; } set { _unitTypical = value; } }

        public float? TypicalValue { get { return this.ProportionTypical; } }

        /// <summary>Get/set unit ID</summary>
        public TK UnitReal { get { return this._storedUnitReal == null || this._storedUnitReal.Equals(default(TK)) ? _unitReal : _storedUnitReal; } private set { _unitReal = value; this._storedUnitReal = default(TK); } }
    }
}
