/*
 * Stereo handling modes numbered from 1, so the default value 0 names none of them and
 * ChemListTypeHelper rejects it.
 */
namespace Toolbox.General
{
    [System.Serializable]
    public enum StereoMode
    {
        AccountStereo = 1,
        IgnoreStereo,
        AsItIs ,
        TautomericSet
    }
}
