/*
 * Holds an optional purity range (minimum and maximum, either of which may be null) and its unit
 * text for a composition. The copy constructor copies through the public properties, so it sees
 * any override of UnitAsText. Other parts of this partial class compute a hash from these values
 * and expose them as a range.
 */
using Toolbox.Declarations.Data;
namespace Toolbox.General.Substance.Connectivity
{
    [System.Serializable]
    public abstract partial class BaseComposition : ICompositionQuantity
    {
        private float? _degreeOfPuritiMax;
        private float? _degreeOfPuritiMin;

        /// <summary>
        /// Caches the hash computed by the Hash property. It is not serialized, so after
        /// deserialization it holds Guid.Empty and Hash computes it again on first access.
        /// </summary>
        [System.NonSerialized]
        protected System.Guid HasheOfSubstance;
        protected string Units;

        /// <summary>
        /// Reads UnitAsText rather than the Units field, so a subclass that overrides UnitAsText
        /// decides which unit text the copy receives.
        /// </summary>
        protected BaseComposition(BaseComposition composition)
            : this(composition.DegreeOfPuritiMin, composition.DegreeOfPuritiMax, composition.UnitAsText)
        {
        }

        protected BaseComposition(float? degreeOfPuritiMin, float? degreeOfPuritiMax, string units)
        {
            _degreeOfPuritiMin = degreeOfPuritiMin;
            _degreeOfPuritiMax = degreeOfPuritiMax;
            Units = units;
        }

        /// <summary>
        /// Leaves both limits and the unit null, and HasheOfSubstance stays Guid.Empty until Hash
        /// is first read.
        /// </summary>
        protected BaseComposition()
        {
            _degreeOfPuritiMin = null;
            _degreeOfPuritiMax = null;
            Units = null;
        }

        public float? DegreeOfPuritiMin
        {
            get { return _degreeOfPuritiMin; }
            protected set { _degreeOfPuritiMin = value; }
        }

        public float? DegreeOfPuritiMax
        {
            get { return _degreeOfPuritiMax; }
            protected set { _degreeOfPuritiMax = value; }
        }

        public virtual string UnitAsText
        {
            get { return Units; }
        }
    }
}
