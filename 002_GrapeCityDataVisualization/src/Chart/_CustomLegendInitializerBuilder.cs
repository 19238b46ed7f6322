/*
 * Plugin, registered under a fixed name with priority 0, that builds initializers for merged
 * custom-encoding legends. _buildLegendInitializer returns a _MergedCustomLegendInitializer only
 * when the legend's definition is a custom encoding definition and the model is a
 * _MergedCustomLegendDataModel. Every other combination gets null. The name, type and priority
 * setters are private, so the constructor is the only place they are set.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    [Hidden]
    public class _CustomLegendInitializerBuilder : ILegendInitializerBuilder, IQueryInterface, IPlugin
    {
        public _CustomLegendInitializerBuilder()
        {
            this.name = "charts-default-plugins-CustomLegendInitializer";
            this.priority = 0;
            // The plugin type comes from the legend initializer builder collection, so this
            // builder is filed with the other legend initializer builders.
            this.type = _BuildInLegendInitializerBuilderCollection._pluginType;
        }

        public ILegendInitializer _buildLegendInitializer(ILegendDataModel legend)
        {
            if (legend._getDefinition() is ICustomEncodingLegendDefinition)
            {
                if (legend is _MergedCustomLegendDataModel)
                {
                    // The merged model's definitions are cast as custom encoding definitions and
                    // given to the merged initializer together with the model.
                    var definitions = (legend as _MergedCustomLegendDataModel)._definitions.asArray<ICustomEncodingLegendDefinition>();
                    return new _MergedCustomLegendInitializer(legend as _MergedCustomLegendDataModel, definitions);
                }
            }
            return null;
        }

        string _name;
        public string name
        {
            get
            {
                return this._name;
            }
            private set
            {
                this._name = value;
            }
        }

        string _type;
        public string type
        {
            get
            {
                return this._type;
            }
            private set
            {
                this._type = value;
            }
        }

        double _priority;
        public double priority
        {
            get
            {
                return this._priority;
            }
            private set
            {
                this._priority = value;
            }
        }

        /// <summary>
        /// Only the names "IPlugin" and "ILegendInitializerBuilder" return this object; any other
        /// name returns null.
        /// </summary>
        public IQueryInterface queryInterface(string name)
        {
            if (name == "IPlugin" || name == "ILegendInitializerBuilder")
            {
                return this;
            }
            return null;
        }

        /// <summary>
        /// One shared instance is exposed as the default plugin.
        /// </summary>
        public static readonly _CustomLegendInitializerBuilder _defaultPlugin = new _CustomLegendInitializerBuilder();
    }

}
