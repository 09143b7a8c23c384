namespace Toolbox.General.System
{
    /// <summary>
    /// Marks an interface of a Toolbox module
    /// </summary>
    public interface IToolboxModule
    {
    }
}
