/*
 * Lazily computes a 128-bit CityHash as a Guid from the text built by FillKeyData and caches it in
 * HasheOfSubstance. Subclasses can override FillKeyData to add their own key text. The base
 * implementation ignores the structure selector.
 */
using Toolbox.General.Substance;
using System;
using System.Text;
using System.Data.HashFunction;

namespace Toolbox.General.Substance.Connectivity
{
    partial class BaseComposition
    {
        #region Structure identification

        public Guid Hash
        {
            get
            {
                // Guid.Empty means not yet computed. Once set, the cached value is returned even
                // if the range or unit change later.
                if(HasheOfSubstance.Equals(Guid.Empty))
                    HasheOfSubstance = ComputeHash(x => x.StructureAsSmiles);

                return HasheOfSubstance;
            }
        }

        /// <summary>
        /// The "N" format gives 32 hex digits without hyphens.
        /// </summary>
        public string HashString { get { return Hash.ToString("N"); } }

        /// <summary>
        /// Computes a hash using full information about component (for root hash)
        /// </summary>
        public Guid ComputeHash(Func<BaseSubstance, string> structKeySelector)
        {
            //hash data as string
            var stringToHash = new StringBuilder();
            FillKeyData(stringToHash, structKeySelector);

            //hash the data
            var hashProvider = new CityHash(128);
            return hashProvider.ComputeHashGuid(stringToHash.ToString());
        }

        public virtual void FillKeyData(StringBuilder sbuilder, Func<BaseSubstance, string> structKeySelector)
        {
            // Values are appended without separators, and null limits add nothing. For example,
            // min 1 with max 23 and min 12 with max 3 both give "123", and so the same hash. Float
            // text follows the current culture.
            sbuilder.Append(DegreeOfPuritiMin);
            sbuilder.Append(DegreeOfPuritiMax);
            sbuilder.Append(Units);
        }
        #endregion
    }
}
