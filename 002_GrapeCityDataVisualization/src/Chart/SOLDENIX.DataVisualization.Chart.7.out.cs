// Copies kept out of the build, moved unchanged from SOLDENIX.DataVisualization.Chart.7.cs: the built copies stand in other files.
using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Axis drawn as a ring around the radial chart centre. It builds one donut wedge per category
    /// tick and gathers the cartesian point views that sit on that tick.
    /// </summary>
    public class _VerticalCircleAxisView : _RadialAxisView
    {
        public _VerticalCircleAxisView(ICoordinateSystemView coordinateSystemView, IAxisDefinition definition) : base(coordinateSystemView, definition)
        {
        }

        /// <summary>
        /// Under a cartesian owner, the identity is a hash of "VerticalAxis" plus this axis's
        /// position among the owner's vertical axes, so vertical axes in one chart hash
        /// differently. Other owners fall back to the base identity.
        /// </summary>
        protected override string _createIdentityContent()
        {
            if (_owner is ICartesianCoordinateSystemView)
            {
                string index = Extensions.toString(ArrayExtension.indexOf<IAxisView>((_owner as ICartesianCoordinateSystemView)._getVerticalAxisViews(), this));
                return _Utility._hashCode("VerticalAxis" + index);
            }
            return base._createIdentityContent();
        }

        /// <summary>
        /// Returns the ring band occupied by the axis. The band width starts at ds.d(1) and becomes
        /// the larger of the annotation width and height when labels are shown. In any position
        /// other than Inner, the band grows outward from _radius; e.g. _radius 100 with 30x12
        /// annotations gives a ring from 100 to 130. In the Inner position it ends at _innerRadius
        /// * _radius and grows inward: _innerRadius 0.5 gives 50 down to 20, and an inner edge
        /// below ds.d(0) is raised to it.
        /// </summary>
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

        /// <summary>
        /// Divides _sweep by the scale's nice range to give each unit an equal wedge; e.g. a sweep
        /// of 360 over niceMin 0 and niceMax 12 gives 30 per category. If the range is not
        /// positive, the count of data ticks is used instead. With no data ticks the list comes
        /// back empty.
        /// </summary>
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
                // Ticks whose scale value is missing or NaN get no view.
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
                        // All plot views are walked for every tick, collecting the cartesian point
                        // views whose x scale value equals this tick exactly. Other point view
                        // kinds are never collected.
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
                // The tick is stored on the view so that _layoutCategoryValueView can recompute
                // its angle later.
                categoryValueView._setTick(tick);
                categoryValueViews.Add(categoryValueView);
            }
            return categoryValueViews;
        }

        /// <summary>
        /// Recomputes each wedge from the stored tick through _scaleModel. Here _sweep is spread
        /// evenly over the number of views, not over the scale range used at creation. Views whose
        /// tick maps to no value or to NaN keep their earlier shape.
        /// </summary>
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
}

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Title view that adds nothing to _LineAxisTitleView; the text-categories axis creates it as
    /// its title.
    /// </summary>
    public class _TextAxisTitleView : _LineAxisTitleView
    {
        public _TextAxisTitleView(ILineAxisView axisView) : base(axisView)
        {
        }
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Line axis for text-category coordinate systems. It shows no major tick marks, takes its
    /// title only from the axis option, and builds its unit label size from ds.d(0) in both
    /// dimensions.
    /// </summary>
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

        /// <summary>
        /// Grid lines are plain _LineGridLineView lines between the given start and end points.
        /// </summary>
        protected override IGridLineView _createGridLineView(double tick, bool isMajor, IPoint startPoint, IPoint endPoint)
        {
            return new _LineGridLineView(this, tick, isMajor, startPoint, endPoint);
        }
    }
}
