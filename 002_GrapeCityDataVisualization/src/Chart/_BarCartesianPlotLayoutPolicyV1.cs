/*
 * Marks each negative-valued point in every group and series of a cartesian plot as filtered, then
 * runs the base bar layout.
 */
namespace GrapeCity.DataVisualization.Chart
{
    internal class _BarCartesianPlotLayoutPolicyV1 : _BarCartesianPlotLayoutPolicy
    {
        #region 数值轴设置下标签或图表元素越界
        /// <inheritdoc/>
        public override void _layout(ICartesianPlotView view)
        {
            // Filtering comes first so the flags are already set when the base layout runs.
            this._filterView(view);
            base._layout(view);
        }

        private void _filterView(ICartesianPlotView view)
        {
            view._traverseCartesianGroupView<ITraverseContext>((cartesianGroupView, groupContext) =>
            {
                cartesianGroupView._traverseCartesianSeriesView<ITraverseContext>((cartesianSeriesView, seriesContext) =>
                {
                    _filterChartItemView(cartesianSeriesView);
                }, null);
            }, null);
        }

        private static void _filterChartItemView(ICartesianSeriesView cartesianSeriesView)
        {
            var cartesianPoints = cartesianSeriesView._getCartesianPointViews();

            foreach (var item in cartesianPoints)
            {
                double? value = item._value();
                // Null and zero values stay unfiltered, so -3 is filtered but 0 is not. Flags are
                // only set here, never cleared, so points filtered earlier stay filtered.
                if (value.HasValue && value.Value < 0)
                {
                    item._setFilter(true);
                }
            }
        }
        #endregion
    }
}
