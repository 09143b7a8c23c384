/*
 * Named metadata entry whose value is numeric data with qualifiers and bounds, with equality and a
 * test of whether it covers another entry.
 */
using System;

namespace Toolbox.General.Metadata
{
	public interface IDataMetaData : Data.IData, IMetaData, IEquatable<IDataMetaData>, INamedField
	{
		bool Cover(IDataMetaData other);
	}
}
