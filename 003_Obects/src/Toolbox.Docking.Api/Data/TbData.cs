/*
 * Wraps one scalar value as the data the host passes around.
 */
using System;


namespace Toolbox.Docking.Api.Data
{
	[Serializable]
	public sealed class TbData
		{
			public readonly TbScalarData Scalar;

			public TbData(TbScalarData scalar)
				{
					Scalar = scalar;
				}
		}
}
