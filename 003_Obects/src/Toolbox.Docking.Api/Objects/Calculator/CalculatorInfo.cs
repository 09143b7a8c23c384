/*
 * Immutable serializable pair of a unit and a flag set, both fixed by the constructor.
 */
using System;

using Toolbox.Docking.Api.Units;


namespace Toolbox.Docking.Api.Objects.Calculator
{
	[Serializable]
	public sealed class CalculatorInfo
		{
			public readonly TbUnit Unit;
			public readonly CalculatorFlags Flags;

			public CalculatorInfo(TbUnit unit, CalculatorFlags flags)
				{
					Unit = unit;
					Flags = flags;
				}
		}
}
