/*
 * Defines a report information item that can be compared for equality with other items, carries
 * display, domain and aggregation settings, and lists the objects it requires.
 */
using System;
using System.Collections.Generic;
using Toolbox.Declarations.Objects;

namespace Toolbox.General.Reporting
{
    public interface IInformationItem : IEquatable<IInformationItem>
    {
        /// <summary>
        /// Id is the only settable member; every other property is read-only.
        /// </summary>
        Guid Id { get; set; }

        InformationIcon IconType { get; }

        string Domain { get; }

        string Caption { get; }

        bool IsUserCreated { get; }

        InformationAggregatoin Aggregation { get; }

        string ReportProcessor { get; }

        IEnumerable<IToolboxObjectId> GetRequiredObjects();
    }
}
