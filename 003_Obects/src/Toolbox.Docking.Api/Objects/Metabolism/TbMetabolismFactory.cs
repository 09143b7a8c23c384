/*
 * Extends the shared object factory contract with a metabolism type, a product name and a
 * metabolism-building method.
 */
using Toolbox.Docking.Api.Control;


namespace Toolbox.Docking.Api.Objects.Metabolism
{
	public interface IMetabolismFactory : IObjectFactory
		{
			MetabolismFlags MetabolismType { get; }
			string ProductName { get; }

			ITbMetabolism GetMetabolism(ITbInitTask task, bool stereoMode);
		}
}
