using RENDALOR.Toolbox.Interfaces.ToolboxObjects.Qsars;

// ReSharper disable once CheckNamespace
namespace RENDALOR.Toolbox.Qsars
{
	using global::Toolbox.Docking.Api.Control;
	using global::Toolbox.Docking.Api.Objects;
    using global::Toolbox.Docking.Api.Objects.Qsar;
	using global::Toolbox.General.Statistics;

	/// <summary>
	/// Interface for regression QSARs which can be expressed as one regression equation with parameters
	/// </summary>
	public interface ITbRegressionQsar : ITbEquationQsar
	{
		/// <summary>
		/// Gets the ratio model statistics which contain detailed model statistics.
		/// </summary>
		/// <value>
		/// The ratio model statistics.
		/// </value>
		IToolboxRatioModelStatistics RatioModelStatistics { get; }

		/// <summary>
		/// Gets a value indicating whether the qsar regression contains a regression intercept as part of the parameters.
		/// </summary>
		/// <value>
		///   <c>true</c> if [uses model intercept]; otherwise, <c>false</c>.
		/// </value>
		bool UsesModelIntercept { get; }

		/// <summary>
		/// Executes a calculation for the specfied chemical in the <see cref="ITbBasket"/>
		/// </summary>
		/// <param name="target">The target <see cref="ITbBasket"/>.</param>
		/// <param name="confidenceLevel">The confidence level for this calculation.</param>
		/// <returns>The result of the calculation.</returns>
		ITbPrediction Predict(ITbBasket target, double confidenceLevel);

		/// <summary>
		/// Gets the equation with a confidence level included.
		/// </summary>
		/// <param name="confidenceLevel">The confidence level.</param>
		/// <returns>The equation</returns>
		string GetEquation(double confidenceLevel);

		/// <summary>
		/// Gets the parameter statistics for a specified QSAR descriptor for a specified confidence level.
		/// </summary>
		/// <param name="qsarDescriptor">The QSAR descriptor.</param>
		/// <param name="confidenceLevel">The confidence level.</param>
		/// <returns>The parameter statistics</returns>
		ParameterStatistics GetParameterStatistics(TbObjectId qsarDescriptor, double confidenceLevel);
	}
}
