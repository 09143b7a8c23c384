/*
 * Keeps named identifiers in two dictionaries, one for integer values and one for string values.
 * Each dictionary stays null until its first add, and every reader treats null as no entries.
 * Adding a name that already exists replaces the earlier record. Add merges another collection
 * into this one, and its entries win on a name clash. ToText joins "name:value" entries into one
 * string, integer ids first and then string ids.
 */
using System.Collections.Generic;
using RENDALOR.Tools.IDNumbers;
using System.Linq;

namespace Toolbox.General.Substance.Id
{
    [System.Serializable]
    public class IDCollection
    {
        private Dictionary<string, IntegerId> _intIds;
        private Dictionary<string, StringId> _stringIds;

        #region Properties

        /// <summary>
        /// True when both dictionaries are null or empty.
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                return (_intIds == null || _intIds.Count == 0) && (_stringIds == null || _stringIds.Count == 0);
            }
        }

        public CasNumber Cas
        {
            get
            {
                IntegerId record;
                // Looks up the integer id stored under ToolboxConsts.ChemIdCas and casts it to
                // CasNumber; CasNumber.NoCas is returned when no such id exists.
                if (_intIds == null || !_intIds.TryGetValue(ToolboxConsts.ChemIdCas, out record))
                    return CasNumber.NoCas;

                return (CasNumber)record.Value;
            }
        }

        /// <summary>
        /// Iterator: the dictionary is read on enumeration, not when the property is read.
        /// </summary>
        public IEnumerable<IntegerId> IntegerIds
        {
            get
            {
                if (_intIds != null)
                    foreach (var record in _intIds.Values)
                        yield return record;
            }
        }

        public IEnumerable<StringId> StringIds
        {
            get
            {
                if (_stringIds != null)
                    foreach (var record in _stringIds.Values)
                        yield return record;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// A null CAS is ignored by AddIntId, so any existing CAS entry stays rather than being
        /// cleared.
        /// </summary>
        public void SetCas(int? Cas)
        {
            AddIntId(ToolboxConsts.ChemIdCas, Cas);
        }

        /// <summary>Adds or changes id to the list</summary>     
        public void AddIntId(string idName, int? idValue)
        {
            // A null value adds nothing and leaves any existing entry under that name in place.
            if (idValue == null)
                return;
            //check if collection exists, create one if not
            if (_intIds == null)
                _intIds = new Dictionary<string, IntegerId>();
            _intIds[idName] = new IntegerId(idName, (int)idValue);
        }

        public void AddStringId(string idName, string idValue)
        {
            // Unlike AddIntId, a null value is stored as a record.
            if (_stringIds == null)
                _stringIds = new Dictionary<string, StringId>();
            _stringIds[idName] = new StringId(idName, idValue);
        }

        /// <summary>
        /// A null collection throws NullReferenceException on the first loop.
        /// </summary>
        public void Add(IDCollection collection)
        {
            foreach (var item in collection.IntegerIds)
                AddIntId(item.Name, item.Value);

            foreach (var item in collection.StringIds)
                AddStringId(item.Name, item.Value);
        }

        /// <summary>
        /// Constructs the whole listing as a single small string.
        /// </summary>
        /// <param name="limit">Maximal record count to print (non-printed records are ignored)</param>
        /// <param name="skipLabels">Labels to exclude from the listing</param>
        public string ToText(string separator, int limit, params string[] skipLabels)
        {
            // Skipped labels do not count toward limit, and a limit of 0 or less returns an empty
            // string. Entries follow dictionary enumeration order. Example: ints {A:1, B:2},
            // strings {N:"x"}, separator ", ", limit 2, skipping "B", gives "A:1, N:x".
            int printed = 0;
            string result = string.Empty;
            if (_intIds != null && _intIds.Any())
            {
                foreach (var id in _intIds)
                {
                    if (printed >= limit) break;

                    if (skipLabels.Contains(id.Key)) continue;

                    // Each entry contains ":", so result is non-empty after the first one, and the
                    // separator appears only between entries.
                    result += result == string.Empty ? "" : separator;

                    result += id.Key + ":" + id.Value.Value.ToString();
                    printed++;
                }
            }

            if (_stringIds != null && _stringIds.Any())
            {
                foreach (var id in _stringIds)
                {
                    if (printed >= limit) break;

                    if (skipLabels.Contains(id.Key)) continue;

                    result += result == string.Empty ? "" : separator;

                    // A string id stored with a null value throws NullReferenceException here.
                    result += id.Key + ":" + id.Value.Value.ToString();
                    printed++;
                }
            }

            return result;
        }

        #endregion
    }
}
