/*
 * Sets the name-matching mode for SearchByName, from exact match, value 0, to contains, value 2.
 */
using System;

namespace Toolbox.General.Server
{
    [Serializable]
    public enum SearchNameOptions
    {
        ExactMatch = 0,
        StartWith = 1,
        Contains = 2
    }
}
