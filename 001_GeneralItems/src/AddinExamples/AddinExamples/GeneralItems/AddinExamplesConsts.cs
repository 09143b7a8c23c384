namespace AddinExamplesGeneral
{
    /// <summary>
    /// public constants for the Add-In Examples
    /// </summary>
    public class AddinExamplesConsts
    {
        /// <summary>
        /// the client module name of the calculator plugin explainer
        /// </summary>
        public const string CalculatorPluginExplainClientModule = "ExtraActionExplainCalcModule";
        /// <summary>
        /// the explainer process name of the calculator plugin
        /// </summary>
        public const string CalculatorExplainer = "ExampleExplainCalc";
        /// <summary>
        /// the options process name of the calculator plugin
        /// </summary>
        public const string CalculatorOptions = "ExampleOptionsCalc";
        /// <summary>
        /// the direct client extra action name for the calculator item
        /// </summary>
        public const string CalculatorDirectClientExtraAction = "DirectClientExtraAction";
    }
}
