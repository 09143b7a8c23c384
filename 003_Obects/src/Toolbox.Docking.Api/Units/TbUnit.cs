using System;


namespace Toolbox.Docking.Api.Units
{
	/// <summary>
	/// Unit of measure: the invariant code of its family and the unit's name in it
	/// </summary>
	[Serializable]
	public sealed class TbUnit
		{
			public readonly string Family;
			public readonly string Unit;

			/// <summary>
			/// Family and unit name are stored as given, without checks.
			/// </summary>
			public TbUnit(string family, string unit)
				{
					Family = family;
					Unit = unit;
				}
		}
}
