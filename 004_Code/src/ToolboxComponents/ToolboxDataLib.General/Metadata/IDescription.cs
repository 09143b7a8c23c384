/*
 * Describes a set of named metadata, split into string-valued and numeric-data entries, each kept
 * in a read-only dictionary keyed by name. Set-like operations compare one description with
 * another through intersection, coverage, satisfaction and containment, alongside value equality.
 */
using System;
using System.Collections.Generic;

namespace Toolbox.General.Metadata
{
	public interface IDescription : IEquatable<IDescription>
	{
		IReadOnlyDictionary<string, IStringMetaData> StringDescription { get; }
		IReadOnlyDictionary<string, IDataMetaData> ValueDescription { get; }
		IEnumerable<IMetaData> AllMetaData { get; }
		int MetaDataCount { get; }

		IEnumerable<string> AllNames { get; }
		bool IsEmpty();
		IDescription Intersect(IDescription other);
		IDescription Coverage(IDescription other);
		bool Covers(IDescription other);
		bool Satisfied(IDescription other);
		bool Contains(IDescription other);
	}
}
