namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// rankflow's configs.
    /// </summary>
    public interface IRankflowOption : IOption
    {
        /// <summary>
        /// the width of flow.
        /// </summary>
        System.Nullable<double> width { get; set; }
        /// <summary>
        /// the height of flow.
        /// </summary>
        System.Nullable<double> height { get; set; }
        /// <summary>
        /// the vertical space of flow.
        /// </summary>
        System.Nullable<double> rowSpace { get; set; }
        /// <summary>
        /// the horizontal space of flow.
        /// </summary>
        System.Nullable<double> columnSpace { get; set; }
        /// <summary>
        /// the space for result column.
        /// </summary>
        System.Nullable<double> separationSpace { get; set; }

    }
}
