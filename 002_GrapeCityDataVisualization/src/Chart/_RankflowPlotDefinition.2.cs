/*
 * Defines a rankflow plot on top of the parallel plot base. The constructor reads the rankflow
 * settings from the plot config and turns a generic config into a rankflow config when its raw
 * option has a type member. It also rewraps each plain text option whose scope is a rankflow scope
 * as a rankflow text option. _createDataLabelDefinitions then adds at most one rankflow label
 * definition per such scope not already used by the base labels. Encodings come from the rankflow
 * builder, which drops shape and size. A plot view is made only for rankflow plots with parallel
 * data.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// 排名流图PlotDefinition
    /// </summary>
    public class _RankflowPlotDefinition<TOwner> : _BaseParallelPlotDefinition<TOwner>,
        IRankflowPlotDefinition where TOwner : ILayoutDefinition
    {
        /// <summary>
        /// Rankflow section of the plot config. It is null when the config could not be read as a
        /// rankflow config, and the plugin then rejects the plot.
        /// </summary>
        private readonly IRankflowOption m_rankflowOption;
        /// <summary>
        /// Scopes handled as rankflow text scopes. A null or category scope is changed to the
        /// common scope before lookup.
        /// </summary>
        private readonly List<string> m_commonPlotScopes;

        #region constructor

        public _RankflowPlotDefinition(
            TOwner layoutDefinition,
            IDataSchema schema,
            IPlotOption option,
            string coordianteSystemType,
            ILegendSymbolViewBuilder legendSymbolViewBuilder
        ) : base(layoutDefinition, schema, option, coordianteSystemType, legendSymbolViewBuilder, new _ParallelLegendAdopter())
        {
            // Relies on the base constructor having already set _plotConfigOption.
            var plotConfigOption = this._bcastPlotConfig(this._plotConfigOption);

            this.m_rankflowOption = plotConfigOption != null ? plotConfigOption.rankflow : null;
            this.m_commonPlotScopes = new List<string>()
            {
                _PredefinedScope._Common,
                _RankflowConstants._TitleTextScope,
                _RankflowConstants._FlowTitleTextScope,
                _RankflowConstants._FlowHeadRankTextScope,
                _RankflowConstants._FlowLeftRankTextScope,
                _RankflowConstants._FlowRightRankTextScope,
                _RankflowConstants._CategoryTitleTextScope,
            };

            var textOptions = this._plotConfigOption.text;
            // A null text list is treated as empty, so the loop does not run.
            var size = textOptions != null ? textOptions.Count : 0;
            for (var i = 0; i < size; i++)
            {
                var textOption = textOptions.get(i);
                if (textOption != null)
                {
                    // Example: a scope of null or _Category becomes _Common and matches the list;
                    // "LeftRank" matches as it is; any other scope leaves the option unchanged.
                    var textOptionScope = textOption.scope != null && textOption.scope != _PredefinedScope._Category ? textOption.scope : _PredefinedScope._Common;
                    // Options that are already rankflow text options are skipped, so none is
                    // wrapped twice.
                    if (!(textOption is IRankflowPlotConfigTextOption) && this.m_commonPlotScopes.indexOf(textOptionScope) >= 0)
                    {
                        // Replaces the entry in the config's own text list with a rankflow text
                        // option built from the same raw option and strict mode.
                        textOptions.set(i, new _RankflowPlotConfigTextOption(textOption.option(), (textOption as IOptionStrictMode)?._strictMode));
                    }
                }
            }
        }

        #endregion constructor


        #region override

        protected override IParallelEncodingsDefinition _createEncodingsDefinition(
            IPlotEncodingsOption option
        )
        {
            // A fresh builder is made for each call; its shape and size encodings come back null.
            return new _RankflowEncodingsDefinitionBuilder()._buildEncodingsDefinition(this, option);
            
        }

        protected override IPlotView _createPlotView(
            IPlotListLayoutView ownerView,
            IPlotData plotData
        )
        {
            // Returns null unless the plot type is rankflow and the data is parallel plot data.
            if (this._plotOption.type == _PredefinedPlotType._Rankflow)
            {
                if (plotData is IParallelPlotData)
                {
                    return new _RankflowPlotView<IPlotListLayoutView>(ownerView,this, plotData as IParallelPlotData);
                }
            }
            return null;
        }

        #endregion override

        #region private

        /// <summary>
        /// Returns the config as it is when it is already rankflow-typed. It wraps the raw option
        /// when that option has a type member, and returns null otherwise.
        /// </summary>
        private IRankflowPlotConfigOption _bcastPlotConfig(IPlotConfigOption plotConfigOption)
        {
            if (plotConfigOption is IRankflowPlotConfigOption)
            {
                return (IRankflowPlotConfigOption)plotConfigOption;
            }
            else if (plotConfigOption.option() != null && plotConfigOption.option()._hasMember("type"))
            {
                // Strict mode is null when the config does not implement IOptionStrictMode.
                var strictMode = (plotConfigOption as IOptionStrictMode)?._strictMode;
                return new _RankflowPlotConfigOption(plotConfigOption.option(), strictMode);
            }

            return null;
        }

        #endregion private
        protected override List<IDataLabelDefinition> _createDataLabelDefinitions(List<IPlotConfigTextOption> textOptions, List<IConfigPluginOption> pluginOptions, PluginCollection pluginCollection)
        {
            // With no text options, one default rankflow text option is used; its null scope
            // counts as the common scope.
            if (textOptions == null || textOptions.Count == 0)
                textOptions = new List<IPlotConfigTextOption>() { new _RankflowPlotConfigTextOption(null, null) };

            List<IDataLabelDefinition> labels =
                base._createDataLabelDefinitions(textOptions, pluginOptions, pluginCollection);

            // Scopes already used by the base labels, changed with the same rule as text option
            // scopes (null or category becomes common).
            var labelScopes = labels.map(label => label._getDataLabelOption().scope != null && label._getDataLabelOption().scope != _PredefinedScope._Category ? label._getDataLabelOption().scope : _PredefinedScope._Common);
            for (var i = 0; i < textOptions.Count; i++)
            {
                var textOption = textOptions[i];
                // Only non-null rankflow text options in a rankflow scope go on; every other
                // option is skipped.
                if (textOption == null) continue;

                var textOptionScope = textOption.scope != null && textOption.scope != _PredefinedScope._Category ? textOption.scope : _PredefinedScope._Common;
                if (this.m_commonPlotScopes.indexOf(textOptionScope) < 0)
                    continue;


                if (!(textOption is IRankflowPlotConfigTextOption))
                    continue;

                // Duplicate scopes: the first option for a scope wins. Example: two options scoped
                // "RightRank" yield one label, because the first pushes its scope and the second
                // then finds it.
                if (labelScopes.indexOf(textOptionScope) != -1)
                    continue;

                labelScopes.push(textOptionScope);
                labels.push(new _RankflowLabelDefinition( this, textOption as IRankflowPlotConfigTextOption));
            }
            return labels;
        }

        protected override IParallelEncodingsDefinition _createEmptyEncodingsDefinition()
        {
            // Empty encodings: the three aggregate lists and the single-field detail and value
            // lists are empty, not null; every other part is null.
            return new _ParallelEncodingsDefinition(
                this,
                null,
                 new List<ISingleFieldDetailEncodingDefinition>(),
                  new List<IValueEncodingDefinition>(),
                   null,
                    null,
                     null,
                      null,
                       null,
                        new List<IAggregateContentEncodingDefinition>(),
                         new List<IAggregateContentEncodingDefinition>(),
                          new List<IAggregateContentEncodingDefinition>(),
                           null
                );
        }

        public override string _getDataModelType()
        {
            // Fixed data model type name for rankflow plots.
            return "rankflow";
        }


        public IRankflowOption _getRankflowOption()
        {
            // Null when the plot config could not be read as a rankflow config.
            return this.m_rankflowOption;
        }
    }
}
