/*
 * Plugin that creates an initializer for a legend data model, but only when the model is a merged
 * values-name legend whose definition is a values-name encoding definition; for any other legend
 * it returns null. Its name, type and priority are fixed in the constructor, and queryInterface
 * answers to two names.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ValuesNameLegendInitializerBuilder : ILegendInitializerBuilder, IQueryInterface, IPlugin
    {
        public _ValuesNameLegendInitializerBuilder()
        {
            this.name = "ValuesNameLegendInitializerBuilder";
            this.type = "legendInitializerBuilder";
            this.priority = ds.d(0);
        }

        /// <summary>
        /// Shared instance, created once when the type is first used.
        /// </summary>
        public static readonly _ValuesNameLegendInitializerBuilder _defaultPlugin = new _ValuesNameLegendInitializerBuilder();

        public ILegendInitializer _buildLegendInitializer(ILegendDataModel legend)
        {
            // Both checks must pass: the definition type and the concrete model type.
            if (legend._getDefinition() is IValuesNameEncodingLegendDefinition && legend is _MergedValuesNameLegendDataModel)
            {
                // The merged model's definitions are passed as an array, alongside the same model.
                var definitions = (legend as _MergedValuesNameLegendDataModel)._definitions.asArray<IValuesNameEncodingLegendDefinition>();
                return new _MergedValuesNameLegendInitializer(legend as _MergedValuesNameLegendDataModel, definitions);
            }
            return null;
        }

        /// <summary>
        /// Private setters keep the plugin identity fixed after construction.
        /// </summary>
        public string name
        {
            get; 
            private set; 
        }
        public string type
        {
            get;
            private set; 
        }

        public double priority
        {
            get;
            private set; 
        }

        public IQueryInterface queryInterface(string name)
        {
            // Both names return this same object; any other name returns null.
            switch(name)
            {
                case "ValuesNameLegendInitializerBuilder":
                case "mergedValuesNameLegendInitializerBuilder":
                    return this;
            }
            return null;
        }
    }
}
