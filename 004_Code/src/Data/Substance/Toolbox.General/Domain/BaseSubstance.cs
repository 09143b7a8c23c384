/*
 * Identifies a substance by its chemical IDs and by a 128-bit CityHash of its key data, cached on
 * first use. ComputeHash has FillKeyData append the CAS value, a structure key and the substance
 * type. It then hashes the UTF-8 text and turns the 16 bytes into a Guid. Subclasses supply the
 * structure and the type, and the extension class adapts CityHash to strings.
 */
using System;
using System.Data.HashFunction;
using System.Text;
using RENDALOR.Tools.IDNumbers;
using Toolbox.Declarations.Chemical;
using Toolbox.General.ChemId;
using Toolbox.General.Substance.Id;

namespace Toolbox.General.Substance
{
    [Serializable]
    public abstract class BaseSubstance : ICasRegistred, ISubstanceIdentity
    {
        protected readonly IDCollection ChemicalIDs = new IDCollection();

        [NonSerialized]
        protected Guid HashedSubstance = Guid.Empty;

        protected BaseSubstance(int? cas)
        {
            if (cas != null) ChemicalIDs.AddIntId(ToolboxConsts.ChemIdCas, cas);
        }

        public string HashString
        {
            // The "N" format gives 32 hex digits with no hyphens.
            get { return Hash.ToString("N"); }
        }
        public abstract string StructureAsSmiles { get; }
        public abstract SubstanceType SubstanceTypeTB { get; }

        public virtual Guid Hash
        {
            get
            {
                // Computed lazily; if data that feeds the key changes, subclasses must call
                // ResetHash or the stale value stays.
                if (HashedSubstance.Equals(Guid.Empty))
                    HashedSubstance = ComputeHash(GetStringHash);
                return HashedSubstance;
            }
        }

        public CasNumber Cas
        {
            get { return ChemicalIDs.Cas; }
        }

        public IDCollection SubstanceIDs
        {
            get { return ChemicalIDs; }
        }

        public virtual void FillKeyData(StringBuilder sbuilder, Func<BaseSubstance, string> structKeySelector)
        {
            // The order is CAS, then structure key, then type; changing it changes every hash.
            sbuilder.Append(Cas.Value);
            sbuilder.Append(structKeySelector(this));
            sbuilder.Append(SubstanceTypeTB);
        }

        public virtual void FillFullData(StringBuilder sbuilder, Func<BaseSubstance, string> structKeySelector)
        {
            FillKeyData(sbuilder, structKeySelector);
        }

        protected void ResetHash()
        {
            HashedSubstance = Guid.Empty;
        }

        protected Guid ComputeHash(Func<BaseSubstance, String> structKeySelector)
        {
            var sbuilder = new StringBuilder();
            FillKeyData(sbuilder, structKeySelector);
            CityHash hasher = new CityHash(128);
            return hasher.ComputeHashGuid(sbuilder.ToString());
        }

        protected virtual string GetStringHash(BaseSubstance substance)
        {
            // Ignores its argument and returns this object's StructureAsSmiles, so that becomes
            // the structure part of the hash key.
            return StructureAsSmiles;
        }
    }

    public static class CitiHashExtensions
    {
        public static string ComputeHash(this CityHash hasher, String s)
        {
            return hasher.ComputeHashGuid(s).ToString("N");
        }

        public static Guid ComputeHashGuid(this CityHash hasher, String s)
        {
            // A 128-bit hash yields 16 bytes, the length the Guid constructor requires.
            var result = hasher.ComputeHash(Encoding.UTF8.GetBytes(s));
            return new Guid(result);
        }

        public static string ComputeHash(this CityHash hasher, StringBuilder sb)
        {
            return ComputeHash(hasher, sb.ToString());
        }
    }
}
