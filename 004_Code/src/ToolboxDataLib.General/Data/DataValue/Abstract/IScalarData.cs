/*
 * One value with a qualifier, a unit and a validity check, which can be converted to another unit.
 * The optional structure string defaults to empty.
 */
using RENDALOR.UoM.Interfaces;

namespace Toolbox.General.Data
{
	public interface IScalarData
	{
		Declarations.Data.DataQualifier Qualifier { get; }
		double? Value { get; }
		IUnitInfo Unit { get; }
		bool IsValid();
		IScalarData ConvertTo(IUnitInfo toUnit, string structure = "");
	}
}
