/*
 * Maps workflow types to short labels and holds the descriptive record of one prediction workflow.
 * PredictionWorkflowTypeHelper turns a workflow type into a two-letter code.
 * ToolboxPredictionWorkflow keeps the type, title, info text and a batch flag in plain fields
 * behind get/set properties, so it can be serialized and edited freely after construction.
 */
namespace Toolbox.General.Predictions
{
    /// <summary>
    /// Prediction workflow type helper
    /// </summary>
    public static class PredictionWorkflowTypeHelper
    {
        #region Abbrevition
        /// <summary>
        /// Get abbrevition from the specified workflow type
        /// </summary>
        public static string Abbrevition(this PredictionWorkflowType wf)
        {
            // Only Automated and Standard have a code, "AW" and "SW"; any other value, such as
            // Default, falls out of the switch and yields an empty string.
            switch (wf)
            {
                case PredictionWorkflowType.Automated:
                    return "AW";
                case PredictionWorkflowType.Standard:
                    return "SW";
            }
            return string.Empty;
        }
        #endregion
    }

    /// <summary>
    ///  Class info incapsulate data about the prediction workflow one can choose in the toolbox
    /// </summary>
    [System.Serializable]
    public class ToolboxPredictionWorkflow
    {
        private PredictionWorkflowType _workflowType;
        /// <summary>
        /// Neither constructor sets this, so a new workflow starts with it false until IsBatchMode
        /// is assigned.
        /// </summary>
        private bool _isBatchMode;
        private string _workflowTitle;
        private string _workflowInfo;

        #region Workflow type
        public PredictionWorkflowType WorkflowType
        {
            get { return _workflowType; }
            set { _workflowType = value; }
        }
        #endregion

        #region Workflow title
        public string WorkflowTitle
        {
            get { return _workflowTitle; }
            set { _workflowTitle = value; }
        }
        #endregion

        #region Workflow Info
        public string WorkflowInfo
        {
            get { return _workflowInfo; }
            set { _workflowInfo = value; }
        }
        #endregion

        #region BatchMode
        public bool IsBatchMode
        {
            get { return _isBatchMode; }
            set { _isBatchMode = value; }
        }
        #endregion

        #region Initializers
        /// <summary>
        /// Both constructors go through this method, so they fill the same three fields in the same
        /// way.
        /// </summary>
        private void Initialize(PredictionWorkflowType type, string title, string info)
        {
            _workflowType = type;
            _workflowTitle = title;
            _workflowInfo = info;
        }

        public ToolboxPredictionWorkflow()
        {
            // Gives a Default workflow whose title and info are empty strings rather than null.
            Initialize(PredictionWorkflowType.Default, "", "");
        }

        public ToolboxPredictionWorkflow(PredictionWorkflowType type, string title, string info)
        {
            Initialize(type, title, info);
        }
        #endregion
    }
}
