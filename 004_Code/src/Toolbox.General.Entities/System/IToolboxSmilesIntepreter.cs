using System;
using System.Collections.Generic;

namespace Toolbox.General.System
{
    /// <summary>
    /// Marked as both a server and a client module, unlike the similarity interpreter.
    /// </summary>
    [ToolboxServerModule(true, true, "Smiles interpreter")]
    [ToolboxClientModule(true, true, "Smiles interpreter")]
    public interface IToolboxSmilesIntepreter : IToolboxModule, IToolboxModuleAbout
    {
        string RemoveStereo(string smiles);

        bool IsStereoSmiles(string smiles);

        bool IsMixture(string smiles);

        bool IsPolymer(string smiles);

        bool IsInorganic(string smiles);

        int TotalCharge(string smiles);

        string Unify(string smiles);

        /// <summary>
        /// Returns a read-only list of SMILES strings, one per mixture part.
        /// </summary>
        IReadOnlyList<string> SmilesToMixture(string smiles);

        /// <summary>
        /// Event for notifying IToolboxServer that this module reported an error that can not
        /// be recovered from, so that IToolboxServer is commited to publish it to upper level.
        /// </summary>
        event EventHandler<SmilesErrorEventArgs> Error;
    }
}
