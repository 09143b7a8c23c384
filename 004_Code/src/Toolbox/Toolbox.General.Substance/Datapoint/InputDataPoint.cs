/*
 * InputDataPoint is a ToolboxData value with a list of LabeledData descriptors, a list of TextData
 * metadata entries and an endpoint path. It can be cloned with a different unit, and its values
 * can be overwritten from another ToolboxData. LabeledData adds a settable label to ToolboxData.
 * TextData is an immutable label and text pair.
 */
using System.Collections.Generic;
using RENDALOR.UoM.Interfaces;
using Toolbox.Declarations.Data;
using Toolbox.General.Data;

namespace Toolbox.General.Substance.Data
{
    /// <summary>Data point with value</summary>
    [System.Serializable]
    public class InputDataPoint : ToolboxData
    {
        /// <summary>
        /// The list reference cannot be replaced, but its contents can be changed freely.
        /// </summary>
        public readonly List<LabeledData> Descriptors = new List<LabeledData>();

        public readonly List<TextData> MetaData = new List<TextData>();

        private string _endpointPath;

        /// <summary>
        /// Copies value, qualifiers, range and endpoint path from source, but the unit comes from
        /// overrideUnit. The lists are copied shallowly: the new lists hold the same LabeledData
        /// and TextData instances as the source.
        /// </summary>
        public InputDataPoint(InputDataPoint source, IUnitInfo overrideUnit)
            : base(source.Value, source.Qualifier, overrideUnit, source.MinValue, source.MinQualifier, source.MaxValue, source.MaxQualifier)
        {
            EndpointPath = source.EndpointPath;

            foreach (var data in source.MetaData)
                MetaData.Add(data);

            foreach (var data in source.Descriptors)
                Descriptors.Add(data);
        }

        public InputDataPoint() { }

        public string EndpointPath { get { return _endpointPath; } set { _endpointPath = value; } }

        /// <summary>
        /// Replaces the values, qualifiers and unit with those of other. EndpointPath, Descriptors
        /// and MetaData are left unchanged.
        /// </summary>
        public void SetData(ToolboxData other)
        {
            MinValue = other.MinValue;
            MaxValue = other.MaxValue;
            OwnValue = other.OwnValue;
            MinQualifier = other.MinQualifier;
            MaxQualifier = other.MaxQualifier;
            Qualifier = other.Qualifier;
            // The unit is applied through SetUnit rather than by assignment.
            SetUnit(other.Unit);
        }
    }

    [System.Serializable]
    public class LabeledData : ToolboxData
    {
        private string _label;

        public LabeledData(double? value, DataQualifier qualifier, IUnitInfo unit) : base(value, qualifier, unit)
        {
        }

        public LabeledData(double? value, DataQualifier qualifier, IUnitInfo unit, double? minValue, DataQualifier minQualifier, double? maxValue, DataQualifier maxQualifier) : base(value, qualifier, unit, minValue, minQualifier, maxValue, maxQualifier)
        {
        }

        public LabeledData(IUnitInfo unit) : base(unit)
        {
        }

        /// <summary>
        /// The label is not taken from mData, so it starts null.
        /// </summary>
        public LabeledData(IData mData) : base(mData)
        {
        }

        public string Label { get { return _label; } set { _label = value; } }
    }

    /// <summary>
    /// Data object that contains only labeled text value
    /// </summary>
    [System.Serializable]
    public class TextData
    {
        /// <summary>
        /// Both fields are fixed at construction; this type has no setters.
        /// </summary>
        private readonly string _label;
        private readonly  string _value;
        public TextData(string name, string value)
        {
            _label = name;
            _value = value;
        }
        public string Label
        {
            get { return _label; }
        }

        public string Value
        {
            get { return _value; }
        }
    }
}
