/*
 * Attaches a name (Parameter) to a ToolboxData value, which turns it into numeric metadata.
 * Identity is based on the name, compared case-insensitively, together with the data comparisons
 * in ToolboxGeneralDataTools. Equals requires equal data as well, while Cover requires the other
 * value's range to be contained. CompareTo orders by name and then by data. GetHashCode uses only
 * the case-insensitive name, which stays consistent with Equals because equal objects must share a
 * name.
 */
using System;
using Toolbox.General.Data;
using RENDALOR.UoM.Interfaces;

namespace Toolbox.General.Metadata
{
    [Serializable]
    public class MeasuredData : ToolboxData, IDataMetaData
    {
        private string _parameter;

        #region Constructor

        public MeasuredData(string parameter, IUnitInfo unit)
            : base(unit)
        {
            Parameter = parameter;
        }

        public MeasuredData(IDataMetaData mData) : base(mData)
        {
            Parameter = mData.Name;
        }

        public MeasuredData()
        {
            
        }

        public MeasuredData(String caption, IData data) :base(data)
        {
            Parameter = caption;
        }

        #endregion

        #region Properties

        public string Parameter
        {
            get { return _parameter; }
            set { _parameter = value; }
        }

        #endregion

        #region IComparable<MeasuredData> Members

        /// <summary>
        /// Throws InvalidOperationException for anything that is not a MeasuredData, including
        /// null. Names decide the order first, and data is compared only when the names tie.
        /// </summary>
        public int CompareTo(object obj)
        {
            var other = obj as MeasuredData;
            if (other == null) throw new InvalidOperationException(string.Format("Cannot compare: \"{0}\" with \"{1}\"", this, obj));
            var res = String.Compare(Name, other.Name, StringComparison.InvariantCultureIgnoreCase);
            if (res != 0) return res;
            return ToolboxGeneralDataTools.CompareData(this, other);
        }

        #endregion

        #region IEquatable<MeasuredData> Members

        public bool Equals(IMetaData other)
        {
            var md = other as MeasuredData;
            return md != null && Equals(md);
        }

        public String Name { get { return Parameter; } }

        /// <summary>
        /// Hides the base conversion so that the converted value keeps its name. The result is null
        /// when the base conversion returns null.
        /// </summary>
        public new IData ConvertTo(IUnitInfo toUnit, string structure = "")
        {
            var res = base.ConvertTo(toUnit, structure);
            return res == null
                ? null
                : new MeasuredData(Parameter, res);
        }

        public bool Equals(IDataMetaData other)
        {
            return other != null && String.Equals(Name, other.Name, StringComparison.InvariantCultureIgnoreCase) && ToolboxGeneralDataTools.EqualData(this, other);
        }

        /// <summary>
        /// Names must match ignoring case, and the range check then decides whether this value's
        /// range contains the other's.
        /// </summary>
        public bool Cover(IDataMetaData other)
        {
            return String.Equals(Name, other.Name, StringComparison.InvariantCultureIgnoreCase) && ToolboxGeneralDataTools.RangeContains(this, other);
        }

        #endregion

        public static MeasuredData GetNewNumMetadata(IDataMetaData mData)
        {
            return new MeasuredData(mData);
        }

        public override Object Clone()
        {
            return new MeasuredData(this);
        }

        /// <summary>
        /// Resets the base data and sets the name to an empty string, not to null.
        /// </summary>
        public override void Clear()
        {
            base.Clear();
            Parameter = string.Empty;
        }

        public override string ToString()
        {
            return Parameter + "=" + base.ToString();
        }

        /// <summary>
        /// A null name hashes to 0. Other names hash with the same case-insensitive comparer that
        /// Equals uses, so "Length" and "length" collide as they must.
        /// </summary>
        public override int GetHashCode()
        {
            return Parameter == null ? 0 : StringComparer.InvariantCultureIgnoreCase.GetHashCode(Parameter);
        }
    }
}
