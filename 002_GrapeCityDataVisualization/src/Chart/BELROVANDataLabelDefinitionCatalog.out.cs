// Copies kept out of the build, moved unchanged from BELROVANDataLabelDefinitionCatalog.cs: the built copies stand in other files.
using System.Threading.Tasks;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;
using System.Text.Json.Nodes;
using static GrapeCity.DataVisualization.Chart.CartesianChart.Layout.StandardLabelLayouter;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Attaches a data label to a radial bar (donut segment) point view. It computes the attach
    /// point on the ring and the offset directions, and it configures the shared label shape as a
    /// side effect.
    /// </summary>
    public class _BelrovanCartesianDonutPointViewAttachmentAgent<TPointView> : _PointAttachmentAgent where TPointView:class,IBarRadialCartesianPointView
    {
        /// <summary>
        /// The three fields are set once in the constructor and never replaced.
        /// </summary>
        readonly IPointView _pointView;
        readonly IGCESDataLabelOption _option;
        readonly IRotatableLabelShapePrototype _shape;

        protected IPointView _view()
        {
            return _pointView;
        }
        /// <summary>
        /// The queried object is ignored; the agent applies only while the stored view is a radial
        /// bar point view.
        /// </summary>
        public override bool _filter(IQueryInterface obj)
        {
            return _view() is IBarRadialCartesianPointView;
        }

        /// <summary>
        /// Uses the placements and angle type from the label option, and returns null when the view
        /// is not radial.
        /// </summary>
        public override _PointAttachInfo pointAttachmentInfo(IQueryInterface obj)
        {
            if (_pointView is IBarRadialCartesianPointView pointView)
            {
                return _calcAttachPoint(pointView, _option.xPlacement, _option.yPlacement, _option.angle);
            }
            return null;
        }

        public _BelrovanCartesianDonutPointViewAttachmentAgent(IPointView pointView, IGCESDataLabelOption option, IRotatableLabelShapePrototype shape)
        {
            _pointView = pointView;
            _option = option;
            _shape = shape;
        }

        /// <summary>
        /// Starts from the middle of the segment. For example, a start of 0, a sweep of π/2, an
        /// outer radius of 100 and an inner radius of 60 give an angle of π/4 and a radius of 80.
        /// Hidden views return null.
        /// </summary>
        _PointAttachInfo _calcAttachPoint(IBarRadialCartesianPointView pointView, DataLabelAxisPlacement xPlacement, DataLabelAxisPlacement yPlacement, DataLabelAngleType angleType)
        {
            double angle;
            double startAngle;
            double radius;
            bool hasValue;
            double xPosition;
            double yPosition;
            IPoint attachPt;
            IVector2d attachedXDir;
            IVector2d attachedYDir;
            _BELROVANPointAttachmenInfo attachmentInfo = null;

            if (!pointView._isVisible()) return null;

            startAngle = pointView._getStartAngle();
            angle = startAngle + pointView._getSweepAngle() / 2;
            radius = (pointView._getRadius()+pointView._getInnerRadius())/2;
            // The swap-axes flag decides which polar coordinate each placement moves. Unswapped, x
            // moves the radius and y moves the angle; swapped, the two are exchanged.
            hasValue = pointView._getSwapAxes();
            xPosition = _BelrovanLabelUtility.xAxisPositionValue(pointView, xPlacement);
            yPosition = _BelrovanLabelUtility.yAxisPositionValue(pointView, yPlacement);

            // A positive x position moves to the outer radius or the end angle, and a negative one
            // to the inner radius or the start angle. Zero keeps the middle.
            if (xPosition != 0)
            {
                if (xPosition > 0)
                {
                    if (hasValue)
                        angle = startAngle + pointView._getSweepAngle();
                    else
                        radius = pointView._getRadius();
                }
                else
                {
                    if (hasValue)
                        angle = startAngle;
                    else
                        radius = pointView._getInnerRadius();
                }
            }
            // The y placement always changes the coordinate that x left alone, so the two
            // placements combine rather than conflict.
            if (yPosition != 0)
            {
                if (yPosition > 0)
                {
                    if (hasValue)
                    {
                        radius = pointView._getRadius();
                    }
                    else
                    {
                        angle = startAngle + pointView._getSweepAngle();
                    }
                }
                else
                {
                    if (hasValue)
                    {
                        radius = pointView._getInnerRadius();
                    }
                    else
                    {
                        angle = startAngle;
                    }
                }
            }
            // A zero radius becomes 30. For example, an unswapped segment with inner radius 0 and
            // a negative x position would otherwise attach at radius 0.
            if (radius == 0) radius = 30;

            attachPt = pointView._getPointCoordOnDonutShape(angle, radius);
            // Starts with X as the radial unit vector at the angle and Y as its tangent at angle +
            // π/2. The two swap when the axes are swapped, and each flips when the utility reports
            // a negative far direction for its axis.
            attachedXDir = _Vector2dFactory._buildVector(Math.cos(angle), Math.sin(angle));
            attachedYDir = _Vector2dFactory._buildVector(Math.cos(angle + (Math.PI / 2)), Math.sin(angle + (Math.PI / 2)));
            if (hasValue)
            {
                IVector2d tmp = attachedXDir;
                attachedXDir = attachedYDir;
                attachedYDir = tmp;
            }
            if (_BelrovanLabelUtility.xAxisFarDirection(pointView) < 0)
            {
                attachedXDir = attachedXDir._reverse();
            }
            if (_BelrovanLabelUtility.yAxisFarDirection(pointView) < 0)
            {
                attachedYDir = attachedYDir._reverse();
            }

            // For a horizontal label, the offsets follow the screen axes, a horizontal junction
            // layouter is set on the shape, and the radial angle is kept for that layouter.
            if (angleType == DataLabelAngleType.Horizontal)
            {
                _shape._setJunctionLayouter(new _BELROVANRadialHorizontalLabelJunctionLayouter(_option, _shape));
                attachmentInfo = new _BELROVANPointAttachmenInfo(attachPt, _Vector2dFactory._buildHorizontalVector(), _Vector2dFactory._buildVerticalVector(), attachedXDir, attachedYDir);
                attachmentInfo.radialAngle = angle;
            }
            else
            {
                // For other angle types, the offsets run radially and along the tangent at angle −
                // π/2.
                IVector2d xOffDir = _Vector2dFactory._buildVector(Math.cos(angle), Math.sin(angle));
                IVector2d yOffDir = _Vector2dFactory._buildVector(Math.cos(angle - Math.PI / 2), Math.sin(angle - Math.PI / 2));

                double a = xOffDir._angle(_Vector2dFactory._buildHorizontalVector());
                double alpha = 0;
                // Alpha gets −π/2 when exactly one of "angle type is Parallel" and "axes swapped"
                // holds. It then gets π more when cos(a + alpha) is negative, so that cosine ends
                // non-negative; for example, −0.5 becomes 0.5.
                if (_BelrovanLabelUtility.xor(angleType == DataLabelAngleType.Parallel, hasValue))
                {
                    alpha += -Math.PI / 2;
                }
                if (Math.cos(a + alpha) < 0)
                {
                    alpha += Math.PI;
                }
                // Sets the rotation and junction layouter on the shared shape, so each call to
                // pointAttachmentInfo changes the shape's state.
                _shape._setAngle(alpha);

                _shape._setJunctionLayouter(new _BELROVANRadialLabelJunctionLayouter(_option, _shape));
                attachmentInfo = new _BELROVANPointAttachmenInfo(attachPt, xOffDir, yOffDir, attachedXDir, attachedYDir);
            }
            // Every result records the swap flag and the raw placement values alongside the
            // geometry.
            attachmentInfo.swapped = hasValue;
            attachmentInfo.xposition = xPosition;
            attachmentInfo.yposition = yPosition;
            return attachmentInfo;
        }
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Attaches a data label to a cartesian symbol point. It moves the point to an edge of the
    /// symbol rectangle, turns it about the rectangle centre by the point's angle around the plot
    /// centre, and configures the shared shape.
    /// </summary>
    public class _BelrovanCartesianSymbolPointAttachmentAgent<TPointView>: _PointAttachmentAgent where TPointView:class,ICartesianPointView
    {
        readonly TPointView _pointView;
        readonly IGCESDataLabelOption _option;
        readonly IRotatableLabelShapePrototype _shape;

        /// <summary>
        /// The point view, label option and shape are fixed for the agent's lifetime.
        /// </summary>
        public _BelrovanCartesianSymbolPointAttachmentAgent(TPointView pointView, IGCESDataLabelOption option, IRotatableLabelShapePrototype shape)
        {
            _pointView = pointView;
            _option = option;
            _shape = shape;
        }

        /// <summary>
        /// Reaches the plot view through the chain from series view to group view to plot view.
        /// </summary>
        protected ICartesianPlotView _getCartesianPlotView(TPointView pointView)
        {
            return pointView._getCartesianSeriesView()._getCartesianGroupView()._getCartesianPlotView();
        }

        /// <summary>
        /// The queried object is ignored; only the Standard and Orthogonal axis modes accept the
        /// agent.
        /// </summary>
        public override bool _filter(IQueryInterface obj)
        {
            switch (_pointView._getPlotDefinition()._plotConfigOption.axisMode) {
                case AxisMode.Standard:
                case AxisMode.Orthogonal:
                    return true;
                default: return false;
            } 
        }
        public override _PointAttachInfo pointAttachmentInfo(IQueryInterface obj)
        {
            return _calcAttachPoint(_pointView, _option.xPlacement, _option.yPlacement, _option.angle);
        }

        /// <summary>
        /// Measures the direction from the plot centre to the location against the horizontal. A
        /// location exactly at the centre has no direction, so the middle of the vertical axis's
        /// angular range (start + sweep / 2) is used instead.
        /// </summary>
        double _calcAngle(TPointView pointView, IPoint location)
        {
            double angle = 0;
            ICartesianPlotView plotView = _getCartesianPlotView(pointView);
            IPoint center = plotView._getCenter();

            if (location.equalsWith(center))
            {
                IRadialAxisView view = plotView._verticalAxisView() as IRadialAxisView;
                double angledeg = view._startAngle() + view._sweep / 2;
                angle = _Vector2dFactory._buildVector(Math.cos(angledeg), Math.sin(angledeg))._angle(_Vector2dFactory._buildHorizontalVector());
            }
            else
            {
                angle = _Vector2dFactory._buildVector(location.x - center.x, location.y - center.y)._angle(_Vector2dFactory._buildHorizontalVector());
            }
            return angle;
        }

        /// <summary>
        /// The attach point starts at the rectangle centre, and the angle is measured from the plot
        /// centre to that centre.
        /// </summary>
        _PointAttachInfo _calcAttachPoint(TPointView pointView, DataLabelAxisPlacement xPlacement, DataLabelAxisPlacement yPlacement, DataLabelAngleType angleType)
        {
            double degAngle;
            IRectangle rect;
            bool hasValue;
            double xPosition;
            double yPosition;
            IPoint attachPt;
            _BELROVANPointAttachmenInfo attachmentInfo = null;
            IVector2d attachedXDir;
            IVector2d attachedYDir;

            rect = _getRectangle(pointView);
            degAngle = _calcAngle(pointView, rect.center);
            hasValue = pointView._getSwapAxes();
            xPosition = _BelrovanLabelUtility.xAxisPositionValue(pointView, xPlacement);
            yPosition = _BelrovanLabelUtility.yAxisPositionValue(pointView, yPlacement);
            attachPt = rect.center;

            // Unswapped, the x placement picks the right or left edge and the y placement picks
            // the bottom or top. Swapped, x picks bottom or top and y picks right or left. A
            // position of zero leaves that coordinate at the centre.
            if (xPosition != 0)
            {
                if (xPosition > 0)
                {
                    if (hasValue)
                    {
                        attachPt.y = rect.bottom;
                    }
                    else
                    {
                        attachPt.x = rect.right;
                    }
                }
                else
                {
                    if (hasValue)
                    {
                        attachPt.y = rect.top;
                    }
                    else
                    {
                        attachPt.x = rect.left;
                    }
                }
            }
            if (yPosition != 0)
            {
                if (yPosition > 0)
                {
                    if (hasValue)
                    {
                        attachPt.x = rect.right;
                    }
                    else
                    {
                        attachPt.y = rect.bottom;
                    }
                }
                else
                {
                    if (hasValue)
                    {
                        attachPt.x = rect.left;
                    }
                    else
                    {
                        attachPt.y = rect.top;
                    }
                }
            }

            // Turns the edge point about the rectangle centre by the radial angle, so the chosen
            // edge follows the point's direction from the plot centre.
            Matrix trans = new Matrix(null);
            trans.translate(rect.center.x - rect.center.x, rect.center.y - rect.center.y);
            trans.rotate(degAngle, rect.center);
            attachPt = _MatrixUtility._transformPoint(trans, attachPt, null);

            // The directions are built, swapped and reversed by the same steps the donut agent
            // uses, with the symbol's angle in place of the segment angle.
            attachedXDir = _Vector2dFactory._buildVector(Math.cos(degAngle), Math.sin(degAngle));
            attachedYDir = _Vector2dFactory._buildVector(Math.cos(degAngle + (Math.PI / 2)), Math.sin(degAngle + (Math.PI / 2)));
            if (hasValue)
            {
                IVector2d tmp = attachedXDir;
                attachedXDir = attachedYDir;
                attachedYDir = tmp;
            }
            if (_BelrovanLabelUtility.xAxisFarDirection(pointView) < 0)
            {
                attachedXDir = attachedXDir._reverse();
            }
            if (_BelrovanLabelUtility.yAxisFarDirection(pointView) < 0)
            {
                attachedYDir = attachedYDir._reverse();
            }
            // For a horizontal label, the offsets follow the screen axes and the angle is kept.
            // Otherwise, alpha is found by the same xor and cosine rule as for donut segments, and
            // it is written into the shared shape.
            if (angleType == DataLabelAngleType.Horizontal)
            {
                _shape._setJunctionLayouter(new _BELROVANRadialHorizontalLabelJunctionLayouter(_option, _shape));
                attachmentInfo = new _BELROVANPointAttachmenInfo(attachPt, _Vector2dFactory._buildHorizontalVector(), _Vector2dFactory._buildVerticalVector(), attachedXDir, attachedYDir);
                attachmentInfo.radialAngle = degAngle;
            }
            else
            {
                IVector2d xOffDir = _Vector2dFactory._buildVector(Math.cos(degAngle), Math.sin(degAngle));
                IVector2d yOffDir = _Vector2dFactory._buildVector(Math.cos(degAngle - Math.PI / 2), Math.sin(degAngle - Math.PI / 2));

                double a = xOffDir._angle(_Vector2dFactory._buildHorizontalVector());
                double alpha = 0;
                if (_BelrovanLabelUtility.xor(angleType == DataLabelAngleType.Parallel, hasValue))
                {
                    alpha += -Math.PI / 2;
                }
                if (Math.cos(a + alpha) < 0)
                {
                    alpha += Math.PI;
                }
                _shape._setAngle(alpha);
                _shape._setJunctionLayouter(new _BELROVANRadialLabelJunctionLayouter(_option, _shape));
                attachmentInfo = new _BELROVANPointAttachmenInfo(attachPt, xOffDir, yOffDir, attachedXDir, attachedYDir);
            }
            // Stores the swap flag and raw placements on the result as well.
            attachmentInfo.swapped = hasValue;
            attachmentInfo.xposition = xPosition;
            attachmentInfo.yposition = yPosition;
            return attachmentInfo;
        }

    }
}
