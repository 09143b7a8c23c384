/*
 * Identifies a position through a fixed path plus a metadata description, with equality against
 * another designation.
 */
using System;
using Toolbox.General.Metadata;

namespace Toolbox.General.EndpointTree
{
	public interface IDesignation : IEquatable<IDesignation>
    {
        IRigidPath RigidPath { get; }
        IDescription Description { get; }

    }


}
