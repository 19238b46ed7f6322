/*
 * Declares a donut shape described by its center, outer and inner radius, start angle and sweep
 * angle. It is cloneable and comparable as a shape.
 */
using GrapeCity.DataVisualization.Options;
using System;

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
