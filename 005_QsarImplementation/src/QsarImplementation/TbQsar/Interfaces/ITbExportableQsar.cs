// ReSharper disable once CheckNamespace
namespace RENDALOR.Toolbox.Qsars
{
	using System.Collections.Generic;

	using global::Toolbox.Docking.Api.Objects.Qsar;
    using global::Toolbox.Docking.Api.Objects.Calculator;

	/// <summary>
	/// Interface for QSARs which contain files which can be exported.
	/// </summary>
	public interface ITbExportableQsar : ITbCalculator, ITbQsar
	{
		/// <summary>
		/// Gets the names of the files which are contained in the QSAR.
		/// </summary>
		/// <value>
		/// The names of the files.
		/// </value>
		IEnumerable<string> Files { get; }
	}
}
