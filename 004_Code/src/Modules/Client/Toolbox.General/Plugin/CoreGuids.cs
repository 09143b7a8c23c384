/*
 * Collects plugin identifiers as string constants, plus one Guid parsed from EpiVisualizerId when
 * the class is first used. Some constants have braces and some do not; the Guid constructor
 * accepts both forms.
 */
using System;

namespace Toolbox.General.Plugin
{
    public static class PluginGuids
    {
        public const string SimilarityOptionsPluginId = "{B56830E1-9A3C-46C9-9536-1CED3108A01D}";
        public const string CalculatorOptionsPluginId = "{9420514D-E82F-484A-813E-BAAAF5714B3B}";
        public const string SimpleBoundariesId = "{8F4C59E6-B389-42DD-AB78-FEFE1DC93000}";
        public const string DomainViewerId = "{3DC82EC8-5309-4A1F-9A4D-5125ED82582E}";
        public const string EpiVisualizerId = "{4F792E69-1913-48EE-B92E-A07471A98437}";

        /// <summary>
        /// AssessmentProfiler.Plugin.OasisProfilerExplainerPlugin
        /// </summary>
        public const string OasisProfilerExplainer = "02DC5348-DA46-43F7-8F06-ABDEFB643A8F";

        public const string ShowMetaboliteTreePluginId = "7F2B8913-B3FE-4321-835D-36CBE81E4051";
        public const string SetTreeHierarchyPluginId = "{0E6EFF56-F180-43CC-B648-9FC4FA75F583}";

        /// <summary>
        /// Static initialization parses the constant once, so this field equals new
        /// Guid(EpiVisualizerId).
        /// </summary>
        public static Guid EpiViewSchemeGuid = new Guid(EpiVisualizerId);
    }
}
