/*
 * Serializable wrapper holding one unit value fixed at construction.
 */
using System;

using Toolbox.Docking.Api.Units;

namespace Toolbox.Docking.Api.Objects.Qsar
{
	[Serializable]
	public sealed class QsarInfo
		{
			public readonly TbUnit Unit;

			public QsarInfo(TbUnit unit)
				{
					Unit = unit;
				}
		}
}
