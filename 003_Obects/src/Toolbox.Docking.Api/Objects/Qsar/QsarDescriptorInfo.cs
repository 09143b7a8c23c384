/*
 * Serializable class for QSAR descriptor information; it declares no members.
 */
using System;


namespace Toolbox.Docking.Api.Objects.Qsar
{
	[Serializable]
	public sealed class QsarDescriptorInfo
		{
		}
}
