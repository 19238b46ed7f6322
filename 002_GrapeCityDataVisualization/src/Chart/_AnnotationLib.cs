/*
 * Static helpers that place chart annotations. They parse coordinate expressions, fill text
 * templates from a point's data, and work out the on-screen x and y direction vectors of a plot
 * group or a single point. They also turn a rectangle into named corners along those directions,
 * with edge midpoints as attachment points, and find the origin angle of radial layouts. The
 * direction helpers build on each other: the point-level builder reuses the group-level one, which
 * reads the axis reversal flags, and the rectangle helpers take the resulting vectors or corners.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Chart
{
    public class _AnnotationLib
    {
        /// <summary>
        /// Returns null when the default expression builder cannot turn the statement into a syntax
        /// tree; otherwise a value builder converts that tree.
        /// </summary>
        public static ICoordinateValue _parseCoordinateValue(string statement)
        {
            var syntaxExpression = _CoordinateValueExpressionBuilder._defaultBuilder._build(statement);
            if (syntaxExpression != null)
            {
                var builder = new _CoordinateValueBuilder(syntaxExpression);
                return builder._build();
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Only cartesian point views get template evaluation; any other view, or a null model,
        /// gets str back unchanged.
        /// </summary>
        public static string _parseTextBoundValues(IView model, string str)
        {
            string newStr = null;
            List<string> strLines = null;

            if (model != null)
            {
                if (model is IPointView)
                {
                    if (model is ICartesianPointView)
                    {
                        var cartPointView = (ICartesianPointView)model as ICartesianPointView;
                        var syntaxEngine = _TemplateSyntaxEngine._defaultSyntaxEngine();
                        var syntaxRoot = syntaxEngine.parse(str);
                        var aggregates = cartPointView._getCartesianSeriesView()._getCartesianGroupView()._getCartesianPlotView()._getCartesianPlotDefinition()._getGenericEncodingsDefinition()._textEncodingDefinitions;
                        var plugins = cartPointView._getPlotDefinition()._plotConfigOption.plugins;
                        var pluginCollection = cartPointView._getPlotDefinition()._pluginCollection;
                        var pointViewTokenProxy = new _PointViewTokenProxy(cartPointView,
                            aggregates,
                            cartPointView._getCartesianSeriesView()._getCartesianGroupView()._getCartesianPlotView()._stringFormatting(),
                            cartPointView);
                        var labelTextFormatProxy = new _PointViewTextFormatProxy(cartPointView._getPlotView()._getDataLabelOptionForPointView().format, cartPointView);
                        // The proxy agent exposes the point's field tokens, the plot's text
                        // encodings and string formatting, and the data label format, so
                        // placeholders in str resolve against this point.
                        newStr = syntaxEngine.evaluate(syntaxRoot, new _TemplateProxyAgent(pointViewTokenProxy, cartPointView, labelTextFormatProxy), plugins, pluginCollection);
                        strLines = cartPointView._toLines(newStr);
                        // When _toLines yields null, the method falls through and returns the
                        // original template, not the evaluated text.
                        if (strLines != null)
                        {
                            return ArrayExtension.join(strLines, "\n");
                        }
                    }
                }
            }

            return str;
        }

        /// <summary>
        /// The reversal flag comes from the x axis view's scale model; _yReversed does the same for
        /// the y axis.
        /// </summary>
        public static bool _xReversed(ICartesianGroupView groupView)
        {
            var cartCoordinateSystem = groupView._xAxisView()._scaleModel;
            return cartCoordinateSystem._getReversed();
        }

        public static bool _yReversed(ICartesianGroupView groupView)
        {
            var cartCoordinateSystem = groupView._yAxisView()._scaleModel;
            return cartCoordinateSystem._getReversed();
        }

        /// <summary>
        /// Starts from the screen horizontal and vertical vectors. In polygonal or radial mode,
        /// xDir points at the sweep angle (0 when omitted) and yDir 90 degrees further, so sweep 0
        /// gives xDir (1,0) and yDir roughly (0,1). Swapped axes exchange the two vectors, then
        /// each reversed axis flips its own vector.
        /// </summary>
        public static _XYDirection _getXYDirection(ICartesianGroupView groupView, double? sweep = null)
        {
            IVector2d yDir = null;
            IVector2d xDir = _Vector2dFactory._buildHorizontalVector();
            yDir = _Vector2dFactory._buildVerticalVector();
            var axisMode = groupView._getAxisMode();

            if (axisMode == AxisMode.Polygonal || axisMode == AxisMode.Radial)
            {
                if(!sweep.HasValue)
                {
                    sweep = 0;
                }
                xDir = _Vector2dFactory._buildVector(Math.cos(sweep), Math.sin(sweep));
                yDir = _Vector2dFactory._buildVector(Math.cos(sweep + Math.PI / 2), Math.sin(sweep + Math.PI / 2));
            }

            // The swap comes before the reversal checks, so the x axis flag acts on the vector
            // that ends up as xDir after swapping.
            if(groupView._getCartesianPlotView()._getSwapAxes())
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
        /// Gives a point its local frame, with yDir running along the value direction and xDir
        /// across it.
        /// </summary>
        public static _XYDirection _PointAutoDirectionBuilder(ICartesianPointView pointView)
        {
            IVector2d yDir = null, xDir = null;
            var axisMode = pointView._getCartesianSeriesView()._getCartesianGroupView()._getCartesianPlotView()._getAxisMode();
            // In polar modes only radial bar points get vectors; any other point returns a
            // direction whose xDir and yDir are both null.
            if (axisMode == AxisMode.Polygonal || axisMode == AxisMode.Radial)
            {
                if (pointView is IBarRadialCartesianPointView)
                {
                    IBarRadialCartesianPointView barPointView = pointView as IBarRadialCartesianPointView;
                    // The middle of the bar's arc: start 0 and sweep PI/2 give PI/4, so yDir
                    // points outward along PI/4 and xDir is perpendicular at 3PI/4.
                    var angleSweep = barPointView._getStartAngle() + barPointView._getSweepAngle() / 2;
                    yDir = _Vector2dFactory._buildVector(Math.cos(angleSweep), Math.sin(angleSweep));
                    xDir = _Vector2dFactory._buildVector(Math.cos(angleSweep + Math.PI / 2), Math.sin(angleSweep + Math.PI / 2));
                }
            } else
            {
                var _XYDirection = _getXYDirection(pointView._getCartesianSeriesView()._getCartesianGroupView());
                xDir = _XYDirection.xDir;
                yDir = _XYDirection.yDir;

                // Points that are not positive grow the other way, so their y direction is
                // flipped.
                if(!pointView._isPositive())
                {
                    yDir = yDir._reverse();
                }

                // When yDir._cross(xDir) is negative, xDir is flipped so that every point's frame
                // keeps the same handedness as the group frame.
                if(yDir._cross(xDir) < 0)
                {
                    xDir = xDir._reverse();
                }
            }

            return new _XYDirection(xDir, yDir);
        }

        /// <summary>
        /// Names the four corners relative to the given directions instead of the screen. For
        /// example, with rect (0,0)-(10,5), yDir (0,-1) and xDir (1,0), the corners on y=0 come
        /// first and (10,0) becomes rightTop. Returns null when coreRect is null.
        /// </summary>
        public static _RectangleAttachInfo _getRotateRectangleFromRectAndDir(IVector2d xDir, IVector2d yDir, IRectangle coreRect)
        {
            if (coreRect != null)
            {
                _RectangleAttachInfo pathPoints = new _RectangleAttachInfo();
                var positionVectorList = new List<IVector2d>
                {
                    _Vector2dFactory._buildVector(coreRect.left, coreRect.top),
                    _Vector2dFactory._buildVector(coreRect.right, coreRect.top),
                    _Vector2dFactory._buildVector(coreRect.left, coreRect.bottom),
                    _Vector2dFactory._buildVector(coreRect.right, coreRect.bottom)
                };

                // The comparator sorts corners in descending order of their projection onto yDir,
                // so the first two are the top pair and the last two the bottom pair.
                ArrayExtension.sort(positionVectorList, (IVector2d a, IVector2d b) =>
                {
                    return b._dot(yDir) - a._dot(yDir);
                });

                // Within each pair, the corner with the larger projection onto xDir is the right
                // one.
                if (positionVectorList[0]._dot(xDir) > positionVectorList[1]._dot(xDir))
                {
                    pathPoints.rightTop = DrawingFactory.buildPoint(positionVectorList[0]._x, positionVectorList[0]._y);
                    pathPoints.leftTop = DrawingFactory.buildPoint(positionVectorList[1]._x, positionVectorList[1]._y);
                }
                else
                {
                    pathPoints.rightTop = DrawingFactory.buildPoint(positionVectorList[1]._x, positionVectorList[1]._y);
                    pathPoints.leftTop = DrawingFactory.buildPoint(positionVectorList[0]._x, positionVectorList[0]._y);
                }

                if (positionVectorList[2]._dot(xDir) > positionVectorList[3]._dot(xDir))
                {
                    pathPoints.rightBottom = DrawingFactory.buildPoint(positionVectorList[2]._x, positionVectorList[2]._y);
                    pathPoints.leftBottom = DrawingFactory.buildPoint(positionVectorList[3]._x, positionVectorList[3]._y);
                }
                else
                {
                    pathPoints.rightBottom = DrawingFactory.buildPoint(positionVectorList[3]._x, positionVectorList[3]._y);
                    pathPoints.leftBottom = DrawingFactory.buildPoint(positionVectorList[2]._x, positionVectorList[2]._y);
                }

                return pathPoints;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the midpoints of the bottom, left, top and right edges, in that order.
        /// </summary>
        public static List<IPoint> getRectangleAttachmentPoints(_RotateRectangle rect)
        {
            return new List<IPoint> {
                DrawingFactory.buildPoint((rect.leftBottom.x + rect.rightBottom.x) / 2, (rect.leftBottom.y + rect.rightBottom.y) / 2),
                DrawingFactory.buildPoint((rect.leftBottom.x + rect.leftTop.x) / 2, (rect.leftBottom.y + rect.leftTop.y) / 2),
                DrawingFactory.buildPoint((rect.leftTop.x + rect.rightTop.x) / 2, (rect.leftTop.y + rect.rightTop.y) / 2),
                DrawingFactory.buildPoint((rect.rightTop.x + rect.rightBottom.x) / 2, (rect.rightTop.y + rect.rightBottom.y) / 2)
            };
        }

        /// <summary>
        /// Returns null outside polygonal and radial modes.
        /// </summary>
        public static double? getRadialOriginAngle(ICartesianGroupView groupView)
        {
            IRadialAxisView axisView;
            double? originAngle = null;
            var axisMode = groupView._getAxisMode();

            if (axisMode == AxisMode.Polygonal || axisMode == AxisMode.Radial)
            {
                axisView = groupView._horizontalAxisView() as IRadialAxisView;
                originAngle = axisView._getOriginAngle();
                // An origin angle set on the horizontal radial axis takes priority over one
                // derived from the data.
                if (originAngle.HasValue)
                {
                    return axisView._getOriginAngle();
                }

                var valueAxisView = groupView._verticalAxisView() as IRadialAxisView;
                // The axis whose origin option is read is the vertical axis when axes are swapped
                // and the horizontal axis otherwise.
                IAxisView subDateAxisView = groupView._getCartesianPlotView()._getSwapAxes() ? valueAxisView : axisView;
                double dataSubValue = 0;
                // Percentage and stacked groups ignore the origin option and keep 0, which the
                // value axis scale then maps to an angle.
                if (!groupView._isPercentage() && !groupView._isStack() && subDateAxisView._getDefinition()._option.origin.HasValue)
                {
                    dataSubValue = subDateAxisView._getDefinition()._option.origin.Value;
                }
                return valueAxisView._scaleModel._value(dataSubValue);
            }

            return null;
        }
    }
}
