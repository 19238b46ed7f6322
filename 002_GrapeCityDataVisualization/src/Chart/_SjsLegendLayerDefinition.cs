/*
 * Defines the legend layers for the plugin: a front layer builder made from the legend option, no
 * back layer, and a new legend view builder on each request. The same option object goes to both
 * builders, so legend layout and legend items read the same settings.
 */
using GrapeCity.DataVisualization.String;
using System.Diagnostics.CodeAnalysis;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Default implementation of the legendLayerDefinition.
    /// </summary>
    public class _SjsLegendLayerDefinition : ILegendLayerDefinition
    {
        private readonly ISjsLegendViewManagerOption _sjsLegendOption;

        public _SjsLegendLayerDefinition(ISjsLegendViewManagerOption sjsLegendOption)
        {
            _sjsLegendOption = sjsLegendOption;

            // The setters are private and only the constructor assigns them, so both builders stay
            // fixed for the life of the definition.
            _frontLegendLayerViewBuilder = new _SjsFixedLegendLayerViewBuilder(_sjsLegendOption);
            // Only the front builder exists; the back builder is left null.
            _backLegendLayerViewBuilder = null;
        }

        private ILegendLayerViewBuilder __frontLegendLayerViewBuilder;
        public ILegendLayerViewBuilder _frontLegendLayerViewBuilder
        {
            get => this.__frontLegendLayerViewBuilder;
            private set { this.__frontLegendLayerViewBuilder = value; }
        }

        private ILegendLayerViewBuilder __backLegendLayerViewBuilder;
        public ILegendLayerViewBuilder _backLegendLayerViewBuilder
        {
            get => this.__backLegendLayerViewBuilder;
            private set { this.__backLegendLayerViewBuilder = value; }
        }

        public ILegendViewBuilder _getLegendViewBuilder()
        {
            // A new builder is returned on every call rather than a cached one.
            return new _SjsLegendViewBuilder(_sjsLegendOption);
        }
    }
}
