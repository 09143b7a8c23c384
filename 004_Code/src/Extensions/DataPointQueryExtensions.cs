/*
 * Converts between DataPointQuery objects and designations. ToDataMatrixPosition first walks the
 * query's path tree to get a rigid path and the endpoint names under it. It then folds those
 * names, the text metadata and the parameter descriptors into a Description. ToDataPointQuery goes
 * the other way: it builds a chain of path nodes from the rigid path and hangs endpoint nodes (and
 * optional data source nodes) under the last one. The remaining metadata becomes text and
 * parameter queries. Qualifiers are mapped in both directions by two switch methods that are
 * inverses of each other.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENDALOR.Queries.Definitions.DataQuery;
using RENDALOR.UoM.Interfaces;
using Toolbox.Declarations.Data;
using Toolbox.General.Data;
using Toolbox.General.EndpointTree;
using Toolbox.General.Helper;
using Toolbox.General.Metadata;

namespace Toolbox.General.Extensions
{
    public static class DataPointQueryExtensions
    {
        /// <summary>
        /// Maps each listed QualifierType to exactly one DataQualifier; ToQualifierType performs
        /// the inverse mapping, so a listed qualifier survives a round trip.
        /// </summary>
        private static DataQualifier ToDataQualifier(QualifierType type)
        {
            switch (type)
            {
                case QualifierType.Equal:
                    return DataQualifier.ParameterNotLimited;
                case QualifierType.Between:
                    return DataQualifier.ParameterBetweenMinMax;
                case QualifierType.LessThan:
                    return DataQualifier.ParameterBelowMin;
                case QualifierType.LessThanOrEqual:
                    return DataQualifier.ParameterBelowOrEqualMin;
                case QualifierType.GreaterThan:
                    return DataQualifier.ParameterAboveMin;
                case QualifierType.GreaterOrEqualThan:
                    return DataQualifier.ParameterAboveOrEqualMin;
                case QualifierType.NotInInterval:
                    return DataQualifier.ParameterOutsideMinMax;
                case QualifierType.Unknown:
                    return DataQualifier.Unknown;
                case QualifierType.MeasuredValue:
                    return DataQualifier.MeasuredValue;
            }
            // Any value not listed in the switch throws.
            throw new InvalidOperationException("Unexpexted QualifierType value");
        }

        private static QualifierType ToQualifierType(DataQualifier type)
        {
            switch (type)
            {
                case DataQualifier.ParameterNotLimited:
                    return QualifierType.Equal;
                case DataQualifier.ParameterAboveMin:
                    return QualifierType.GreaterThan;
                case DataQualifier.ParameterAboveOrEqualMin:
                    return QualifierType.GreaterOrEqualThan;
                case DataQualifier.ParameterBelowMin:
                    return QualifierType.LessThan;
                case DataQualifier.ParameterBelowOrEqualMin:
                    return QualifierType.LessThanOrEqual;
                case DataQualifier.ParameterBetweenMinMax:
                    return QualifierType.Between;
                case DataQualifier.ParameterOutsideMinMax:
                    return QualifierType.NotInInterval;
                case DataQualifier.Unknown:
                    return QualifierType.Unknown;
                case DataQualifier.MeasuredValue:
                    return QualifierType.MeasuredValue;
            }

            throw new InvalidOperationException("Unexpexted QualifierType value");
        }

        /// <summary>
        /// endpointNames arrives already filled by GetHardPath and is extended here.
        /// </summary>
        private static Description GetSoftPath(DataPointQuery query, List<string> endpointNames)
        {
            var description = new Description();
            foreach (TextQuery descriptor in query.TextMetadata)
            {
                // Descriptors without values are skipped entirely, so they reach neither the
                // endpoint list nor the description.
                if (!descriptor.Values.Any()) continue;
                // Endpoint-named text metadata is merged into endpointNames, so endpoints from the
                // path tree and from the text metadata end up in one descriptor.
                if (descriptor.Name.Equals(ToolboxConsts.TreeNodeCategoryEndpoint, StringComparison.InvariantCultureIgnoreCase))
                    endpointNames.AddRange(descriptor.Values.Select(v => v.Label));
                else
                    description.AddStringMatadata(descriptor.Name, descriptor.Values.Select(v => v.Label));
            }
            // Added unconditionally, even when no endpoint names were found.
            description.AddStringMatadata(ToolboxConsts.TreeNodeCategoryEndpoint, endpointNames);

            foreach (ParameterQuery descriptor in query.Descriptors)
            {
                // Units are resolved by their text through UnitOperations.FamilyGroup; a missing
                // unit string is looked up as the empty string.
                IFamilyGroup familiGroup = UnitOperations.FamilyGroup;
                double? minV, maxV, meanV;
                DataQualifier minQualifier, maxQualifier, meanQualifier;

                // Each of mean, min and max falls back to a null value with the Unknown qualifier
                // when the query omits it.
                if (descriptor.Value.MeanValue == null)
                {
                    meanV = null;
                    meanQualifier = DataQualifier.Unknown;
                }
                else
                {
                    meanV = descriptor.Value.MeanValue.Value;
                    meanQualifier = ToDataQualifier(descriptor.Value.MeanValue.Qualifier);
                }

                if (descriptor.Value.MinValue == null)
                {
                    minV = null;
                    minQualifier = DataQualifier.Unknown;
                }
                else
                {
                    minV = descriptor.Value.MinValue.Value;
                    minQualifier = ToDataQualifier(descriptor.Value.MinValue.Qualifier);
                }

                if (descriptor.Value.MaxValue == null)
                {
                    maxV = null;
                    maxQualifier = DataQualifier.Unknown;
                }
                else
                {
                    maxV = descriptor.Value.MaxValue.Value;
                    maxQualifier = ToDataQualifier(descriptor.Value.MaxValue.Qualifier);
                }

                string dUnit = descriptor.Value.Unit ?? string.Empty;


                var numData = new ToolboxData(
                    meanV,
                    meanQualifier,
                    familiGroup.Unit(dUnit),
                    minV, minQualifier, maxV, maxQualifier);
                // Each parameter descriptor becomes numeric metadata under its own name.
                description.AddNumeicalMetaData(descriptor.Name, numData);
            }

            return description;
        }

        private static RigidPath GetHardPath(DataPointQuery query, out List<string> endpointNames)
        {
            endpointNames = new List<string>();
            var path = new List<string>();
            RigidPath hardPath;

            // An empty DataPath yields a rigid path with no nodes and no endpoint names.
            if (!query.DataPath.Any())
                hardPath = new RigidPath(path);
            else
            {
                // Only the first root is used. For example, Country→Site→Host, where Host has
                // endpoint children E1 and E2, adds Country and Site in the loop, then Host after
                // it, and collects E1 and E2.
                PathTreeNode rootNode = query.DataPath[0];
                // Only the first child is followed at each level, so sibling branches are ignored.
                while (rootNode.Children.All(x => x.GetType() != typeof(EndpointTreeNode)))
                {
                    // A leaf without endpoint children ends the walk; its name is still added, and
                    // endpointNames stays empty.
                    if (!rootNode.Children.Any())
                    {
                        // we are there but without errors
                        break;
                    }

                    // We are not there yet
                    path.Add(rootNode.Name);

                    rootNode = rootNode.Children[0];
                }

                // we have reached an Endpoint, so store path...
                path.Add(rootNode.Name);
                // Collects every child of the stopping node, not only the endpoint-typed ones.
                foreach (PathTreeNode endpointNode in rootNode.Children)
                    endpointNames.Add(endpointNode.Name);

                hardPath = new RigidPath(path);
            }

            return hardPath;
        }


        /// <summary>
        ///     Create a Designation from a query.
        ///        <para>
        ///         (as some Designations are mandatory fields by some functions,
        ///         this method should be used instead of query.ToPosition)
        ///        </para>
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        public static Designation ToDataMatrixPosition(this DataPointQuery query)
        {
            // The hard path must be computed first because it produces the endpoint names that
            // GetSoftPath consumes.
            var  hardPath    = GetHardPath(query, out List<string> endpointNames);
            Description soft = GetSoftPath(query, endpointNames);

            // The RigidPath is enumerated as strings and copied into a new RigidPath by the
            // Designation constructor.
            return new Designation(hardPath, soft);
        }

        private static TextQuery CreateTextQuery(IStringMetaData meta)
        {
            // Multi-value metadata yields one Equal item per value; other metadata yields a single
            // item from Value.
            var textQuery = new TextQuery(meta.Name);
            if (meta is IMultiValueStringMetaData multiMeta)
                foreach (var v in multiMeta.Values)
                {
                    var qItem = new TextQueryItem(v, StringQualifierType.Equal);
                    textQuery.AddValue(qItem);
                }
            else
                textQuery.AddValue(new TextQueryItem(meta.Value, StringQualifierType.Equal));

            return textQuery;
        }

        /// <summary>
        ///     Create DataPointQuery from Designation.
        /// </summary>
        /// <param name="position"></param>
        /// <param name="ignoreAdditionalMetadata"></param>
        /// <param name="sources"></param>
        /// <returns></returns>
        public static DataPointQuery ToDataPointQuery(this IDesignation position, bool ignoreAdditionalMetadata = true, IEnumerable<string> sources = null)
        {
            var query = new DataPointQuery();
            PathTreeNode previous = null;

            // Only the first node goes into RigidNodes, and each later node becomes a child of the
            // one before, so A#B#C becomes A→B→C with previous ending at C.
            var RigidNodes = new List<PathTreeNode>();
            foreach (var s in position.RigidPath)
            {
                var newPathTreeNode = new EndpointPathTreeNode(s);
                if (previous == null)
                {
                    previous = newPathTreeNode;
                    RigidNodes.Add(previous);
                }
                else
                {
                    previous.Children.Add(newPathTreeNode);
                }

                previous = newPathTreeNode;
            }

            query.DataPath = RigidNodes;


            //Set Description Caption
            foreach (var meta in position.Description.StringDescription.Values)
            {
                // With ignoreAdditionalMetadata, only multi-value metadata or metadata of exactly
                // type MetaDText (subclasses excluded) is kept.
                if (ignoreAdditionalMetadata)
                    if (!(meta is IMultiValueStringMetaData) && meta.GetType() != typeof(MetaDText))
                        continue;


                // Endpoint metadata becomes EndpointTreeNode children of the last path node, or
                // top-level nodes when the path is empty, instead of a text query.
                if (meta.Name.Equals(ToolboxConsts.TreeNodeCategoryEndpoint, StringComparison.InvariantCultureIgnoreCase))
                {
                    EndpointTreeNode softEndpointNode = null;
                    if (meta is IMultiValueStringMetaData mvs)
                    {
                        foreach (var v in mvs.Values)
                        {
                            softEndpointNode = new EndpointTreeNode(v);
                            (previous?.Children ?? RigidNodes).Add(softEndpointNode);
                        }
                    }
                    else
                    {
                        softEndpointNode = new EndpointTreeNode(meta.Value);
                        (previous?.Children ?? RigidNodes).Add(softEndpointNode);
                    }

                    // go for the datasource
                    if (sources != null) 
                        foreach (var endpointNode in (previous?.Children ?? RigidNodes).OfType<EndpointTreeNode>())
                            foreach (var source in sources) endpointNode.Children.Add(new DatabaseTreeNode(source));
                }
                else
                {
                    var textQuery = CreateTextQuery(meta);
                    query.TextMetadata.Add(textQuery);
                }
            }
            
            //Set Description Values
            foreach (var meta in position.Description.ValueDescription.Values)
            {
                // Only the values present on the metadata are set on the value query.
                var vQuery = new ExperimentalValueQuery();

                if (meta.MinValue.HasValue) vQuery.MinValue = new ValueQueryDefinition(ToQualifierType(meta.MinQualifier), meta.MinValue.Value);

                if (meta.MaxValue.HasValue) vQuery.MaxValue = new ValueQueryDefinition(ToQualifierType(meta.MaxQualifier), meta.MaxValue.Value);

                // The mean value is always sent with Equal, so converting it back through
                // GetSoftPath gives the qualifier ParameterNotLimited.
                if (meta.OwnValue.HasValue) vQuery.MeanValue = new ValueQueryDefinition(QualifierType.Equal, meta.OwnValue.Value);

                // The unit travels as its FullString, which GetSoftPath resolves again through
                // FamilyGroup.Unit.
                if (meta.Unit != null) vQuery.Unit = meta.Unit.FullString;

                var parameterQuery = new ParameterQuery(meta.Name) { Value = vQuery };

                query.Descriptors.Add(parameterQuery);
            }

            return query;
        }
    }
}
