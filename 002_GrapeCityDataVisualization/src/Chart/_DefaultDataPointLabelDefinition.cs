/*
 * Default data point label definition that uses a plot's text option directly as its data label
 * option. It clones that option with a _PlotConfigTextOptionCloneMarker and, for a plot view,
 * builds a _DefaultDataPointLabelContainerView bound to this definition.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _DefaultDataPointLabelDefinition<TOwnerDefinition>
        : _BaseDataLabelDefinition<TOwnerDefinition, IPlotConfigTextOption>, IDefaultDataPointLabelDefinition
        where TOwnerDefinition : class, IPlotDefinition
    {
        public _DefaultDataPointLabelDefinition(TOwnerDefinition plotDefinition, IPlotConfigTextOption option)
            :base(plotDefinition, option)
        {
        }

        protected override ICloneMaker<IPlotConfigTextOption> _createDataLabelOptionCloneMarker() {
            return new _PlotConfigTextOptionCloneMarker();
        }

        /// <summary>
        /// Returns the same stored option as _getDataLabelOption, typed as IPlotConfigTextOption.
        /// </summary>
        public IPlotConfigTextOption _getPlotConfigTextOption()
        {
            return this._option;
        }

        public override IDataLabelContainerView _buildLabelContainerView(IPlotView plotView)
        {
            return new _DefaultDataPointLabelContainerView(plotView, this);
        }
    }
}
