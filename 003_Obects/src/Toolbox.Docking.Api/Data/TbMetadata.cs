/*
 * Serializable class for metadata describing data; it declares no members.
 */
using System;


namespace Toolbox.Docking.Api.Data
{
	[Serializable]
	public sealed class TbMetadata
		{
		}
}
