/*
 * Holds an optional lower and upper bound as nullable doubles, set by the constructor and writable
 * afterwards.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _DataDomain : IDataDomain
    {
        public _DataDomain(double? min, double? max)
        {
            _min = min;
            _max = max;
        }

        public double? _min { get; set; }
        public double? _max { get; set; }
    }
}
