namespace GrapeCity.DataVisualization.Chart
{
    public class _OuterChartElementConstants
    {
        // how far a title may overflow its box before it is clipped (as in the other copy of the parallel axis title view)
        public const double _titelOverLimited = 9.2;
    }
}
