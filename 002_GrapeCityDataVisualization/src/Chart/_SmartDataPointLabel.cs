/*
 * Defines smart data labels for Cartesian plots and the container view that places them. The
 * definition builds a container only for Cartesian plots. The container creates one radial smart
 * label view for each filtered point view that has a data label and a usable position, and links
 * that label back to its point view. On a draw with labels enabled, the labels are laid out first.
 * _SmartLabelManager.arountCircle then arranges them around a circle whose radius is half the
 * plot's shorter side and whose center is the owner's center. Plots that are not bar plots get a
 * second layout and arrangement pass.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _SmartDataPointLabelDefinition : _BaseDataLabelDefinition<IPlotConfigTextOption>
    {
        public _SmartDataPointLabelDefinition(IPlotDefinition plotDefinition, IPlotConfigTextOption option) : base(plotDefinition, option)
        {
        }

        protected override ICloneMaker<IPlotConfigTextOption> _createDataLabelOptionCloneMarker()
        {
            return new _PlotConfigTextOptionCloneMarker();
        }

        public override IDataLabelContainerView _buildLabelContainerView(IPlotView plotView)
        {
            if (plotView is ICartesianPlotView)
            {
                // Any plot that is not Cartesian gets null, so no label container is built.
                return new _SmartDataPointLabelContainerView<ICartesianPlotView, IPlotConfigTextOption, _SmartDataPointLabelDefinition>(plotView as ICartesianPlotView, this);
            }
            return null;
        }
    }

    public class _SmartDataPointLabelContainerView<TOwnerView, TOption, TDefinition> : _BaseDataPointLabelContainerView<TOwnerView, TOption, TDefinition, IRadialSmartDataLabelView> where TOwnerView : class, ICartesianPlotView where TOption : class, IDataLabelOption where TDefinition : class, IDataLabelDefinition, IWithOption<TOption>
    {

        public _SmartDataPointLabelContainerView(TOwnerView owner, TDefinition definition) : base(owner, definition)
        {
        }

        protected override List<IRadialSmartDataLabelView> _createLabelViews()
        {
            var retVal = new List<IRadialSmartDataLabelView>();
            // Point views without a label are dropped, so the result can be shorter than the
            // filtered point list.
            foreach (var pointView in _owner._filterPointViews())
            {
                var labelView = this._createDataPointLabelView(pointView);
                if (labelView != null)
                {
                    retVal.push(labelView);
                    // Hands the same label instance to the point view, so the point and the
                    // container share it.
                    pointView._dataLabelView(labelView);
                }
            }
            return retVal;
        }

        protected override IRadialSmartDataLabelView _createDataPointLabelView(IPointView pointView)
        {
            var dataLabel = pointView._dataLabel();
            if (dataLabel == null)
            {
                return null;
            }
            var option = pointView._getTextOption() as IPlotConfigTextOption;
            // Bar radial branch: the label anchor sits at the middle of the slice. For example,
            // start angle 30 and sweep 60 give a = 30 + 60 / 2 = 60.
            if (pointView is IBarRadialCartesianPointView)
            {
                var radialPointView = pointView as IBarRadialCartesianPointView;
                IPoint p;
                double a, radius;
                var layoutView = radialPointView._getPlotView()._getLayoutView();
                var rect = layoutView._rectangle();
                a = radialPointView._getStartAngle() + radialPointView._getSweepAngle() / 2;
                radius = radialPointView._getRadius();
                // The label radius is half the shorter side of the layout rectangle plus the
                // option offset, with a NaN offset counted as 0. For example, a 400x300 rectangle
                // with offset 10 gives 150 + 10 = 160.
                var side = rect.width < rect.height ? rect.width / 2 : rect.height / 2;
                var offset = side + (!Functions.isNaN(option.offset) ? option.offset : 0);
                // Anchor point on the donut shape at the mid angle and at the point's own radius.
                p = radialPointView._getPointCoordOnDonutShape(a, radius);
                // Falls back to the series color when the point has no legend color.
                var legendColor = radialPointView._getLegendColor();
                if (legendColor == null)
                {
                    legendColor = radialPointView._getCartesianSeriesView()._getSeriesColor();
                }
                var plotView = radialPointView._getPlotView() as IBarCartesianPlotView;
                return new _RadialSmartDataLabelView(option, radialPointView, a, offset, p.x, p.y, dataLabel, plotView, legendColor);
            }
            // General Cartesian branch: the y scale value is used as an angle in cos/sin and the x
            // scale value as a distance from the group center.
            if (pointView is ICartesianPointView)
            {
                double sweepAngle, r;
                var cartesianPointView = pointView as ICartesianPointView;
                var cartesianGroupView = cartesianPointView._getCartesianSeriesView()._getCartesianGroupView();
                var xAxisView = cartesianGroupView._xAxisView();
                var yAxisView = cartesianGroupView._yAxisView();
                var xValue = cartesianGroupView._getXScaleValue(cartesianPointView);
                var yValue = cartesianGroupView._getYScaleValue(cartesianPointView);
                var xScaleValue = xAxisView._scaleModel._value(xValue);
                double? yScale;
                // Range points are anchored at the larger of their lower and upper y values; other
                // points use upperY.
                if (cartesianPointView._isRangePointView())
                {
                    yScale = yAxisView._scaleModel._value(Math.max(new double?[]
                    { yValue.lowerY, yValue.upperY }));
                }
                else
                {
                    yScale = yAxisView._scaleModel._value(yValue.upperY);
                }
                // A missing or NaN scale value yields no label for this point.
                if (xScaleValue == null || Functions.isNaN(xScaleValue) || yScale == null || Functions.isNaN(yScale))
                {
                    return null;
                }
                var offset = cartesianGroupView._getXOffset();
                // A null x offset becomes 0. With offset 0, cx and cy equal the group center, and
                // x2 = cx + cos(angle) * xScaleValue.
                var xOffset = offset == null ? 0 : cartesianGroupView._getXOffset();
                if (xOffset == null)
                {
                    xOffset = 0;
                }
                var cx = cartesianGroupView._cx() + (xOffset.Value * Math.cos(yScale.Value) * xScaleValue.Value);
                var cy = cartesianGroupView._cy() + (xOffset.Value * Math.sin(yScale.Value) * xScaleValue.Value);
                var x2 = (cx + Math.cos(yScale.Value) * xScaleValue.Value);
                var y2 = (cy + Math.sin(yScale.Value) * xScaleValue.Value);
                sweepAngle = yScale.Value;
                var rect = cartesianGroupView._getCartesianPlotView()._getLayoutView()._rectangle();
                var side = rect.width < rect.height ? rect.width / 2 : rect.height / 2;
                // Same label radius rule as the bar branch: half the shorter side of the layout
                // rectangle plus the offset, with NaN read as 0.
                r = side + (!Functions.isNaN(option.offset) ? option.offset : 0);
                var legendColor = pointView._getLegendColor();
                if (legendColor == null)
                {
                    legendColor = cartesianPointView._getCartesianSeriesView()._getSeriesColor();
                }
                return new _RadialSmartDataLabelView(option, pointView, sweepAngle, r, x2, y2, dataLabel, pointView._getPlotView(), legendColor);
            }
            return null;
        }

        protected override void _layoutContent(IRender render, IRenderContext context)
        {
            useData();
            // First pass: each label measures and places itself before the circle arrangement
            // adjusts the labels together.
            foreach (var labelView in _labelViews)
            {
                labelView._layoutLabel(render, context);
            }
            var owner = _owner;
            var rect = owner._rectangle();
            var side = rect.width < rect.height ? rect.width / 2 : rect.height / 2;
            _SmartLabelManager.arountCircle(_labelViews, side, owner._cx(), owner._cy());
            // Plots that are not bar plots repeat the per-label layout and then arrange again, so
            // the second arrangement starts from the positions the first one produced.
            if (!(owner is IBarCartesianPlotView))
            {
                foreach (var labelView in _labelViews)
                {
                    labelView._layoutLabel(render, context);
                }
                _SmartLabelManager.arountCircle(_labelViews, side, owner._cx(), owner._cy());
            }
        }

        protected override void _drawView(IRender render, IRenderContext context)
        {
            // Layout is redone on every draw that renders labels; when labels are off, nothing is
            // laid out or rendered.
            if (context._renderLabel)
            {
                this._layoutContent(render, context);
                foreach (var labelView in _labelViews)
                {
                    labelView._render(render, context);
                }
            }
        }

        public override IQueryInterface queryInterface(string name)
        {
            // Only the default view interface name is answered; every other name returns null
            // instead of going to the base lookup.
            if (name == _Constants._defaultViewInterfaceName)
            {
                return this;
            }
            return null;
        }
    }
}
