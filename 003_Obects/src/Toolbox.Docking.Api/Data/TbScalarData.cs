using System;

using Toolbox.Docking.Api.Units;


namespace Toolbox.Docking.Api.Data
{
	/// <summary>
	/// A value in a unit
	/// </summary>
	[Serializable]
	public sealed class TbScalarData
		{
			/// <summary>
			/// Nullable, so a result without a value still carries its unit.
			/// </summary>
			public readonly double? Value;
			public readonly TbUnit Unit;

			public TbScalarData(double? value, TbUnit unit)
				{
					Value = value;
					Unit = unit;
				}
		}
}
