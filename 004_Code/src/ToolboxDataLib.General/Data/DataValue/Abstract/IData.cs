namespace Toolbox.General.Data
{
	public interface IData : IScalarData
	{
		Declarations.Data.DataQualifier MinQualifier { get; }
		Declarations.Data.DataQualifier MaxQualifier { get; }

		double? OwnValue { get; }
		double? MinValue { get; }
		double? MaxValue { get; }

		/// <summary>
		/// Redeclared with new, so callers working through IData get an IData back instead of an
		/// IScalarData.
		/// </summary>
		new Data.IData ConvertTo(RENDALOR.UoM.Interfaces.IUnitInfo toUnit, string structure = "");
	}

	public interface IDataWithMolWeight : IData, IScalarData
	{
		double? MolWeight { get; }
	}

	public interface IDataWithId : IData, IScalarData
	{
		/// <summary>
		/// For valid data, that has been loaded from database, id >= 0
		/// </summary>
		int Id { get; }
	}
}
