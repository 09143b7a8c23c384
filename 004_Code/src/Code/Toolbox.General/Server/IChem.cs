/*
 * Refers to a chemical by nothing more than a Guid.
 */
using System;

namespace Toolbox.General.Server
{
    public interface IChem
    {
        Guid Id { get; }
    }
}
