using RENDALOR.Toolbox.Interfaces.Control;
using RENDALOR.UoM.Interfaces;
using Toolbox.General.Data;

namespace RENDALOR.Toolbox.Interfaces.ToolboxObjects.Calculators
{
    /// <summary>
    /// A toolbox object calculating a value for a chemical
    /// </summary>
    public interface IToolboxCalculator : IToolboxObject
    {
        /// <summary>
        /// Gets the unit of the calculated values.
        /// </summary>
        IUnitInfo Unit { get; }

        /// <summary>
        /// Gets whether the calculator is experimental.
        /// </summary>
        bool IsExperimental { get; }

        /// <summary>
        /// Gets whether the calculator works in 3D.
        /// </summary>
        bool Is3D { get; }

        /// <summary>
        /// Calculates the value for the chemical in the basket.
        /// </summary>
        /// <param name="target">The basket with the target chemical.</param>
        /// <returns>The calculated value in <see cref="Unit"/></returns>
        IScalarData Calculate(IWorkBasket target);
    }
}
