// Copies kept out of the build, moved unchanged from chart.angular.wrapper.SOLDENIX.DataVisualization.Chart.cs: the built copies stand in other files.
using System.Runtime.CompilerServices;
using System.Text.Json.Serialization;
using System.Text.Json;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.Infrastructure;

namespace GrapeCity.DataVisualization.Chart
{
    public class _SjsTreeMapHeaderPolicy : ITreeMapHeaderPolicy
    {
        private readonly bool _showHeader;

        public _SjsTreeMapHeaderPolicy(bool showHeader)
        {
            _showHeader = showHeader;
        }

        public bool _getHeaderVisible()
        {
            return _showHeader;
        }
    }
}
