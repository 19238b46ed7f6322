/*
 * Builds and initializes the size legend of the BelrovanChart plugin. The plugin turns a size
 * encoding into a legend definition that holds the numeric field, its aggregate and sort, and the
 * plugin's legend options. The initializer then gathers the legend's data points from the plot
 * area and scans their aggregate values. It stores the smallest and largest on the legend data
 * model and leaves the apply step to the adopter.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System;
using static GrapeCity.DataVisualization.TypeScript.Functions;

namespace GrapeCity.DataVisualization.Chart
{


    public class BelrovanSizeLegendPlugin : _BaseEncodingLegendDefinitionBuilder
    {
        public BelrovanSizeLegendPlugin()
        {
            this.name = "BelrovanChart";
            this.type = "Size";
            this.priority = 0;
        }

        public string name { get; private set; }

        public string type { get; private set; }

        public double priority { get; private set; }

        public override IQueryInterface queryInterface(string name)
        {
            if (name == nameof(BelrovanSizeLegendPlugin) || name == nameof(IEncodingLegendDefinitionBuilder))
            {
                return this;

            }

            return null;
        }

        public override IEncodingLegendDefinition _buildLegendDefinition(IPlotDefinition plotDefinition,
            IEncodingOption option, IConfigPluginOption pluginOption)
        {
            var legendType = this._legendType(option);

            // Only size legends are handled here; any other legend type returns null.
            if (legendType != LegendType.Size)
            {
                return null;
            }

            var encoding = option as ISizeEncodingOption;

            var field = _EncodingUtility._buildNumberDataFieldDefinition(encoding.field,
                plotDefinition._dataSchema, encoding.label);

            var sort = _DataUtility._buildSortDefinition(encoding.sort, plotDefinition._dataSchema, plotDefinition._dataSchema._getDataField(encoding.field));

            // Without a field definition, no legend is created.
            if (field != null)
            {
                var aggregate = encoding.aggregate;
                // A missing aggregate defaults to Aggregate.None.
                var aggregates = aggregate._toNonNullEnum(Aggregate.None);

                var arguments = pluginOption?.arguments;
                var strictMode = (arguments as IOptionStrictMode)?._strictMode;

                // Arguments are handled as in the other plugins: typed options are reused, and
                // anything else is wrapped as a raw option with the strict-mode flag.
                var belrovanSizeLegendOption = (arguments as IBelrovanSizeLegendOption) ?? new _BelrovanSizeLegendOption(arguments?.option(), strictMode);

                return new _BelrovanSizeLegendDefinition(plotDefinition,
                    new _AggregateNumberFieldLegendEncodingDefinition(field, aggregates, sort),
                    belrovanSizeLegendOption);
            }


            return null;
        }

        public static readonly BelrovanSizeLegendPlugin defaultPlugin = new BelrovanSizeLegendPlugin();

    }

    public class _BelrovanSizeLegendInitializer : _LegendInitializer<_BelrovanSizeLegendDataModel, IBelrovanSizeLegendDefinition>
    {
        public _BelrovanSizeLegendInitializer(_BelrovanSizeLegendDataModel legend, IBelrovanSizeLegendDefinition definition) : base(legend,
            definition)
        {
        }

        protected override void _setUp(IPlotAreaView plotAreaView)
        {
            var pluginOptions = plotAreaView._getDefinition()._plotAreaOption.plugins;
            var plugins = plotAreaView._getDefinition()._pluginCollection;

            // Points come from the default built-in legend data points policy, which is picked
            // using this legend, the plot area's plugin options and its plugin collection.
            var pointViews = _BuildInLegendDataPointsPolicyBuilderCollection._defaultBuildInLegendDataPointsPolicyBuilders()._dataPointsPolicy(
                _legend, pluginOptions,
                plugins)._getPointViews(plotAreaView, _legend);

            // Min and max start at the opposite extremes, so the first valid value sets both
            // bounds. For example, aggregates 3, NaN, 7 and null give min 3 and max 7. If no value
            // is valid, min stays double.MaxValue and max stays double.MinValue.
            double maxValue = double.MinValue;
            double minValue = double.MaxValue;

            foreach (var pointView in pointViews)
            {
                var aggregateValue = (double?)pointView._getAggregateValue(_definition._getAggregateFieldLegendEncodingDefinition()._getFieldDefinition(), _definition._getAggregateFieldLegendEncodingDefinition()._aggregate);
                // Null and NaN aggregates are skipped, so they cannot affect the range.
                if (aggregateValue != null)
                {
                    if (!isNaN(aggregateValue))
                    {
                        if (maxValue < aggregateValue)
                        {
                            maxValue = (double)aggregateValue;
                        }

                        if (minValue > aggregateValue)
                        {
                            minValue = (double)aggregateValue;
                        }

                    }
                }
            }

            _legend._minValue = minValue;
            _legend._maxValue = maxValue;
        }

        /// <summary>
        /// Applying is delegated entirely to the adopter.
        /// </summary>
        protected override void _apply(IPlotAreaView plotAreaView)
        {
            _adopterApply(plotAreaView);
        }
    }
}
