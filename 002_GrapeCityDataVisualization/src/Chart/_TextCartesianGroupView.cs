/*
 * Builds and wires the group-level view for text cartesian plots. Each series in the group gets a
 * text series view that is created with this group as its owner. _attachCoordinateSystem looks up
 * the coordinate system view through the owner's layout view, using the definition's
 * coordinateSystemDefinition. It acts only when that view is a text-categories coordinate system:
 * it then attaches the horizontal axis from the category axis option and feeds it the group's x
 * dimension. Any other coordinate system, or none, leaves the axis unattached.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _TextCartesianGroupView<TOwnerView, TData> :
        _BaseCartesianGroupView<ICartesianPlotDefinition, TOwnerView, TData, ITextCartesianSeriesView>,
        ITextCartesianGroupView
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
            var coordinateSystem = _owner._getLayoutView()._coordinateSystemView(this._getDefinition().coordinateSystemDefinition);
            if (coordinateSystem != null)
            {
                if (coordinateSystem is ITextCategoriesCoordinateSystemView)
                {
                    var textCategoriesCoordinateSystem = coordinateSystem as ITextCategoriesCoordinateSystemView;
                    // The first axis option whose type is Category is used. Without one, attaching
                    // fails with a RuntimeError instead of silently leaving the group without an x
                    // axis.
                    var axisOption = _Utility._find(axisOptions, (a) => a.type == global::GrapeCity.DataVisualization.Options.AxisType.Category);
                    if (axisOption == null)
                    {
                        throw new RuntimeError(ErrorCode.Cartesian_CategoryAxisOptionNotFound);
                    }
                    this.___horizontalAxisView = textCategoriesCoordinateSystem._attachAxisView(axisOption, this._getDefinition());
                    if (this.___horizontalAxisView != null)
                    {
                        // The axis receives the group's x dimension only if attaching returned a
                        // view.
                        this.___horizontalAxisView._applyDimension(this._data._x());
                    }
                }
            }
        }
    }
}
