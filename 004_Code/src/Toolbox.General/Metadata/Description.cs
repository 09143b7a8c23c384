/*
 * Holds a set of named metadata in two case-insensitive dictionaries, one for text and one for
 * numeric, and offers set-style comparisons between such sets. Entries arrive through the Add
 * methods. When a name is already present they merge instead of failing: text values are unioned
 * into a multi-value entry, and numeric values are widened into a min/max range. Both dictionaries
 * stay null until first use, and the read-only properties fall back to a shared empty instance, so
 * callers never see null. DescriptionOrdered wraps a copy of a Description and adds a fixed
 * caption order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using RENDALOR.Math.Base;
using RENDALOR.UoM.Interfaces;
using Toolbox.Declarations.Data;
using Toolbox.General.Data;
using Toolbox.General.MetaDataLibrary;

namespace Toolbox.General.Metadata
{
    /// <summary>
    /// The KnownType list lets the data contract serializer accept subclasses such as multi-value
    /// text or Duration inside the two persisted lists.
    /// </summary>
    [DataContract(Name = "Description")]
    [KnownType(typeof (MeasuredData))]
    [KnownType(typeof(MetaDText))]
    [KnownType(typeof (MultiValueStringMetaData))]
    [KnownType(typeof (Duration))]
    [KnownType(typeof(TransformedMetaDText))]
    public class Description : IDescription, IEquatable<IDescription>
    {
        /// <summary>
        /// Numeric entries keyed by name. This field is not a data member; after deserialization it
        /// is rebuilt by RestoreSerialized, and it is null while empty or cleared.
        /// </summary>
        private Dictionary<string, IDataMetaData> _dataMetaData;

        /// <summary>
        /// Snapshot of the numeric entries used only for serialization. PrepareSerialization fills
        /// it, and it is null when there are no numeric entries.
        /// </summary>
        [DataMember(Name = "NumericMetadata")]
        private List<MeasuredData> _persistNumMetaData;
        [DataMember(Name = "StringMetadata")]
        private List<MetaDText> _persistStrMetaData;

        /// <summary>
        /// Text entries keyed by name, using the same lazy-null rule as _dataMetaData.
        /// </summary>
        private Dictionary<string, IStringMetaData> _stringMetadata;

        public Description()
        {
            
        }

        /// <summary>
        /// Starts from null dictionaries and feeds every entry through the merging Add methods.
        /// Duplicate names in the input are therefore combined rather than rejected, and null
        /// sequences are skipped.
        /// </summary>
        public Description(IEnumerable<IStringMetaData> metadataText, IEnumerable<IDataMetaData> descriptors)
        {
            Clear();
            if (metadataText != null)
            {
                foreach (IStringMetaData textMd in metadataText)
                    AddStringMatadata(textMd);
            }
            if (descriptors != null)
            {
                foreach (IDataMetaData numMd in descriptors)
                    AddNumeicalMetaData(numMd);
            }
        }

        /// <summary>
        /// Copies by re-adding each entry, so numeric names come out with an upper-case first
        /// letter as AddNumeicalMetaData stores them.
        /// </summary>
        public Description(IDescription description) :
            this(description.StringDescription.Values, description.ValueDescription.Values)
        {
        }

        #region IDescription

        public IReadOnlyDictionary<string, IStringMetaData> StringDescription
        {
            // When no text entry exists yet, returns the shared empty instance's dictionary
            // instead of null.
            get { return _stringMetadata ?? EmptyDescription().StringDescription; }
        }

        public IReadOnlyDictionary<string, IDataMetaData> ValueDescription
        {
            get { return _dataMetaData ?? EmptyDescription().ValueDescription; }
        }


        /// <summary>
        /// Builds a new list on each call, with text entries first and numeric entries after.
        /// </summary>
        public IEnumerable<IMetaData> AllMetaData
        {
            get
            {
                var res = new List<IMetaData>();
                if (_stringMetadata != null)
                    res.AddRange(_stringMetadata.Values);
                if (_dataMetaData != null)
                    res.AddRange(_dataMetaData.Values);
                return res;
            }
        }

        public bool IsEmpty()
        {
            return MetaDataCount == 0;
        }

        public int MetaDataCount
        {
            get
            {
                var c = _stringMetadata?.Count ?? 0;
                c += _dataMetaData?.Count ?? 0;
                return c;
            }
        }

        /// <summary>
        /// Keeps this instance's entries that have an equal entry in other, for text and numeric
        /// separately, and returns them as a new Description.
        /// </summary>
        public IDescription Intersect(IDescription other)
        {
            var commonStringDescription = StringDescription.Values.Where(myS => other.StringDescription.Values.Any(x => x.Equals(myS)));
            var commonNumericalDescription = ValueDescription.Values.Where(myN => other.ValueDescription.Values.Any(x => x.Equals(myN)));

            return new Description(commonStringDescription, commonNumericalDescription);
        }


        /// <summary>
        /// Keeps this instance's entries that cover at least one of other's entries with the same
        /// kind.
        /// </summary>
        public IDescription Coverage(IDescription other)
        {
            var myCoverdStr = StringDescription.Values.Where(myStr => other.StringDescription.Values.Any(myStr.Cover));
            var myCovered = ValueDescription.Values.Where(myN => other.ValueDescription.Values.Any(myN.Cover));

            return new Description(myCoverdStr, myCovered);
        }

        /// <summary>
        /// The count checks are a quick reject. If other has more entries of a kind, they cannot
        /// all be covered, because each covering entry must match by name and names are unique
        /// keys.
        /// </summary>
        public bool Covers(IDescription other)
        {
            //met kan een strenger er uit zien dan I
            if (StringDescription.Count < other.StringDescription.Count)
                return false;
            if (ValueDescription.Count < other.ValueDescription.Count)
                return false;
            //alles uit onder Cover I moet terug te vinden zijn
            return other.StringDescription.Values.All(otherStrMd => StringDescription.Values.Any(myStr => myStr.Cover(otherStrMd)))
                   && other.ValueDescription.Values.All(otherDataMd => ValueDescription.Values.Any(myData => myData.Cover(otherDataMd)));
        }

        /// <summary>
        /// This is the reverse of Covers: every entry here must cover some entry of other. Having
        /// more entries than other fails early.
        /// </summary>
        public bool Satisfied(IDescription other)
        {
            //kijken of onder strenger I of het ene metadata voldoet aan de eigenschappen die onder I vastgelegd zijn
            if (StringDescription.Count > other.StringDescription.Count)
                return false;
            if (ValueDescription.Count > other.ValueDescription.Count)
                return false;
            return StringDescription.Values.All(myStr => other.StringDescription.Values.Any(myStr.Cover))
                   && ValueDescription.Values.All(myData => other.ValueDescription.Values.Any(myData.Cover));
        }

        /// <summary>
        /// Subset test by Equals. Every entry of other must have an equal entry here; counts are
        /// compared first as a shortcut.
        /// </summary>
        public bool Contains(IDescription other)
        {
            List<IDataMetaData> myNumMetadata;
            List<IStringMetaData> myStringMetadata = StringDescription.Values.ToList();
            List<IStringMetaData> otherStrMetadata = other.StringDescription.Values.ToList();
            if (otherStrMetadata.Count > myStringMetadata.Count)
                return false;

            myNumMetadata = ValueDescription.Values.ToList();
            List<IDataMetaData> otherNumMetadata = other.ValueDescription.Values.ToList();
            if (otherNumMetadata.Count > myNumMetadata.Count)
                return false;

            if (otherStrMetadata.Any(otherStr => !myStringMetadata.Any(x => x.Equals(otherStr))))
                return false;

            if (otherNumMetadata.Any(otherNum => !myNumMetadata.Any(x => x.Equals(otherNum))))
                return false;
            return true;
        }


        public IEnumerable<string> AllNames
        {
            get
            {
                var res = new List<string>();
                if (_stringMetadata != null)
                    res.AddRange(_stringMetadata.Keys);
                if (_dataMetaData != null)
                    res.AddRange(_dataMetaData.Keys);
                return res;
            }
        }
        

        #endregion

        #region Creation

        /// <summary>
        /// The shared empty fallback gets real empty dictionaries from CreateObjects. Without them,
        /// its own getters would call EmptyDescription again and return themselves endlessly.
        /// </summary>
        private static readonly Lazy<Description> LazyDesc = new Lazy<Description>(() =>
        {
            var res = new Description();
            res.CreateObjects();
            return res;
        });

        private static Description EmptyDescription()
        {
            return LazyDesc.Value;
        }

        #endregion

        #region Serialize

        /// <summary>
        /// Runs before writing. It copies each entry into a MetaDText or MeasuredData so it fits
        /// the persisted list types, and it leaves a list null when its dictionary is null or
        /// empty.
        /// </summary>
        [OnSerializing]
        private void PrepareSerialization(StreamingContext sc)
        {
            _persistStrMetaData = _stringMetadata != null && _stringMetadata.Count > 0
                ? _stringMetadata.Values.Select(MetaDText.GetNewTextMetaData).ToList()
                : null;

            _persistNumMetaData = _dataMetaData != null && _dataMetaData.Count > 0
                ? _dataMetaData.Values.Select(d => new MeasuredData(d)).ToList()
                : null;
        }

        /// <summary>
        /// The serializer does not run constructors, so the dictionaries are rebuilt here with the
        /// case-insensitive comparer. A repeated name in a persisted list makes Add throw.
        /// </summary>
        [OnDeserialized]
        private void RestoreSerialized(StreamingContext sc)
        {
            if (_persistStrMetaData != null)
            {
                _stringMetadata = CreateStrMdDic();
                foreach (MetaDText metadataText in _persistStrMetaData)
                    _stringMetadata.Add(metadataText.Name, metadataText);
            }
            if (_persistNumMetaData != null)
            {
                _dataMetaData = CreateNumMdDic();
                foreach (MeasuredData numMd in _persistNumMetaData)
                    _dataMetaData.Add(numMd.Name, numMd);
            }
        }

        #endregion

        #region MutationHelpers

        private static Dictionary<string, IStringMetaData> CreateStrMdDic()
        {
            return new Dictionary<string, IStringMetaData>(StringComparer.InvariantCultureIgnoreCase);
        }

        private static Dictionary<string, IDataMetaData> CreateNumMdDic()
        {
            return new Dictionary<string, IDataMetaData>(StringComparer.InvariantCultureIgnoreCase);
        }

        #endregion

        #region MetaData Modification

        /// <summary>
        /// Overwrites any entry with the same name without merging, creating the dictionary on
        /// first use.
        /// </summary>
        public void ReplaceStringMetaData(IStringMetaData sringMetaData)
        {
            if (_stringMetadata == null) _stringMetadata = CreateStrMdDic();
            _stringMetadata[sringMetaData.Name] = sringMetaData;
        }

        public void ReplaceNumMetaData(IDataMetaData numMetaData)
        {
            if (_dataMetaData == null) _dataMetaData = CreateNumMdDic();
            _dataMetaData[numMetaData.Name] = numMetaData;
        }


        /// <summary>
        /// Used only for the shared empty instance, so that its dictionaries are non-null.
        /// </summary>
        private void CreateObjects()
        {
            _dataMetaData = CreateNumMdDic();
            _stringMetadata = CreateStrMdDic();
        }

        /// <summary>
        /// Combines two values into one span. Each side contributes its MinValue/MaxValue, or its
        /// Value where a bound is null. For example, existing 2..5 and new value 7 give min 2 and
        /// max 7 with no mean. When both bounds come out equal per MathBase.EqualValues, for
        /// example 3 and 3, the result is mean 3 with null bounds. If either bound stays null, mean
        /// is null and the bounds are returned as found.
        /// </summary>
        private void MergeData(IData data1, IData data2, out double? mean, out double? min, out double? max)
        {
            mean = null;
            min = data1.MinValue ?? data1.Value;
            max = data1.MaxValue ?? data1.Value;
            if (data2.MinValue != null)
            {
                if (min == null || min > data2.MinValue) min = data2.MinValue;
            }
            else
            {
                if (min == null || min > data2.Value) min = data2.Value;
            }
            if (data2.MaxValue != null)
            {
                if (max == null || max < data2.MaxValue) max = data2.MaxValue;
            }
            else
            {
                if (max == null || max < data2.Value) max = data2.Value;
            }
            if (min == null || max == null) return;
            if (MathBase.EqualValues(min.Value, max.Value))
            {
                mean = ((min.Value + max.Value)/2);
                min = null;
                max = null;
            }
        }

        /// <summary>
        /// The text test comes first, so an object that implements both interfaces is stored as
        /// text. Any other type throws ArgumentException.
        /// </summary>
        public void AddMetaData(IMetaData metaData)
        {
            var textmd = metaData as IStringMetaData;
            if (textmd != null)
                AddStringMatadata(textmd);
            else
            {
                var numMd = metaData as IDataMetaData;
                if (numMd != null) AddNumeicalMetaData(numMd);
                else throw new ArgumentException("Unknown metadata type: " + metaData);
            }
        }
        /// <summary>
        /// The name is stored with an upper-case first letter, and lookup ignores case anyway. If
        /// the existing entry already covers the new one, nothing changes. Otherwise the new data
        /// is converted to the existing unit, is dropped if conversion returns null, and is merged
        /// via MergeData into a new MeasuredData in the existing unit.
        /// </summary>
        public void AddNumeicalMetaData(IDataMetaData data)
        {
            if (_dataMetaData == null) _dataMetaData = CreateNumMdDic();
            var metadataLabel = data.Name;
            // wanneer de eerste letter een lower case is maak er, een upper case van
            if (metadataLabel.Length > 0) metadataLabel = char.ToUpper(metadataLabel[0]) + metadataLabel.Substring(1);

            IDataMetaData curMd;
            if (!_dataMetaData.TryGetValue(metadataLabel, out curMd))
            {
                _dataMetaData.Add(metadataLabel, data);
            }
            else
            {
                if (curMd.Cover(data))
                    return;
                IData convData = data;
                if (!Equals(data.Unit, curMd.Unit))
                    convData = data.ConvertTo(curMd.Unit, "");
                if (convData == null) return;
                double? mean, min, max;
                MergeData(curMd, convData, out mean, out min, out max);
                _dataMetaData[metadataLabel] = new MeasuredData(metadataLabel,
                    new ToolboxData(mean, DataQualifier.Exact, curMd.Unit, min, DataQualifier.Exact, max, DataQualifier.Exact));
            }
        }

        /// <summary>
        /// Wraps the raw data under the given label, then applies the usual merge rules.
        /// </summary>
        public void AddNumeicalMetaData(string metaDataLabel, IData data)
        {
            var newMd = new MeasuredData(metaDataLabel, data);
            AddNumeicalMetaData(newMd);
        }

        /// <summary>
        /// When the name is new, the entry is stored as given. Otherwise both old and new values
        /// are gathered into case-insensitive sets. If the new values add nothing (for example,
        /// existing "red" plus "RED"), the stored entry stays as it was. If they do add something
        /// (for example, "blue"), it is replaced by a MultiValueStringMetaData holding both, such
        /// as {red, blue}.
        /// </summary>
        public void AddStringMatadata(IStringMetaData data)
        {
            if (_stringMetadata == null)
            {
                _stringMetadata = CreateStrMdDic();
                _stringMetadata.Add(data.Name, data);
            }
            else
            {
                IStringMetaData curMd;
                if (!_stringMetadata.TryGetValue(data.Name, out curMd))
                {
                    _stringMetadata.Add(data.Name, data);
                }
                else
                {
                    var existingValues = new HashSet<string>(StringComparer.InvariantCultureIgnoreCase);
                    var multiCurVal = curMd as IMultiValueStringMetaData;
                    if (multiCurVal != null)
                        existingValues.UnionWith(multiCurVal.Values);
                    else
                        existingValues.Add(curMd.Value);
                    var newValues = new HashSet<string>(StringComparer.InvariantCultureIgnoreCase);
                    var multiValues = data as IMultiValueStringMetaData;
                    if (multiValues != null)
                        newValues.UnionWith(multiValues.Values);
                    else newValues.Add(data.Value);
                    newValues.RemoveWhere(s => existingValues.Contains(s));
                    if (newValues.Count <= 0) return;
                    existingValues.UnionWith(newValues);
                    _stringMetadata[data.Name] = new MultiValueStringMetaData(data.Name, existingValues);
                }
            }
        }

        /// <summary>
        /// Returns null and adds nothing for a null value. Without a library, "&lt;OR&gt;"
        /// separates alternatives and empty pieces are removed, so "a&lt;OR&gt;&lt;OR&gt;b" yields
        /// values a and b. The returned object is the one passed to the merge, which can differ
        /// from what ends up stored.
        /// </summary>
        public IStringMetaData AddStringMatadata(string metadataLabel, string metadatavalue, ToolboxMetaDataLibrary library = null)
        {
            if (metadatavalue == null)
                return null;
            MetaDText text;
            if (library == null)
                text = metadatavalue.Contains("<OR>")
                ? new MultiValueStringMetaData(metadataLabel, metadatavalue.Split(new[] { "<OR>" }, StringSplitOptions.RemoveEmptyEntries))
                : new MetaDText(metadataLabel, metadatavalue);
            else
                text = new MetaDText(metadataLabel, metadatavalue, library);
            AddStringMatadata(text);
            return text;
        }

        /// <summary>
        /// An empty sequence adds nothing. A single value goes through the string overload, so
        /// "&lt;OR&gt;" splitting still applies to it. Two or more values become one multi-value
        /// entry directly.
        /// </summary>
        public void AddStringMatadata(string metadataLabel, IEnumerable<string> metadatavalues)
        {
            if (metadatavalues != null)
            {
                var values = metadatavalues as string[] ?? metadatavalues.ToArray();
                if (!values.Any()) return;
                if (values.Length == 1)
                {
                    AddStringMatadata(metadataLabel, values[0]);
                    return;
                }
                var text = new MultiValueStringMetaData(metadataLabel, values);
                AddStringMatadata(text);
            }
        }

        #endregion

        /// <summary>
        /// Sets both dictionaries to null rather than emptying them; the getters then fall back to
        /// the empty instance.
        /// </summary>
        public void Clear()
        {
            _dataMetaData = null;
            _stringMetadata = null;
        }

        /// <summary>
        /// When a caption exists in a public view, the matching dictionary is known to be non-null,
        /// since the empty fallback has no keys. Text entries are checked before numeric ones, and
        /// at most one entry is removed.
        /// </summary>
        public void RemoveDescription(string caption)
        {

            if (StringDescription.ContainsKey(caption))
                _stringMetadata.Remove(caption);
            else
            if (ValueDescription.ContainsKey(caption))
                _dataMetaData.Remove(caption);
            
        }

        /// <summary>
        /// Order-insensitive: counts must match, and each of this instance's entries needs an equal
        /// entry in other.
        /// </summary>
        public bool Equals(IDescription other)
        {
            if (other == null) return false;
            var myMd = AllMetaData.ToList();
            var otherMd = other.AllMetaData.ToList();
            return myMd.Count == otherMd.Count && myMd.All(mMd => otherMd.Any(oMd => oMd.Equals(mMd)));
        }

        public override string ToString()
        {
            return String.Join("#", AllMetaData);
        }

        /// <summary>
        /// Merges other's entries through the Add methods, so existing names are widened or unioned
        /// rather than replaced.
        /// </summary>
        public void AppendDescription(IDescription other)
        {
            foreach (var key in other.StringDescription.Keys)
                AddStringMatadata(other.StringDescription[key]);
            foreach (var key in other.ValueDescription.Keys)
                AddNumeicalMetaData(other.ValueDescription[key]);
        }

        /// <summary>
        /// Unlike AppendDescription, this overwrites an existing name outright with other's entry
        /// and uses the merging add only for new names. ContainsKey returning true guarantees the
        /// backing dictionary is non-null.
        /// </summary>
        public void AddOrUpdate(IDescription other)
        {
            foreach (var strMd in other.StringDescription)
                if (StringDescription.ContainsKey(strMd.Key))
                    _stringMetadata[strMd.Key] = strMd.Value;
                else
                    AddStringMatadata(strMd.Value);
            foreach (var numMd in other.ValueDescription)
                if (ValueDescription.ContainsKey(numMd.Key))
                    _dataMetaData[numMd.Key] = numMd.Value;
                else
                    AddNumeicalMetaData(numMd.Value);
        }

    }

    /// <summary>
    /// Delegates all comparisons to an inner Description copy, and serves AllMetaData, AllNames and
    /// MetaDataCount in the given caption order.
    /// </summary>
    [DataContract]
    [KnownType(typeof(List<string>))]
    public class DescriptionOrdered : IDescription
    {
        [DataMember]
        private List<string> _capptionOrder;

        [DataMember]
        private Description _desription;

        /// <summary>
        /// Only the counts are checked against each other here. The inner copy means later changes
        /// to the source do not show up.
        /// </summary>
        public DescriptionOrdered(IDescription descriptin, IReadOnlyCollection<string> captionOrder)
        {
            if (descriptin.AllNames.Count() != captionOrder.Count)
                throw new ArgumentException("Different count of desriptions and order");
            _desription = new Description(descriptin);
            _capptionOrder = new List<string>(captionOrder);
            var allmets = OrderedMetadata;
        }


        /// <summary>
        /// A caption missing from the text dictionary is looked up in the numeric one, so a caption
        /// found in neither makes the indexer throw KeyNotFoundException. Lookups ignore case.
        /// </summary>
        public IEnumerable<IMetaData> OrderedMetadata
        {
            get
            {
                var metasOrd = new List<IMetaData>();
                foreach (var s in _capptionOrder)
                    if (_desription.StringDescription.ContainsKey(s))
                        metasOrd.Add(_desription.StringDescription[s]);
                    else
                        metasOrd.Add(_desription.ValueDescription[s]);
                return metasOrd;
            }
        }

        public IReadOnlyCollection<string> OrderedCaptions
        {
            get { return _capptionOrder; }
        }


        public IReadOnlyDictionary<string, IStringMetaData> StringDescription
        {
            get { return _desription.StringDescription; }
        }

        public IReadOnlyDictionary<string, IDataMetaData> ValueDescription
        {
            get { return _desription.ValueDescription; }
        }

        public IEnumerable<IMetaData> AllMetaData
        {
            get { return OrderedMetadata; }
        }

        public bool IsEmpty()
        {
            return _desription.IsEmpty();
        }

        /// <summary>
        /// Counts captions rather than entries; the constructor made both counts equal.
        /// </summary>
        public int MetaDataCount
        {
            get { return _capptionOrder.Count; }
        }

        public IDescription Intersect(IDescription other)
        {
            return _desription.Intersect(other);
        }

        public IDescription Coverage(IDescription other)
        {
            return _desription.Coverage(other);
        }

        public bool Covers(IDescription other)
        {
            return _desription.Covers(other);
        }

        public bool Satisfied(IDescription other)
        {
            return _desription.Satisfied(other);
        }

        public bool Contains(IDescription other)
        {
            return _desription.Contains(other);
        }

        public IEnumerable<string> AllNames
        {
            get { return _capptionOrder; }
        }

        /// <summary>
        /// Uses the same order-insensitive comparison as Description, with entries taken in caption
        /// order.
        /// </summary>
        public bool Equals(IDescription other)
        {
            if (other == null) return false;
            var myMd = AllMetaData.ToList();
            var otherMd = other.AllMetaData.ToList();
            return myMd.Count == otherMd.Count && myMd.All(mMd => otherMd.Any(oMd => oMd.Equals(mMd)));
        }

        public override string ToString()
        {
            var st = OrderedMetadata.Select(x => x.ToString());
            return String.Join("\\", st);
        }

    }
}
