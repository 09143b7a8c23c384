/*
 * Lists QA levels for a substance source; XmlSerializer writes the XmlEnum names instead of the
 * member names, and the zero default is NotDistribute, not None.
 */
using System;
using System.Xml.Serialization;

namespace Toolbox.General.Substance.QA
{
    [Serializable]
    public enum SubstanceSourceQaFlag
    {
        [XmlEnum(Name = "None QA")]
        None = -1,

        [XmlEnum(Name = "Does not distribute to QA")]
        NotDistribute = 0,

        [XmlEnum(Name = "Distribute to QA")]
        Distribute = 1,

        [XmlEnum(Name = "High Quality")]
        High = 100000
    }
}
