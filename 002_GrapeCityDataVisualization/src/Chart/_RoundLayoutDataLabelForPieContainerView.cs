/*
 * Builds, lays out and draws the data labels of radial bar points. Label views are made only for
 * IBarRadialCartesianPointView points that carry a data label. Layout goes through a policy that
 * exists only when the owner plot is a bar cartesian plot. When labels are rendered, drawing
 * clears every pie label's overlap flag and marks overlaps only if hideOverlap is set. It then
 * passes the labels not flagged as overlapping to the plot's data label renderer.
 */
namespace GrapeCity.DataVisualization.Chart
{

using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;


public class _RoundLayoutDataLabelForPieContainerView : _BaseDataPointLabelContainerView<IPlotView, IGenericDataLabelDefinition<IRoundLayoutDataLabelForPieOption>, IDataLabelView>
{

    public _RoundLayoutDataLabelForPieContainerView(IPlotView plotView, IGenericDataLabelDefinition<IRoundLayoutDataLabelForPieOption> definition)
        : base(plotView, definition)
    {
    }

    protected override IDataLabelView _createDataPointLabelView(IPointView point)
    {
        var dataLabel = point._dataLabel();
        if (point is IBarRadialCartesianPointView)
        {
            if (dataLabel != null)
            {
                var barRadnalPointView = point as IBarRadialCartesianPointView;
                // The as cast yields null when the point's text option is not a pie label option.
                var option = barRadnalPointView._getTextOption() as IRoundLayoutDataLabelForPieOption;
                var textStyle = this._buildTextStyle(option);
                return new _RoundLayoutDataLabelForPieView(barRadnalPointView, dataLabel, option, textStyle);
            }
        }
        // Points of any other kind, or without a data label, get no label view.
        return null;
    }

    /// <summary>
    /// Returns null for any plot that is not a bar cartesian plot, in which case _layoutContent
    /// does no layout.
    /// </summary>
    private IPlotDataLabelViewListLayoutPolicy _getDataLabelViewListLayoutPolicy()
    {
        var plotView = this._owner;
        if (plotView is ICartesianPlotView)
        {
            if (plotView is IBarCartesianPlotView)
            {
                var barCartesianPlotView = plotView as IBarCartesianPlotView;
                var dataLabelOption = this._definition._getOption();
                return new _RoundLayoutDataLabelForPieViewLayout(barCartesianPlotView, dataLabelOption);
            }
        }
        return null;
    }

    protected override void _layoutContent(IRender render, IRenderContext context)
    {
        var layout = this._getDataLabelViewListLayoutPolicy();
        if (layout != null)
        {
            layout._layoutDataLabelViewList(render, this._labelViews, context);
        }
    }

    protected override void _drawView(IRender render, IRenderContext context)
    {
        // Nothing is drawn when the context says labels are not being rendered.
        if (context._renderLabel)
        {
            // Overlap flags are reset on every draw so that the result from an earlier draw does
            // not hide labels now.
            var pieLabelViews = new List<IRoundLayoutDataLabelForPieView>();
            foreach (var view in this._labelViews)
            {
                if (view is IRoundLayoutDataLabelForPieView)
                {
                    var pieDataLabelView = view as IRoundLayoutDataLabelForPieView;
                    pieDataLabelView._setOverlap(false);
                    pieLabelViews.push(pieDataLabelView);
                }
            }
            if (this._definition._getOption().hideOverlap)
            {
                this._judgeDataLabelViewOverlap(pieLabelViews);
            }

            var dataLabelsRender = this._owner._getDataLabelsRender();
            // A null overlap flag counts as not overlapping, so labels that are not pie label
            // views are also kept.
            var labelViews = this._labelViews.filter(a => a._getOverlap() == null || a._getOverlap() == false);
            this._getOverlapPolicy()._applyOverlap(this);

            dataLabelsRender._render(render, labelViews, context);
        }
    }

    /// <summary>
    /// Greedy pairwise check in list order, where the earlier label wins. Each label not yet hidden
    /// hides every later label whose rectangle intersects its own. Example: if A overlaps B and B
    /// overlaps C but A does not overlap C, B is hidden, and C stays because the hidden B is
    /// skipped as a comparer. The cost grows with the square of the label count.
    /// </summary>
    private void _judgeDataLabelViewOverlap(List<IRoundLayoutDataLabelForPieView> pieLabelViews)
    {
        for (var i = 0; i < pieLabelViews.Count; i++)
        {
            var now = pieLabelViews[i];
            if (now._getOverlap() == null || now._getOverlap() == false)
            {
                for (var j = i + 1; j < pieLabelViews.Count; j++)
                {
                    var contrast = pieLabelViews[j];
                    if (contrast._getOverlap() == null || contrast._getOverlap() == false)
                    {
                        if (now._getRectangle().intersectsWith(contrast._getRectangle()))
                        {
                            contrast._setOverlap(true);
                        }
                    }
                }
            }
        }
    }
}
}
