/*
 * Axis view for a radial layout. It holds the settable values _axisLabelHeight, _axisSize, _cx,
 * _cy, _innerRadius, _radius and _sweep, along with accessors for the start angle degree, origin
 * angle, origin radius and radius offset. It also measures the largest label size and provides
 * _getAnnoNumber.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IRadialAxisView : IAxisView
    {
        double _axisLabelHeight { get; set; }
        double _axisSize { get; set; }
        double _cx { get; set; }
        double _cy { get; set; }
        double _innerRadius { get; set; }
        double _radius { get; set; }
        double _sweep { get; set; }

        double _getStartAngleDegree();
        void _setStartAngleDegree(double value);

        double _startAngle();

        /// <summary>
        /// The origin angle and origin radius are nullable, so they may be unset, while the radius
        /// offset is always a plain double.
        /// </summary>
        double? _getOriginAngle();
        void _setOriginAngle(double? value);

        double? _getOriginRadius();
        void _setOriginRadius(double? value);

        double _getRadiusOffset();
        void _setRadiusOffset(double value);

        double _getAxisLineWidth();

        ISize _measureMaxLabelSize(IRender render);

        double _getAnnoNumber(bool isVert, double axisSize, ISize annoSize);
    }
}
