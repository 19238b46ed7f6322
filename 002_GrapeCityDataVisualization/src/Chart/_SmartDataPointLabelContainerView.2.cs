/*
 * Creates, lays out and draws data labels for points in a radial cartesian plot, arranging them
 * around the plot centre. _createLabelViews makes one label per filtered point that has a data
 * label model and links it back to its point. _createDataPointLabelView works out each label's
 * angle, anchor and offset, with separate paths for radial bar points and other cartesian points.
 * When labels are to be rendered, _drawView runs _layoutContent, which refreshes data, lays out
 * each label and hands them to _SmartLabelManager.arountCircle to spread them around the centre.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _SmartDataPointLabelContainerView<TOwnerView, TOption, TDefinition>
        : _BaseDataPointLabelContainerView<TOwnerView, TOption, TDefinition, IRadialSmartDataLabelView>
        where TOwnerView : class, ICartesianPlotView
        where TOption : class, GrapeCity.DataVisualization.Options.IDataLabelOption
        where TDefinition : class, IDataLabelDefinition, GrapeCity.DataVisualization.Options.IWithOption<TOption>
    {
        public _SmartDataPointLabelContainerView(TOwnerView owner, TDefinition definition) : base(owner, definition) { }

        protected override System.Collections.Generic.List<IRadialSmartDataLabelView> _createLabelViews()
        {
            System.Collections.Generic.List<IRadialSmartDataLabelView> labelViews = new System.Collections.Generic.List<IRadialSmartDataLabelView>();
            // Points whose label view comes back null are skipped; the rest are linked both ways,
            // the point receiving its label through _dataLabelView.
            var pointViews = this._owner._filterPointViews();
            foreach (var pointView in pointViews)
            {
                var labelView = (this._createDataPointLabelView(pointView));
                if (labelView != null)
                {
                    labelViews.push(labelView);
                    pointView._dataLabelView(labelView);
                }
            }
            return labelViews;
        }

        protected override IRadialSmartDataLabelView _createDataPointLabelView(IPointView pointView)
        {
            var dataLabelModel = pointView._dataLabel();
            if (dataLabelModel == null)
            {
                return null;
            }

            var option = pointView._getTextOption() as GrapeCity.DataVisualization.Options.IPlotConfigTextOption;
            // Radial bar points are tested before the general cartesian check below.
            if (pointView is IBarRadialCartesianPointView)
            {
                var radialCartesianPointView = pointView as IBarRadialCartesianPointView;
                var radius = radialCartesianPointView._getRadius();
                var rect = radialCartesianPointView._getPlotView()._getLayoutView()._rectangle();
                // big is half the shorter side of the plot rectangle; for a 400 by 300 rectangle
                // it is 150, so an option.offset of 10 gives an offset of 160, and a NaN offset
                // leaves it at 150.
                var big = (rect.width < rect.height) ? rect.width / 2 : rect.height / 2;
                // The label sits at the middle of the bar's sweep (start 30 and sweep 60 give
                // angle 60), anchored at the donut-shape point for that angle and the bar's
                // radius.
                var angle = (radialCartesianPointView._getStartAngle() + radialCartesianPointView._getSweepAngle() / 2);
                var pV = radialCartesianPointView._getPointCoordOnDonutShape(angle, radius);
                var offset = (!GrapeCity.DataVisualization.TypeScript.Functions.isNaN(option.offset))
                    ? (big + option.offset)
                    : (big + 0.0);
                //这里直接获得颜色
                var seriesColor = radialCartesianPointView._getLegendColor();
                // Falls back to the series colour when the point has no legend colour.
                if (seriesColor == null)
                {
                    seriesColor = radialCartesianPointView._getCartesianSeriesView()._getSeriesColor();
                }

                var bRedialPlotView = radialCartesianPointView._getPlotView() as IBarCartesianPlotView;

                return new _RadialSmartDataLabelView(option, radialCartesianPointView, angle, offset, pV.x, pV.y, dataLabelModel, bRedialPlotView, seriesColor);
            }
            else if (pointView is ICartesianPointView)
            {
                var cartesianPointView = pointView as ICartesianPointView;
                var groupView = cartesianPointView._getCartesianSeriesView()._getCartesianGroupView();
                var xAxisView = groupView._xAxisView();
                // On this path the y scale value acts as the angle and the x scale value as the
                // distance from the centre.
                var x = groupView._getXScaleValue(cartesianPointView);
                var yAxisView = groupView._yAxisView();
                var y = groupView._getYScaleValue(cartesianPointView);
                double? valueAngle;
                // For a range point, the larger of its lower and upper y values sets the angle.
                if (cartesianPointView._isRangePointView())
                {
                    valueAngle = yAxisView._scaleModel._value(GrapeCity.DataVisualization.TypeScript.Math.max(y.lowerY, y.upperY));
                }
                else
                {
                    valueAngle = yAxisView._scaleModel._value(y.upperY);
                }
                var valueVal = xAxisView._scaleModel._value(x);
                // A label is made only when both scaled values exist and are not NaN; otherwise
                // the method falls through to null.
                if (valueVal.HasValue && !GrapeCity.DataVisualization.TypeScript.Functions.isNaN(valueVal) &&
                    valueAngle.HasValue && !GrapeCity.DataVisualization.TypeScript.Functions.isNaN(valueAngle))
                {
                    //column偏移值。 
                    var columnOffset = (groupView._getXOffset() == null)
                        ? 0
                        : groupView._getXOffset();
                    // Ensures columnOffset has a value before .Value is read below.
                    if (!columnOffset.HasValue)
                    {
                        columnOffset = 0;
                    }
                    // The centre is shifted along the angle by columnOffset times the distance:
                    // with centre (100, 100), angle 0, distance 50 and columnOffset 0.2, cx is
                    // 110, and x1 below adds the distance again for 160.
                    var cx = groupView._cx() + columnOffset.Value * GrapeCity.DataVisualization.TypeScript.Math.cos(valueAngle) * valueVal.Value;
                    var cy = groupView._cy() + columnOffset.Value * GrapeCity.DataVisualization.TypeScript.Math.sin(valueAngle) * valueVal.Value;

                    var angle = (double)valueAngle;
                    var plotRect = groupView._getCartesianPlotView()._getLayoutView()._rectangle();
                    // Here big is a twenty-fourth of the shorter side, for example 10 for a 480 by
                    // 240 plot, and is added to option.offset as on the bar path.
                    var big = (plotRect.width < plotRect.height) ? plotRect.width / 24 : plotRect.height / 24;
                    var offset = (!GrapeCity.DataVisualization.TypeScript.Functions.isNaN(option.offset))
                        ? (big + option.offset)
                        : (big + 0.0);

                    var x1 = cx + GrapeCity.DataVisualization.TypeScript.Math.cos(angle) * valueVal.Value;
                    var y1 = cy + GrapeCity.DataVisualization.TypeScript.Math.sin(angle) * valueVal.Value;
                    //这里直接获得颜色
                    var seriesColor = pointView._getLegendColor();
                    if (seriesColor == null)
                    {
                        seriesColor = cartesianPointView._getCartesianSeriesView()._getSeriesColor();
                    }
                    return new _RadialSmartDataLabelView(option, pointView, angle, offset, x1, y1, dataLabelModel, pointView._getPlotView(), seriesColor);
                }
            }
            return null;
        }

        protected override void _layoutContent(IRender render, IRenderContext context)
        {
            // Data is refreshed before layout on every call, and _drawView calls this method on
            // each render that draws labels.
            this.useData();
            foreach (var labelView in this._labelViews)
            {
                labelView._layoutLabel(render, context);
            }
            var _owner = this._owner;
            var rect = _owner._rectangle();
            // The same twenty-fourth-of-the-shorter-side spacing, taken from the owner's
            // rectangle, is passed to arountCircle together with the owner's centre.
            var big = ((rect.width < rect.height) ? rect.width / 24 : rect.height / 24);
            GrapeCity.DataVisualization.Chart._SmartLabelManager.arountCircle(this._labelViews, big, _owner._cx(), _owner._cy());

            // For bar plot owners, the labels are laid out again after the first arrangement and
            // then arranged a second time.
            if (_owner is IBarCartesianPlotView)
            {
                foreach (var labelView in this._labelViews)
                {
                    labelView._layoutLabel(render, context);
                }
                GrapeCity.DataVisualization.Chart._SmartLabelManager.arountCircle(this._labelViews, big, _owner._cx(), _owner._cy());
            }
        }

        protected override void _drawView(IRender render, IRenderContext context)
        {
            // Nothing is laid out or drawn unless the context asks for labels.
            if (context._renderLabel)
            {
                this._layoutContent(render, context);
                foreach (var labelView in this._labelViews)
                {
                    labelView._render(render, context);
                }
            }
        }

        public override IQueryInterface queryInterface(string name)
        {
            // Only IDataLabelContainerView is answered, with this view itself; every other name
            // gives null without consulting the base class.
            if (name == "IDataLabelContainerView")
            {
                return this;
            }
            return null;
        }
    }
}
