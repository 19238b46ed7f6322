/*
 * Path described by an SVG expression string.
 */
using System;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ISvgPath:IPath, IEquatable<IPath>
    {
        string _getExpression();
    }
}
