/*
 * Data-label definition for rankflow plots. It carries a rankflow text option and supplies the
 * cloner the base class uses for that option. For rankflow plot views it builds the generic
 * rankflow label container view, passing itself as the definition.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    internal partial class _RankflowLabelContainerView : _BaseDataLabelDefinition<IRankflowPlotConfigTextOption>
    {
        public _RankflowLabelContainerView(IRankflowPlotDefinition plotDefinition, IRankflowPlotConfigTextOption textOption)
            : base(plotDefinition, textOption)
        {
        }

        protected override ICloneMaker<IRankflowPlotConfigTextOption> _createDataLabelOptionCloneMarker()
        {
            return new _RankflowPlotConfigTextOptionCloneMarker();
        }

        public override IDataLabelContainerView _buildLabelContainerView(IPlotView plotView)
        {
            if (plotView is IRankflowPlotView)
            {
                // Auto overlapping is changed to Show on the option before the view is built, so
                // the built view sees Show rather than Auto; views that are not rankflow views get
                // null.
                var dataLabelOption1 = _getDataLabelOption();
                if (dataLabelOption1.overlappingLabels == OverlappingLabels.Auto)
                {
                    dataLabelOption1.overlappingLabels = OverlappingLabels.Show;
                }
                return new _RankflowLabelContainerView<IRankflowPlotView, IRankflowPlotConfigTextOption, _RankflowLabelContainerView>(plotView as IRankflowPlotView, this);
            }
            return null;
        }
    }
}
