/*
 * Counts the heavy atoms of the target chemical's SMILES in one character scan and returns the
 * count as a scalar without unit, or a null value when a bracket atom is never closed. Name, GUID,
 * version and about texts all come from one static calculator definition. One extra action is
 * offered, bound to the toolbox object; executing it returns the calculator explainer, while any
 * other action id goes to the base class.
 */
using System;
using System.Collections.Generic;
using RENDALOR.Toolbox;
using RENDALOR.Toolbox.Interfaces.Control;
using RENDALOR.Toolbox.Interfaces.ExtraActions;
using RENDALOR.Toolbox.Interfaces.ToolboxObjects.Calculators;
using RENDALOR.UoM.Interfaces;
using Toolbox.Declarations.Data;
using Toolbox.Declarations.Objects;
using Toolbox.General;
using Toolbox.General.Data;
using Toolbox.General.ExtraAction;
using Toolbox.General.Plugin;

namespace AddinExamplesGeneral
{
    /// <summary>
    /// Example calculator add-in: the number of heavy (non hydrogen) atoms of the chemical's SMILES
    /// </summary>
    public class HeavyAtomsCalculator : ExtraActionToolboxObject, IToolboxCalculator
    {
        /// <summary>
        /// the guid of the direct client extra action
        /// </summary>
        public static readonly Guid DirectClientExtraActionGuid = new Guid("5B0E86A2-3C4F-4E0B-9D3A-6A1C2E7F9B10");

        private static readonly CalculatorDef Definition = ToolboxTopologicalCalculatorEnum.NumberOfHeavyAtoms.GetCalcInfo();

        public HeavyAtomsCalculator()
            : base(Definition.Name, Definition.Guid, Definition.Version, false, false, true)
        {
            ResultsExplainer = AddinExamplesConsts.CalculatorPluginExplainClientModule;
        }

        public IUnitInfo Unit => NoUnit.UnknownDataType;

        public bool IsExperimental => false;

        public bool Is3D => false;

        public override ITbObjectAbout AboutInfo =>
            new ToolboxObjectAbout(Definition.Description, Definition.Donator, Definition.Disclaimer, Definition.Author,
                Definition.WebSite, Definition.Name, null, new[] { new AboutTextPair("Adopted", Definition.Adopted) });

        /// <summary>
        /// Counts the atoms of the SMILES: bracket atoms other than hydrogen and the organic subset
        /// </summary>
        public IScalarData Calculate(IWorkBasket target)
        {
            string smiles = target.Smiles;
            int count = 0;
            // Example: "ClCC(=O)[O-]" gives 5, for Cl, C, C, O and the bracket atom O-; an empty
            // SMILES gives 0.
            for (int i = 0; i < smiles.Length; i++)
            {
                char c = smiles[i];
                if (c == '[')
                {
                    int end = smiles.IndexOf(']', i);
                    // An unclosed bracket makes the whole result valueless instead of a partial
                    // count.
                    if (end < 0)
                        return new ScalarData(null, Unit);
                    // Leading digits are an isotope mass, so "[13C]" is checked as "C".
                    string atom = smiles.Substring(i + 1, end - i - 1).TrimStart('0', '1', '2', '3', '4', '5', '6', '7', '8', '9');
                    // Only H not followed by a lowercase letter is hydrogen: "[H+]" and "[2H]" are
                    // skipped, while "[Hg]" is counted.
                    bool hydrogen = atom.StartsWith("H") && (atom.Length == 1 || !char.IsLower(atom[1]));
                    if (!hydrogen)
                        count++;
                    // The loop's increment then steps past the closing bracket.
                    i = end;
                }
                else if ("BCNOPSFI".IndexOf(c) >= 0 || "bcnops".IndexOf(c) >= 0)
                {
                    count++;
                    // Cl and Br count once, and their second letter is stepped over.
                    if ((c == 'C' || c == 'B') && i + 1 < smiles.Length && smiles[i + 1] == (c == 'C' ? 'l' : 'r'))
                        i++;
                }
            }
            return new ScalarData(count, Unit);
        }

        public override IEnumerable<ExtraActionInfo> GetExtraActions()
        {
            yield return new ExtraActionInfo(AddinExamplesConsts.CalculatorDirectClientExtraAction, DirectClientExtraActionGuid,
                ToolboxPluginBindingTarget.Toolboxobject, AddinExamplesConsts.CalculatorPluginExplainClientModule);
        }

        public override ExtraActionResult ExecuteExtraAction(Guid actionId, IExtraActionParameters parameters)
        {
            // Only the direct client action is handled here; other ids go to the base
            // implementation.
            if (actionId != DirectClientExtraActionGuid)
                return base.ExecuteExtraAction(actionId, parameters);
            return new ExtraActionResult(AddinExamplesConsts.CalculatorExplainer, Caption, 1);
        }
    }
}
