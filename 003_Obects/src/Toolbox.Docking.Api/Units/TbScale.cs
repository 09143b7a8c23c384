using System;


namespace Toolbox.Docking.Api.Units
{
	/// <summary>
	/// Scale of measure of the values of an object, declared in its unit
	/// </summary>
	[Serializable]
	public sealed class TbScale
		{
			public readonly TbUnit Unit;

			/// <summary>
			/// The unit is stored as passed, without a null check.
			/// </summary>
			public TbScale(TbUnit unit)
				{
					Unit = unit;
				}
		}
}
