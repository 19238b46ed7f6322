/*
 * Defines the data labels of a rankflow plot on top of the generic data label definition. It
 * supplies the clone maker for rankflow text options and creates the label container view only for
 * rankflow plot views. It also exposes the rankflow text option it was built with. Building the
 * container fills in a default overlap policy of hiding labels when none was chosen.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart
{
    internal class _RankflowLabelDefinition :
        _BaseDataLabelDefinition<IRankflowPlotDefinition, IRankflowPlotConfigTextOption>, IRankflowLabelDefinition
    {
        #region constructor

        public _RankflowLabelDefinition(
            IRankflowPlotDefinition plotDefinition,
            IRankflowPlotConfigTextOption option
        ) : base(plotDefinition, option)
        {
        }

        #endregion constructor


        #region IPlotChildDefinition

        protected override ICloneMaker<IRankflowPlotConfigTextOption> _createDataLabelOptionCloneMarker()
        {
            // Gives the base class a rankflow-specific clone maker, so copies of the option keep
            // the rankflow fields.
            return new _RankflowPlotConfigTextOptionCloneMarker();
        }

        public override IDataLabelContainerView _buildLabelContainerView(IPlotView plotView)
        {
            if (plotView is IRankflowPlotView)
            {
                IDataLabelOption dataLabelOption = this._getDataLabelOption();

                // default(OverlappingLabels) is the enum's zero value and is read here as "not
                // set"; any other explicit choice is left alone.
                if (dataLabelOption.overlappingLabels == default(OverlappingLabels))
                {
                    dataLabelOption.overlappingLabels = OverlappingLabels.Hide;
                }

                return new _RankflowLabelContainerView(plotView as IRankflowPlotView, this);
            }
            // Any plot view that is not a rankflow view gets no label container.
            return null;
        }
        #endregion IPlotChildDefinition
        #region public

        public IRankflowPlotConfigTextOption _getRankflowPlotConfigTextOption()
        {
            return this._option;
        }

        #endregion public
    }
}
