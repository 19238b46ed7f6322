/*
 * Plot view for Cartesian bar plots. It inherits the shared bar view behavior and fills in only
 * two factory hooks. One creates a bar group view for each Cartesian group of the data, and the
 * other supplies the default bar layout policy.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BarCartesianPlotView<TOwnerView>
        : _BaseBarCartesianPlotView<TOwnerView, ICartesianPlotDefinition, ICartesianPlotData, ICartesianGroupView>
        where TOwnerView : class, IPlotListLayoutView
    {
        #region constructor
        public _BarCartesianPlotView(TOwnerView ownerView, ICartesianPlotDefinition definition, ICartesianPlotData plotData)
            : base(ownerView, definition, plotData)
        {

        }
        #endregion


        #region interface
        protected override ICartesianGroupView _createCartesianGroupView(ICartesianGroupData data, int index)
        {
            // The index argument is ignored. Each group view is tied to this plot view and to its
            // own group data.
            return new _BarCartesianGroupView<ICartesianPlotDefinition, _BarCartesianPlotView<TOwnerView>, ICartesianGroupData>(this, data);
        }
        #endregion

        #region override
        protected override ICartesianPlotLayoutPolicy _createDefaultPlotLayoutPolicy()
        {
            return new _BarCartesianPlotLayoutPolicy();
        }
        #endregion
    }
}
