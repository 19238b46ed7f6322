/*
 * Keeps one shared, lazily created collection of the built-in definition builders registered under
 * the "Dv" plugin type, and asks them for a dv definition. _dvDefinition walks the builders that
 * the base class's _objects yields for the given plugin options and plugin collection. It calls
 * _buildDvDefinition on each one and stops at the first that returns a non-null definition.
 * _convert is the hook the base class uses to turn a plugin into a builder.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    using GrapeCity.DataVisualization.Options;

    /// <summary>
    /// Represents the collection of build in dv definition builders.
    /// </summary>
    public class _BuildInDvDefinitionBuilderCollection : _BuildInObjectCollection<IDvDefinitionBuilder> // _class
    {
        // fields
        public const string _pluginType = @"Dv";
        static _BuildInDvDefinitionBuilderCollection _builders;
        #region "_source _buildInDvDefinitionBuilders"
        /// <summary>
        /// Synchronized so that concurrent first calls cannot each create their own collection.
        /// Every caller gets the same instance, which is created with an empty builder list and the
        /// "Dv" type.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static _BuildInDvDefinitionBuilderCollection _buildInDvDefinitionBuilders() {
            if (_builders == null) {
                _builders = new _BuildInDvDefinitionBuilderCollection(new List<IDvDefinitionBuilder>(), _pluginType);
            }
            return _builders;
        }        
        #endregion
        #region "_source constructor"
        [System.Diagnostics.CodeAnalysis.SuppressMessage(@"", @"IDE0051")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage(@"", @"IDE0060")]
        public _BuildInDvDefinitionBuilderCollection(List<IDvDefinitionBuilder> objects, string type) : base(objects, type) { // constructor
        }
        #endregion

        // ReSharper disable once ArrangeTypeMemberModifiers
        override protected IDvDefinitionBuilder _convert(IPlugin plugin) { // method
            // A plugin that is not a definition builder becomes null instead of raising a cast
            // exception.
            return (plugin is IDvDefinitionBuilder) ? (IDvDefinitionBuilder) plugin : null;
        } // _convert

        public IDvDefinition _dvDefinition(IDvOption dvOption, IDataSourceDictionary dataSources, IImageInfoBuilder imageInfoBuilder, List<IConfigPluginOption> pluginOptions, PluginCollection pluginCollection) { // method
            foreach (var item in _objects(pluginOptions, pluginCollection)) {
                // The builders are tried in the order _objects yields them, so an earlier builder
                // that returns a definition hides all the later ones.
                var definition = item.item._buildDvDefinition(dvOption, dataSources, pluginCollection, imageInfoBuilder);
                if (definition != null) {
                    return definition;
                }
            }
            // Null is returned when no builder produced a definition, which includes the case
            // where no builders are yielded at all.
            return null;
        } // _dvDefinition
    } // _class _BuildInDvDefinitionBuilderCollection
} // _namespace GrapeCity.DataVisualization.Chart
