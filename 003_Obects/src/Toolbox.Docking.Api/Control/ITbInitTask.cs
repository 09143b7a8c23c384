namespace Toolbox.Docking.Api.Control
{
	/// <summary>
	/// Task of the host, running the initialization of an object
	/// </summary>
	public interface ITbInitTask
		{
		}
}
