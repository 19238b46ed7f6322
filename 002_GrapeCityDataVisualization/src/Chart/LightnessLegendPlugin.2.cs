/*
 * Builds the legend definition for a lightness encoding, and only for the distinct legend type
 * with a bound field. The plot's data schema resolves the field into a number field definition.
 * The plugin arguments are turned into a lightness legend arguments option, and the field
 * definition is wrapped with the encoding's aggregate. Any missing piece makes the builder return
 * null, so callers must treat null as "no legend". A single shared instance is available through
 * defaultPlugin.
 */
using GrapeCity.DataVisualization.Options;
using System;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Chart
{
    public class LightnessLegendPlugin
        : _BaseEncodingLegendDefinitionBuilder, IPlugin, IQueryInterface
    {
        public LightnessLegendPlugin()
        {
            this.name = "K9X4sxifnFxpT3uGvF4MtjxKUqJH8v"; this.priority = 1; this.type = "1JsFw42c4CzQBRnfH6qA0qh9iHgnU6";
        }

        public override IEncodingLegendDefinition _buildLegendDefinition(IPlotDefinition plotDefinition, GrapeCity.DataVisualization.Options.IEncodingOption option, GrapeCity.DataVisualization.Options.IConfigPluginOption pluginOption)
        {
            // A null legend type means no legend, so control falls through to the null return.
            if (this._legendType(option) is var nullable && nullable.HasValue)
            {
                System.Nullable<LegendType> lt = nullable;

                // A continuous legend type, or an option with no field, yields no definition here.
                if (lt.Value == LegendType.Distinct && option.@field != null)
                {
                    var ce = option as ILightnessEncodingOption;

                    IGenericDataFieldDefinition<INumberDataField> domain = _EncodingUtility._buildNumberDataFieldDefinition(ce.@field, plotDefinition._dataSchema, ce.label);

                    // A null domain means the field could not be resolved against the schema, and
                    // no legend is built.
                    if (domain != null)
                    {
                        // A null plugin option gives null arguments, which the following steps
                        // accept.
                        var options = pluginOption is var ob && ob != null ? ob.arguments : null;

                        // The strict-mode flag is read only from arguments that implement
                        // IOptionStrictMode; all others leave it null.
                        var strictOption = options is IOptionStrictMode opStrict ? opStrict._strictMode : default(System.Nullable<bool>);

                        // Arguments that already implement ILightnessLegendArgumentsOption are
                        // reused as they are. Anything else, including null, is rebuilt from its
                        // raw JSON element, or from no element, together with the strict flag.
                        var legendOption = !(options is ILightnessLegendArgumentsOption) ? new _LightnessLegendArgumentsOption(options == null ? default(System.Nullable<JsonElement>) : options.option(), strictOption) :
                            options as ILightnessLegendArgumentsOption;

                        // An unset aggregate falls back to Aggregate.None.
                        var definition = new _AggregateNumberFieldLegendEncodingDefinition(domain, _EnumExtension._toNonNullEnum(ce.aggregate, Aggregate.None), null);

                        return new LightnessLegendDefinition(plotDefinition, lt.Value, definition, legendOption);
                    }
                }
            }

            return null;
        }

        public string name { get; private set; }

        public string type { get; private set; }

        public double priority { get; private set; }

        public override IQueryInterface queryInterface(string name)
        {
            // Either of the two query names returns this instance, and every other name returns
            // null.
            if (name == "9ZSQAfEMRdgC71FWBoYVi9Upa9nK4b" || name == "aOEt3cotgXQbOYoJ1vOCYm3aWaWmDD")
            {
                return this;
            }

            return null;
        }

        public static readonly LightnessLegendPlugin defaultPlugin = new LightnessLegendPlugin();
    }
}
