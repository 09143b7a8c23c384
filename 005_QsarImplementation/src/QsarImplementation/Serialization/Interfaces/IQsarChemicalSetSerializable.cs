/*
 * Exposes a serializable chemical set that can be both read and replaced.
 */
namespace RENDALOR.Toolbox.Qsars.Serialization.Common
{
    public interface IQsarChemicalSetSerializable
    {
        QsarSetSerializable ChemicalSet { get; set; }
    }
}
