/*
 * Axis laid out in polar form. It joins the general axis, view, label traversal and tick-model
 * contracts with circle geometry: center _cx/_cy, inner and outer radius, sweep and a start angle.
 * It also carries origin angle and radius, a radius offset and axis line width, and measures its
 * largest label with a renderer.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IRadialAxisView :
        IAxisView,
        IView, IQueryInterface, IIdentityView, IAxisDimensionListModel, IAxisModel,
        IViewModel,
        ITickValueModelBuilder,
        IWithLabelViewTraversal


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
        /// Origin angle and radius are nullable, so an unset origin stays distinct from a zero one.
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
