// Copies kept out of the build, moved unchanged from IShapeSegment.3.cs: the built copies stand in other files.
using System;

namespace GrapeCity.DataVisualization.Chart
{
	public interface IShapeSegment : IEquatable<IShapeSegment>
	{
		ICartesianPointView _prev { get; }

		ICartesianPointView _next { get; }
	}
}
