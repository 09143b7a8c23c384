namespace Toolbox.General.Substance
{
    /// <summary>
    /// Quantity of a composition: the range of its degree of purity
    /// </summary>
    public interface ICompositionQuantity : IQuantitativeRange
    {
    }
}
