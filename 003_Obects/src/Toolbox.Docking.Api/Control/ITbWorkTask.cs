namespace Toolbox.Docking.Api.Control
{
	/// <summary>
	/// Task of the host, running the work of an object
	/// </summary>
	public interface ITbWorkTask
		{
		}
}
