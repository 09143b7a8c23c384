/*
 * Event data reporting a problem with an input molecule: the molecule text, a description, an
 * error type and the reporting module, all set once in the constructor.
 */
using System;

namespace Toolbox.General.System
{
    public class SmilesErrorEventArgs : EventArgs
    {
        public SmilesErrorEventArgs(
            string inputMolecule,
            string errorDescription,
            string errorType,
            string errorModuleName)
        {
            InputMolecule = inputMolecule;
            ErrorDescription = errorDescription;
            ErrorType = errorType;
            ErrorModuleName = errorModuleName;
        }

        /// <summary>
        /// Private setters keep every value fixed after construction.
        /// </summary>
        public String InputMolecule { get; private set; }

        public String ErrorDescription { get; private set; }

        /// <summary>
        /// Error
        /// Warning
        /// Check
        /// Exception
        /// </summary>
        public String ErrorType { get; private set; }

        public String ErrorModuleName { get; private set; }
    }
}
