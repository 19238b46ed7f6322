/*
 * Builds a size legend definition from a size encoding option. It returns null unless the legend
 * type is size, the option is a size encoding option and its field resolves to a number field in
 * the plot's data schema. On success, the field definition, the aggregate and a sort definition
 * are combined into an aggregate encoding definition. That is wrapped together with the size
 * legend arguments taken from the plugin option.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class BelrovanSizeLegendPlugin : _BaseEncodingLegendDefinitionBuilder
    {
        public override IEncodingLegendDefinition _buildLegendDefinition(IPlotDefinition plotDefinition, Options.IEncodingOption option, Options.IConfigPluginOption pluginOption)
        {
            var legendType = _legendType(option);

            // Only the size legend type is handled; any other type yields null.
            if (legendType != Options.LegendType.size)
            {
                return null;
            }

            // sizeOption is null for any other kind of encoding option, and the method then
            // returns null.
            var sizeOption = (option is Options.ISizeEncodingOption) ? (Options.ISizeEncodingOption)option : null;

            if (sizeOption != null)
            {
                // The sort definition is built before the field check, so it is discarded when the
                // field does not resolve.
                ISortDefinition sortDefinition = _EncodingUtility._buildSortDefinition(
                        sizeOption.sort, plotDefinition._dataSchema, sizeOption.field, null);

                IGenericDataFieldDefinition<INumberDataField> fieldDefinition = _EncodingUtility._buildNumberDataFieldDefinition(
                        sizeOption.field, plotDefinition._dataSchema, sizeOption.label);

                // A null field definition means no legend is built.
                if (fieldDefinition != null)
                {
                    Options.IOption optionArguments = pluginOption?.arguments;

                    var strictMode = (optionArguments as IOptionStrictMode)?._strictMode;
                    // The arguments are reused when they already implement
                    // IBelrovanSizeLegendOption; otherwise they are built from the raw option, and
                    // null arguments give a null raw option.
                    var argumentsOption = (optionArguments is Options.IBelrovanSizeLegendOption) ? optionArguments as Options.IBelrovanSizeLegendOption :
                        new Options._BelrovanSizeLegendOption(optionArguments?.option(), strictMode);

                    // When the size option has no aggregate, Aggregate.first is used.
                    return new _BelrovanSizeLegendDefinition(plotDefinition,
                        new _AggregateNumberFieldLegendEncodingDefinition(fieldDefinition,
                        sizeOption.aggregate._toNonNullEnum(Options.Aggregate.first), sortDefinition), argumentsOption);
                }
            }

            return null;
        }


    /// <summary>
    /// name and type stay empty strings and priority stays 0, because nothing in this class assigns
    /// them.
    /// </summary>
    public string name { get; private set; } = "";

        public string type { get; private set; } = "";

        public double priority { get; private set; }

        /// <summary>
        /// The default instance of <see cref="BelrovanSizeLegendPlugin"/>.
        /// </summary>
        public static readonly BelrovanSizeLegendPlugin defaultPlugin = new BelrovanSizeLegendPlugin();

        public override IQueryInterface queryInterface(string name)
        {
            if(name == "IEncodingLegendDefinitionBuilder" || name == "IPlugin")
            {
                return this;
            }

            return null;
        }
    }
}
