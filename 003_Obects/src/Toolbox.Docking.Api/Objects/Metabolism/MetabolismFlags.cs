/*
 * Serializable flags enumeration for metabolism objects, declaring no named values.
 */
using System;


namespace Toolbox.Docking.Api.Objects.Metabolism
{
	[Serializable]
	[Flags]
	public enum MetabolismFlags
		{
		}
}
