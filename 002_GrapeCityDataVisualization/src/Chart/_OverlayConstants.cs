/*
 * Shared constants for overlay shapes: four path-data strings and a four-value list named as the
 * bounding box for the balloon path. Every overlay reads the same static list.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _OverlayConstants
    {
        public const string PathBalloon = "M -0.5421 -0.8857 A 0.6 0.6 0 1 1 0.5421 -0.8857 C 0.3878 -0.5605 0 -0.42 0 0 C 0 -0.42 -0.3878 -0.5605 -0.5421 -0.8857 Z";
        public const string PathTriangle = "m0,100l50,-100l50,100l-100,0z";
        public const string PathGauge = "M 50,0 L 60, 100 Q 60 ,110 50, 110, T 40, 100 Z";
        public const string PathBalloon2 = "m50,0c-14.9112,0 -27.000001,12.6793 -27.000001,28.318866c0,15.643342 27.000001,68.422157 27.000001,68.422157s27.000001,-52.778815 27.000001,-68.422157c0,-15.639566 -12.0852,-28.318866 -27.000001,-28.318866z";
        public static readonly List<double> PathBalloonBBox = new List<double>() { 0, 0, 100, 100 };
    }
}
