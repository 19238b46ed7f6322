/*
 * Static helpers for chart annotations: they parse point-path and coordinate-value strings through
 * default expression builders, expand text templates against a Cartesian point view, and work out
 * direction vectors that orient annotations on a group or a point. _getXYDirection builds the x
 * and y vectors, and _PointAutoDirectionBuilder reuses it for non-radial points.
 * _getRotateRectangleFromRectAndDir uses such a vector pair to label the corners of a rectangle,
 * and getRectangleAttachmentPoints takes the edge midpoints of a rotated rectangle. Every method
 * is static, so no state is shared between calls.
 */
using dt = dq;
using System.Collections.Generic;
using GrapeCity.DataVisualization.String;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class AnnotationLib
    {
        /// <summary>
        /// Returns null when the statement does not parse; otherwise the parsed path is matched
        /// against all point views of the plot view.
        /// </summary>
        public static List<IPointView> _parsePointPath(IPlotView plotView, string statement)
        {
            var exp = _DataPointPointPathExpressionBuilder._defaultBuilder._build(statement);
            if (exp != null)
            {
                PointViewPointPathBuilder pathBuilder = new PointViewPointPathBuilder(exp);
                return pathBuilder._build(plotView._getPointViews());
            }

            return null;
        }

        /// <summary>
        /// Parses the statement into an expression, then builds the value from it; an unparseable
        /// statement yields null.
        /// </summary>
        public static ICoordinateValue _parseCoordinateValue(string statement)
        {
            ICoordinateValueExpression exp = _CoordinateValueExpressionBuilder._defaultBuilder._build(statement);
            if (exp != null)
            {
                _CoordinateValueBuilder builder = new _CoordinateValueBuilder(exp);
                return builder._build();
            }
            return null;
        }

        /// <summary>
        /// Only Cartesian point views get template evaluation; for a null model, a non-point view
        /// or any other kind of point view, the input string comes back unchanged.
        /// </summary>
        public static string _parseTextBoundValues(IView model, string str)
        {
            if (model != null)
            {
                if (model is IPointView)
                {
                    if (model is ICartesianPointView)
                    {
                        var pointView = model as ICartesianPointView;

                        //======支持 Template Function======
                        var parser = _TemplateSyntaxEngine._defaultSyntaxEngine();
                        var template = parser.parse(str);
                        // The plot's text encoding definitions and its string formatting go into
                        // the token proxy, which the template engine uses to resolve tokens for
                        // this point.
                        var objs = pointView._getCartesianSeriesView()._getCartesianGroupView()._getCartesianPlotView()._getCartesianPlotDefinition()._getGenericEncodingsDefinition()._textEncodingDefinitions;
                        var plugins = pointView._getPlotView()._getDefinition()._plotConfigOption.plugins;
                        var pluginCollection = pointView._getPlotView()._getDefinition()._pluginCollection;
                        var proxy = new _PointViewTokenProxy(pointView, objs, pointView._getCartesianSeriesView()._getCartesianGroupView()._getCartesianPlotView()._stringFormatting(), pointView);
                        var textFormatProxy = new _PointViewTextFormatProxy(pointView._getPlotView()._getDataLabelOptionForPointView().format, pointView);
                        // Evaluation combines the token proxy, a format proxy built from the
                        // data-label format, and the plugins from the plot configuration.
                        string text = parser.evaluate(template, new _TemplateProxyAgent(proxy, pointView, textFormatProxy), plugins, pluginCollection);
                        //======================= 结束 Template Function =======================

                        List<string> lines = pointView._toLines(text);
                        // When _toLines returns null, control falls through to the final return,
                        // so the original str is returned rather than the evaluated text.
                        if (lines != null)
                        {
                            return GrapeCity.DataVisualization.TypeScript.ArrayExtension.join(lines, dt.j("", 63133));
                        } 
                    }
                }
            }
            return str;
        }

        /// <summary>
        /// Reads the reversed flag from the x axis view's scale model; _getXYDirection uses it to
        /// flip xDir.
        /// </summary>
        public static bool _xReversed(ICartesianGroupView groupView)
        {
            return groupView._xAxisView()._scaleModel._getReversed();
        }

        /// <summary>
        /// Reads the reversed flag from the y axis view's scale model; _getXYDirection uses it to
        /// flip yDir.
        /// </summary>
        public static bool _yReversed(ICartesianGroupView groupView)
        {
            return groupView._yAxisView()._scaleModel._getReversed();
        }

        /// <summary>
        /// Defaults to a horizontal xDir and a vertical yDir. Only radial and polygonal axis modes
        /// use sweep, and a null sweep counts as 0. For example, sweep = π/2 gives xDir (cos π/2,
        /// sin π/2) = (0, 1) and yDir (cos π, sin π) = (-1, 0).
        /// </summary>
        public static _XYDirection _getXYDirection(ICartesianGroupView groupView, double? sweep = null)
        {
            IVector2d xDir = _Vector2dFactory._buildHorizontalVector();
            AxisMode axisMode = groupView._getCartesianPlotView()._getCartesianPlotDefinition()._getAxisMode();
            IVector2d yDir = _Vector2dFactory._buildVerticalVector();

            if (axisMode == AxisMode.Radial || axisMode == AxisMode.Polygonal)
            {
                if (sweep == null)
                {
                    sweep = 0;
                }

                xDir = _Vector2dFactory._buildVector(Math.cos(sweep), Math.sin(sweep));
                yDir = _Vector2dFactory._buildVector(Math.cos(sweep + Math.PI / 2), Math.sin(sweep + Math.PI / 2));
            }

            // Swapping happens before reversal, so the x and y reversed flags apply to the vectors
            // as they stand after the swap.
            if (groupView._getCartesianPlotView()._isSwapedAxes())
            {
                IVector2d temp = xDir;
                xDir = yDir;
                yDir = temp;
            }

            xDir = _xReversed(groupView) ? xDir._reverse() : xDir;
            yDir = _yReversed(groupView) ? yDir._reverse() : yDir;

            return new _XYDirection(xDir, yDir);
        }

        /// <summary>
        /// In radial or polygonal mode only bar radial point views get vectors; any other point
        /// view there gets both directions null. yDir points along the bar's middle angle and xDir
        /// is a quarter turn ahead of it. For example, start 0 and sweep π give a middle angle of
        /// π/2, so yDir is (0, 1) and xDir is (-1, 0).
        /// </summary>
        public static _XYDirection _PointAutoDirectionBuilder(ICartesianPointView pointView)
        {
            IVector2d xDir = null;
            IVector2d yDir = null;
            AxisMode axisMode = pointView._getCartesianSeriesView()._getCartesianGroupView()._getCartesianPlotView()._getCartesianPlotDefinition()._getAxisMode();
            if (axisMode == AxisMode.Radial || axisMode == AxisMode.Polygonal)
            {
                if (pointView is IBarRadialCartesianPointView)
                {
                    IBarRadialCartesianPointView barRadialCartesianPointView = pointView as IBarRadialCartesianPointView;
                    var sweep = barRadialCartesianPointView._getStartAngle() + barRadialCartesianPointView._getSweepAngle() / 2;
                    yDir = _Vector2dFactory._buildVector(Math.cos(sweep), Math.sin(sweep));

                    xDir = _Vector2dFactory._buildVector(Math.cos(sweep + Math.PI / 2), Math.sin(sweep + Math.PI / 2));
                }
            }
            else
            {
                _XYDirection _XYDirection = AnnotationLib._getXYDirection(pointView._getCartesianSeriesView()._getCartesianGroupView());
                xDir = _XYDirection.xDir;
                yDir = _XYDirection.yDir;
                // For points where _isPositive is false, yDir is flipped.
                if (!pointView._isPositive())
                {
                    yDir = yDir._reverse();
                }

                // Flipping xDir when the cross product of yDir with xDir is negative makes that
                // cross product non-negative after this step, whatever the swap, reversal and sign
                // steps did before.
                if (yDir._cross(xDir) < 0)
                {
                    xDir = xDir._reverse();
                }
            }

            return new _XYDirection(xDir, yDir);
        }

        /// <summary>
        /// Returns null for a null rectangle. The four corners are sorted by their projection onto
        /// yDir in descending order, so the first two form the top pair and the last two the bottom
        /// pair.
        /// </summary>
        public static _RectangleAttachInfo _getRotateRectangleFromRectAndDir(IVector2d xDir, IVector2d yDir, IRectangle coreRect)
        {
            if (coreRect != null)
            {
                _RectangleAttachInfo _RectangleAttachInfo = new _RectangleAttachInfo();
                List<IVector2d> lines = new List<IVector2d>()
                        {
                            _Vector2dFactory._buildVector(coreRect.left, coreRect.top),
                            _Vector2dFactory._buildVector(coreRect.right, coreRect.top),
                            _Vector2dFactory._buildVector(coreRect.left, coreRect.bottom),
                            _Vector2dFactory._buildVector(coreRect.right, coreRect.bottom)
                        };

                GrapeCity.DataVisualization.TypeScript.ArrayExtension.sort(lines, (first, second) => second._dot(yDir) - first._dot(yDir));

                // Within the top pair, the corner with the larger projection onto xDir becomes
                // rightTop and the other becomes leftTop.
                if (lines.get(0)._dot(xDir) > lines.get(1)._dot(xDir))
                {
                    _RectangleAttachInfo.rightTop = DrawingFactory.buildPoint(lines.get(0)._x, lines.get(0)._y);
                    _RectangleAttachInfo.leftTop = DrawingFactory.buildPoint(lines.get(1)._x, lines.get(1)._y);
                }
                else
                {
                    _RectangleAttachInfo.rightTop = DrawingFactory.buildPoint(lines.get(1)._x, lines.get(1)._y);
                    _RectangleAttachInfo.leftTop = DrawingFactory.buildPoint(lines.get(0)._x, lines.get(0)._y);
                }

                // The bottom pair follows the same rule: the larger projection onto xDir becomes
                // rightBottom.
                if (lines.get(2)._dot(xDir) > lines.get(3)._dot(xDir))
                {
                    _RectangleAttachInfo.rightBottom = DrawingFactory.buildPoint(lines.get(2)._x, lines.get(2)._y);
                    _RectangleAttachInfo.leftBottom = DrawingFactory.buildPoint(lines.get(3)._x, lines.get(3)._y);
                }
                else
                {
                    _RectangleAttachInfo.rightBottom = DrawingFactory.buildPoint(lines.get(3)._x, lines.get(3)._y);
                    _RectangleAttachInfo.leftBottom = DrawingFactory.buildPoint(lines.get(2)._x, lines.get(2)._y);

                }

                return _RectangleAttachInfo;
            }

            return null;
        }

        /// <summary>
        /// Returns the midpoints of the bottom, left, top and right edges, in that order.
        /// </summary>
        public static List<IPoint> getRectangleAttachmentPoints(_RotateRectangle rect)
        {
            return new List<IPoint>() {
                DrawingFactory.buildPoint((rect.leftBottom.x + rect.rightBottom.x) / 2, (rect.leftBottom.y + rect.rightBottom.y) / 2),
                DrawingFactory.buildPoint((rect.leftBottom.x + rect.leftTop.x) / 2, (rect.leftBottom.y + rect.leftTop.y) / 2),
                DrawingFactory.buildPoint((rect.leftTop.x + rect.rightTop.x) / 2, (rect.leftTop.y + rect.rightTop.y) / 2),
                DrawingFactory.buildPoint((rect.rightTop.x + rect.rightBottom.x) / 2, (rect.rightTop.y + rect.rightBottom.y) / 2)
            };
        }

        /// <summary>
        /// Returns null unless the axis mode is radial or polygonal. An origin angle set explicitly
        /// on the horizontal radial axis takes precedence.
        /// </summary>
        public static double? getRadialOriginAngle(ICartesianGroupView groupView)
        {
            AxisMode axisMode = groupView._getCartesianPlotView()._getCartesianPlotDefinition()._getAxisMode();
            if (axisMode == AxisMode.Radial || axisMode == AxisMode.Polygonal)
            {
                IRadialAxisView horizontalRadialAxisView = groupView._horizontalAxisView() as IRadialAxisView;
                if (horizontalRadialAxisView._getOriginAngle() != null)
                {
                    return horizontalRadialAxisView._getOriginAngle();
                }

                IRadialAxisView verticalRadialAxisView = groupView._verticalAxisView() as IRadialAxisView;
                IAxisView cAxisView = groupView._getCartesianPlotView()._isSwapedAxes() ? verticalRadialAxisView : horizontalRadialAxisView;

                // The axis option's origin is used only when the group is neither percentage nor
                // stacked and an origin is set; otherwise 0 is used. cAxisView is the vertical
                // axis when axes are swapped and the horizontal one otherwise.
                double axisOrigin = !groupView._isPercentage() && !groupView._isStack() && cAxisView._getDefinition()._option.origin != null ? (double)cAxisView._getDefinition()._option.origin : 0;

                // The chosen origin value is mapped to an angle through the vertical axis's scale
                // model.
                return verticalRadialAxisView._scaleModel._value(axisOrigin);
            }

            return null;
        }
    }
}
