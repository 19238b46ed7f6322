using System.Collections.Generic;
using System.Runtime.CompilerServices;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Provides a collection of built-in resource plug-in representation of the conversions.
    /// </summary>
    public class _BuildInDataSourceTransformCollection : _BuildInObjectCollection<IDataSourceTransform>
    {
        private static _BuildInDataSourceTransformCollection instance = null;

        /// <summary>
        /// The parameter name that specifies the object. 
        /// </summary>
        public const string _pluginType = "DataSourceTransform";

        /// <summary>
        /// Gets the object collection.
        /// </summary>
        /// <returns>The object collection.</returns>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static _BuildInDataSourceTransformCollection _buildInDataSourceTransforms()
        {
            if (instance == null)
            {
                instance = new _BuildInDataSourceTransformCollection(new List<IDataSourceTransform>());
            }
            return instance;
        }

        private _BuildInDataSourceTransformCollection(List<IDataSourceTransform> objects) : base(objects, _pluginType)
        {
        }

        /// <summary>
        /// Determines whether to convert plug-in to the required interface.
        /// </summary>
        /// <param name="plugin">The plug-in.</param>
        /// <returns>The plug-in converted to the required interface if the conversion succeeds; otherwise, <c>null</c>.</returns>
        protected override IDataSourceTransform _convert(IPlugin plugin)
        {
            if (plugin is IDataSourceTransform)
            {
                return plugin as IDataSourceTransform;
            }
            return null;
        }

        /// <summary>
        /// Process the data source.
        /// </summary>
        /// <param name="dataSourceDictionary">Transformed data source.</param>
        /// <param name="transformOptions">The source data field conversion.</param>
        /// <param name="dateParser">The date parser.</param>
        /// <param name="pluginOptions">The plug-in option that specifies the object.</param>
        /// <param name="pluginCollection">The plug-in collection.</param>
        public void _transformDataSources(
            IDataSourceDictionary dataSourceDictionary,
            List<ITransformOption> transformOptions,
            IDateParser dateParser,
            List<IConfigPluginOption> pluginOptions,
            PluginCollection pluginCollection = null)
        {

            if (dataSourceDictionary._getDataSources() != null && dataSourceDictionary._getDataSources().Count > 0)
            {
                if (transformOptions != null)
                {
                    List<_BuildInObjectInfo<IDataSourceTransform>> objects = this._objects(pluginOptions, pluginCollection);
                    if (transformOptions.Count > 0)
                    {
                        foreach (var transformOption in transformOptions)
                        {
                            foreach (var buildinItem in objects)
                            {
                                var transformer = buildinItem.item;
                                transformer.transform(dataSourceDictionary, transformOption, dateParser, pluginCollection);
                            }
                        }
                    }
                }
            }
        }
    }
}
