/*
 * Draws the radial axis title by rotating its text about the location stored during layout. The
 * direction comes from the origin angle, or else the start angle. When the cosine of that
 * direction is negative, the rotation is reduced by a further 180 degrees so the text faces the
 * other way. With no stored angle or location, the text is drawn with a null transform.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public partial class _RadialAxisTitleView
    {
        protected override void _drawView(IRender render, IRenderContext context) {
            IRadialAxisView axisView = this._axisView() as IRadialAxisView;
            double angle;
            double? originAngle = axisView._getOriginAngle();
            if (originAngle == null) {
                angle = axisView._startAngle();
            } else {
                angle = originAngle.Value;
            }
            // Adding 2π until the angle is non-negative maps, for example, -π/2 to 3π/2. The
            // cosine tested below is unchanged.
            while (angle < 0) {
                angle = angle + _Utility._PI2;
            }
            IPoint textPoint = this._getTextLocation();
            bool titleReverse = false;
            double? oldTextAngle = this._getTextAngle();
            if (Math.cos(angle) < 0) {
                titleReverse = true;
            }
            IMatrix matrix = null;
            if (oldTextAngle != null) {
                if (textPoint != null) {
                    if (titleReverse) {
                        matrix = _MatrixUtility._buildRotateMatrix(_Utility._degreeToRadian(oldTextAngle.Value - 180), textPoint);
                    } else {
                        // An unreversed zero angle leaves matrix null, so any earlier transform on
                        // the text is cleared.
                        if (oldTextAngle != 0) {
                            matrix = _MatrixUtility._buildRotateMatrix(_Utility._degreeToRadian(oldTextAngle.Value), textPoint);
                        }
                    }
                }
            }
            this._textView()._transform = matrix;
            this._textView()._render(render, context);
        }

    }
}
