/*
 * Empty interface for profiler objects; it declares no members.
 */
namespace Toolbox.Docking.Api.Objects.Profiler
{
	public interface ITbProfiler
		{
		}
}
