/*
 * Describes the endpoint a QSAR predicts, with every field, units and scale included, given as a
 * plain string.
 */
namespace RENDALOR.Toolbox.Interfaces.ToolboxObjects.Qsars
{
    /// <summary>
    /// The endpoint of a QSAR
    /// </summary>
    public interface IToolboxQsarEndpoint
    {
        string Name { get; }

        string Units { get; }

        string Scale { get; }

        string Species { get; }

        string ExperimentalProtocol { get; }

        string Comments { get; }

        string DataQuality { get; }

        string DependentVariable { get; }
    }
}
