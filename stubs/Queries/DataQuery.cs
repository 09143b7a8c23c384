// Stand-in for the maker's query library (RENDALOR.Queries.Definitions.DataQuery): the plain data classes of a data
// point query, as DataPointQueryExtensions builds and reads them.
using System.Collections.Generic;

namespace RENDALOR.Queries.Definitions.DataQuery
{
    public class DataPointQuery
    {
        /// <summary>The endpoint tree path: nodes from the root, each with its children.</summary>
        public List<PathTreeNode> DataPath { get; set; } = new List<PathTreeNode>();
        public List<TextQuery> TextMetadata { get; set; } = new List<TextQuery>();
        public List<ParameterQuery> Descriptors { get; set; } = new List<ParameterQuery>();
    }

    public abstract class PathTreeNode
    {
        protected PathTreeNode(string name)
        {
            Name = name;
        }

        public string Name { get; set; }
        public List<PathTreeNode> Children { get; } = new List<PathTreeNode>();
    }

    /// <summary>A node of the endpoint tree's fixed (rigid) path.</summary>
    public class EndpointPathTreeNode : PathTreeNode
    {
        public EndpointPathTreeNode(string name) : base(name) { }
    }

    /// <summary>An endpoint.</summary>
    public class EndpointTreeNode : PathTreeNode
    {
        public EndpointTreeNode(string name) : base(name) { }
    }

    /// <summary>A data source (database) under an endpoint.</summary>
    public class DatabaseTreeNode : PathTreeNode
    {
        public DatabaseTreeNode(string name) : base(name) { }
    }

    public enum StringQualifierType
    {
        Equal
    }

    public class TextQueryItem
    {
        public TextQueryItem(string label, StringQualifierType qualifier)
        {
            Label = label;
            Qualifier = qualifier;
        }

        public string Label { get; set; }
        public StringQualifierType Qualifier { get; set; }
    }

    /// <summary>Text metadata and the values it may take.</summary>
    public class TextQuery
    {
        private readonly List<TextQueryItem> _values = new List<TextQueryItem>();

        public TextQuery(string name)
        {
            Name = name;
        }

        public string Name { get; set; }
        public IEnumerable<TextQueryItem> Values { get { return _values; } }

        public void AddValue(TextQueryItem item)
        {
            _values.Add(item);
        }
    }

    public enum QualifierType
    {
        Unknown,
        Equal,
        LessThan,
        LessThanOrEqual,
        GreaterThan,
        GreaterOrEqualThan,
        Between,
        NotInInterval,
        MeasuredValue
    }

    public class ValueQueryDefinition
    {
        public ValueQueryDefinition(QualifierType qualifier, double value)
        {
            Qualifier = qualifier;
            Value = value;
        }

        public QualifierType Qualifier { get; set; }
        public double Value { get; set; }
    }

    public class ExperimentalValueQuery
    {
        public ValueQueryDefinition MinValue { get; set; }
        public ValueQueryDefinition MaxValue { get; set; }
        public ValueQueryDefinition MeanValue { get; set; }
        /// <summary>The unit as IUnitInfo.FullString.</summary>
        public string Unit { get; set; }
    }

    /// <summary>Numeric metadata and the value it takes.</summary>
    public class ParameterQuery
    {
        public ParameterQuery(string name)
        {
            Name = name;
        }

        public string Name { get; set; }
        public ExperimentalValueQuery Value { get; set; }
    }
}
