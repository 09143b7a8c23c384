/*
 * Represents a substance's identity as a single Guid, exposed under the name Hash.
 */
using System;

namespace Toolbox.General.Substance
{
    public interface ISubstanceIdentity
    {
        Guid Hash { get; }
    }
}
