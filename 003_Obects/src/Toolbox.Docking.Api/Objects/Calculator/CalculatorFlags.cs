/*
 * Combinable bit flags marking a calculator as experimental or three-dimensional.
 */
using System;


namespace Toolbox.Docking.Api.Objects.Calculator
{
	[Serializable]
	[Flags]
	public enum CalculatorFlags
		{
			None = 0x00,
			Experimental = 0x01,
			Is3D = 0x02
		}
}
