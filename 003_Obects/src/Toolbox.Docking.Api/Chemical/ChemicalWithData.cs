using System;
using System.Collections.Generic;

using Toolbox.Docking.Api.Data;


namespace Toolbox.Docking.Api.Chemical
{
	/// <summary>
	/// A chemical of a QSAR's training or test set with its descriptor values and its endpoint value
	/// </summary>
	[Serializable]
	public sealed class ChemicalWithData
		{
			public readonly int Cas;
			public readonly IReadOnlyList<string> Names;
			public readonly string Smiles;
			public readonly IReadOnlyList<TbDescribedData> Descriptors;
			public readonly TbDescribedData Endpoint;

			/// <summary>
			/// Arguments are stored as passed, without null checks; the lists are kept by
			/// reference, so changes made through them show here.
			/// </summary>
			public ChemicalWithData(int cas, IReadOnlyList<string> names, string smiles, IReadOnlyList<TbDescribedData> descriptors, TbDescribedData endpoint)
				{
					Cas = cas;
					Names = names;
					Smiles = smiles;
					Descriptors = descriptors;
					Endpoint = endpoint;
				}
		}
}
