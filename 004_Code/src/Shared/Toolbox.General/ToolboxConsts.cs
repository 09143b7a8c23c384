/*
 * Holds process-wide constants and values read from the running application's configuration, such
 * as labels, separators, timeouts, plugin identities and file names. The `const` members are
 * compiled into every caller. The static readonly captions are built with UnifyCaption and
 * Resource1 when the class is first used. The endpoint properties read the
 * system.serviceModel/client section, and the settings properties read appSettings. Some of them
 * read on every access, and others cache the first value they get. All config-file path properties
 * build on ConfigDirectory, so they all depend on the ConfigFolder setting.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Configuration;
using System.Linq;
using System.ServiceModel.Configuration;
using System.Web.Configuration;
using RENDALOR.Math.Base;
using Toolbox.General.Helper;
using Toolbox.Resource;

namespace Toolbox.General
{
    public static class ToolboxConsts
    {
        /// <summary>
        /// Marker placed between alternatives when several metadata values are joined into one
        /// string; it has several characters, so splitting must use the whole string, not single
        /// characters.
        /// </summary>
        public const string MultiStringMetadataValueSeparator = "<OR>";

        // The time that to wait the client to wait for server process to be started from another toolbox instance before we give up
        public const int ToolboxClientStartingServerWaitTimeInSec = 600;

        // The current Toolbox version.
        public const string CurrentToolboxVersion = "4.3 (alpha)";
        public const string CurrentToolboxVersionModifier = "";
        public const string CurrentToolboxVersionYear = "2018";
        public const string CurrentDisplayVersion = "4.3 (alpha)";

        // This signals that Toolbox Instance server tries to start
        public const string ToolboxServerServiceOpenedEvent = @"Global\7B07C343-EE28-4EF7-9503-954E8B34751D";

        public const string ToolboxRemoteServer = "RemoteServer";

        // For use when external server is sent --- !!! HERE IT IS IMPORTANT THE PORT TO BE THE PORT OF THE EXTERNAL SERVER NOT THE DEFAULT ONE !!!
        public const string RemoteConnectTemplate = "net.tcp://{0}:{1}/WcfRequestProcessor";

        // Const for timeouted profilings.
        public const string TimeoutString = "TIMEOUT";
        /// <summary>
        /// Labels for profiling outcomes that are not a normal category. ProfilerErrorCategory has
        /// the same text as Error further down, so a comparison against either one matches both.
        /// </summary>
        public const string ProfilerTimeoutCategory = "PROFILING TIMEOUT";
        public const string ProfilerErrorCategory = "ERROR!";
        public const string ProfilerOverlapCategory = "Overlapped groups";
        public const string ProfilerUndefinedCategory = "Undefined";

        /// <summary>
        /// Both limits are in seconds (300 is five minutes), so multiply by 1000 where a timer or
        /// wait call expects milliseconds.
        /// </summary>
        public const int ProfilingTimeoutInSeconds = 300;
        public const int CalcTimeoutInSeconds = 300;

        // Capacity of the list that holds the calculate result that has to be send to the client
        public const int CalculatorResultProducerCapacity = 10000;

        // Separator added to the item Function.FunctionGuid to have new uniquiness in profiling tree
        public const char RigidPathDelimiter = '#';

        // Separator added to the item Function.FunctionGuid to have new uniquiness in profiling tree
        public const string RigidPathDelimiterStr = "#";

        // This GUIDs are used to identify the similarity evaluator plugins.
        public const string StrucSimilarityEvaluator = "StrucSimilarity_8D57722E-6F99-4CF6-8447-8ED39492E1DC";
        /// <summary>
        /// All four evaluator keys share one suffix and differ only by their prefix, so a key must
        /// be matched whole and never by its suffix alone.
        /// </summary>
        public const string ParametricSimilarityEvaluator = "ParametricSimilarity_8D57722E-6F99-4CF6-8447-8ED39492E1DC";
        public const string ExactSimilarityEvaluator = "ExactSimilarity_8D57722E-6F99-4CF6-8447-8ED39492E1DC";
        public const string ProfileSimilarityEvaluator = "ProfileSimilarity_8D57722E-6F99-4CF6-8447-8ED39492E1DC";

        public const string PreferredUnitsContextDataMatrix = "Data Matrix";
        public const string PreferredUnitsContextGapFilling = "Gap filling";

        /// <summary>
        /// Several of the placeholders below share the text N/A, so a displayed N/A cannot show
        /// which source produced it; compare against a specific constant only when the source is
        /// already known.
        /// </summary>
        public const string ProfilerNACategory = "(N/A)";
        public const string MetabolismNotApplicable = "N/A";
        public const string CalculatorNotApplicable = "N/A";
        public const string CalculatorNoValue = "N/A";
        public const string CalculatorCannotCalculate = "Cannot calculate";
        public const string DataNoValue = "N/A";
        public const string DataCannotConvert = "Cannot convert";
        public const string PredictionNoValue = "N/A";
        public const string InfoNotAvailable = "N/A";
        public const string Error = "ERROR!";



        /// <summary> Data base metadata label.</summary>
        public const string DataBaseMetaDataLabel = "Database";

        /// <summary> AssignedSmi metadata label. </summary>
        public const string AssignedSmiMetadatLabel = "Assigned SMILES";

        /// <summary> Value in case of structures not being available </summary>
        public const string NoStructure = "No structure";

        public const string LogKowCalculatorName = "log Kow";

        public const string MolWeightCalculatorName = "Molecular Weight";
        public const string BoilingPointCalculatorName = "Boiling point";
        public const string VaporPressureCalculatorName = "Vapor Pressure (Antoine method)";
        public const string WaterSolubilityCalculatorName = "Water Solubility";

        public const string OrganicFunctionalGroupsProfilerName = "Organic functional groups";
        public const string StructureSimilarityProfilerName = "Structure similarity";

        /// <summary>
        /// Root captions of the endpoint tree. EndpointRootsOrder further down lists four of these
        /// five in lowercase and leaves out Biodegradation.
        /// </summary>
        public const string TreeNodePhysicalChemicalProperties = "Physical Chemical Properties";
        public const string TreeNodeEnvironmentalFateAndTransport = "Environmental Fate and Transport";
        public const string TreeNodeEcotoxicologicalInformation = "Ecotoxicological Information";
        public const string TreeNodeHumanHealthHazards = "Human Health Hazards";
        public const string TreeNodeBiodegradation = "Biodegradation";

        /// <summary>
        /// Tree paths join node captions with '#', the same character as RigidPathDelimiter. For
        /// example, the log Kow path has three segments: the root caption, then Partition
        /// Coefficient:, then N-Octanol/Water.
        /// </summary>
        public const string TreeNodePhysicalChemicalProperties_BoilingPoint = TreeNodePhysicalChemicalProperties + "#Boiling point";
        public const string TreeNodePhysicalChemicalProperties_LogKow = TreeNodePhysicalChemicalProperties + "#Partition Coefficient:#N-Octanol/Water";
        public const string TreeNodePhysicalChemicalProperties_VaporPressure = TreeNodePhysicalChemicalProperties + "#Vapour pressure";
        public const string TreeNodePhysicalChemicalProperties_WaterSolubility = TreeNodePhysicalChemicalProperties + "#Water solubility";

        public const string DoNotAccountMetabolism = "Do not account metabolism";

        public const string PercentDegradation = "% Degradation";

        /// <summary>
        /// Session timing is in milliseconds: 60000 is one minute and 30000 is thirty seconds. The
        /// first two are double and the keep-alive is long, so check the type a timer API expects
        /// before passing them.
        /// </summary>
        public const double SessionCheckIntervalMilliseconds = 60000;
        public const double SessionTimeoutMilliseconds = 30000;
        public const long ClientKeepAliveMilliseconds = 5000;

        /// <summary>
        /// Both thresholds are fractions of 1: 0.75 means 75 percent of memory used, and 0.1 means
        /// 10 percent free.
        /// </summary>
        public const double HighMemoryUsageThreshold = 0.75;
        public const double LowFreeMemoryThreshold = 0.1;

        /// <summary>
        /// These are static readonly rather than const, so referencing assemblies read the value at
        /// run time instead of copying it in at compile time.
        /// </summary>
        public static readonly string AopInfoDefaultFont = "Segoe UI";
        public static readonly double AopInfoDefaultFontSize = 12;

        /// <summary>
        /// Signs toolbox sandbox objects configuration file
        /// </summary>
        public static string SandBoxedConfigurationFile = "SandBoxedItems.config";

        /// <summary>
        /// Signs Toolbox logging object configuration file
        /// </summary>
        public static string LoggedToolboxObjectsConfigurationFile = "LoggedToolboxObjects.config";

        /// <summary>
        /// Used to describe infinity value on graphs
        /// </summary>
        public static string InfinitySymbol = "∞";

        /// <summary>
        /// This and the other non-readonly static strings are plain fields, so any assignment
        /// changes the value for the whole process.
        /// </summary>
        public static string ServiceAttachArgument = "AttachService";

        // The name of the windows service used by toolbox
        public static string WindowsServiceName = "QSAR Toolbox 4.3 (alpha) Server";

        // Count of allowed chemicals in ECHA CHEM
        public static readonly int EchaChemAllowedChemicals = 200;

        // When joining metadata and separating with new line we may use ", " when Unified metadata is equal to species
        public static readonly string SpeciesStringConstant = MetaDataUnifyHelper.UnifyCaption("Test organisms (species)");

        /// <summary>
        /// Each caption goes through UnifyCaption during type initialization, so any text compared
        /// with these must be normalized the same way. ChemIdEc and ChemIDMeti normalize literal
        /// text instead of resource strings.
        /// </summary>
        public static readonly string TreeNodeCategoryEffect = Resource1.TreeNodeCategory_Effect.UnifyCaption();
        public static readonly string TreeNodeCategoryEndpoint = Resource1.TreeNodeCategory_Endpoint.UnifyCaption();
        public static readonly string TreeNodeCategoryDuration = Resource1.TreeNodeCategory_Duration.UnifyCaption();
        public static readonly string TreeNodeCategoryStrain = Resource1.TreeNodeCategory_Strain.UnifyCaption();
        public static readonly string TreeNodeCategoryGuideline = Resource1.TreeNodeCategory_Guideline.UnifyCaption();
        public static readonly string TreeNodeCategoryReference = Resource1.TreeNodeCategory_Reference.UnifyCaption();
        public static readonly string TreeNodeCategoryYear = Resource1.TreeNodeCategory_Year.UnifyCaption();
        public static readonly string TreeNodeCategoryMetaboActivation = Resource1.TreeNodeCategory_MetaboActivation.UnifyCaption();
        public static readonly string TreeNodeCategoryMetabolismTransformation = Resource1.TreeNodeCategory_MetabolismTransformation.UnifyCaption();
        public static readonly string TreeNodeCategoryTestType = Resource1.TreeNodeCategory_TestType.UnifyCaption();
        public static readonly string TreeNodeCategoryTypeOfMethod = Resource1.TreeNodeCategory_TypeOfMethod.UnifyCaption();
        public static readonly string TreeNodeCategoryAssay = Resource1.TreeNodeCategory_Assay.UnifyCaption();
        public static readonly string TreeNodeCategoryProfileName = Resource1.TreeNodeCategory_ProfilerName.UnifyCaption();
        public static readonly string TreeNodeCategoryMetabolismName = Resource1.TreeNodeCategory_MetabolismName.UnifyCaption();
        public static readonly string TreeNodeCategoryPredefined = Resource1.TreeNodeCategory_Predefined.UnifyCaption();
        public static readonly string TreeNodeCategoryParameters = Resource1.TreeNodeCategory_Parameters.UnifyCaption();
        public static readonly string TreeNodeCategoryStructureInfo = Resource1.TreeNodeCategory_SubstanceId.UnifyCaption();
        public static readonly string TreeNodeCategoryProfiling = Resource1.TreeNodeCategory_Profiling.UnifyCaption();
        public static readonly string ChemIdCas = Resource1.TreeNodeCategory_SubstanceId_CasNumber.UnifyCaption();
        public static readonly string ChemIdEc = "EC Number".UnifyCaption();
        public static readonly string ChemIDMeti = "Meti Number".UnifyCaption();
        public static readonly string ValueUndefined = Resource1.TreeNodeUndefinedValue.UnifyCaption();

        /// <summary>
        /// Unlike the captions above, these two take the resource strings unchanged, without
        /// UnifyCaption.
        /// </summary>
        public static readonly string ScaleUnitInconcistencyName = Resource1.ScaleUnitInconcistencyName;
        public static readonly string ParentChemical = Resource1.ParentChemical;
        public static readonly string Tautomerism = "Tautomerism";
        public static readonly string Cramer = "Cramer";
        public static readonly string CramerQ31 = "Cramer_Q31";
        public static readonly string Unsolphonated = "Unsulphonated";
        public static readonly string ERB = "ERB";
        //EPI related constants
        public static readonly EpiCalculatorGuids EpiCalculatorConsts = new EpiCalculatorGuids();

        /// <summary>
        /// Reads the client section on every access and returns only the host part of the named
        /// endpoint's address, or an empty string when no endpoint has that name. For an address
        /// with host H and port 9000 it gives H.
        /// </summary>
        public static string DefaultToolboxServerHost
        {
            get
            {
                // This must match an endpoint's name attribute in the client section;
                // DefaultToolboxPort looks up the same name.
                var endpointName = "Agatha_IWcfRequestProcessor";
                var cs = ConfigurationManager.GetSection("system.serviceModel/client") as ClientSection;

                // Where and FirstOrDefault take the first endpoint whose name matches exactly,
                // with case-sensitive comparison; any later endpoints with the same name are
                // ignored.
                var endpoint = cs.Endpoints.Cast<ChannelEndpointElement>().Where(x => x.Name == endpointName).
                    FirstOrDefault();
                if (endpoint == null) return "";
                var addr = endpoint.Address.OriginalString;

                // The Uri constructor throws UriFormatException when the configured address is not
                // an absolute URI.
                var u = new Uri(addr);
                return u.Host;
            }
        }

        /// <summary>
        /// Reads LocalConnect from appSettings on every call and returns false only when the value
        /// is exactly "1". A missing key gives null, which returns true.
        /// </summary>
        public static bool LocalConnectDefaultValue
        {
            get
            {
                var flag = ConfigurationManager.AppSettings["LocalConnect"];
                return flag != "1";
            }
        }

        /// <summary>
        /// Does the same lookup as DefaultToolboxServerHost but returns the port. 0 means no
        /// matching endpoint. An address with no explicit port gives whatever default Uri reports
        /// for its scheme.
        /// </summary>
        public static int DefaultToolboxPort
        {
            get
            {
                var endpointName = "Agatha_IWcfRequestProcessor";
                var cs = ConfigurationManager.GetSection("system.serviceModel/client") as ClientSection;

                var endpoint = cs.Endpoints.Cast<ChannelEndpointElement>().Where(x => x.Name == endpointName).
                    FirstOrDefault();
                if (endpoint == null) return 0;
                var addr = endpoint.Address.OriginalString;
                var u = new Uri(addr);
                return u.Port;
            }
        }

        /// <summary>
        /// Backing cache for NamedPipeAddress; null means the configuration has not been read yet.
        /// </summary>
        private static string _namedPipeAddress;
        public static string NamedPipeAddress
        {
            get
            {
                // Reads the address once and caches it. A missing endpoint caches an empty string,
                // which is not null, so the configuration is not read again. There is no lock, so
                // two threads reading it first at the same moment may both run the lookup, with
                // the same result.
                return _namedPipeAddress ?? (_namedPipeAddress = GetNamedPipeAddress());
            }
        }

        /// <summary>
        /// Returns the named-pipe endpoint's address exactly as written in the config, without
        /// parsing it into a Uri, or an empty string when that endpoint is absent.
        /// </summary>
        private static string GetNamedPipeAddress()
        {
            var endpointName = "Agatha_IWcfRequestProcessor_NamedPipes";
            var cs = ConfigurationManager.GetSection("system.serviceModel/client") as ClientSection;

            var endpoint = cs.Endpoints.Cast<ChannelEndpointElement>().Where(x => x.Name == endpointName).
                FirstOrDefault();
            if (endpoint == null) return "";
            return endpoint.Address.OriginalString;
        }

        /// <summary>
        /// Backing cache for ConfigDirectory. Unlike the pipe address, a missing ConfigFolder
        /// setting leaves this null, so every read tries appSettings again.
        /// </summary>
        private static string _configFolder;
        public static string ConfigDirectory
        {
            get { return _configFolder ?? (_configFolder = ConfigurationManager.AppSettings["ConfigFolder"]); }
        }

        public static string OtherSubdirectory { get { return @"Other\"; } }

        /// <summary>
        /// Paths are joined by plain concatenation, so ConfigFolder must end with a separator. For
        /// example, C:\Cfg\ gives C:\Cfg\Other\DataCalculators.calculator.plugin.config. If the
        /// setting is missing, null concatenates as empty and the result is a relative path.
        /// </summary>
        public static string DataCalculatorsFilePath { get { return ConfigDirectory + OtherSubdirectory + "DataCalculators.calculator.plugin.config"; } }
        public static string QsarsFilePath_Ecosar { get { return ConfigDirectory + OtherSubdirectory + "Qsars_Ecosars.qsar.plugin.config"; } }
        public static string AboutInfoFilePath_Ecosar { get { return ConfigDirectory + OtherSubdirectory + "ECOSAR_QSAR_About.xml"; } }
        public static string QsarsFilePath_Calculator { get { return ConfigDirectory + OtherSubdirectory + "Qsars_Calculator.qsar.plugin.config"; } }

        public static string QsarsFilePath_Profilers { get { return ConfigDirectory + OtherSubdirectory + "Qsars_Profilers.qsar.plugin.config"; } }
        /// <summary>
        /// These two workbooks sit directly in ConfigDirectory, not under the Other subdirectory.
        /// </summary>
        public static string ProfilesEndpointsFilePath { get { return ConfigDirectory + "Profiles_Endpoints.xlsx"; } }
        public static string EndpointTreeInfoFilePath { get { return ConfigDirectory + "EndpointTree_Info.xlsx"; } }

        public static string ProfilerEcosarConst { get { return "Aquatic toxicity classification by ECOSAR"; } }




        ////////////////////Inquiry Processor//////////////////////////////

        public static int ResultRequestCount = 2;

        public static int MaxOrphanListPerDocument = 3;

        public static int SleepWhenWaitingResult = 300;

        //Sessions concurent level
        public static int SessionConcurentLevel = 8;

        #region Calculator const id guids

        public static readonly Guid pKaOASISModelBasicCalculatorGuid =
            new Guid("{DA603E59-EA68-4463-8812-5E50FD5BE075}");

        public static readonly Guid pKaOASISModelAcidicCalculatorGuid =
            new Guid("{4D7A420A-DBFE-4EAF-B57E-05FF7D3C8AB1}");

        public static readonly Guid pKaOASISModelProfilerGuid =
            new Guid("{44B351AD-A55A-46B0-88B7-A48129F314EA}");

        #endregion

        /// <summary>
        /// Guid of Substance Type Profiler
        /// </summary>
        public static readonly Guid SubstanceTypeProfilerIdentity = new Guid("FF16AF4C-EFE9-4A7E-8A2F-A172104C2614");

        /// <summary>
        /// Assigned tautomerism model tautomerism/metabolism
        /// </summary>
        public static readonly Guid TautoMetaboGuid = new Guid(@"E34410C8-F01E-4120-B316-DF2DB447A864");

        public static readonly Guid DissociationSimulatorGuid = new Guid(@"EFBC6766-CEF9-4789-A2C6-37266F78FC46");

        public static readonly Guid DatabaseProfilerGuid = new Guid("DFD344A8-775A-4999-9CCC-2CDC94FDF785");

        public static readonly Guid InventoryProfilerGuid = new Guid("3E8E16A0-7723-4649-80CD-90C21F39CA01");
        public static readonly Guid PkaAcidicCalculator = new Guid("{6FF39F26-51A1-4B6A-B088-0515958BCAA7}");
        public static readonly Guid PkaBasicCalculator = new Guid("{AF55961B-ADC3-438C-8925-CB06F84839FD}");

        public static readonly Guid HalfLifeCalculator = new Guid("7F667B37-8996-459D-BCD5-C1EA5F6B49C1");

        public static readonly Guid CalculaturAsProfilerGetParameter =
            new Guid("763EF6FD-6250-4246-A02D-4B1EA11B5FF2");

        public static readonly Guid DataAsProfilerGetData =
            new Guid("53694D89-5EA4-4CD0-8508-339B9B03A674");

        public static readonly Guid SimilarityCalcGuid =
            new Guid(@"7ad07f45-3232-4c9e-abbd-aa13eea1f0f9");

        /// <summary>
        /// Lookups use case-insensitive ordinal comparison, so a database name matches in any
        /// letter case. Each braced item in the initializer is one Add call, and adding a name
        /// already present is ignored.
        /// </summary>
        public static readonly HashSet<string> RestrictedDatabasesList =
            new HashSet<string>(StringComparer.OrdinalIgnoreCase)
            {
                {"ECHA CHEM"},
                {"REACH SKIN SENSITISATION DATABASE (NORMALISED)"},
                { "NICNAS" },
                { "REACH BIOACCUMULATION DATABASE (NORMALISED)"}
            };

        /// <summary>
        /// One comma-separated string with no spaces. Splitting on ',' yields 41 rank names in the
        /// order written, not sorted by rank level.
        /// </summary>
        public static string RankListDelimited = "Kingdom,Subkingdom,Phylum,Subphylum,Superclass,Class,Subclass,Infraclass,Superorder,Order,Suborder,Infraorder,Superfamily,Family,Subfamily,Tribe,Subtribe,Genus,Subgenus,Species,Subspecies,Infrakingdom,Infraphylum,Parvphylum,Variety,Superdivision,Division,Subdivision,Infradivision,Section,Subsection,Subvariety,Form,Subform,Superphylum,Race,Stirp,Morph,Aberration,Unspecified,Parvdivision";

        /// <summary>
        /// IUCLID search strings
        /// </summary>
        public static string IUCLIDPurposeflagString = "Purpose flag";
        public static string IUCLIDTestmaterialequivalenttosubmissionsubstanceidentityString = "Test material equivalent to submission substance identity";
        public static string IUCLIDReliabilityString = "Reliability";
        public static string IUCLIDStudyResultTypeString = "Study result type";
        public static string IUCLIDNotSpecifiedString = "NOT_SPECIFIED";

        public static readonly Guid MolWeightCalculatorGuid = new Guid("5201C805-E2C7-49A2-BB50-D2DFC7EB8F16");

        /// <summary>
        /// Fixed display order of the endpoint tree roots, stored lowercased with the current
        /// culture's ToLower, so a caption must be lowercased the same way before looking up its
        /// index. ReadOnlyCollection stops callers from adding or removing entries.
        /// </summary>
        public static readonly ReadOnlyCollection<string> EndpointRootsOrder = new ReadOnlyCollection<string>(
            new List<string>()
            {
                TreeNodePhysicalChemicalProperties.ToLower(),
                TreeNodeEnvironmentalFateAndTransport.ToLower(),
                TreeNodeEcotoxicologicalInformation.ToLower(),
                TreeNodeHumanHealthHazards.ToLower()
            }
        );

        public static string MonoConstituent = @"Mono constituent (predefined)";

        public static string UndefinedSubstance = @"Unspecified (predefined)";

        public static string PertinanceDelimiter = @"|";

        public static string DonatorRENDALOR = "Northwind Modelling Group (NMG), Springfield";
        public static string RENDALORWebSite = "http://modelling-group.example/";

        /// <summary>
        /// Fixed identities for the server and client single-instance checks. They are static but
        /// not readonly, so an assignment replaces them for the whole process.
        /// </summary>
        public static Guid ServerSingleInstance = new Guid(@"{8FEA5EA9-7691-4365-8061-E0D517D92B37}");
        public static Guid ClientSingleInstance = new Guid(@"{9A24F636-5CDB-4528-A4D4-2BE6852FE763}");
    }
}
