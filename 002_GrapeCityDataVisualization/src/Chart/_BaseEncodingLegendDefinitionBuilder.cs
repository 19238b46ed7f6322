/*
 * Base for builders that turn an encoding option into a legend definition. It maps the option's
 * interface to a legend type and answers interface queries by name.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseEncodingLegendDefinitionBuilder : IEncodingLegendDefinitionBuilder
    {
        public abstract IEncodingLegendDefinition _buildLegendDefinition(IPlotDefinition plotDefinition, IEncodingOption option, IConfigPluginOption pluginOption);

        /// <summary>
        /// The interface checks run in a fixed order and the first match wins. An option that
        /// implements none of these five interfaces gives null.
        /// </summary>
        protected LegendType? _legendType(IEncodingOption option)
        {
            if(option is IColorEncodingOption)
            {
                return LegendType.Color;
            }
            if(option is IShapeEncodingOption)
            {
                return LegendType.Shape;
            }
            if(option is ISizeEncodingOption)
            {
                return LegendType.Size;
            }
            if(option is IBackgroundColorEncodingOption)
            {
                return LegendType.BackgroundColor;
            }
            if(option is ILightnessEncodingOption)
            {
                return LegendType.Lightness;
            }
            return null;
        }

        /// <summary>
        /// Only the exact name "IEncodingLegendDefinitionBuilder" returns this builder. Any other
        /// name returns null, and subclasses may override to answer more names.
        /// </summary>
        public virtual IQueryInterface queryInterface(string name)
        {
            if(name == "IEncodingLegendDefinitionBuilder")
            {
                return this;
            }
            return null;
        }
    }
 
}
