/*
 * Serializable kind of help note: Information, which is 0 and the default, or Warning.
 */
namespace Toolbox.General.Helper
{
    [System.Serializable]
    public enum HelpBitType
    {
        Information = 0,
        Warning,
    }
}
