/*
 * Plugin that supplies initializers for merged custom-encoding legends. A shared default instance
 * is exposed, and queryInterface lets the plugin system find it under its two roles.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _CustomLegendInitializerBuilder : ILegendInitializerBuilder, IQueryInterface, IPlugin
    { 
        public _CustomLegendInitializerBuilder()
        {
            name = "CustomLegendInitializerBuilder";
            type = "*";
            priority = 0;
        }

        /// <summary>
        /// A merged custom data model whose definition uses custom encoding gets a merged
        /// initializer built from its definitions; every other legend, including a non-merged
        /// custom one, gets null.
        /// </summary>
        public ILegendInitializer _buildLegendInitializer(ILegendDataModel legend)
        {
            if (legend._getDefinition() is ICustomEncodingLegendDefinition)
            {
                if (legend is _MergedCustomLegendDataModel)
                {
                    var definitions = (legend as _MergedCustomLegendDataModel)._definitions.asArray();
                    return new _MergedCustomLegendInitializer(legend as _MergedCustomLegendDataModel, definitions);
                }
            }
            else
            {
                return null;
            }
            return null;
        }
        public string name
        {
            get; private set;
        }

        public string type
        {
            get; private set;
        }

        public double priority
        {
            get; private set;
        }

        public IQueryInterface queryInterface(string name)
        {
            // Only the two names listed resolve to this object; any other name returns null.
            if(name != "ILegendInitializerBuilder" && name != "IPlugin")
            {
                return null;
            }
            return this;
        }

        public static readonly _CustomLegendInitializerBuilder _defaultPlugin = new _CustomLegendInitializerBuilder();
    }
}
