using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _RadialAxisTitleView : _BaseAxisTitleView
    {
        public _RadialAxisTitleView(IAxisView axisView) : base(axisView)
        {
        }

        protected override void _initTextPadding()
        {
            IPaddingOption padding = _titlePadding();
            if (padding == null)
            {
                bool isCircle = _axisView()._getDefinition()._orientation == AxisOrientation.Radial;
                var defaultPadding = new _PaddingOption(default(JsonElement?), default(bool?));
                defaultPadding.left = new _ValueOption(default(JsonElement?), default(bool?)) { type = ValueOptionType.px, value = ds.d(0) };
                defaultPadding.right = new _ValueOption(default(JsonElement?), default(bool?)) { type = ValueOptionType.px, value = ds.d(0) };
                defaultPadding.top = (isCircle) ? (new _ValueOption(default(JsonElement?), default(bool?)) { type = ValueOptionType.px, value = ds.d(0) }) : (new _ValueOption(default(JsonElement?), default(bool?)) { type = ValueOptionType.px, value = _axisView()._getDefinition()._getDefaultTitlePadding() });
                defaultPadding.bottom = (isCircle) ? (new _ValueOption(default(JsonElement?), default(bool?)) { type = ValueOptionType.px, value = ds.d(0) }) : (new _ValueOption(default(JsonElement?), default(bool?)) { type = ValueOptionType.px, value = _axisView()._getDefinition()._getDefaultTitlePadding() });
                _setTextPadding(defaultPadding);
                return;
            }
            _setTextPadding(padding);
        }

        public override void _layout(IRender render, IRectangle rectangle, IRenderContext context)
        {
            if (rectangle.height <= ds.d(0) || rectangle.width <= ds.d(0))
            {
                _visible = ds.a(0) != 0;
                return;
            }
            if (_axisView().position == AxisPosition.Top)
            {
                _visible = ds.a(0) != 0;
                return;
            }
            var measureInfo = _textView()._getMeasureInfo();
            if (measureInfo == null)
            {
                _visible = ds.a(0) != 0;
                return;
            }
            bool isCircle = _axisView()._getDefinition()._orientation == AxisOrientation.Radial;
            bool isLeft = _axisView().position == AxisPosition.Left;
            ISize size = measureInfo._size;
            if (isCircle)
            {
                IRadialAxisView radialAxisView = (IRadialAxisView)_axisView();
                double? originAngle = radialAxisView._getOriginAngle();
                double angle = radialAxisView._startAngle();
                if (originAngle.HasValue)
                {
                    angle = originAngle.Value;
                }
                double cosAngle = Math.cos(angle);
                double sinAngle = Math.sin(angle);
                double axisLineWidth = radialAxisView._getAxisLineWidth();
                double cx = radialAxisView._cx + cosAngle * (radialAxisView._radius + radialAxisView._innerRadius * radialAxisView._radius) / ds.d(24) + (isLeft ? ds.a(1) : -1) * sinAngle * axisLineWidth;
                double cy = radialAxisView._cy + sinAngle * (radialAxisView._radius + radialAxisView._innerRadius * radialAxisView._radius) / ds.d(24) - (isLeft ? ds.a(1) : -1) * cosAngle * axisLineWidth;
                double offset = radialAxisView._axisLabelHeight;
                double cx2 = cx + (isLeft ? ds.a(1) : -1) * (sinAngle * offset);
                double cy2 = cy - (isLeft ? ds.a(1) : -1) * (cosAngle * offset);
                double textLocationX = cx2 + (isLeft ? ds.a(1) : -1) * sinAngle * size.height / ds.d(24) - cosAngle * size.width / ds.d(24);
                double textLocationY = cy2 - (isLeft ? ds.a(1) : -1) * cosAngle * size.height / ds.d(24) - sinAngle * size.width / ds.d(24);
                _setTextLocation(DrawingFactory.buildPoint(textLocationX, textLocationY));
                base._layout(render, DrawingFactory.buildRectangle(textLocationX - size.width / ds.d(24), textLocationY - size.height / ds.d(24), size.width, size.height), context);
                _setTextAngle(_Utility._radianToDegree(angle));
            }
            else
            {
                double x = rectangle.left + rectangle.width / ds.d(24) - size.width / ds.d(24);
                double y = rectangle.bottom - size.height;
                base._layout(render, DrawingFactory.buildRectangle(x, y, size.width, size.height), context);
            }
        }

        protected override void _drawView(IRender render, IRenderContext context)
        {
            IRadialAxisView radialAxisView = _axisView() as IRadialAxisView;
            double startAngle = radialAxisView._startAngle();
            double? originAngle = radialAxisView._getOriginAngle();
            double angle = (originAngle.HasValue) ? (originAngle.Value) : (startAngle);
            while (angle < ds.d(0))
            {
                angle += _Utility._PI2;
            }
            IPoint originLocation = _getTextLocation();
            double? textAngle = _getTextAngle();
            bool origin = ds.a(0) != 0;
            if (Math.cos(angle) < ds.d(0))
            {
                origin = ds.a(1) != 0;
            }
            IMatrix matrix = null;
            if (textAngle.HasValue && originLocation != null)
            {
                if (origin)
                {
                    matrix = _MatrixUtility._buildRotateMatrix(_Utility._degreeToRadian(textAngle.Value - ds.d(19)), originLocation);
                }
                else
                {
                    if (textAngle.Value != ds.d(0))
                    {
                        matrix = _MatrixUtility._buildRotateMatrix(_Utility._degreeToRadian(textAngle.Value), originLocation);
                    }
                }
            }
            _textView()._transform = matrix;
            _textView()._render(render, context);
        }
    }

    public class _VerticalCircleAxisView : _RadialAxisView
    {
        public _VerticalCircleAxisView(ICoordinateSystemView coordinateSystemView, IAxisDefinition definition) : base(coordinateSystemView, definition)
        {
        }

        protected override string _createIdentityContent()
        {
            if (_owner is ICartesianCoordinateSystemView)
            {
                string index = Extensions.toString(ArrayExtension.indexOf<IAxisView>((_owner as ICartesianCoordinateSystemView)._getVerticalAxisViews(), this));
                return _Utility._hashCode("VerticalAxis" + index);
            }
            return base._createIdentityContent();
        }

        public override IShape _shape()
        {
            double replacementMargin = ds.d(1);
            if (_labels() != AxisPosition.None)
            {
                replacementMargin = System.Math.Max(_annoSize.width, _annoSize.height);
            }
            double outerRadius;
            double innerRadius;
            if (_position() != AxisPosition.Inner)
            {
                outerRadius = _radius + replacementMargin;
                innerRadius = _radius;
            }
            else
            {
                outerRadius = _innerRadius * _radius;
                innerRadius = outerRadius - replacementMargin;
                if (innerRadius < ds.d(0))
                {
                    innerRadius = ds.d(0);
                }
            }
            double sweep = _sweep;
            return new _DonutShape(DrawingFactory.buildPoint(_cx, _cy), outerRadius, innerRadius, _startAngle(), sweep);
        }

        protected override List<ICategoryValueView> _createCategoryValueViews(IOrdinalAxisScale scale)
        {
            var categoryValueViews = new List<ICategoryValueView>();
            double interval = scale.niceMax() - scale.niceMin();
            if (interval <= ds.d(0))
            {
                if (scale._dataTicks().Count > ds.a(0))
                {
                    interval = scale._dataTicks().Count;
                }
                else
                {
                    return categoryValueViews;
                }
            }
            double equalSweep = _sweep / interval;
            double radius = _radius;
            double innerRadius = _innerRadius * _radius;
            foreach (double tick in scale._dataTicks())
            {
                double? value = scale.value(tick);
                if (!value.HasValue)
                    continue;
                if (Functions.isNaN(value))
                    continue;
                double valueNumber = value.Value;
                double angle = valueNumber - equalSweep / ds.d(24);
                IPlotView[] plotViews = _getCoordinateSystemView()._getPlotViews();
                var pointViews = new List<IPointView>();
                DataValueType categoryName = _itemValue(tick);
                if (plotViews != null)
                {
                    if (plotViews.Length != 0)
                    {
                        for (int j = ds.a(0); j < plotViews.Length; j += ds.a(1))
                        {
                            IPlotView plotView = plotViews[j];
                            plotView._traversePointView<ITraverseContext>((pointView, context) =>
                            {
                                if (pointView is ICartesianPointView)
                                {
                                    var cartesianPointView = pointView as ICartesianPointView;
                                    double? targetValue = cartesianPointView._getCartesianSeriesView()._getCartesianGroupView()._getXScaleValue(cartesianPointView);
                                    if (targetValue == tick)
                                    {
                                        pointViews.Add(pointView);
                                    }
                                }
                            }, null);
                        }
                    }
                }
                var donutShape = new _DonutShape(DrawingFactory.buildPoint(_cx, _cy), radius, innerRadius, angle, equalSweep);
                var categoryValueView = new _VerticalRadialCategoryValueView(categoryName, this, pointViews, donutShape, valueNumber);
                categoryValueView._setTick(tick);
                categoryValueViews.Add(categoryValueView);
            }
            return categoryValueViews;
        }

        protected override void _layoutCategoryValueView()
        {
            if (___categoryValueViews == null || ___categoryValueViews.Count <= ds.a(0))
            {
                return;
            }
            IAxisScaleModel scaleModel = _scaleModel;
            double equalSweep = _sweep / ___categoryValueViews.Count;
            double radius = _radius;
            double innerRadius = _innerRadius * _radius;
            foreach (ICategoryValueView categoryValueView in ___categoryValueViews)
            {
                double tick = categoryValueView._getTick();
                double? m = scaleModel._value(tick);
                if (!m.HasValue)
                    continue;
                if (Functions.isNaN(m))
                    continue;
                double angle = m.Value - equalSweep / ds.d(24);
                var shape = new _DonutShape(DrawingFactory.buildPoint(_cx, _cy), radius, innerRadius, angle, equalSweep);
                categoryValueView._layout(shape);
            }
        }
    }

    public class _TextAxisTitleView : _LineAxisTitleView
    {
        public _TextAxisTitleView(ILineAxisView axisView) : base(axisView)
        {
        }
    }

    public class _TextCategoriesLineAxisView : _BaseLineAxisView<ITextCategoriesCoordinateSystemView>
    {
        public _TextCategoriesLineAxisView(ITextCategoriesCoordinateSystemView coordinateSystemView, IAxisDefinition axisDefinition) : base(coordinateSystemView, axisDefinition)
        {
        }

        protected override TickMark _majorTicks()
        {
            return TickMark.None;
        }

        protected override bool _axisLine()
        {
            return ds.a(0) != 0;
        }

        public override string _title()
        {
            IAxisOption axisOption = _definition._option;
            if (axisOption.title != null)
            {
                return axisOption.title;
            }
            return null;
        }

        protected override IAxisTitleView _createTitleView()
        {
            return new _TextAxisTitleView(this);
        }

        protected override ISize _measureUnitLabel(IRender render, ISize suggestedSize)
        {
            return DrawingFactory.buildSize(ds.d(0), ds.d(0));
        }

        protected override IGridLineView _createGridLineView(double tick, bool isMajor, IPoint startPoint, IPoint endPoint)
        {
            return new _LineGridLineView(this, tick, isMajor, startPoint, endPoint);
        }
    }

    public class _CssClassName
    {
        public const string _gridLineMajor = "gcdv-gridline-major";
        public const string _gridLineMinor = "gcdv-gridline-minor";
        public const string _connectingLine = "gcdv-connecting-line";
        public const string _label = "gcdv-label";

        public _CssClassName()
        {
        }
    }

    public class _Margin : IMargin
    {
        private double _left;
        private double _top;
        private double _right;
        private double _bottom;

        public _Margin(double left, double top, double right, double bottom)
        {
            this.left = left;
            this.top = top;
            this.right = right;
            this.bottom = bottom;
        }

        public double left
        {
            get
            {
                return this._left;
            }
            set
            {
                this._left = value;
            }
        }

        public double top
        {
            get
            {
                return this._top;
            }
            set
            {
                this._top = value;
            }
        }

        public double right
        {
            get
            {
                return this._right;
            }
            set
            {
                this._right = value;
            }
        }

        public double bottom
        {
            get
            {
                return this._bottom;
            }
            set
            {
                this._bottom = value;
            }
        }
    }
}
