/*
 * Lists serializable kinds of substance source; Inventory is zero and so the default.
 */
using System;
using System.Xml.Serialization;

namespace Toolbox.General.Substance.QA
{
    [Serializable]
    public enum SubstanceSourceType
    {
        Inventory = 0,

        Database = 1
    }
}
