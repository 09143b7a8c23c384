/*
 * Metadata interface combining a named field with equality against other metadata.
 */
using System;

namespace Toolbox.General.Metadata
{
    public interface IMetaData : INamedField, IEquatable<IMetaData>
    {
    }
}
