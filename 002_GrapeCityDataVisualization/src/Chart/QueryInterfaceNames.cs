namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Query-interface names of the filters: the names of the interfaces they implement.
    /// </summary>
    internal static class QueryInterfaceNames
    {
        public const string _IFilterBuilder = nameof(IFilterBuilder);
        public const string _IFilter = nameof(IFilter);
    }
}
