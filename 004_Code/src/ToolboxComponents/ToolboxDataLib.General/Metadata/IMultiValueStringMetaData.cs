/*
 * String metadata that also carries an ordered, read-only list of values.
 */
using System.Collections.Generic;

namespace Toolbox.General.Metadata
{
    public interface IMultiValueStringMetaData : IStringMetaData
    {
        IReadOnlyList<string> Values  { get; }
    }
}
