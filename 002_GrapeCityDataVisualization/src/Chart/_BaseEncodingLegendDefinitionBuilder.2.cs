/*
 * Abstract builder that turns an encoding option into a legend definition for a plot. It also maps
 * the kind of an encoding option to a legend type, and it answers interface queries for its own
 * builder element type.
 */
#pragma warning disable CS0008
using System;
using System.Runtime.CompilerServices;
using LongType = System.UInt64;

namespace GrapeCity.DataVisualization.Chart
{
    using System.Text.Json;
    using GrapeCity.DataVisualization.Options;
    using GrapeCity.DataVisualization.Mathematical;
    using GrapeCity.DataVisualization.TypeScript;

    public abstract class _BaseEncodingLegendDefinitionBuilder : IEncodingLegendDefinitionBuilder
    {
        public abstract IEncodingLegendDefinition _buildLegendDefinition(IPlotDefinition plotDefinition, IEncodingOption option, IConfigPluginOption pluginOption);

        /// <summary>
        /// The option kinds are tested in a fixed order and the first match wins, so an option
        /// implementing both the color and shape interfaces is mapped to color.
        /// </summary>
        protected LegendType? _legendType(IEncodingOption option)
        {
            if (option is IColorEncodingOption)
            {
                return LegendType.color;
            }

            if (option is IShapeEncodingOption)
            {
                return LegendType.shape;
            }

            if (option is ISizeEncodingOption)
            {
                return LegendType.size;
            }

            if (option is IBackgroundColorEncodingOption)
            {
                return LegendType.visible;
            }

            if (option is ILightnessEncodingOption)
            {
                return LegendType.lightness;
            }

            // Other encoding kinds return null, meaning no legend type.
            return default;
        }

        public virtual IQueryInterface queryInterface(string name)
        {
            // Only the encoding legend definition builder name resolves to this object; any other
            // name gives null.
            if (name == ElementType.encodingLegendDefinitionBuilder)
            {
                return this;
            }
            return null;
        }
    }
}
