/*
 * Converts source QA flags to and from integer weights, free text and readable explanations. Text
 * is normalized and then looked up in a fixed table. Weights are checked against the defined enum
 * values, and each flag handled by the switch has a fixed sentence.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Toolbox.General.Substance.QA
{
    public static class SourceQaFlagHelpers
    {
        /// <summary>
        /// Keys are lowercase with spaces removed, which matches what ToSourceQaFlag produces;
        /// several spellings share one flag, and "low" and "lowqa" map to Distribute.
        /// </summary>
        private static readonly Dictionary<string, SubstanceSourceQaFlag> StringFlags =
            new Dictionary<string, SubstanceSourceQaFlag>
            {
                {"notdistribute", SubstanceSourceQaFlag.NotDistribute},
                {"distribute", SubstanceSourceQaFlag.Distribute},
                {"distributetoqa", SubstanceSourceQaFlag.Distribute},
                {"high", SubstanceSourceQaFlag.High},
                {"highqa", SubstanceSourceQaFlag.High},
                {"low", SubstanceSourceQaFlag.Distribute},
                {"lowqa", SubstanceSourceQaFlag.Distribute},
            };

        private static Dictionary<SubstanceSourceQaFlag, string> _flags = new Dictionary<SubstanceSourceQaFlag, string>
        {
            {SubstanceSourceQaFlag.NotDistribute, "Not Distribute"},
            {SubstanceSourceQaFlag.Distribute, "Distribute"},
            {SubstanceSourceQaFlag.High, "High"}
        };

        public static int Weight(this SubstanceSourceQaFlag flag)
        {
            // The weight is the enum's underlying integer, so FromWeight reverses it.
            return (int) flag;
        }

        public static SubstanceSourceQaFlag FromWeight(this SubstanceSourceQaFlag flag, int weight)
        {
            // The receiver's value is ignored and only weight decides the result; a weight with no
            // defined enum member throws ArgumentException.
            flag = (SubstanceSourceQaFlag) weight;
            SubstanceSourceQaFlag[] values = (SubstanceSourceQaFlag[]) Enum.GetValues(typeof (SubstanceSourceQaFlag));
            if (!values.Contains(flag)) throw new ArgumentException();
            return flag;
        }

        public static SubstanceSourceQaFlag ToSourceQaFlag(string flag)
        {
            // For example, "Distribute To QA" becomes "distributetoqa" and maps to Distribute.
            // Text that is not in the table leaves result at the enum's zero value, and flag must
            // not be null.
            var res = flag.Replace(" ", String.Empty);
            SubstanceSourceQaFlag result;
            StringFlags.TryGetValue(res.ToLower(), out result);
            return result;
        }

        public static string ExplainSourceQA(this SubstanceSourceQaFlag flag)
        {
            switch (flag)
            {
                case SubstanceSourceQaFlag.None:
                    return "None QA";
                case SubstanceSourceQaFlag.NotDistribute:
                    return "Does not distribute to QA";
                case SubstanceSourceQaFlag.Distribute:
                    return "Distribute to QA";
                case SubstanceSourceQaFlag.High:
                    return "High quality source";
                default:
                    // Any value other than the four listed cases throws.
                    throw new ArgumentOutOfRangeException("flag", flag, null);
            }
        }
    }
}
