/*
 * Extends the base substance with a structure value of type T and a Composition keyed by TK. Every
 * constructor starts the Composition empty. The optional CAS number goes to the base class, which
 * records it among the chemical IDs.
 */
using System;
using Toolbox.General.ChemId;
using Toolbox.General.Substance.Connectivity;

namespace Toolbox.General.Substance
{
    [Serializable]
    public abstract class AbstractSubstance<T, TK> : BaseSubstance, ICasRegistred
    {
        private Composition<AbstractSubstance<T, TK>, TK> _composition;
        private T _smiles;

        /// <summary>
        /// Returns 0 when Composition has been set to null, otherwise the composition's own count.
        /// </summary>
        public int ComponentsCount
        {
            get
            {
                var result = 0;
                if (Composition != null)
                    result = Composition.ComponentsCount;
                return result;
            }
        }

        public Composition<AbstractSubstance<T, TK>, TK> Composition
        {
            get { return _composition; }
            set { _composition = value; }
        }

        public Guid HashComposition
        {
            // Reads the composition's hash directly, so Composition must not be null here.
            get { return Composition.Hash; }
        }

        protected AbstractSubstance()
            : base(null)
        {
            Composition = new Composition<AbstractSubstance<T, TK>, TK>();
        }

        protected AbstractSubstance(T smiles)
            : base(null)
        {
            Smiles = smiles;
            Composition = new Composition<AbstractSubstance<T, TK>, TK>();
        }

        protected AbstractSubstance(int? cas, T smiles)
            : base(cas)
        {
            Smiles = smiles;
            Composition = new Composition<AbstractSubstance<T, TK>, TK>();
        }

        public T Smiles
        {
            get { return _smiles; }
            // Protected, so only subclasses can replace the structure after construction.
            protected set { _smiles = value; }
        }
    }
}
