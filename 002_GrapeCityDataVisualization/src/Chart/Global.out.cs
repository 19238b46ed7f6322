// Copies kept out of the build, moved unchanged from Global.cs: the built copies stand in other files.

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// 漏斗图的系列图形。
    /// </summary>
    /// <typeparam name="TDefinition">当前系列对应的绘图对象定义的类型。</typeparam>
    /// <typeparam name="TOwnerView">当前系列图形所属的分组图形的类型。</typeparam>
    public class _FunnelSeriesView<TDefinition, TOwnerView> : _BarCartesianSeriesView<TDefinition, TOwnerView>
        where TDefinition : class, ICartesianPlotDefinition
        where TOwnerView : class, ICartesianGroupView, IWithDefinition<TDefinition>
    {
        /// <summary>
        /// 初始化 <see cref="_FunnelSeriesView{TDefinition, TOwnerView}"/> 类的新实例。
        /// </summary>
        /// <param name="ownerView">当前系列图形所属的分组图形。</param>
        /// <param name="data">当前系列图形展示的数据。</param>
        public _FunnelSeriesView(TOwnerView ownerView, ICartesianSeriesData data)
            : base(ownerView, data)
        {
        }

        /// <summary>
        /// Picks the point view class for each data point. A funnel-specific view is used only when
        /// the axis mode is center and the computed funnel type matches one of the handled cases;
        /// any other case gets the base bar point view.
        /// </summary>
        protected override IBarCartesianPointView _createPointView(ICartesianPointData data)
        {
            // With any other axis mode, every funnel check is skipped and control goes straight to
            // the base call.
            if(_getAxisMode() == AxisMode.center)
            {
                // The funnel type is worked out from two inputs: the chart-wide dv config option
                // and this plot's own config option.
                var funnelType = _FunnelUtility._calculateFunnelType(_getDefinition()._getDvConfigOption(), _getDefinition()._plotConfigOption);
                // The variable-width view also needs _barBottom() and _barTop() to differ. When
                // they are equal, none of the later branches can match the same funnel type, so
                // the base view is returned.
                if (funnelType == GrapeCity.DataVisualization.Options.FunnelType.variableWidthAtCenter && _barBottom() != _barTop())
                {
                    // Each funnel view receives the value of _getPointViews().Count at the moment
                    // it is created as its last argument.
                    return new _FunnelPointView<TDefinition, _FunnelSeriesView<TDefinition, TOwnerView>, ICartesianPointData>(this, data, _getPointViews().Count);
                }
                else if (funnelType == GrapeCity.DataVisualization.Options.FunnelType.equalBar)
                {
                    return new _EqualBarFunnelCartesianPointView<TDefinition, _FunnelSeriesView<TDefinition, TOwnerView>, ICartesianPointData>(this, data, _getPointViews().Count);
                }
                else if (funnelType == GrapeCity.DataVisualization.Options.FunnelType.barFunnel)
                {
                    return new _BarFunnelPointView<TDefinition, _FunnelSeriesView<TDefinition, TOwnerView>, ICartesianPointData>(this, data, _getPointViews().Count);
                }
                else if (funnelType == GrapeCity.DataVisualization.Options.FunnelType.pyramidFunnel)
                {
                    return new _PyramidFunnelCartesianPointView<TDefinition, _FunnelSeriesView<TDefinition, TOwnerView>, ICartesianPointData>(this, data, _getPointViews().Count);
                }
            }
            // Reached for non-center axis modes, for unhandled funnel types, and for a
            // variable-width funnel whose bar top equals its bar bottom.
            return base._createPointView(data);
        }
    }
}
