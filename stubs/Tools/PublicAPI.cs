// Stand-in for the maker's tools library (RENDALOR.Tools.PublicAPI): the attributes that mark public API and values
// that a database stores (ChemListType).
using System;

namespace RENDALOR.Tools
{
    public static class PublicAPI
    {
        /// <summary>Marks a type that is part of the public API.</summary>
        [AttributeUsage(AttributeTargets.All)]
        public sealed class PublicApiAttribute : Attribute
        {
        }

        /// <summary>Marks a member whose value a database stores, with what it is used for.</summary>
        [AttributeUsage(AttributeTargets.All)]
        public sealed class UsedByDatabaseAttribute : Attribute
        {
            public UsedByDatabaseAttribute(string usage)
            {
            }
        }
    }
}
