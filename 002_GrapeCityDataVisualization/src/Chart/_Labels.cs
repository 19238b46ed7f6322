/*
 * Works out where a data label attaches to a chart point and which directions its axes run. One
 * agent class handles each point shape: donut and pie segments, rectangles on cartesian plots, and
 * sunburst segments. Each agent's _filter answers true or false from the plot's axis mode and the
 * point's swap-axes flag. Each pointAttachmentInfo asks the query object for "IAnnotationPosition"
 * and returns null when it is absent. It then returns a _PointAttachInfo holding the anchor point,
 * the label's x and y directions, and the group's automatic x and y directions. The builder at the
 * end picks agents by point-view type and wraps them in a proxy manager tied to the label option.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Chart.Bar;
using GrapeCity.DataVisualization.Chart.Cartesian;
using GrapeCity.DataVisualization.Chart.Polar;
using GrapeCity.DataVisualization.Chart.Radial;
using GrapeCity.DataVisualization.Chart.Sunburst;
using GrapeCity.DataVisualization.Chart.Symbol;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _DonutPointAttachmentAgent : _PointAttachmentAgent
    {
        readonly IBarRadialCartesianPointView _barPointView;

        protected IBarRadialCartesianPointView _pointView() => _barPointView;

        public override bool _filter(IQueryInterface obj)
        {
            // This relies on the plot view being an ICartesianPlotView, because the `as` cast is
            // dereferenced without a check. Polar mode gives false. Every other mode gives true
            // only when axes are not swapped, so with unswapped axes this filter and the pie
            // filter can both return true in the none mode.
            var axisMode = ((_pointView()._getPlotView() as ICartesianPlotView))._getAxisMode();
            switch (axisMode)
            {
                case AxisMode.cartesianWithPolar:
                    return false;
                case AxisMode.cartesianWithRadial:
                case AxisMode.none:
                default:
                    return _pointView()._getSwapAxes() == false;
            }
        }

        public override _PointAttachInfo pointAttachmentInfo(IQueryInterface obj)
        {
            // The interface is looked up by its string name. Any object without it yields null
            // instead of an attach info.
            if(_queryInterface(obj,"IAnnotationPosition") is IAnnotationPosition annotationPosition)
            {
                return _pointAttachmentInfoByPosition(_pointView(), annotationPosition.placement, annotationPosition.position);
            }
            return null;
        }

        public _DonutPointAttachmentAgent(IBarRadialCartesianPointView pointView)
        {
            _barPointView = pointView;
        }

        private _PointAttachInfo _pointAttachmentInfoByPosition(IBarRadialCartesianPointView view, Placement placement, AnnotationPosition annotationPosition)
        {
            if (annotationPosition == AnnotationPosition.center)
            {

                // The label sits at the segment's mid-angle. For example, start 0 and sweep π/2
                // give π/4.
                var angle = view._getStartAngle() + view._getSweepAngle() / 2;
                IVector2d xDir, yDir;
                // With a reversed radial vertical axis, xDir points radially outward and yDir is
                // the tangent turned back. Otherwise xDir points inward and yDir is the forward
                // tangent. At angle 0 the radial vector is (1,0) and the tangent is (cos π/2, sin
                // π/2) ≈ (0,1).
                if (view._getCartesianSeriesView()._getCartesianGroupView()._verticalAxisView() is IRadialAxisView axisView
                    && axisView._scaleModel._getReversed())
                {
                    xDir = _Vector2dFactory._buildVector(Math.cos(angle), Math.sin(angle));
                    yDir = _Vector2dFactory._buildVector(Math.cos(angle + Math.PI / 2), Math.sin(angle + Math.PI / 2))._reverse();
                }
                else
                {
                    xDir = _Vector2dFactory._buildVector(Math.cos(angle), Math.sin(angle))._reverse();
                    yDir = _Vector2dFactory._buildVector(Math.cos(angle + Math.PI / 2), Math.sin(angle + Math.PI / 2));
                }
                // This is the radius halfway through the ring. For example, inner 40 and outer 100
                // give 40 + 60/2 = 70.
                var r = view._getInnerRadius() + (view._getRadius() - view._getInnerRadius()) / 2;
                var pos = view._getPointCoordOnDonutShape(angle, r);
                // Passing the angle gives automatic directions that follow the segment, and these
                // fill the last two slots of the result.
                var xyDirection = _AnnotationLib._getXYDirection(view._getCartesianSeriesView()._getCartesianGroupView(), angle);
                return new _PointAttachInfo(pos, xDir, yDir, xyDirection.xDir, xyDirection.yDir);
            }
            else
            {
                return _validAttachment(view, placement);
            }
        }

        /// <summary>
        /// Auto, Right and External anchor the label on a straight edge of the segment, at the
        /// mid-ring radius. Every other placement anchors it on the inner or outer arc at the
        /// mid-angle.
        /// </summary>
        private _PointAttachInfo _validAttachment(IBarRadialCartesianPointView view, Placement placement)
        {
            IPoint pos;
            IVector2d xDir, yDir;
            double angle;
            if (placement == Placement.Auto || placement == Placement.Right || placement == Placement.External)
            {
                // External leaves rear false, Right sets it true, and Auto takes it from the sign
                // of the point's value.
                var rear = placement == Placement.Right;
                if (placement == Placement.Auto)
                {
                    rear = view._isPositive();
                }

                // This casts the vertical axis view to IRadialAxisView without a null check, so
                // that axis must be radial here. When the reversed flag differs from rear, the
                // anchor is the start edge; otherwise it is the end edge at start + sweep, with
                // the directions rotated a quarter turn.
                if ((view._getCartesianSeriesView()._getCartesianGroupView()._verticalAxisView() as IRadialAxisView)._scaleModel._getReversed() != rear)
                {
                    angle = view._getStartAngle();
                    xDir = _Vector2dFactory._buildVector(Math.cos(angle), Math.sin(angle));
                    yDir = _Vector2dFactory._buildVector(Math.cos(angle + Math.PI / 2), Math.sin(angle + Math.PI / 2))._reverse();
                }
                else
                {
                    angle = view._getStartAngle() + view._getSweepAngle();
                    xDir = _Vector2dFactory._buildVector(Math.cos(angle + Math.PI / 2), Math.sin(angle + Math.PI / 2))._reverse();
                    yDir = _Vector2dFactory._buildVector(Math.cos(angle), Math.sin(angle))._reverse();
                }
                // This is the same mid-ring radius as the centre case: (40 + 100) / 2 = 70.
                pos = view._getPointCoordOnDonutShape(angle, (view._getInnerRadius() + view._getRadius() )/ 2);
            }
            else
            {
                angle = view._getStartAngle() + view._getSweepAngle() / 2;
                double r;
                // Only Internal starts with inverse set to true.
                var inverse = placement == Placement.Internal;
                if (placement == Placement.Auto)
                {
                    inverse = view._getCartesianSeriesView()._getCartesianGroupView()._horizontalAxisView() is IRadialAxisView
                              && view._getCartesianSeriesView()._getCartesianGroupView()._verticalAxisView() is IRadialAxisView
                              && (view._getCartesianSeriesView()._getCartesianGroupView()._horizontalAxisView() as IRadialAxisView)._scaleModel._getReversed()
                              != (view._getCartesianSeriesView()._getCartesianGroupView()._verticalAxisView() as IRadialAxisView)._scaleModel._getReversed();
                }
                // When the vertical axis's reversed state equals inverse, the label goes to the
                // inner arc, facing inward. Otherwise it goes to the outer arc with the tangent as
                // x. For example, Top on an unreversed axis gives false == false, so the inner
                // radius is used.
                if (_Constants._axisReversed(view._getCartesianSeriesView()._getCartesianGroupView()._verticalAxisView()) == inverse)
                {
                    r = view._getInnerRadius();
                    xDir = _Vector2dFactory._buildVector(Math.cos(angle), Math.sin(angle))._reverse();
                    yDir = _Vector2dFactory._buildVector(Math.cos(angle + Math.PI / 2), Math.sin(angle + Math.PI / 2))._reverse();
                }
                else
                {
                    r = view._getRadius();
                    xDir = _Vector2dFactory._buildVector(Math.cos(angle + Math.PI / 2), Math.sin(angle + Math.PI / 2))._reverse();
                    yDir = _Vector2dFactory._buildVector(Math.cos(angle), Math.sin(angle))._reverse();
                }

                pos = view._getPointCoordOnDonutShape(angle, r);
            }
            // The automatic directions depend on the angle that was finally chosen, whether a
            // segment edge or the mid-angle.
            var info = _AnnotationLib._getXYDirection(view._getCartesianSeriesView()._getCartesianGroupView(), angle);
            return new _PointAttachInfo(pos, xDir, yDir, info.xDir, info.yDir);

        }
    }

    public class _PiePointAttachmentAgent : _PointAttachmentAgent
    {
        readonly IBarRadialCartesianPointView _barPointView;

        protected IBarRadialCartesianPointView _pointView() => _barPointView;

        public override bool _filter(IQueryInterface obj)
        {
            // In radial mode this agent answers true only with swapped axes. In the none mode and
            // in unlisted modes it answers true only without them, and in polar mode it always
            // answers false.
            var axisMode = ((_pointView()._getPlotView() as ICartesianPlotView))._getAxisMode();
            switch (axisMode)
            {
                case AxisMode.cartesianWithPolar:
                    return false;
                case AxisMode.cartesianWithRadial:
                    return _pointView()._getSwapAxes();
                case AxisMode.none:
                default:
                    return _pointView()._getSwapAxes() == false;
            }
        }

        public override _PointAttachInfo pointAttachmentInfo(IQueryInterface obj)
        {
            if (_queryInterface(obj, "IAnnotationPosition") is IAnnotationPosition annotationPosition)
            {
                return _pointAttachmentInfoByPosition(_pointView(), annotationPosition.position);
            }

            return null;
        }

        public _PiePointAttachmentAgent(IBarRadialCartesianPointView pointView)
        {
            _barPointView = pointView;
        }

        private _PointAttachInfo _pointAttachmentInfoByPosition(IBarRadialCartesianPointView view, AnnotationPosition direction)
        {
            // For center, the radius is the mid-ring value. Inside uses the inner radius, and
            // every other position uses the outer radius.
            var angle = view._getStartAngle() + view._getSweepAngle() / 2;
            double r;
            if (direction == AnnotationPosition.center)
            {
                r = view._getInnerRadius() + (view._getRadius() - view._getInnerRadius()) / 2;
            }
            else if (direction == AnnotationPosition.inside)
            {
                r = view._getInnerRadius();
            }
            else
            {
                r = view._getRadius();
            }
            var pos = view._getPointCoordOnDonutShape(angle, r);
            var info = _AnnotationLib._getXYDirection(view._getCartesianSeriesView()._getCartesianGroupView(), angle);
            // A pie label takes the automatic directions for both its own axes and the auto slots,
            // so it does not rotate with a placement.
            return new _PointAttachInfo(pos, info.xDir, info.yDir, info.xDir, info.yDir);
        }
    }

    public class _RectangleCartesianViewPointAttachmentAgent<TPointView> : _PointAttachmentAgent where TPointView : class, ICartesianPointView
    {
        protected readonly TPointView _pointView;

        public _RectangleCartesianViewPointAttachmentAgent(TPointView pointView)
        {
            _pointView = pointView;
        }

        /// <summary>
        /// This agent accepts only the cartesianWithPolar mode and rejects all others.
        /// </summary>
        public override bool _filter(IQueryInterface obj)
        {
            var axisMode = _pointView._getAxisMode();
            switch (axisMode)
            {
                case AxisMode.cartesianWithPolar:
                    return true;
                case AxisMode.cartesianWithRadial:
                    return false;
                case AxisMode.none:
                default:
                    return false;
            }

        }

        public override _PointAttachInfo pointAttachmentInfo(IQueryInterface obj)
        {
            if (_queryInterface(obj, "IAnnotationPosition") is IAnnotationPosition annotationPosition)
            {
                return _pointAttachmentInfoByPosition(_pointView, annotationPosition.placement, annotationPosition.position);
            }
            return null;
        }


        private _PointAttachInfo _pointAttachmentInfoByPosition(TPointView view, Placement placement, AnnotationPosition position)
        {
            IVector2d xdir = null, ydir = null;

            var rect = _getRectangle(view);
            // A hidden point collapses to a zero-size rectangle at its centre. That makes all four
            // edge midpoints the same point, so any placement anchors at the centre.
            if (view._isVisible() == false)
            {
                rect = DrawingFactory.buildRectangle(rect.center.x, rect.center.y, 0, 0);
            }
            var _dir = _AnnotationLib._PointAutoDirectionBuilder(view);
            // The candidate anchors are the midpoints of the top, bottom, left and right edges, in
            // that order.
            List<IPoint> points = new List<IPoint>
            {
                DrawingFactory.buildPoint(rect.left + rect.width / 2, rect.top),
                DrawingFactory.buildPoint(rect.left + rect.width / 2, rect.bottom),
                DrawingFactory.buildPoint(rect.left, rect.top + rect.height / 2),
                DrawingFactory.buildPoint(rect.right, rect.top + rect.height / 2)
            };
            IPoint center = rect.center;
            _XYDirection autoDir = _AnnotationLib._getXYDirection(view._getCartesianSeriesView()._getCartesianGroupView());

            // The center position keeps the rectangle centre. Its directions come from the point's
            // own direction builder, and the group's automatic directions fill in any component
            // that is null.
            if (position == AnnotationPosition.center)
            {
                xdir = _dir.xDir ?? autoDir.xDir;
                ydir = _dir.yDir ?? autoDir.yDir;
            }
            else
            {
                // Each fixed placement sets ydir to point away from the rectangle on that side,
                // with xdir perpendicular to it. Placements not listed here leave both vectors
                // null.
                switch (placement)
                {
                    case Placement.Auto:
                        xdir = _dir.xDir ?? autoDir.xDir;
                        ydir = _dir.yDir ?? autoDir.yDir;
                        break;
                    case Placement.Top:
                        ydir = _Vector2dFactory._buildVerticalVector();
                        xdir = _Vector2dFactory._buildHorizontalVector();
                        break;
                    case Placement.Left:
                        ydir = _Vector2dFactory._buildVector(-1, 0);
                        xdir = _Vector2dFactory._buildVerticalVector();
                        break;
                    case Placement.Right:
                        ydir = _Vector2dFactory._buildHorizontalVector();
                        xdir = _Vector2dFactory._buildVector(0, 1);
                        break;
                    case Placement.Bottom:
                        ydir = _Vector2dFactory._buildVector(0, 1);
                        xdir = _Vector2dFactory._buildVector(-1, 0);
                        break;
                }

                // map here comes from the TypeScript helper namespace and splits the four
                // candidates into parallel x and y lists for the utility call.
                var xx = points.map(x => x.x);
                var yy = points.map(x => x.y);
                // The anchor moves from the centre to the edge midpoint that _farthestPoint picks
                // for ydir.
                var center1 = _Vector2dUtility._farthestPoint(xx, yy, ydir);
                center = DrawingFactory.buildPoint(center1._x, center1._y);
            }
            return new _PointAttachInfo(center, xdir, ydir, autoDir.xDir, autoDir.yDir);
        }
    }

    public class _SunburstPointAttachmentAgent : _PointAttachmentAgent
    {
        readonly ISunburstPointView _pointView;

        protected ISunburstPointView _view() => _pointView;

        public override _PointAttachInfo pointAttachmentInfo(IQueryInterface obj)
        {
            if (_queryInterface(obj, "IAnnotationPosition") is IAnnotationPosition annotationPosition)
            {
                return _getPointInfo(_view(), annotationPosition.position);
            }
            return null;
        }

        public _SunburstPointAttachmentAgent(ISunburstPointView pointView)
        {
            _pointView = pointView;
        }

        protected _PointAttachInfo _getPointInfo(ISunburstPointView view, AnnotationPosition position)
        {
            // Unlike the donut and pie agents, this one computes the position directly from the
            // centre point. For example, centre (200,200), angle 0 and r 70 give (270,200).
            var angle = view._getStartAngle() + view._getSweepAngle() / 2;
            double r;
            if (position == AnnotationPosition.center)
            {
                r = view._getInnerRadius() + (view._getRadius() - view._getInnerRadius()) / 2;
            }
            else if (position == AnnotationPosition.inside)
            {
                r = view._getInnerRadius();
            }
            else
            {
                r = view._getRadius();
            }

            var pos = DrawingFactory.buildPoint(
                view._getCenter().x + Math.cos(angle) * r,
                view._getCenter().y + Math.sin(angle) * r);
            var xDir = _Vector2dFactory._buildVector(Math.cos(angle), Math.sin(angle));
            var yDir = _Vector2dFactory._buildVector(Math.cos(angle + Math.PI / 2), Math.sin(angle + Math.PI / 2));

            // The tangent goes into the first direction slot and the radial vector into the
            // second, for both the label directions and the automatic directions.
            return new _PointAttachInfo(pos, yDir,xDir, yDir, xDir);
        }
    }

    public class _DeafultDataLabelFrameBuilder
    {
        /// <summary>
        /// Every call builds a new multi-functional frame builder for the given point and option.
        /// </summary>
        public static IDataLabelFrameBuilder _getBuilder(IPointView point, IMultiFunctionalDataLabelOption option)
        {
            return new _MultiFunctionalDataLabelFrameBuilder(point, option);
        }
    }

    public class _MultiFunctionalDataLabelAttachmentAgentBuilder
    {
        public static IAttachmentAgentManager _build(IPointView pointView, IMultiFunctionalDataLabelOption option)
        {
            _AttachmentAgentManager attachment = null;
            // The type checks run in this order, so a view that implements several of these
            // interfaces gets the agents of the first match. Symbol points get a radial symbol
            // agent and a rectangle agent.
            if (pointView is ISymbolCartesianPointView)
            {
                attachment = new _AttachmentAgentManager(new _AttachmentAgent[]
                {
                    new _CartesianRadialSymbolPointViewPointAttachmentAgent(pointView as ISymbolCartesianPointView),
                    new _RectangleCartesianViewPointAttachmentAgent<ISymbolCartesianPointView>(pointView as ISymbolCartesianPointView)
                });
            }
            else if (pointView is IBarRadialCartesianPointView)
            {
                // Bar points on a radial plot get both segment agents, and their filters split the
                // cases by axis mode and swap flag.
                attachment = new _AttachmentAgentManager(new _AttachmentAgent[]
                {
                    new _DonutPointAttachmentAgent(pointView as IBarRadialCartesianPointView),
                    new _PiePointAttachmentAgent(pointView as IBarRadialCartesianPointView),
                });
            }
            else if (pointView is IBarXyCartesianPointView)
            {
                // Bar points on an xy plot use the rectangle agent with the general cartesian
                // point-view type.
                attachment = new _AttachmentAgentManager(new _AttachmentAgent[]
                {
                    new _RectangleCartesianViewPointAttachmentAgent<ICartesianPointView>(pointView as ICartesianPointView)
                });
            }
            else if (pointView is ISunburstPointView)
            {
                attachment = new _AttachmentAgentManager(new _AttachmentAgent[]
                {
                    new _SunburstPointAttachmentAgent(pointView as ISunburstPointView)
                });
            }

            // Point views of any other type leave attachment null, so the method returns null and
            // builds no proxy.
            if (attachment != null)
            {
                // The manager is wrapped in a proxy that carries the label option alongside the
                // agents.
                return new _ProxyAttachmentAgentManager(attachment, new _DataLabelAttachmentAgentProxy(option));
            }

            return null;
        }
    }
}
