/*
 * Declares a bar series view that stores a cluster name and the bar's index within that cluster as
 * a double.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IBarCartesianSeriesView : ICartesianSeriesView,
        Options.IWithDataPointStyleOption,
        Options.IWithSelectedStyleOption,
        Options.IWithUnselectedStyleOption
    {
        double _getBarIndexInCluster();

        string _getCluster();

        void _setCluster(string value);

        void _setBarIndexInCluster(double value);
    }
}
