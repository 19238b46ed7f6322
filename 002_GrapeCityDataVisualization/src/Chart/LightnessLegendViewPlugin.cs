/*
 * Builds the linear lightness legend view for a plot area. _buildLegendView inspects the legend
 * data model and creates a _LightnessLegendView only when every one of its conditions holds,
 * returning null otherwise. The plugin answers queryInterface for its builder and plugin names,
 * and a shared instance is kept in defaultPlugin.
 */
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Represents the LightnessLegendViewPlugin Class
    /// </summary>
    public class LightnessLegendViewPlugin : ILegendViewBuilder, IQueryInterface, IPlugin
    {

        /// <summary>
        /// Gets name
        /// </summary>
        public string name { get; private set; }
        /// <summary> 
        /// Gets type
        /// </summary>
        public string type { get; private set; }
        /// <summary>
        /// Gets priority
        /// </summary>
        public double priority { get; private set; }

        public static readonly LightnessLegendViewPlugin defaultPlugin = new LightnessLegendViewPlugin();

        public LightnessLegendViewPlugin()
        {
            this.name = "_LightnessLegendViewPlugin";
            // Priority 10, above the 0 used by the compatible data points policy plugin.
            this.priority = 10.0;
        }

        public ILegendView _buildLegendView(IPlotAreaView plotAreaView, ILegendDataModel legend)
        {
            if (legend._getAvailable())
            {
                // The model must be available, be of the Lightness legend type, use the linear
                // visual type and be a _LightnessLegendDataModel; failing any one of these checks
                // gives null.
                if (_LegendUtility._isType(legend, LegendType.Lightness) && legend._visualType() == _LegendVisualType.Linear)
                {
                    if (legend is _LightnessLegendDataModel)
                    {
                        return new _LightnessLegendView(plotAreaView, legend as _LightnessLegendDataModel);
                    }

                }
            }
            return null;
        }

        public IQueryInterface queryInterface(string name)
        {
            if (name == "ILegendViewBuilder" || name == "IPlugin")
            {
                return this;
            }
            return null;
        }
    }
}
