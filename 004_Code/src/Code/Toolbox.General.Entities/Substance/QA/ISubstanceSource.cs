/*
 * Describes a substance source by an optional integer id, a name and a QA flag.
 */
using System;

namespace Toolbox.General.Substance.QA
{
    public interface ISubstanceSource
    {
        Int32? Id { get; }

        String Name { get; }

        SubstanceSourceQaFlag QAFlag { get; }
    }
}
