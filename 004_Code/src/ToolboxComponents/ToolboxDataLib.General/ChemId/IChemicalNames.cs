/*
 * Names of one chemical: a chemical name, an IUPAC name, a synonym sequence and an AllNames
 * sequence, with equality against another name set.
 */
using System;
using System.Collections.Generic;

namespace Toolbox.General.ChemId
{
    public interface IChemicalNames : IEquatable<IChemicalNames>
    {
        string ChemicalName { get; }
        string IupacName { get; }
        IEnumerable<string> Synonims { get; }

        IEnumerable<string> AllNames { get; }
    }
}
