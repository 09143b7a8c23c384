/*
 * Exposes the purity range as IQuantitativeRange. UnitRangeAsText reads the Units field directly,
 * so an override of UnitAsText does not affect it.
 */
namespace Toolbox.General.Substance.Connectivity
{
    partial class BaseComposition : IQuantitativeRange
    {
        public float? Min
        {
            get { return DegreeOfPuritiMin; }
        }

        public float? Max
        {
            get { return DegreeOfPuritiMax; }
        }


        #region IUnitRange

        public string UnitRangeAsText
        {
            get { return Units; } 
        }

        #endregion
    }
}
