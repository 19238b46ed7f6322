/*
 * Builds data labels for the points of a Cartesian plot view and places them around the plot's
 * center. Label creation walks the owner's filtered point views, turns each into a radial label
 * view, and links that label back to its point. Points with no label content, or with a null or
 * NaN scaled value, get no label. Each draw lays the labels out, lets
 * _SmartLabelManager.arountCircle reposition them around the owner's center, and then renders
 * them.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Chart
{
    public class _SmartDataPointLabelContainerView : _BaseDataPointLabelContainerView<ICartesianPlotView, IDataLabelDefinition, IRadialSmartDataLabelView>
    {
        public _SmartDataPointLabelContainerView(ICartesianPlotView ownerView, IDataLabelDefinition definition) :
            base(ownerView, definition)
        { }

        protected override List<IRadialSmartDataLabelView> _createLabelViews()
        {
            List<IRadialSmartDataLabelView> labelViews = new List<IRadialSmartDataLabelView>();

            foreach (var pointView in _owner._filterPointViews())
            {
                var labelView = _createDataPointLabelView(pointView);

                if (labelView != null)
                {
                    // A label is stored and attached to its point view only when creation returned
                    // one, so points without content keep no label view.
                    labelViews.push(labelView);

                    pointView._dataLabelView(labelView);
                }
            }

            return labelViews;
        }

        protected override IRadialSmartDataLabelView _createDataPointLabelView(IPointView pointView)
        {
            var content = pointView._dataLabel();

            if (content == null)
            {
                return null;
            }

            var option = pointView._getTextOption() as IPlotConfigTextOption;

            double radius, angle; IPoint centerPoint; IRectangle layoutBox; ICartesianGroupView plotView;
            IAxisView xAxisView, yAxisView; double? xValue; _YValueRange yRange; double? yValue;

            // For bar radial points the label angle is the middle of the segment: start 30 and
            // sweep 60 give 30 + 30 = 60. The anchor is the donut point at that angle and the
            // bar's radius.
            if (pointView is IBarRadialCartesianPointView)
            {
                var barRadialCartesianPointView = pointView as IBarRadialCartesianPointView;
                angle = barRadialCartesianPointView._getStartAngle() + barRadialCartesianPointView._getSweepAngle() / 2;
                radius = barRadialCartesianPointView._getRadius();
                centerPoint = barRadialCartesianPointView._getPointCoordOnDonutShape(angle, radius);
                layoutBox = barRadialCartesianPointView._getPlotView()._getLayoutView()._rectangle();

                // The offset is half the shorter side of the layout box, plus option.offset when
                // it is a number: a 400x300 box with offset 5 gives 150 + 5 = 155.
                var offset = (layoutBox.width < layoutBox.height ? layoutBox.width : layoutBox.height) / 2 + (Functions.isNaN(option.offset) ? 0 : option.offset);
                var legendColor = barRadialCartesianPointView._getLegendColor();
                // Falls back to the series color when the point has no legend color.
                if(legendColor == null)
                {
                    legendColor = barRadialCartesianPointView._getCartesianSeriesView()._getSeriesColor();
                }

                var plotDefinition = barRadialCartesianPointView._getPlotView() as IBarCartesianPlotView;
                return new _RadialSmartDataLabelView(option, barRadialCartesianPointView, angle, offset, centerPoint.x, centerPoint.y, content, plotDefinition, legendColor);
            }

            if (pointView is ICartesianPointView)
            {
                var cartesianPointView = pointView as ICartesianPointView;
                plotView = cartesianPointView._getCartesianSeriesView()._getCartesianGroupView();
                xAxisView = plotView._xAxisView();
                yAxisView = plotView._yAxisView();

                xValue = plotView._getXScaleValue(cartesianPointView);

                yRange = plotView._getYScaleValue(cartesianPointView);

                // yValue comes from the x axis scale applied to the x value, while the angle comes
                // from the y axis scale.
                yValue = xAxisView._scaleModel._value(xValue);

                double? angleValue;
                // Range points take the larger of their lower and upper values for the angle;
                // other points use the upper value.
                if (cartesianPointView._isRangePointView())
                {
                    angleValue = yAxisView._scaleModel._value(Math.max(yRange.lowerY, yRange.upperY));
                }
                else
                {
                    angleValue = yAxisView._scaleModel._value(yRange.upperY);
                }

                // A null or NaN result on either scale yields no label rather than a label at an
                // undefined position.
                if (yValue == null || Functions.isNaN(yValue) || angleValue == null || Functions.isNaN(angleValue))
                {
                    return null;
                }

                var xOffset = plotView._getXOffset();
                var xPointOffset = xOffset == null ? 0 : plotView._getXOffset();

                // A null x offset is treated as 0.
                if (xPointOffset == null)
                {
                    xPointOffset = 0;
                }

                // The label center moves out from the plot center along the angle by xPointOffset
                // times yValue. The anchor point then moves a further yValue along the same angle.
                var labelCenterX = plotView._cx() + xPointOffset.Value * Math.cos(angleValue) * yValue.Value;
                var labelCenterY = plotView._cy() + xPointOffset.Value * Math.sin(angleValue) * yValue.Value;
                angle = angleValue.Value;

                layoutBox = plotView._getCartesianPlotView()._getLayoutView()._rectangle();

                // Here the base offset is one twenty-fourth of the shorter side, plus
                // option.offset when it is a number: a 240x480 box gives 10.
                var offset = (layoutBox.width < layoutBox.height ? layoutBox.width : layoutBox.height) / 24 + (Functions.isNaN(option.offset) ? 0 : option.offset);

                var pointX = labelCenterX + Math.cos(angle) * yValue.Value;
                var pointY = labelCenterY + Math.sin(angle) * yValue.Value;


                var legendColor = pointView._getLegendColor();
                if (legendColor == null)
                {
                    legendColor = cartesianPointView._getCartesianSeriesView()._getSeriesColor();
                }

                return new _RadialSmartDataLabelView(option, pointView, angle, offset, pointX, pointY, content, pointView._getPlotView(), legendColor);
            }
            // Point views of neither kind get no label.
            return null;
        }

        protected override void _layoutContent(IRender render, IRenderContext context)
        {
            useData();
            var labelCount = this._labelViews.Count;
            // Each label is laid out first so that arountCircle works with its measured size. The
            // spacing is one twenty-fourth of the owner's shorter side.
            for (int i = 0; i < labelCount; i++)
            {
                var labelView = this._labelViews[i];
                labelView._layoutLabel(render, context);
            }
            var owner = this._owner;
            var rect = owner._rectangle();
            var offSet = rect.width < rect.height ? rect.width / 24 : rect.height / 24;
            _SmartLabelManager.arountCircle(this._labelViews, offSet, owner._cx(), owner._cy());

            // For bar plots, the per-label layout and the arountCircle pass run a second time over
            // the labels already moved.
            if (owner is IBarCartesianPlotView)
            {
                for (int i = 0; i < labelCount; i++)
                {
                    var labelView = this._labelViews[i];
                    labelView._layoutLabel(render, context);
                }
                _SmartLabelManager.arountCircle(this._labelViews, offSet, owner._cx(), owner._cy());
            }
        }

        protected override void _drawView(IRender render, IRenderContext context)
        {
            // Layout runs on every draw, just before rendering, so positions follow the owner's
            // current rectangle. Nothing is laid out or drawn when the context turns labels off.
            if (context._renderLabel)
            {
                this._layoutContent(render, context);

                var labelCount = this._labelViews.Count;

                for (int i = 0; i < labelCount; i++)
                {
                    var labelView = this._labelViews[i];
                    labelView._render(render, context);
                }
            }
        }

        public override IQueryInterface queryInterface(string name)
        {
            // This view answers only the clickable-label interface, with itself.
            if (name == "IDataLabelClickable")
            {
                return this;
            }

            return null;
        }
    }
}
