using System;


namespace Toolbox.Docking.Api.Objects
{
	/// <summary>
	/// Capabilities of an object, as the host sees them
	/// </summary>
	[Serializable]
	[Flags]
	public enum TbObjectFlags
		{
			/// <summary>
			/// Combinable bits, e.g. IsThreadSafe | CanBeDeleted gives 0x0C; None is 0.
			/// </summary>
			None = 0x00,
			WorkWithMixtures = 0x01,
			WorkWithTautomericSets = 0x02,
			IsThreadSafe = 0x04,
			CanBeDeleted = 0x08
		}
}
