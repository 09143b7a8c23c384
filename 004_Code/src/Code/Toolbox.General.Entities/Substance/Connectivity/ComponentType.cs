/*
 * Component roles are numbered from 1, so the default value 0 matches no named member.
 */
namespace Toolbox.General.Substance.Connectivity
{
    public enum ComponentType
    {
        Constituent = 1,
        Aditive = 2,
        Impurity = 3
    }
}
