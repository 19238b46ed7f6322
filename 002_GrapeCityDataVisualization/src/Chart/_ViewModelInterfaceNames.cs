namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Query-interface names of the cartesian view models: the model interface names (the cartesian point view answers "ICartesianPointModel").
    /// </summary>
    internal static class _ViewModelInterfaceNames
    {
        public const string _CartesianSeriesModelInterface = nameof(ICartesianSeriesModel);
        public const string _CartesianPointModelInterface = nameof(ICartesianPointModel);
    }
}
