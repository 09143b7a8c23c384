/*
 * Anything that reports which DataType its values belong to.
 */
namespace Toolbox.General.Data
{
	public interface IDefinedDataType
	{
		DataType DataType { get; }
	}
}
