using Toolbox.Docking.Api.Control;

namespace RENDALOR.Toolbox.Interfaces.Control
{
    /// <summary>
    /// Task running the initialization of a toolbox object
    /// </summary>
    public interface IInitTask : ITbInitTask
    {
    }
}
