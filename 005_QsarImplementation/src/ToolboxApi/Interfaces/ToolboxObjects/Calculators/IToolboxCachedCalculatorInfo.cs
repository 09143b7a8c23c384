using RENDALOR.UoM.Interfaces;

namespace RENDALOR.Toolbox.Interfaces.ToolboxObjects.Calculators
{
    /// <summary>
    /// Information on cached calculator value
    /// </summary>
    public interface IToolboxCachedCalculatorInfo
    {
        /// <summary>
        /// Gets the parameter.
        /// </summary>
        string Parameter { get; }

        /// <summary>
        /// Gets the provider.
        /// </summary>
        string Provider { get; }

        /// <summary>
        /// Gets the version.
        /// </summary>
        System.Version Version { get; }

        /// <summary>
        /// Gets the unit.
        /// </summary>
        IUnitInfo Unit { get; }
    }
}
