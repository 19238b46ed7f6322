/*
 * Base for definitions that belong to an owner definition. The constructor keeps the owner and
 * takes the owner's plugin object builder, plugin collection and image provider, so each child
 * definition starts with the same services as its owner.
 */
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BaseDefinition<TOwnerDefinition> : IDefinition, IWithPluginObjectBuilder where TOwnerDefinition : class, IDefinition
    {
        public _BaseDefinition(TOwnerDefinition owner)
        {
            this._owner = owner;

            // The owner must not be null and should already have these three values, because they
            // are read only here. Reassigning them on the owner later does not update this
            // definition.
            this._pluginObjectBuilder = this._owner._pluginObjectBuilder;
            this._pluginCollection = this._owner._pluginCollection;
            this._imageProvider = this._owner._imageProvider;
        }

        public IPluginObjectBuilder _pluginObjectBuilder { get; private set; }

        public PluginCollection _pluginCollection { get; private set; }

        public IImageProvider _imageProvider { get; private set; }

        protected readonly TOwnerDefinition _owner;
    }
}
