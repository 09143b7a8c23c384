namespace Toolbox.General.Reporting
{
    /// <summary>
    /// Enumerator holdes value of supported informations by the system.
    /// </summary>
    public enum InformationIcon
    {
        /// <summary>
        /// No explicit values, so members number from zero in declaration order; reordering changes
        /// their values.
        /// </summary>
        Text,
        ChemDepict,
        Picture,
        Table,
        BarChart,
        PieChart,
        LineChart,
        Other
    }
}
