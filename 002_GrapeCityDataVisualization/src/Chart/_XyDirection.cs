/*
 * Pairs the screen vectors of the x and y directions, so that both axes' orientation can be passed
 * around as one value.
 */
using System;
using GrapeCity.DataVisualization.Rendering;
using static GrapeCity.DataVisualization.TypeScript.Math;

namespace GrapeCity.DataVisualization.Chart
{
    public class _XYDirection
    {
        public _XYDirection(IVector2d xDir, IVector2d yDir)
        {
            this.xDir = xDir;
            this.yDir = yDir;
        }

        public IVector2d xDir { get; set; }
        public IVector2d yDir { get; set; }
    }
}
