/*
 * Defines a rankflow plot on top of the parallel plot definition. The constructor reads the
 * rankflow settings from the plot config, whether the config is typed or given as raw JSON. It
 * also converts plain text options with rankflow scopes into rankflow text options in place. Those
 * options later feed the data-label definitions, and the encodings come from the rankflow
 * encodings builder. A rankflow plot view is made only for the "rankflow" plot type with parallel
 * plot data.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;
namespace GrapeCity.DataVisualization.Chart
{
    public class _RankflowPlotDefinition<TOwner> 
        : _BaseParallelPlotDefinition<TOwner>, IRankflowPlotDefinition
        where TOwner : class, ILayoutDefinition
    {
        private readonly ICurveSegmentStylePolicy _curveSegmentStylePolicy;
        private readonly IRankflowOption _rankflowOption;
        /// <summary>
        /// A text option needs one of these scopes to become a rankflow text option in the
        /// constructor or a rankflow label definition in _createDataLabelDefinitions; the first six
        /// match _RankflowConstants.
        /// </summary>
        private readonly List<string> _enableScopes;
        public _RankflowPlotDefinition(
            TOwner layoutDefinition,
            IDataSchema schema,
            IPlotOption option,
            string coordianteSystemType,
            ILegendSymbolViewBuilder legendSymbolViewBuilder
            ) : base(layoutDefinition, schema, option, coordianteSystemType, legendSymbolViewBuilder, new _ParallelLegendAdopter())
        {
            _curveSegmentStylePolicy = new _CurveSegmentStylePolicy();
            var plotConfigOption = _RankflowPlotDefinition<TOwner>._getRankflowPlotConfigOption(_plotConfigOption);
            // This is null when the config neither implements the rankflow interface nor holds a
            // JSON object with a "rankflow" property; the value encoding then resolves to null.
            _rankflowOption = plotConfigOption != null ? plotConfigOption.rankflow : null;
            _enableScopes = new List<string>
            {
                "OverallColumn",
                "OverallItem",
                "OverallRank",
                "LeftRank",
                "RightRank",
                "FlowColumn",
                "Number"
            };
            List<IPlotConfigTextOption> text = _plotConfigOption.text;
            int num = text != null ? text.Count : 0;
            for (int index = 0; index < num; ++index)
            {
                var configTextOption1 = ArrayExtension.@get<IPlotConfigTextOption>(text, index);
                if (configTextOption1 != null)
                {
                    // A missing or empty scope counts as "OverallColumn" here, so an unscoped
                    // plain text option is converted too.
                    var configTextOption2 = configTextOption1.scope != null && configTextOption1.scope != "" ? configTextOption1.scope : "OverallColumn";
                    string stateName = configTextOption2;
                    // Only plain options are replaced. The list entry is overwritten at the same
                    // index and keeps the raw option and the strict-mode flag (null when absent),
                    // so later readers of the config see the rankflow type.
                    if (!(configTextOption1 is IRankflowPlotConfigTextOption) && ArrayExtension.indexOf(this._enableScopes, stateName) >= 0)
                    {
                        ArrayExtension.@set(text, index, new _RankflowPlotConfigTextOption(configTextOption1.option(), (configTextOption1 is IOptionStrictMode value) ? value._strictMode : new bool?()));
                    }
                }
            }
        }

        public override ICurveSegmentStylePolicy _getCurveSegmentStylePolicy()
        {
            return _curveSegmentStylePolicy;
        }

        protected override IParallelEncodingsDefinition _createEncodingsDefinition(IPlotEncodingsOption option)
        {
            return new _RankflowEncodingsDefinitionBuilder()._buildEncodingsDefinition(this, option);
        }

        protected override IPlotView _createPlotView(IPlotListLayoutView ownerView, IPlotData plotData)
        {
            if (_plotOption.type == "rankflow")
            {
                if (plotData is IParallelPlotData)
                {
                    return new _RankflowPlotView<IPlotListLayoutView>(ownerView, this, plotData as IParallelPlotData);
                }
            }
            return null;
        }

        private static IRankflowPlotConfigOption _getRankflowPlotConfigOption(IPlotConfigOption option)
        {
            if ((option is IRankflowPlotConfigOption rankflow))
            {
                return rankflow;
            }
            // When the config is not typed, its raw JSON must be an object containing "rankflow";
            // the property's value itself is not checked here.
            if (option.option().HasValue)
            {
                if (option.option().Value.ValueKind == System.Text.Json.JsonValueKind.Object && option.option().Value.TryGetProperty("rankflow", out _))
                {
                    bool? strictMode = (option is IOptionStrictMode value) ? value._strictMode : new bool?();
                    return new _RankflowPlotConfigOption(option.option(), strictMode);
                }
            }
            return null;
        }

        protected override List<IDataLabelDefinition> _createDataLabelDefinitions(List<IPlotConfigTextOption> textOptions, List<IConfigPluginOption> pluginOptions, PluginCollection pluginCollection)
        {
            // An absent or empty list is replaced by one default rankflow text option, so the base
            // always receives at least one option.
            List<IPlotConfigTextOption> source = textOptions != null && textOptions.Count != 0 ? textOptions : (new List<IPlotConfigTextOption>() {
                new _RankflowPlotConfigTextOption(null, new bool?())
            });
            textOptions = source;
            List<IDataLabelDefinition> dataLabels = base._createDataLabelDefinitions(textOptions, pluginOptions, pluginCollection);
            // Collects the scopes already covered by the base definitions, with blank scopes
            // mapped to "".
            var states = ArrayExtension.map<string, IDataLabelDefinition>(dataLabels, a => 
            {
                var scope = a._getDataLabelOption().scope;
                return scope != null && scope != "" ? scope : "";
            });
            foreach (var b in textOptions)
            {
                if (b != null)
                {
                    // Unlike the constructor, this maps a blank scope to "", which is not in
                    // _enableScopes, so unscoped options are never added by this loop.
                    var configTextOption1 = b.scope != null && b.scope != "" ? b.scope : "";
                    string configTextOption2 = configTextOption1;
                    if (ArrayExtension.indexOf(states, configTextOption2) == -1)
                    {
                        if (!(ArrayExtension.indexOf(this._enableScopes, configTextOption2) < 0))
                        {
                            if (b is IRankflowPlotConfigTextOption)
                            {
                                // Recording the scope means only the first rankflow option per
                                // uncovered scope gets a label definition; for example, two
                                // "LeftRank" options yield one.
                                ArrayExtension.push(states, configTextOption2);
                                ArrayExtension.push(dataLabels, new _RankflowLabelContainerView(this, b as IRankflowPlotConfigTextOption));
                            }
                        }
                    }
                }
            }
            return dataLabels;
        }

        protected override IParallelEncodingsDefinition _createEmptyEncodingsDefinition()
        {
            // Empty encodings: an empty list for each list-typed slot and null for every other
            // slot.
            return new _ParallelEncodingsDefinition(this, null, new List<ISingleFieldDetailEncodingDefinition>(), new List<IValueEncodingDefinition>(), null, null, null, null, null, new List<IAggregateContentEncodingDefinition>(), new List<IAggregateContentEncodingDefinition>(), new List<IAggregateContentEncodingDefinition>(), null);
        }

        public override string _getDataModelType()
        {
            return "flow";
        }

        public IRankflowOption _getRankflowOption()
        {
            return _rankflowOption;
        }

        public string _getDefaultTitleTempalte()
        {
            // For example, with title "A" and number 5 substituted, this template reads "A(5)",
            // and the rank template below with rank 2 reads "2.A(5)".
            return "#{title}(#{number})";
        }

        public string _getDefaultRankTempalte()
        {
            return "#{rank}.#{title}(#{number})";
        }
    }
}
