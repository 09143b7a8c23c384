/*
 * Empty interface for metabolism objects; it declares no members.
 */
namespace Toolbox.Docking.Api.Objects.Metabolism
{
	public interface ITbMetabolism
		{
		}
}
