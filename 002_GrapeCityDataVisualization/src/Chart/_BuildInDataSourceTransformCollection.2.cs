/*
 * Holds one shared collection of built-in data source transforms and runs them over a data source
 * dictionary. _defaultBuildInDataSourceTransforms creates that instance on its first call and
 * returns the same object afterwards. The instance starts from an empty list registered under the
 * "DataSourceTransform" plugin type. _transformDataSources asks the base class, through _objects,
 * to resolve transforms from the plugin options and plugin collection, with _convert casting each
 * plugin to IDataSourceTransform. It then calls every resolved transform once for each transform
 * option.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
namespace GrapeCity.DataVisualization.Chart
{
    public class _BuildInDataSourceTransformCollection : _BuildInObjectCollection<IDataSourceTransform>
    {
        private static _BuildInDataSourceTransformCollection defaultBuildInDataSourceTransforms;
        public const string _pluginType = "DataSourceTransform";
        /// <summary>
        /// Synchronized locks the method for the type, so two concurrent first calls cannot create
        /// two separate instances.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static _BuildInDataSourceTransformCollection _defaultBuildInDataSourceTransforms()
        {
            if (_BuildInDataSourceTransformCollection.defaultBuildInDataSourceTransforms == null)
            {
                _BuildInDataSourceTransformCollection.defaultBuildInDataSourceTransforms = new _BuildInDataSourceTransformCollection(new List<IDataSourceTransform>());
            }
            return _BuildInDataSourceTransformCollection.defaultBuildInDataSourceTransforms;
        }
        /// <summary>
        /// The constructor is private, so instances come only from the static accessor.
        /// </summary>
        private _BuildInDataSourceTransformCollection(List<IDataSourceTransform> buildInDataSourceTransforms) : base(buildInDataSourceTransforms, "DataSourceTransform")
        {
        }
        protected override IDataSourceTransform _convert(IPlugin plugin)
        {
            // A plugin that does not implement IDataSourceTransform converts to null.
            var iDataSourceTransform = plugin as IDataSourceTransform;
            return iDataSourceTransform;
        }
        public void _transformDataSources(
            IDataSourceDictionary dataSourceDictionary,
            List<GrapeCity.DataVisualization.Options.ITransformOption> transformOptions,
            List<GrapeCity.DataVisualization.Options.IConfigPluginOption> pluginOptions,
            PluginCollection? pluginCollection = null)
        {
            List<_BuildInObjectInfo<IDataSourceTransform>>? buildInDataSourceTransforms = null;
            var dataSources = dataSourceDictionary._getDataSources();
            // Nothing runs, and _objects is not called, when there are no data sources or when the
            // options list is null or empty.
            if (dataSources != null && dataSources.Count > 0)
            {
                if (transformOptions != null)
                {
                    if (transformOptions.Count > 0)
                    {
                        buildInDataSourceTransforms = _objects(pluginOptions, pluginCollection);
                        // Options form the outer loop: with options A and B and transforms T1 and
                        // T2, the calls run T1(A), T2(A), T1(B), T2(B), all on the same
                        // dictionary.
                        foreach (var transformOption in transformOptions)
                        {
                            foreach (var buildInDataSourceTransform in buildInDataSourceTransforms)
                            {
                                buildInDataSourceTransform.item.transform(dataSourceDictionary, transformOption, pluginCollection);
                            }
                        }
                    }
                }
            }
        }
    }
}
