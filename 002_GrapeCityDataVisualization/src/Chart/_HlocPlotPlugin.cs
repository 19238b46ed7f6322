/*
 * Plugin that builds Hloc plot definitions. A caller gets it through queryInterface under the
 * builder or plugin name and then calls _buildPlotDefinition for a plot option. Only options whose
 * type is Hloc produce a definition, after their value encodings have been rewritten into stock
 * form.
 */
using GrapeCity.DataVisualization.Drawing;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Chart.Style;
using GrapeCity.DataVisualization.Chart.Options;
using GrapeCity.DataVisualization.Chart.Models;
using GrapeCity.DataVisualization.Annotation;
using GrapeCity.DataVisualization.Options;
namespace GrapeCity.DataVisualization.Chart
{
    public class _HlocPlotPlugin: IPlotDefinitionBuilder,IQueryInterface,IPlugin
    {
        public _HlocPlotPlugin()
        {
            this.name = "Hloc";
            this.type = ChartPlotType.Hloc;
            this.priority = 0;
        }
        public IPlotDefinition _buildPlotDefinition(IPlotListLayoutDefinition layoutDefinition,IPlotOption option,IPlotDefinitionBuildContext context)
        {
            // Any other plot type yields null.
            if (option.type==ChartPlotType.Hloc)
            {
                if (option.encodings!=null)
                {
                    if (option.encodings.values!=null)
                    {
                        // The option is changed in place. When both encodings and values are set,
                        // values is replaced by a conversion of the whole encodings object.
                        option.encodings.values=_StockValueEncodingOptionExtension._fromEncodingOption(option.encodings);
                    }
                }
                // The data schema is looked up on the layout by the option's data field.
                return new _HlocPlotDefinition<IPlotListLayoutDefinition>(layoutDefinition,layoutDefinition._findDataSchema(option.data),option);
            }
            return null;
        }
        public string name{get;private set;}
        public string type{get;private set;}
        public double priority{ get;private set;}
        /// <summary>
        /// Returns this object for the two supported interface names and null for any other name.
        /// </summary>
        public IQueryInterface queryInterface(string name)
        {
            switch(name)
            {
                case QueryInterfaces.IPlotDefinitionBuilder:
                case QueryInterfaces.IPlugin:return this;
                default: return null;
            }
        }
    }
}
