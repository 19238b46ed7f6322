/*
 * Static helpers for chart annotations. They parse a coordinate statement into a coordinate value,
 * expand template text against a Cartesian point, and work out screen x/y direction vectors from
 * the axis mode, swapped axes and reversed scales. Those direction vectors feed
 * _getRotateRectangleFromRectAndDir, which names a rectangle's corners relative to the directions,
 * and getRectangleAttachmentPoints then takes the midpoints of the named edges.
 * getRadialOriginAngle supplies a start angle for polygonal or radial axes. No state is kept
 * between calls.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _AnnotationLib
    {
        /// <summary>
        /// Parsing runs in two stages: the default expression builder parses the statement, then a
        /// _CoordinateValueBuilder turns the expression into a value. If the builder returns no
        /// expression, the result is null and the second stage is skipped.
        /// </summary>
        public static ICoordinateValue _parseCoordinateValue(string statement)
        {
            ICoordinateValueExpression coordinateValueExpression = _CoordinateValueExpressionBuilder._defaultBuilder._build(statement);
            if (coordinateValueExpression == null)
            {
                return null;
            }
            _CoordinateValueBuilder coordinateValueBuilder = new _CoordinateValueBuilder(coordinateValueExpression);
            return coordinateValueBuilder._build();
        }

        /// <summary>
        /// Only an ICartesianPointView gets template evaluation. For a null model, or a view of any
        /// other kind, the input string comes back unchanged.
        /// </summary>
        public static string _parseTextBoundValues(IView model, string str)
        {
            string t = default(string);
            List<string> lines = default(List<string>);
            if (model != null)
            {
                if (model is IPointView)
                {
                    if (model is ICartesianPointView)
                    {
                        ICartesianPointView pointView = model as ICartesianPointView;
                        _TemplateSyntaxEngine syntaxEngine = _TemplateSyntaxEngine._defaultSyntaxEngine();
                        ITemplateSyntaxExpression tree = syntaxEngine.parse(str);
                        // Text encodings, string formatting, plugins and the data-label format all
                        // come from this point's plot hierarchy, so template tokens resolve
                        // against the point's own series, group and plot.
                        List<IAggregateContentEncodingDefinition> textEncodingDefinitions = pointView._getCartesianSeriesView()._getCartesianGroupView()._getCartesianPlotView()._getCartesianPlotDefinition()._getGenericEncodingsDefinition()._textEncodingDefinitions;
                        List<GrapeCity.DataVisualization.Options.IConfigPluginOption> plugins = pointView._getPlotDefinition()._plotConfigOption.plugins;
                        PluginCollection pluginCollection = pointView._getPlotDefinition()._pluginCollection;
                        _PointViewTokenProxy proxy = new _PointViewTokenProxy(pointView, textEncodingDefinitions, pointView._getCartesianSeriesView()._getCartesianGroupView()._getCartesianPlotView()._stringFormatting(), pointView);
                        _PointViewTextFormatProxy format = new _PointViewTextFormatProxy(pointView._getPlotView()._getDataLabelOptionForPointView().format, pointView);
                        t = syntaxEngine.evaluate(tree, new _TemplateProxyAgent(proxy, pointView, format), plugins, pluginCollection);
                        // The point view splits the evaluated text into lines, and the join below
                        // puts them back together with no separator, giving one string.
                        lines = pointView._toLines(t);
                    }
                }
                if (lines != null)
                {
                    return ArrayExtension.join(lines, "");
                }
            }
            return str;
        }

        public static bool _xReversed(ICartesianGroupView groupView)
        {
            return groupView._xAxisView()._scaleModel._getReversed();
        }

        public static bool _yReversed(ICartesianGroupView groupView)
        {
            return groupView._yAxisView()._scaleModel._getReversed();
        }

        /// <summary>
        /// The vectors start as screen horizontal and vertical. In polygonal or radial mode, x
        /// follows the sweep angle in radians (0 when null) and y is a quarter turn ahead, so a
        /// sweep of 0 gives x (1,0) and y (0,1). Swapping axes exchanges the vectors before the
        /// reversal checks run. A reversed x scale therefore flips whatever vector is in xDir after
        /// the swap.
        /// </summary>
        public static _XYDirection _getXYDirection(ICartesianGroupView groupView, double? sweep = null)
        {
            IVector2d xDir = _Vector2dFactory._buildHorizontalVector();
            IVector2d yDir = _Vector2dFactory._buildVerticalVector();
            AxisMode axisMode = groupView._getAxisMode();
            if (axisMode == AxisMode.Polygonal || axisMode == AxisMode.Radial)
            {
                if (sweep == null)
                {
                    sweep = 0;
                }
                xDir = _Vector2dFactory._buildVector(Math.cos((double)sweep), Math.sin((double)sweep));
                yDir = _Vector2dFactory._buildVector(Math.cos((double)sweep + Math.PI / 2), Math.sin((double)sweep + Math.PI / 2));
            }
            if (groupView._getCartesianPlotView()._getSwapAxes())
            {
                var temp = xDir;
                xDir = yDir;
                yDir = temp;
            }

            xDir = _xReversed(groupView) ? xDir._reverse() : xDir;
            yDir = _yReversed(groupView) ? yDir._reverse() : yDir;
            return new _XYDirection(xDir, yDir);
        }

        /// <summary>
        /// In polygonal or radial mode, only radial bar points get directions; every other point in
        /// those modes gets null vectors. y points outward along the middle of the bar's angular
        /// span, and x is a quarter turn ahead. For example, a start of 0 and a sweep of π/2 give
        /// an angle of π/4 and y ≈ (0.707, 0.707).
        /// </summary>
        public static _XYDirection _PointAutoDirectionBuilder(ICartesianPointView pointView)
        {
            IVector2d xDir = null;
            IVector2d yDir = null;
            AxisMode axisMode = pointView._getCartesianSeriesView()._getCartesianGroupView()._getCartesianPlotView()._getAxisMode();
            if (axisMode == AxisMode.Polygonal || axisMode == AxisMode.Radial)
            {
                if (pointView is IBarRadialCartesianPointView)
                {
                    IBarRadialCartesianPointView barRadialCartesianPointView = pointView as IBarRadialCartesianPointView;
                    double angle = barRadialCartesianPointView._getStartAngle() + barRadialCartesianPointView._getSweepAngle() / 2;
                    yDir = _Vector2dFactory._buildVector(Math.cos(angle), Math.sin(angle));
                    xDir = _Vector2dFactory._buildVector(Math.cos(angle + Math.PI / 2), Math.sin(angle + Math.PI / 2));
                }
            }
            else
            {
                var xyDir = _getXYDirection(pointView._getCartesianSeriesView()._getCartesianGroupView());
                xDir = xyDir.xDir;
                yDir = xyDir.yDir;
                // A point that is not positive flips y. If y cross x is then negative, x is
                // flipped, so the cross product is never negative after this step.
                if (!pointView._isPositive())
                {
                    yDir = yDir._reverse();
                }
                if (yDir._cross(xDir) < 0)
                {
                    xDir = xDir._reverse();
                }
            }
            return new _XYDirection(xDir, yDir);
        }

        /// <summary>
        /// Returns null for a null rectangle. The comparator orders the four corners by descending
        /// projection onto yDir, so the first two form the top pair and the last two the bottom
        /// pair. Within each pair, the corner with the larger xDir projection becomes right. For
        /// example, with xDir (1,0), yDir (0,1) and corners (0,5), (10,5), (0,0), (10,0), the top
        /// pair is the y=5 corners, and (10,5) is rightTop.
        /// </summary>
        public static _RectangleAttachInfo _getRotateRectangleFromRectAndDir(IVector2d xDir, IVector2d yDir, IRectangle coreRect)
        {
            List <IVector2d > list = default(List<IVector2d>);
            if (coreRect != null)
            {
                _RectangleAttachInfo rotateRectangle = new _RectangleAttachInfo();
                list = new List<IVector2d>
                {
                    _Vector2dFactory._buildVector(coreRect.left, coreRect.top),
                    _Vector2dFactory._buildVector(coreRect.right, coreRect.top),
                    _Vector2dFactory._buildVector(coreRect.left, coreRect.bottom),
                    _Vector2dFactory._buildVector(coreRect.right, coreRect.bottom),
                };
                ArrayExtension.sort(list, (a, b) => b._dot(yDir) - a._dot(yDir));
                rotateRectangle.rightTop = DrawingFactory.buildPoint(list[0]._x, list[0]._y);
                rotateRectangle.leftTop = DrawingFactory.buildPoint(list[1]._x, list[1]._y);
                // When the two top corners have equal x projections, list[1] is made rightTop. For
                // the bottom pair, equal projections make list[3] rightBottom.
                if (!(list[0]._dot(xDir) > list[1]._dot(xDir)))
                {
                    rotateRectangle.rightTop = DrawingFactory.buildPoint(list[1]._x, list[1]._y);
                    rotateRectangle.leftTop = DrawingFactory.buildPoint(list[0]._x, list[0]._y);
                }
                if (list[2]._dot(xDir) > list[3]._dot(xDir))
                {
                    rotateRectangle.rightBottom = DrawingFactory.buildPoint(list[2]._x, list[2]._y);
                    rotateRectangle.leftBottom = DrawingFactory.buildPoint(list[3]._x, list[3]._y);
                }
                else
                {
                    rotateRectangle.rightBottom = DrawingFactory.buildPoint(list[3]._x, list[3]._y);
                    rotateRectangle.leftBottom = DrawingFactory.buildPoint(list[2]._x, list[2]._y);
                }
                return rotateRectangle;
            }
            return null;
        }

        /// <summary>
        /// The list holds the midpoints of the bottom, left, top and right edges, in that order.
        /// Callers that index into the list depend on this order.
        /// </summary>
        public static List<IPoint> getRectangleAttachmentPoints(_RotateRectangle rect)
        {
            return new List<IPoint>
            {
                DrawingFactory.buildPoint((rect.leftBottom.x + rect.rightBottom.x) / 2, (rect.leftBottom.y + rect.rightBottom.y) / 2),
                DrawingFactory.buildPoint((rect.leftBottom.x + rect.leftTop.x) / 2, (rect.leftBottom.y + rect.leftTop.y) / 2),
                DrawingFactory.buildPoint((rect.leftTop.x + rect.rightTop.x) / 2, (rect.leftTop.y + rect.rightTop.y) / 2),
                DrawingFactory.buildPoint((rect.rightTop.x + rect.rightBottom.x) / 2, (rect.rightTop.y + rect.rightBottom.y) / 2),
            };
        }

        /// <summary>
        /// Returns null unless the axis mode is polygonal or radial. An explicit origin angle on
        /// the horizontal axis is returned as it is. Otherwise the origin value comes from the
        /// option of the vertical axis when axes are swapped, or of the horizontal axis when they
        /// are not. Stacked or percentage groups, or a missing option origin, use 0. The value is
        /// then mapped through the vertical axis scale.
        /// </summary>
        public static double? getRadialOriginAngle(ICartesianGroupView groupView)
        {
            AxisMode axisMode = groupView._getAxisMode();
            if (axisMode == AxisMode.Polygonal || axisMode == AxisMode.Radial)
            {
                IRadialAxisView horizontalAxisView = groupView._horizontalAxisView() as IRadialAxisView;
                double? originAngle = horizontalAxisView._getOriginAngle();
                if (originAngle != null)
                {
                    return horizontalAxisView._getOriginAngle();
                }
                IRadialAxisView verticalAxisView = groupView._verticalAxisView() as IRadialAxisView;
                IAxisView axisView = groupView._getCartesianPlotView()._getSwapAxes() ? verticalAxisView : horizontalAxisView;
                double origin = 0;
                if (!groupView._isPercentage() && !groupView._isStack() && axisView._getDefinition()._option.origin != null)
                {
                    origin = axisView._getDefinition()._option.origin.Value;
                }
                return verticalAxisView._scaleModel._value(origin);
            }

            return null;
        }
    }
}
