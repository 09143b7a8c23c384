/*
 * Each binding target is its own bit, so targets combine with OR, and NonSpecific is zero, meaning
 * no bit is set.
 */
using System;

namespace Toolbox.General.Plugin
{
    [Serializable]
    [Flags]
    public enum ToolboxPluginBindingTarget
    {
        NonSpecific = 0,
        Pertinence = 0b1,
        ChemList = 0b10,
        /// <summary>
        /// For example, ChemList | ChemEntry gives 0b110, which is 6.
        /// </summary>
        ChemEntry = 0b100,
        Toolboxobject = 0b1000
    }
}
