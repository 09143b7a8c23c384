// ReSharper disable once CheckNamespace
namespace RENDALOR.Toolbox.Qsars
{
	using global::Toolbox.Docking.Api.Control;
	using global::Toolbox.Docking.Api.Objects;
    using global::Toolbox.Docking.Api.Objects.Calculator;
    using global::Toolbox.Docking.Api.Objects.Qsar;
	/// <summary>
	/// Interface for QSAR formulas which can be expressed as one equation with parameters
	/// </summary>
	public interface ITbEquationQsar : ITbCalculator, ITbQsar
	{
		/// <summary>
		/// Gets the equation of the QSAR.
		/// </summary>
		/// <returns>The equation</returns>
		string GetEquation();

		/// <summary>
		/// Gets the result using the provided parameter values.
		/// </summary>
		/// <param name="parameterValues">The parameter values.</param>
		/// <returns>The result of the calculation</returns>
		double? Calculate(double[] parameterValues);
	}
}
