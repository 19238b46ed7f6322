namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Candle-chart field mapping; each member names the data field that supplies that price, not
    /// the value itself.
    /// </summary>
    public interface IStockFieldOption : IOption
    {
        /// High candle value
        string high { get; set; }

        /// Low candle value
        string low { get; set; }

        /// Open candle value
        string open { get; set; }

        /// Close candle value
        string close { get; set; }

        /// data field associated with this value.
        string x { get; set; }

    }
}
