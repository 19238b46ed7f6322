/*
 * Cloneable, comparable path command holding the values cpx, cpy, x and y.
 */
using System;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IQuadraticCurveToPathCommand : IPathCommand, ICloneable<IPathCommand>, IEquatable<IPathCommand>
    {
        double cpx { get; }
        double cpy { get; }
        double x { get; }
        double y { get; }
    }
}
