/*
 * The result of a SMILES search: an enumerable set of chemicals with a success flag and a message.
 */
using System.Collections.Generic;

namespace Toolbox.General.Server
{
    public interface ISearchChemResult : IEnumerable<IChem>
    {
        bool Result { get; }

        string Message { get; }
    }
}
