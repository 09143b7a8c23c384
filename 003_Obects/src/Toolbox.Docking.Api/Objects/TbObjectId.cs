/*
 * Immutable, serializable identity of a host object: caption, GUID and version, all fixed at
 * construction and exposed through IToolboxObjectId.
 */
using System;

using Toolbox.Declarations.Objects;


namespace Toolbox.Docking.Api.Objects
{
	[Serializable]
	public sealed class TbObjectId : IToolboxObjectId
		{
			public TbObjectId(string caption, Guid guid, Version version)
				{
					Caption = caption;
					Guid = guid;
					Version = version;
				}

			public string Caption { get; }
			public Guid Guid { get; }
			public Version Version { get; }
		}
}
