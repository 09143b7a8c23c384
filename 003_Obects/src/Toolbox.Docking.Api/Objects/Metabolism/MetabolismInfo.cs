/*
 * Immutable serializable record of a metabolism flag value and a product name, both assigned only
 * in the constructor and stored as given.
 */
using System;


namespace Toolbox.Docking.Api.Objects.Metabolism
{
	[Serializable]
	public sealed class MetabolismInfo
		{
			public readonly MetabolismFlags MetabolismType;
			public readonly string ProductName;

			public MetabolismInfo(MetabolismFlags metabolismType, string productName)
				{
					MetabolismType = metabolismType;
					ProductName = productName;
				}
		}
}
