using System;


namespace Toolbox.Docking.Api.Data
{
	/// <summary>
	/// Data together with the metadata describing it
	/// </summary>
	[Serializable]
	public sealed class TbDescribedData
		{
			public readonly TbData Data;
			public readonly TbMetadata Metadata;

			/// <summary>
			/// Data and metadata are stored as passed, without null checks.
			/// </summary>
			public TbDescribedData(TbData data, TbMetadata metadata)
				{
					Data = data;
					Metadata = metadata;
				}
		}
}
