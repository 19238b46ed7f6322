/*
 * Donut shape value with center, outer and inner radius and start and sweep angles, comparable and
 * cloneable as IShape.
 */
using System;
using GrapeCity.DataVisualization.String;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IDonutShape : IShape, IQueryInterface, IEquatable<IShape>, ICloneable<IShape>
    {
        IPoint center { get; }
        double radius { get; }
        double innerRadius { get; }
        double startAngle { get; }
        double sweepAngle { get; }
    }
}
