/*
 * Models a substance as read from input: a SMILES string, an optional CAS, names, InChI, data
 * points and an input type. A static helper keeps a thread-safe side table from substance objects
 * to UUID strings, each read once and then dropped. Another helper maps the input type enum onto
 * the declarations' SubstanceType. SubstanceInfo is a thin subclass that uses the CAS-plus-name
 * constructor.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using Toolbox.Declarations.Chemical;
using Toolbox.General.ChemId;
using Toolbox.General.Substance.Data;
using Toolbox.General.Substance.Id;

namespace Toolbox.General.Substance
{
    public static class InputSubstanceToIUCLIDUUIDHelper
    {
        /// <summary>
        /// Shared for the whole process; entries stay until GetUUID takes them out.
        /// </summary>
        private static readonly ConcurrentDictionary<InputSubstance, string> InputSubstanceToIUCLIDSource =
            new ConcurrentDictionary<InputSubstance, string>();

        public static void AddUUID(this InputSubstance subst, string uuid)
        {
            // A later call for the same substance replaces the earlier UUID.
            InputSubstanceToIUCLIDSource.AddOrUpdate(subst, substance => uuid, (substance, oldStr) => uuid);
        }

        public static string GetUUID(this InputSubstance subst)
        {
            string uuid;
            // Reading removes the entry, so a second call for the same substance returns
            // String.Empty, as does a substance that was never added.
            return InputSubstanceToIUCLIDSource.TryRemove(subst, out uuid) ? uuid : String.Empty;
        }
    }

    [Serializable]
    public class InputSubstance : AbstractSubstance<string, string>, IChemicalNames, IEquatable<IChemicalNames>
    {
        private List<InputDataPoint> _data;
        private string _inChi;
        private InputSubstanceType _substanceType;
        private readonly NamesCollection _names = new NamesCollection();

        /// <summary>
        /// Passes no CAS, so this substance has no CAS entry among its IDs.
        /// </summary>
        public InputSubstance(string smiles)
            : base(smiles)
        {
            // Every constructor starts Data as an empty list rather than null; the setter can
            // still replace it.
            Data = new List<InputDataPoint>();
            Smiles = smiles;
        }

        public InputSubstance(int cas, string name, string smiles)
            : base(cas, smiles)
        {
            Data = new List<InputDataPoint>();
            // This overload sets only the chemical name; the next one adds the names as synonyms
            // instead.
            Names.ChemicalName = name;
        }

        public InputSubstance(int cas, IEnumerable<string> names, string smiles)
            : base(cas, smiles)
        {
            Data = new List<InputDataPoint>();
            Names.AddSynonims(names);
        }

        public List<InputDataPoint> Data
        {
            get { return _data; }
            set { _data = value; }
        }

        /// <summary>
        /// Тип исходной субстанции.
        /// </summary>
        public InputSubstanceType SubstanceType
        {
            get { return _substanceType; }
            set { _substanceType = value; }
        }

        public NamesCollection Names
        {
            get { return _names; }
        }

        public override string StructureAsSmiles
        {
            get { return Smiles; }
        }

        public override SubstanceType SubstanceTypeTB
        {
            // Always Unknown, whatever SubstanceType holds, so the hash key written by
            // BaseSubstance carries Unknown for every input substance.
            get { return Toolbox.Declarations.Chemical.SubstanceType.Unknown; } // Это зависит от определения. Пока пусть будет так. 
        }

        public string InChi
        {
            get { return _inChi; }
            set { _inChi = value; }
        }

        public string ChemicalName
        {
            get { return Names.ChemicalName; }
        }

        public string IupacName
        {
            get { return Names.IupacName; }
        }

        public IEnumerable<string> Synonims
        {
            get { return Names.Synonims; }
        }

        public IEnumerable<string> AllNames
        {
            get { return Names.AllNames; }
        }

        public bool Equals(IChemicalNames other)
        {
            // Equality is decided by the names collection alone; this method compares neither
            // structure nor CAS.
            return Names.Equals(other);
        }
    }

    /// <summary>
    /// Класс расширяющий тип субстанции из Hunt2012 до Hunt2012 + IUCLID5_TBased
    /// </summary>
    public static class InputSubstanceTypeTraslate
    {
        public static SubstanceType ToSusbtanceType(this InputSubstanceType substanceType)
        {
            // Each input value maps to the SubstanceType member of the same name; any other
            // numeric value throws ArgumentOutOfRangeException.
            switch (substanceType)
            {
                case InputSubstanceType.Unknown:
                    return SubstanceType.Unknown;

                case InputSubstanceType.MonoConstituent:
                    return SubstanceType.MonoConstituent;

                case InputSubstanceType.MultiConstituent:
                    return SubstanceType.MultiConstituent;

                case InputSubstanceType.Polymer:
                    return SubstanceType.Polymer;

                case InputSubstanceType.Uvcb:
                    return SubstanceType.Uvcb;

                case InputSubstanceType.Other:
                    return SubstanceType.Other;

                default:
                    throw new ArgumentOutOfRangeException("substanceType");
            }
        }
    }

    /// <summary>
    /// Не Immutable так как поля для имен назначаются впоследствии.
    /// Этот класс используется в Profiler.Client
    /// </summary>
    [Serializable]
    public class SubstanceInfo : InputSubstance
    {
        public SubstanceInfo(int cas, string name, string smiles)
            : base(cas, name, smiles)
        {
        }
    }
}
