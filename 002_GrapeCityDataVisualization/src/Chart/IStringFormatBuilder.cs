namespace GrapeCity.DataVisualization.Chart
{
    internal interface IStringFormatBuilder : IQueryInterface
    {
        /// <summary>
        /// Builds a formatter and is found through IQueryInterface.
        /// </summary>
        IStringFormatting build();
    }
}
