/*
 * Named string-valued metadata with equality and a test of whether it covers another string entry.
 */
using System;

namespace Toolbox.General.Metadata
{
    public interface IStringMetaData : IMetaData, IEquatable<IStringMetaData>, INamedField
    {
        string Value { get; }
        bool Cover(IStringMetaData other);
    }
}
