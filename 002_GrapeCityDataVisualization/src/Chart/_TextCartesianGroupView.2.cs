/*
 * Text plot group view that attaches its horizontal axis to a text-categories coordinate system
 * and creates one text series view per series data. _attachCoordinateSystem looks up the layout's
 * coordinate system for the owner plot's definition. Only a text-categories system leads it to
 * find the xCategory axis option, attach it, and apply the group's x dimension to the resulting
 * axis view. Any other system leaves the axis unattached.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _TextCartesianGroupView : _BaseCartesianGroupView<ICartesianPlotView, ITextCartesianSeriesView>, ITextCartesianGroupView
    {
        public _TextCartesianGroupView(ICartesianPlotView ownerView, ICartesianGroupData dataModel) : base(ownerView, dataModel)
        {
            
        }

        public override void _attachCoordinateSystem(List<IAxisOption> axisOptions)
        {
            var coordinateSystemView = _owner._getLayoutView()._coordinateSystemView(_owner._getDefinition().coordinateSystemDefinition);
            if (coordinateSystemView != null && coordinateSystemView is ITextCategoriesCoordinateSystemView)
            {
                ITextCategoriesCoordinateSystemView view = coordinateSystemView as ITextCategoriesCoordinateSystemView;

                // A missing xCategory option is an error here, raised before any axis view is
                // stored.
                var axisOption = _Utility._find(axisOptions, a => a.type == AxisType.xCategory);

                if (axisOption == null)
                {
                    throw new RuntimeError(ErrorCode.axisError);
                }
                ___horizontalAxisView = view._attachAxisView(axisOption, _getCartesianPlotView()._getDefinition());
                // The attach call may return null; the dimension is applied only to a real view.
                if (___horizontalAxisView != null)
                {
                    ___horizontalAxisView._applyDimension(_dataModel._x());
                }
            }
        }
        /// <summary>
        /// The index is unused; each series view gets this group as its owner.
        /// </summary>
        protected override ITextCartesianSeriesView _createCartesianSeriesView(ICartesianSeriesData data, int index)
        {
            return new _TextCartesianSeriesView(this, data);
        }
    }
}
