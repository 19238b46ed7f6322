/*
 * Declares a cubic curve-to path command with two control points and an end point, cloneable and
 * comparable as a path command.
 */
using System;

namespace GrapeCity.DataVisualization.Chart
{
	public interface ICurveToPathCommand : IPathCommand, ICloneable<IPathCommand>, IEquatable<IPathCommand>
	{
		double cpx1 { get; }
		double cpy1 { get; }
		double cpx2 { get; }
		double cpy2 { get; }
		double x { get; }
		double y { get; }
	}
}
