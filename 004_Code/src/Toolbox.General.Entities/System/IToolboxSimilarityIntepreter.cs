/*
 * A similarity contract attributed as a server module, whose options arrive either as an XML
 * string or as an object such as the one OptionsToObject returns.
 */
namespace Toolbox.General.System
{
    [ToolboxServerModule(true, false, "Similarity intepreter")]
    public interface IToolboxSimilarityIntepreter
    {
        object OptionsToObject(string xmlObject);

        double? CalculateSimilarity(string targetSmiles, string otherSmiles, string xmloptions);

        /// <summary>
        /// Only the other SMILES is passed here; the target SMILES is not a parameter of this
        /// overload.
        /// </summary>
        double? CalculateSimilarity(string otherSmiles, object options);

        bool SatisfySimilarity(string otherSmiles, object options);
    }
}
