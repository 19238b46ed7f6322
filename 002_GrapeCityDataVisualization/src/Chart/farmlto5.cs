/*
 * Builds point views for funnel series that are drawn through the bar series view. In Cartesian
 * axis mode, it reads the funnel type from the definition's config options and creates a funnel,
 * equal-bar, bar or pyramid point view. Each view receives the number of point views already
 * created. Every other case falls back to the base class's ordinary bar point view.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System;
    using GrapeCity.DataVisualization.Options;
    using GrapeCity.DataVisualization.TypeScript;
    public class _FunnelSeriesView<TDefinition, TOwnerView> : _BarCartesianSeriesView<TDefinition, TOwnerView> where TDefinition : class, ICartesianPlotDefinition where TOwnerView : class, ICartesianGroupView, IWithDefinition<TDefinition>
    {
        public _FunnelSeriesView(TOwnerView ownerView, ICartesianSeriesData data) : base(ownerView, data)
        {
        }

        protected override IBarCartesianPointView _createPointView(ICartesianPointData data)
        {
            if (this._getAxisMode() == AxisMode.Cartesian)
            {
                // The type is worked out from both the chart-wide config option and the plot's own
                // config option.
                FunnelType funnelType = _FunnelUtility._calculateFunnelType(this._getDefinition()._getDvConfigOption(), this._getDefinition()._plotConfigOption);
                if (funnelType == FunnelType.Default)
                {
                    // A default funnel view is created only when the bar's bottom and top differ;
                    // when they are equal, control drops through to the base bar view.
                    if (this._barBottom() != this._barTop())
                    {
                        return new _FunnelPointView<TDefinition, _FunnelSeriesView<TDefinition, TOwnerView>, ICartesianPointData>
                        (
                            this,
                            data,
                            this._getPointViews().Count
                        );
                    }
                }
                else if (funnelType == FunnelType.EqualBar)
                {
                    return new _EqualBarFunnelCartesianPointView<TDefinition, _FunnelSeriesView<TDefinition, TOwnerView>, ICartesianPointData>
                    (
                        this,
                        data,
                        this._getPointViews().Count
                    );
                }
                else if (funnelType == FunnelType.Bar)
                {
                    return new _BarFunnelPointView<TDefinition, _FunnelSeriesView<TDefinition, TOwnerView>, ICartesianPointData>
                    (
                        this,
                        data,
                        this._getPointViews().Count
                    );
                }
                else if (funnelType == FunnelType.Pyramid)
                {
                    return new _PyramidFunnelCartesianPointView<TDefinition, _FunnelSeriesView<TDefinition, TOwnerView>, ICartesianPointData>
                    (
                        this,
                        data,
                        this._getPointViews().Count
                    );
                }
            }
            // Also reached in non-Cartesian axis modes and for any funnel type not handled above.
            return base._createPointView(data);
        }

    }

}
