/*
 * Builds the swing coordinate system definition only when the requested layout type is "SwingXy",
 * at least one plot swaps its axes, and no plot's category field is a dot-separated path. In every
 * other case it returns null. The shared defaultPlugin instance identifies itself through name,
 * type and priority, and queryInterface exposes only the builder role.
 */
using GrapeCity.DataVisualization.String;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System;

namespace GrapeCity.DataVisualization.Chart
{
    public class SwingLineCartesianCoordinateSystemPlugin : ICoordinateSystemDefinitionBuilder, IQueryInterface, IPlugin
    {
        public static readonly SwingLineCartesianCoordinateSystemPlugin defaultPlugin = new SwingLineCartesianCoordinateSystemPlugin();

		public SwingLineCartesianCoordinateSystemPlugin()
		{
            this.name = "SwingLineXyCartesianCoordinateSystem";
            this.type = "cartesianCoordinateSystem";
            this.priority = 12;
        }

        public ICoordinateSystemDefinition _buildCoordinateSystemDefinition(
			IPlotListLayoutDefinition layoutDefinition, string type, HAlign? hAlign, VAlign? vAlign)
        {
            // Any other layout type is not handled here and falls through to null.
            if (type == _SwingXyCartesianCoordinateSystemConstants._layoutType)
            {
                // A plot whose config is null counts as not swapping axes.
                if (layoutDefinition._plotOptions.some(a => a.config == null ? false : a.config.swapAxes))
                {
                    // A category field such as "a.b" splits into two parts and blocks the swing
                    // definition, while a plain field such as "a" does not.
                    if (!layoutDefinition._plotOptions.some(a => (a.encodings == null || a.encodings.category == null) ? false : (a.encodings.category.field.split(".").Count > 1)))
                    {
                        return new _SwingCoordinateSystemDefinition(layoutDefinition, hAlign, vAlign);
                    }
                }
            }

            // Null means no definition was built for this combination of type and plot options.
            return null;
        }

        #region IPlugin

        public string name { get; private set; }

        public string type { get; private set; }

        public Double priority { get; private set; }

        #endregion

        #region IQueryInterface

        public IQueryInterface queryInterface( string name )
        {
            // Only the builder interface is answered, so every other name, IPlugin included,
            // returns null.
            switch(name)
            {
                case nameof(ICoordinateSystemDefinitionBuilder):
                    {
                        return this;
                    }
                default:
                    {
                        return null;
                    }
            }
        }

        #endregion
    }
}
