/*
 * Declares profiling category kinds with explicit values 0 to 6 plus CtUnknown at 100, so each
 * name keeps a fixed number.
 */
using System;

namespace Toolbox.Declarations.Objects.Profiling
{
#pragma warning disable 1591
  [Serializable]
  public enum EnCategoryType
  {
    CtPredefined = 0,
    CtMechanistic = 1,
    CtEmpiric = 2,
    CtCustom = 3,
    CtToxicological = 4,
    CtEndpointSpecific = 5,
    CtExperimentalData = 6,
    CtUnknown = 100,
  }
#pragma warning restore 1591
}
