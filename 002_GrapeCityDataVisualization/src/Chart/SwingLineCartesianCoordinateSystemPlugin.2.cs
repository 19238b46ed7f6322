/*
 * Picks the swing coordinate system definition for a plot-list layout. It does so only when the
 * requested type is "Cartesian", some plot swaps axes, and some plot's category field is a dotted
 * path. Every other request returns null. A shared default instance carries a fixed name, type and
 * priority.
 */
using System.Collections.Generic;
 
 


using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class SwingLineCartesianCoordinateSystemPlugin : ICoordinateSystemDefinitionBuilder, IQueryInterface, IPlugin
    {
        public static readonly SwingLineCartesianCoordinateSystemPlugin defaultPlugin = new SwingLineCartesianCoordinateSystemPlugin();


        public SwingLineCartesianCoordinateSystemPlugin()
        {
            this.name = "_swingxylayout";
            this.type = "pdb";
            this.priority = 10.0;
        }

        public ICoordinateSystemDefinition _buildCoordinateSystemDefinition(IPlotListLayoutDefinition layoutDefinition, string type, HAlign? hAlign, VAlign? vAlign)
        {
            if (type == "Cartesian")
            {
                List<IPlotOption> plotOptions = layoutDefinition._plotOptions;

                // The two tests scan the whole plot list and can be met by different plots. A
                // category field "a.b" splits into two parts and passes; "a" or a missing field
                // does not.
                if (plotOptions.some(a => a.config?.swapAxes ?? false) &&
                    layoutDefinition._plotOptions.some(a => a.encodings?.category?.field.split(".").Count > 1))
                {
                    return new _SwingCoordinateSystemDefinition(layoutDefinition, hAlign, vAlign);
                }
            }

            return null;
        }

        public string name { get; private set; }
        public string type { get; private set; }
        public double priority { get; private set; }



        /// <summary>
        /// Returns itself for the plugin and policy manager names, and null for any other name.
        /// </summary>
        public IQueryInterface queryInterface(string name)
        {
            if (name == "PluginManager" || name == "PolicyManager")
                return this;

            return null;
        }
    }
}
