/*
 * Builds the legend definition for lightness encodings and makes itself findable as a plugin. The
 * constructor sets fixed name, type and priority values. _buildLegendDefinition turns an encoding
 * option into a _LightnessLegendDefinition only for a color legend with a numeric field, and
 * queryInterface lets callers find this object as a legend definition builder.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class LightnessLegendPlugin : _BaseEncodingLegendDefinitionBuilder, IPlugin
    {
        /// <summary>
        /// Shared instance; every instance gets the same name, type and priority, so this one can
        /// be reused.
        /// </summary>
        public static readonly LightnessLegendPlugin defaultPlugin = new LightnessLegendPlugin();

        private string name_value;

        public string name
        {
            get
            {
                return this.name_value;
            }
            private set
            {
                this.name_value = value;
            }
        }

        private string type_value;

        public string type
        {
            get
            {
                return this.type_value;
            }
            private set
            {
                this.type_value = value;
            }
        }

        private double priority_value;

        public double priority
        {
            get
            {
                return this.priority_value;
            }
            private set
            {
                this.priority_value = value;
            }
        }

        public LightnessLegendPlugin()
        {
            this.name = "lightnessLegend";
            this.type = "auto";
            this.priority = -0x7f000000;
        }

        /// <summary>
        /// Returns null unless the option gives a Color legend type and has a field, and that field
        /// resolves to a numeric field definition in the plot's data schema.
        /// </summary>
        public override IEncodingLegendDefinition _buildLegendDefinition(IPlotDefinition plotDefinition, IEncodingOption option, IConfigPluginOption pluginOption)
        {
            var lDefOption = option as ILightnessEncodingOption;
            var legendType = this._legendType(option);
            if (legendType == null) return null;
            var legendType0 = legendType.Value;
            if (legendType0 == LegendType.Color)
                if (option.field != null)
                {
                    IGenericDataFieldDefinition<INumberDataField> number = null;
                    number = _EncodingUtility._buildNumberDataFieldDefinition(lDefOption.field, plotDefinition._dataSchema, lDefOption.label);
                    if (number != null)
                    {
                        var argumentsValue = pluginOption?.arguments;
                        bool? strictMode = (argumentsValue as IOptionStrictMode)?._strictMode;
                        // Arguments that already implement the lightness arguments interface are
                        // used as they are. Otherwise their raw option is wrapped with any strict
                        // mode flag; when there are no arguments, null is wrapped.
                        var argumentsOption = argumentsValue as ILightnessLegendArgumentsOption ?? new _LightnessLegendArgumentsOption(argumentsValue?.option(), strictMode);
                        // Average is passed as the fallback aggregate for when the option gives
                        // none.
                        return new _LightnessLegendDefinition(plotDefinition, legendType0, new _AggregateNumberFieldLegendEncodingDefinition(number, _EnumExtension._toNonNullEnum(lDefOption.aggregate, Aggregate.Average), null), argumentsOption);
                    }
                }
            return null;
        }

        public override IQueryInterface queryInterface(string name)
        {
            // Answers the builder name and the wildcard; any other name gets null.
            if (name == "ILegendDefinitionBuilder" || name == "*")
            {
                return this;
            }
            return null;
        }
    }
}
