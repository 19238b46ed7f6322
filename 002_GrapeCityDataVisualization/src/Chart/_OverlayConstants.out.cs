// Copies kept out of the build, moved unchanged from _OverlayConstants.cs: the built copies stand in other files.
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{

    public class _OverlayRange : IOverlayRange
    {
        public double? minX { get; set; }
        public double? maxX { get; set; }
        public double? minY { get; set; }
        public double? maxY { get; set; }
    }
}
