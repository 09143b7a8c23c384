// Stand-in for the maker's units-of-measure library (RENDALOR.UoM.Interfaces.Operations): what the unit operations
// do to the order of values.
namespace RENDALOR.UoM.Interfaces.Operations
{
    public static class MathOperationClass
    {
        /// <summary>True when converting between units with these operations reverses the order of values
        /// (exactly one of them reverses it), so min and max change places.</summary>
        public static bool ShouldSwapMinMax(UnitOperation fromOperations, UnitOperation toOperations)
        {
            return ReversesOrder(fromOperations) != ReversesOrder(toOperations);
        }

        private static bool ReversesOrder(UnitOperation operation)
        {
            return operation == UnitOperation.NegativeLog10;
        }
    }
}
