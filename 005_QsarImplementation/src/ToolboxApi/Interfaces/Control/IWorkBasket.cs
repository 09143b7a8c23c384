using Toolbox.Docking.Api.Control;

namespace RENDALOR.Toolbox.Interfaces.Control
{
    /// <summary>
    /// Basket holding the target chemical of a calculation
    /// </summary>
    public interface IWorkBasket : ITbBasket
    {
    }
}
