using System;

namespace GrapeCity.DataVisualization.Chart.Widths3D.bubble
{
    /// <summary>
    /// Maps a bubble's z onto the configured 3D width, limited to Constants.width3DMax.
    /// </summary>
    internal class _BubbleWidth3D2Helper
    {
        public static double _calculateZ(double z, double width3d)
        {
            //according to our requirement, we can only apply width3d's value to bubble's z,but can't apply to nullable.
            //And the value of bubble's z should be <= GcObjectModel.Constants.width3DMax,otherwise, it may cause the internal error of DataLabel.
            width3d = Math.Min((double)GcObjectModel.Constants.width3DMax, width3d);
            // A non-positive z or width gives 0. Otherwise z takes the capped width, e.g. z=5,
            // width3d=3 gives 3.
            z = (z > 0 && width3d > 0) ? width3d : 0;
            return z;
        }
    }
}
