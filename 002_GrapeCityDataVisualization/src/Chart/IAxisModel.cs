/*
 * Declares the axis model: nullable max, min, major and minor units, plus a position and an axis
 * type.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IAxisModel : IViewModel, IModel, IQueryInterface
    {
        /// <summary>
        /// Null limits and units are allowed here.
        /// </summary>
        double? max { get; }

        double? min { get; }

        double? majorUnit { get; }

        double? minorUnit { get; }

        AxisPosition position { get; }


        AxisType axisType { get; }
    }
}
