/*
 * Lays out and draws one axis of a radial parallel plot as a ray from a center point, at an angle
 * built from the plot's start angle and this axis's own degree. _initScale maps the scale onto 0
 * to _radius, so a scaled value is a distance along the ray, which _toLocation and the layout turn
 * into points. _layoutContent reuses the base label views and places each one beside its tick. It
 * also rebuilds the axis line and tick shapes, and _renderAxis then draws them. _initScale and
 * layout read the center, radius and degree, so these need values before either runs.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _RadialParallelAxisView : _ParallelAxisView, IRadialParallelAxisView
    {
        #region center

        private IPoint _centerPoint;
        public IPoint _center
        {
            get
            {
                return _centerPoint;
            }
            set
            {
                _centerPoint = value;
            }
        }

        #endregion

        #region radius

        private double _radiusValue;
        public double _radius
        {
            get
            {
                return _radiusValue;
            }
            set
            {
                _radiusValue = value;
            }
        }

        #endregion

        #region degree

        private double _degreeValue;
        public double _degree
        {
            get
            {
                return _degreeValue;
            }
            set
            {
                _degreeValue = value;
            }
        }

        #endregion

        #region line shape

        /// <summary>
        /// Set only when the axisLine option is on or unset; _renderAxis skips it while it is null.
        /// </summary>
        private ILineGraphicsShape _lineShape;

        #endregion

        #region tick line shapes

        /// <summary>
        /// Rebuilt on every layout, with one entry per major tick drawn across the axis.
        /// </summary>
        private List<ILineGraphicsShape> _ticLineShapes = new List<ILineGraphicsShape>();

        #endregion

        public _RadialParallelAxisView(IParallelPlotView plotView, IAxisOption option, IParallelCategoryValueModel categoryValue, IDimension dimension) : base(plotView, option, categoryValue, dimension)
        {
        }

        /// <summary>
        /// The scale gives the distance from the center, and the unit vector (cos, sin) of
        /// _axisDegree gives the direction. For example, at an axis degree of 90 the vector is (0,
        /// 1), so a value scaled to 40 lands at (center.x, center.y + 40). A null or NaN scaled
        /// value yields null.
        /// </summary>
        public override IPoint _toLocation(DataValueType value)
        {
            double degree;
            ISize axisDegreeSize;
            var axisValue = _scale().value((double)value);
            if (axisValue != null && !double.IsNaN(axisValue.Value))
            {
                degree = _axisDegree() * Math.PI / 180;

                axisDegreeSize = DrawingFactory.buildSize(Math.cos(degree), Math.sin(degree));

                return DrawingFactory.buildPoint(_center.x + (double)axisValue * axisDegreeSize.width, _center.y + (double)axisValue * axisDegreeSize.height);
            }
            else
            {
                return null;
            }
        }

        protected override void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            IAxisOption option;
            IAxisScale scale;
            double degree;
            ISize axisDegreeSize;
            double majorTickLength, majorTickOffsetX;
            IPoint labelLocation;
            IPoint labelCenter;
            double labelDegree;

            base._layoutContent(render, rectangle, context);

            _StyleUtility._applyStyle(render, _defaultMajorTickStyle());

            scale = _scale();

            option = _option();

            _OptionUtility._applyLineStyleFromStyleOption(render, option.majorTickStyle);

            degree = _axisDegree() * Math.PI / 180;

            axisDegreeSize = DrawingFactory.buildSize(Math.cos(degree), Math.sin(degree));

            var majorTickSize = _majorTickSize();
            // The vector (majorTickOffsetX, -majorTickLength), that is size·(sin, −cos), is
            // perpendicular to the axis direction (cos, sin) and is the span of one tick. At axis
            // degree 0 with size 6 it is (0, −6), a vertical tick across a horizontal axis.
            majorTickOffsetX = majorTickSize * axisDegreeSize.height;
            majorTickLength = majorTickSize * axisDegreeSize.width;

            render.beginTransform();

            foreach (var labelView in _axisLabelViews())
            {
                // The base layout builds these through the overridden _createAxisLabelView, so
                // each one is a radial label view.
                var radialLabelView = labelView as IRadialParallelAxisLabelView;

                var axisValue = scale.value(radialLabelView._tick());
                // A tick whose scaled value is null or NaN leaves its label without a location and
                // without layout.
                if (axisValue != null && !double.IsNaN(axisValue.Value))
                {
                    var labelSize = render.measureSingleLineString(radialLabelView._title());

                    // The result holds, in order, the label location, the label center and the
                    // label rotation in degrees.
                    var result = _calculateLabelPosition(option, axisDegreeSize, majorTickOffsetX, majorTickLength, (double)axisValue, labelSize);

                    labelLocation = result[0] as IPoint;
                    labelCenter = result[1] as IPoint;
                    labelDegree = (double)result[2];

                    radialLabelView._setLocation(labelLocation);

                    radialLabelView._setCenter(labelCenter);

                    radialLabelView._setDegree(labelDegree);

                    radialLabelView._layout(render, context);
                }
            }

            render.restoreTransform();

            //为yAxis area添加Line shape
            if (_Utility._toNonNullBoolean(_option().axisLine, true))
            {
                // The axis line runs from the center to the end of the ray at _radius; axisLine
                // counts as on when it is unset.
                _lineShape = new _LineGraphicsShape(_center.x, _center.y, _center.x + _radius * axisDegreeSize.width, _center.y + _radius * axisDegreeSize.height, _lineStyle());
            }

            //为每个tick添加line shape
            _ticLineShapes.setLength(0);

            // The tick list is emptied just above so repeated layouts don't stack old ticks. Every
            // tick with a valid scaled value adds one line shape.
            foreach (var tick in scale.ticks())
            {
                var axisValue = scale.value(tick);
                if (axisValue != null && !double.IsNaN(axisValue.Value))
                {
                    var result = _calculateTickPosition(option, axisDegreeSize, majorTickOffsetX, majorTickLength, (double)axisValue);
                    var start = result[0];
                    var end = result[1];
                    _ticLineShapes.push(new _LineGraphicsShape(start.x, start.y, end.x, end.y, _tickLineStyle()));
                }
            }
        }

        private IStyle _lineStyle()
        {
            // Layers the default line style first and then the axis lineStyle option over it.
            var style = _StyleUtility._buildStyle();

            _StyleUtility._applyStyle(style, _defaultLineStyle());

            _OptionUtility._applyLineStyleFromStyleOption(style, _option().lineStyle);

            return style;
        }

        private IStyle _tickLineStyle()
        {
            // Uses the same layering as _lineStyle, with the major tick defaults and the
            // majorTickStyle option.
            var style = _StyleUtility._buildStyle();

            _StyleUtility._applyStyle(style, _defaultMajorTickStyle());

            _OptionUtility._applyLineStyleFromStyleOption(style, _option().majorTickStyle);

            return style;
        }

        protected override IParallelAxisLabelView _createAxisLabelView(string title, double tick)
        {
            return new _RadialParallelAxisLabelView(this, title, tick);
        }

        /// <summary>
        /// Adds this axis's _degree to the plot start angle, subtracts 180 and wraps the result by
        /// 360. For example, a start angle of 90 and a degree of 30 give −60, whose remainder −60
        /// plus 360 is 300. A start angle of 200 and a degree of 250 give 270.
        /// </summary>
        protected double _axisDegree()
        {
            var degree = _plotView()._getPlotDefinition()._plotConfigOption.startAngle + this._degree - 180;
            if (degree < 0)
            {
                degree = degree % 360 + 360;
            }
            else
            {
                degree = degree % 360;
            }

            return degree;
        }

        public override void _initScale()
        {
            base._initScale();

            var scale = _scale();

            // The range runs from the center (0) out to the radius, so a scaled value is a
            // distance in the same units as _center.
            var domain = new List<double> { 0, _radius };

            scale._setRange(domain);
        }

        /// <summary>
        /// Draws the axis line, then the tick lines, then the labels, so the labels are painted
        /// last.
        /// </summary>
        protected override void _renderAxis(IRender render, IRenderContext context)
        {
            if (this._lineShape != null)
            {
                this._lineShape._draw(render);
            }

            foreach (var lineShape in this._ticLineShapes)
            {
                lineShape._draw(render);
            }

            foreach (var labelView in _axisLabelViews())
            {
                labelView._render(render, context);
            }
        }

        /// <summary>
        /// Returns the start and end points of one major tick at distance axisValue along the ray.
        /// Take the perpendicular vector p = (majorTickOffsetX, −majorTickLength). Cross spans head
        /// ± p/2, Outside runs from head + p to the head, Inside runs from the head to head − p,
        /// and any other mark gives a zero-length line at the head. An unset majorTicks counts as
        /// Outside.
        /// </summary>
        private List<IPoint> _calculateTickPosition(IAxisOption option, ISize axisDegreeSize, double majorTickOffsetX, double majorTickLength, double axisValue)
        {
            var tickHead = DrawingFactory.buildPoint(_center.x + axisValue * axisDegreeSize.width, _center.y + axisValue * axisDegreeSize.height);

            var majorTicks = option.majorTicks == null ? TickMark.Outside : option.majorTicks.Value;//主刻度

            if (majorTicks == TickMark.Cross)
            {
                return new List<IPoint>
                {
                    DrawingFactory.buildPoint(tickHead.x + majorTickOffsetX/2,tickHead.y- majorTickLength/2),
                    DrawingFactory.buildPoint(tickHead.x - majorTickOffsetX/2, tickHead.y+ majorTickLength/2)
                };
            }
            else if (majorTicks == TickMark.Outside)
            {
                return new List<IPoint>
                {
                    DrawingFactory.buildPoint(tickHead.x + majorTickOffsetX,tickHead.y- majorTickLength),
                    tickHead
                };
            }
            else if (majorTicks == TickMark.Inside)
            {
                return new List<IPoint>
                {
                    tickHead,
                    DrawingFactory.buildPoint(tickHead.x - majorTickOffsetX, tickHead.y + majorTickLength)
                };
            }
            else
            {
                return new List<IPoint>
                {
                    tickHead,
                    tickHead
                };
            }
        }

        private List<object> _calculateLabelPosition(IAxisOption option, ISize axisDegreeSize, double majorTickOffsetX, double majorTickLength, double axisValue, ISize labelSize)
        {
            double labelOffsetX, labelOffsetY;
            IPoint labelLocation;

            // Labels anchor at the tick's first point: the far end for Outside ticks, the head
            // itself for Inside ticks.
            var tickHead = _calculateTickPosition(option, axisDegreeSize, majorTickOffsetX, majorTickLength, axisValue)[0];

            // Only the first labelAngle entry counts, rounded; an empty or missing list means 0.
            var labelAngle = option.labelAngle != null && option.labelAngle.Count > 0 ? Math.round(option.labelAngle[0]) : 0;

            //lableAngle默认选项为0
            double axisDegree = _axisDegree();
            // With no label angle, the center moves off the anchor along the tick's perpendicular.
            // The shift is half the label height in the 0–90 and 180–270 quadrants and half the
            // width in the other two. The degree is cut back into its quadrant, so 200 becomes a
            // rotation of 20. The first point returned is the center moved left by half the width,
            // with y increased by half the height.
            if (labelAngle == 0)
            {
                if (axisDegree >= 270)
                {
                    axisDegree -= 270;
                    labelLocation = DrawingFactory.buildPoint(tickHead.x + (labelSize.width / 2) * axisDegreeSize.height, tickHead.y - (labelSize.width / 2) * axisDegreeSize.width);
                }
                else if (axisDegree >= 180)
                {
                    axisDegree -= 180;
                    labelLocation = DrawingFactory.buildPoint(tickHead.x + (labelSize.height / 2) * axisDegreeSize.height, tickHead.y - (labelSize.height / 2) * axisDegreeSize.width);
                }
                else if (axisDegree >= 90)
                {
                    axisDegree -= 90;
                    labelLocation = DrawingFactory.buildPoint(tickHead.x + (labelSize.width / 2) * axisDegreeSize.height, tickHead.y - (labelSize.width / 2) * axisDegreeSize.width);
                }
                else
                {
                    labelLocation = DrawingFactory.buildPoint(tickHead.x + (labelSize.height / 2) * axisDegreeSize.height, tickHead.y - (labelSize.height / 2) * axisDegreeSize.width);
                }

                return new List<object>
                {
                    DrawingFactory.buildPoint(labelLocation.x -labelSize.width/2,labelLocation.y+labelSize.height/2), 
                    labelLocation,
                    axisDegree
                };
            }
            else if (labelAngle > 0)
            {
                // A positive label angle adds to the axis degree. A negative one adds 180 plus the
                // angle, so −45 on an axis at 30 gives 165.
                axisDegree += labelAngle;
            }
            else
            {
                axisDegree = axisDegree + 180 + labelAngle;
            }

            // The center lies half the label height, scaled by the cosine of the label angle, from
            // the anchor in the direction axisDegree − 90°, which is (sin, −cos) of axisDegree.
            labelOffsetX = labelSize.height * Math.cos(labelAngle * Math.PI / 180) / 2 * Math.cos(axisDegree * Math.PI / 180 - Math.PI / 2);

            labelOffsetY = labelSize.height * Math.cos(labelAngle * Math.PI / 180) / 2 * Math.sin(axisDegree * Math.PI / 180 - Math.PI / 2);

            labelLocation = DrawingFactory.buildPoint(tickHead.x + labelOffsetX, tickHead.y + labelOffsetY);

            if (axisDegree < 0)
            {
                axisDegree = axisDegree % 360 + 360;
            }
            else
            {
                axisDegree = axisDegree % 360;
            }

            // In every branch below, the first point is the center with y increased by half the
            // label height.
            if (axisDegree > 270)
            {
                return new List<object>
                {
                    DrawingFactory.buildPoint(labelLocation.x,labelLocation.y+labelSize.height/2), 
                    labelLocation,
                    axisDegree
                };
            }

            // Degrees above 90 and up to 270 have 180 subtracted, so 165 becomes −15 and 200
            // becomes 20. Degrees above 270, or at most 90, are returned unchanged.
            if (axisDegree > 180)
            {
                return new List<object>
                {
                    DrawingFactory.buildPoint(labelLocation.x,labelLocation.y+labelSize.height/2), 
                    labelLocation,
                    axisDegree - 180
                };
            }
            if (axisDegree > 90)
            {
                return new List<object>
                {
                    DrawingFactory.buildPoint(labelLocation.x,labelLocation.y+labelSize.height/2), 
                    labelLocation,
                    axisDegree - 180
                };
            }

            return new List<object>
            {
                DrawingFactory.buildPoint(labelLocation.x,labelLocation.y+labelSize.height/2), 
                labelLocation,
                axisDegree
            };
        }
    }
}
