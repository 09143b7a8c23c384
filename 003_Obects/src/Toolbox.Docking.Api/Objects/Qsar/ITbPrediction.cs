/*
 * Empty interface for QSAR predictions; it declares no members.
 */
namespace Toolbox.Docking.Api.Objects.Qsar
{
	public interface ITbPrediction
		{
		}
}
