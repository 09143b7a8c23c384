/*
 * Server contract for chemical lookup, unit metadata, calculators, profilers, metabolism
 * simulators and endpoint-tree data. Chemicals are found by SMILES, CAS, CAS with SMILES, name or
 * source, and come back as IChem handles that calls such as GetSmiles, Calculate and GetData take
 * as input. The catalogue methods return the objects and tree positions that the per-item calls
 * take, and the calls that take a CancellationToken can be cancelled.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using RENDALOR.UoM.Interfaces;
using Toolbox.Declarations.Objects;
using Toolbox.General.Data;
using Toolbox.General.EndpointTree;
using Toolbox.General.Metadata;
using Toolbox.General.Objects;
using Toolbox.General.Substance.QA;

namespace Toolbox.General.Server
{
    public interface IToolboxServer
    {
        /// <summary>
        /// This is the only search that returns a wrapper with a status and a message; addNotFound
        /// defaults to false.
        /// </summary>
        ISearchChemResult SearchBySmiles(ICondition condition, string smiles, bool addNotFound = false);

        IEnumerable<IChem> SearchByCas(ICondition condition, int cas);

        IEnumerable<IChem> SearchByCasSmiles(ICondition condition, int cas, string smiles);

        /// <summary>
        /// Name matching defaults to Contains; ExactMatch and StartWith are the stricter options.
        /// </summary>
        IEnumerable<IChem> SearchByName(ICondition condition, string chemName, SearchNameOptions options = SearchNameOptions.Contains);

        IEnumerable<ISubstanceSourceExtended> GetSources();

        /// <summary>
        /// The source passed in is one of those that GetSources returns.
        /// </summary>
        IEnumerable<IChem> GetSourceIds(ICondition condition, ISubstanceSourceExtended source);

        IChem CreateChem(string nonCanonicSmiles);

        IUnitInfo GetUnitInfo(string unit);

        IUnitFamily GetUnitFamily(string familyName);

        IEnumerable<string> GetMetaDataLabels(IRigidPath rigidPath, string endpoint);

        /// <summary>
        /// Narrows GetMetaDataLabels to the values of one label at the same tree position and
        /// endpoint.
        /// </summary>
        IEnumerable<string> GetMetaDataValues(IRigidPath rigidPath, string endpoint, string metadataLabel);
        Dictionary<string, string> GetFormatedMetadata(IDescription description, IData aDataData);

        IChem GetChemicalById(Guid chemId);

        string GetSmiles(IChem chemical);

        int GetCas(IChem chemical);

        IEnumerable<string> GetNames(IChem chemical);

        IEnumerable<IToolboxCalculatorInfo> GetCalculators();

        IToolboxCalculatorInfo GetCalculator(Guid calculatorGuid);

        /// <summary>
        /// Works like Calculate, but asks for the result in targetUnit, such as a unit returned by
        /// GetUnitInfo.
        /// </summary>
        IDataPoint CalcInUnit(IToolboxCalculatorInfo calc, IChem chemical, IUnitInfo targetUnit, CancellationToken token);

        IDataPoint Calculate(IToolboxCalculatorInfo calc, IChem chemical, CancellationToken token);

        IEnumerable<IProfilerToolboxObjectInfo> GetProfilers();

        IProfilerToolboxObjectInfo GetProfiler(Guid profilerGuid);

        /// <summary>
        /// The category strings returned here can be passed to GetCategoryLiterature together with
        /// the profiler's Guid.
        /// </summary>
        IEnumerable<string> GetCategoriesOf(IChem chemical, IProfilerToolboxObjectInfo profiler, CancellationToken token);

        string GetCategoryLiterature(Guid profilerGuid, string category);

        IEnumerable<IMetabolismToolboxObjectInfo> GetSimulators();

        IMetabolismToolboxObjectInfo GetSimulator(Guid simulatorGuid);

        IEnumerable<string> GetMetabolitesOf(IChem chemical, IMetabolismToolboxObjectInfo simulator, CancellationToken token);

        IEnumerable<IRigidPath> GetEndpointTree();

        /// <summary>
        /// Positions come from GetEndpointTree, and the endpoint names returned here are what
        /// GetDataUnitsAtPosition takes.
        /// </summary>
        IEnumerable<string> GetEndpointsAtPosition(IRigidPath position);

        IEnumerable<IUnitInfo> GetDataUnitsAtPosition(IRigidPath position, string endpoint);

        IEnumerable<IDataPoint> GetData(IChem chemical, IDesignation restrictions, CancellationToken token);

        ITbObjectAbout GetAbout(Guid objectGuid);
    }
}
