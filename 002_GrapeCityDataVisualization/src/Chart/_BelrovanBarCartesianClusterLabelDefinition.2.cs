/*
 * Data label definition for bar plots that builds a cluster label container only for stacked bar
 * cartesian views. Option cloning goes through _BELROVANDataLabelOptionCloneMarker, and the stored
 * option is exposed unchanged through _getBelrovanDataLabelOption.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BelrovanBarCartesianClusterLabelDefinition : _BaseDataLabelDefinition<IPlotDefinition, IGCESDataLabelOption>, IBelrovanDataLabelDefinition
	{
		public _BelrovanBarCartesianClusterLabelDefinition(IPlotDefinition plotDefinition, IGCESDataLabelOption option)
			: base(plotDefinition, option)
		{
		}

        /// <summary>
        /// Chooses the clone maker the base definition uses when it copies this definition's label
        /// option.
        /// </summary>
        protected override ICloneMaker<IGCESDataLabelOption> _createDataLabelOptionCloneMarker()
        {
            return new _BELROVANDataLabelOptionCloneMarker();
        }
        public IGCESDataLabelOption _getBelrovanDataLabelOption()
        {
            return this._option;
        }

        /// <summary>
        /// The nested single-case switch (0) blocks act as exits that break can leave. Views that
        /// are not cartesian, not bar views, or bar views that are not stacked all reach the final
        /// return of null.
        /// </summary>
        public override IDataLabelContainerView _buildLabelContainerView(IPlotView plotView)
		{
            if (plotView is ICartesianPlotView)
            {
                switch (0)
                {
                    case 0:
                        if (plotView is IBarCartesianPlotView)
                        {
                            switch (0)
                            {
                                case 0:
                                    var view = plotView as IBarCartesianPlotView;
                                    if (view._isStack() == false)
                                    {
                                        break;
                                    }
                                    return new _BelrovanBarCartesianClusterLabelContainerView(view, this);
                            }
                        }
                        break;
                }
            }
            return null;
		}
	}
}
