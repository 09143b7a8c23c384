/*
 * Kinds of structural-feature counts a topological calculator can report, numbered from 1, so the
 * default value 0 matches no member.
 */
namespace Toolbox.General
{
    public enum ToolboxTopologicalCalculatorEnum
    {
        NumberOfAromaticBonds = 1,

        NumberOfCyclicBonds,

        NumberOfDoubleBonds,

        NumberOfHeavyAtoms,

        NumberOfNitroGroups,

        NumberOfRings,

        NumberOfSingleBondsAndH,

        NumberOfSingleBonds,

        NumberOfRelativeNAtoms
    }
}
