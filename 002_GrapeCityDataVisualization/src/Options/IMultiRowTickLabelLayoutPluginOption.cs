namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// multi tick label layout plugin option.
    /// </summary>
    public interface IMultiRowTickLabelLayoutPluginOption : IOption
    {
        /// <summary>
        /// number of row to be displayed.
        /// </summary>
        System.Nullable<int> row { get; set; }
    }
}
