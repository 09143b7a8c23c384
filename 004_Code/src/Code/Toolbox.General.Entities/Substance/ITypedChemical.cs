/*
 * Pairs a chemical's substance type with a string exposed as RSmiles.
 */
using Toolbox.Declarations.Chemical;

namespace Toolbox.General.Substance
{
    public interface ITypedChemical
    {
        SubstanceType SubstanceType { get; }

        string RSmiles { get; }
    }
}
