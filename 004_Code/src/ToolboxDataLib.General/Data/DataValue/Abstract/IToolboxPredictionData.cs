/*
 * Numeric data that also flags whether it contains private data.
 */
namespace Toolbox.General.Data
{
	public interface IToolboxPredictionData : IData
	{
		bool ContainsPrivateData { get; }
	}
}
