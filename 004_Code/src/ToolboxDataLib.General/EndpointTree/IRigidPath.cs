/*
 * Read-only list of strings forming a path, equatable to other paths or to plain string lists,
 * with a containment test.
 */
using System;
using System.Collections.Generic;

namespace Toolbox.General.EndpointTree
{
    public interface IRigidPath : IReadOnlyList<string>, IEquatable<IRigidPath>, IEquatable<IReadOnlyList<string>>
    {
        bool Contains(IRigidPath other);
     }
}
