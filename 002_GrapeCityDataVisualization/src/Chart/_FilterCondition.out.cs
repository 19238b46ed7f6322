// Copies kept out of the build, moved unchanged from _FilterCondition.cs: the built copies stand in other files.
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public partial class _FilterConfig : IFilterConfig
    {
        public bool _ignoreCase { get; private set; }
    }
}
