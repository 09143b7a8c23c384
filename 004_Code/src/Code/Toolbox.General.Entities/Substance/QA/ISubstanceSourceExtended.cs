/*
 * Adds the source type, either inventory or database, to a substance source.
 */
namespace Toolbox.General.Substance.QA
{
    public interface ISubstanceSourceExtended : ISubstanceSource
    {
        SubstanceSourceType SourceType { get; }
    }
}
