/*
 * Group view for text plots that creates a text series view for each series and attaches only a
 * horizontal axis. When attaching, it asks the owner's layout view for the coordinate system view
 * that matches this plot's coordinate system definition. Axes are attached only when that view is
 * a text-categories coordinate system. The first X-type axis option is required there and is bound
 * to this definition. The attached axis then receives the group's x dimension.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _TextCartesianGroupView<TOwnerView, TData> : _BaseCartesianGroupView<ICartesianPlotDefinition, TOwnerView, TData, ITextCartesianSeriesView>, ITextCartesianGroupView, ICartesianGroupView, IView
        where TOwnerView : class, ICartesianPlotView, IWithDefinition<ICartesianPlotDefinition>
        where TData : class, ICartesianGroupData
    {
        public _TextCartesianGroupView(TOwnerView ownerView, TData data) : base(ownerView, data)
        {
        }

        protected override ITextCartesianSeriesView _createCartesianSeriesView(ICartesianSeriesData data, int index)
        {
            return new _TextCartesianSeriesView<_TextCartesianGroupView<TOwnerView, TData>>(this, data);
        }

        public override void _attachCoordinateSystem(List<GrapeCity.DataVisualization.Options.IAxisOption> axisOptions)
        {
            // A null result means no coordinate system view matches, and the method then attaches
            // nothing.
            var coordinateSystemView = _owner._getLayoutView()._coordinateSystemView(_getDefinition().coordinateSystemDefinition);
            if (coordinateSystemView != null)
            {
                // Coordinate system views of any other kind are left alone and get no axis from
                // this group.
                if (coordinateSystemView is ITextCategoriesCoordinateSystemView ctCoordinateSystemView)
                {
                    var horizontalAxisView = axisOptions.Find(ao => ao.type == GrapeCity.DataVisualization.Options.AxisType.X);
                    // Throws InvalidDataAxisSeries when the options hold no X-type axis, because
                    // the text plot needs a horizontal axis.
                    if (horizontalAxisView == null)
                    {
                        throw new RuntimeError(ErrorCode.InvalidDataAxisSeries);
                    }
                    ___horizontalAxisView = ctCoordinateSystemView._attachAxisView(horizontalAxisView, _getDefinition());
                    // The dimension is applied only when attaching returned an axis view.
                    if (___horizontalAxisView != null)
                    {
                        ___horizontalAxisView._applyDimension(_data._x());
                    }
                }
            }
        }
    }
}
