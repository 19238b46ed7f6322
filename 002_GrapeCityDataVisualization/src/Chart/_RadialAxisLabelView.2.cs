/*
 * Draws one label of a radial axis, rotated about its text location. For ordinal scales the getter
 * can replace the stored label with a template result. Rendering rotates the text, adding a half
 * turn when the axis start direction points left.
 */
#pragma warning disable 1591

using GrapeCity.DataVisualization.Chart.Style;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.Specification;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _RadialAxisLabelView : _CartesianAxisLabelView, IRadialAxisLabelView
    {
        public double tick { get; private set; }

        public _RadialAxisLabelView(IAxisView axisView, string label, double tick, DataValueType value, List<DataValueType> keys) : base(axisView, label, value, keys, null)
        {
            this.tick = tick;
        }

        /// <summary>
        /// For an ordinal axis whose tick has a value, a non-null template result overwrites
        /// _label, so later reads return it; otherwise the stored label is returned.
        /// </summary>
        public override string label
        {
            get
            {
                var axisView = this._getAxisView();
                if (axisView._getScaleType() == AxisScaleType.Ordinal)
                {
                    if (_isTickHasValue(tick, axisView))
                    {
                        var label = _getLabelFromTemplate();
                        if (label != null)
                        {
                            this._label = label;
                        }
                    }
                }

                return this._label;
            }
        }

        protected override void _drawView(IRender render, IRenderContext context)
        {
            var axisView = this._getAxisView() as IRadialAxisView;
            double startAngle = axisView._startAngle();
            // A set origin angle replaces the start angle.
            if (axisView._getOriginAngle().HasValue)
            {
                var originAngle = axisView._getOriginAngle();
                startAngle = originAngle.Value;
            }
            // Adds 2π until non-negative, e.g. -π/4 becomes 7π/4.
            while (startAngle < 0)
            {
                startAngle += _Utility._PI2;
            }

            var point = this._getTextLocation();
            double? angle = this._getTextAngle();
            var extraPi = false;
            // A negative cosine, e.g. at π, means the start direction points left, so the rotation
            // subtracts π and the text is flipped.
            if (Math.cos(startAngle) < 0)
            {
                extraPi = true;
            }

            IMatrix transform = null;
            if (angle != null)
            {
                if (point != null)
                {
                    if (extraPi)
                        transform = _MatrixUtility._buildRotateMatrix(_Utility._degreeToRadian((double)angle) - Math.PI, point);
                    else if (angle != 0)
                        transform = _MatrixUtility._buildRotateMatrix(_Utility._degreeToRadian((double)angle), point);
                }
            }
            // With no flip and a zero or null angle, or no text location, null is assigned,
            // clearing any earlier rotation.
            this._textView()._transform = transform;
            this._textView()._render(render, context);
        }
    }
}
