namespace Toolbox.General.Reporting
{
    /// <summary>
    /// Specifies how a DDInformation object is aggregated during
    /// the report logic process.
    /// </summary>
    public enum InformationAggregatoin
    {
        /// <summary>
        /// Information item is going to be used in all cases (e.g., 100.xls VI studies combined)
        /// </summary>
        UseAll,

        /// <summary>
        /// Information item is going to be used only by unique type (e.g., 100.xls VI studies takes only paper)
        /// </summary>
        UseUnique,

        /// <summary>
        /// Information item is going to be used when only it is the Fitstly added into report
        /// </summary>
        UseFirstByType,

        /// <summary>
        /// Information item is going to be used when only it is the Lastly added into report
        /// </summary>
        UseLastByType
    }
}
