/*
 * Declares substance type codes with explicit numeric values, so each name keeps a fixed stored
 * number.
 */
using System;

namespace Toolbox.Declarations.Chemical
{
#pragma warning disable 1591

  [Serializable]
  public enum SubstanceType
  {
    Unknown = 0,
    MonoConstituent = 1,
    MultiConstituent = 2,
    Polymer = 3,
    Uvcb = 4,

    MetaboliteSet = 100,
    TautomericSet = 101,

    Other = 255
  }

#pragma warning restore 1591
}
