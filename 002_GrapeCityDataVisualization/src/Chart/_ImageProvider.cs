/*
 * Resolves an image source to image info by passing it to a builder, along with an optional async
 * resource pool. When no builder is given, the shared default _ImageInfoBuilder._imageInfoBuilder
 * is used.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _ImageProvider : IImageProvider
    {
        private readonly IImageInfoBuilder _imageInfoBuilder;
        private readonly IAsyncResourcePool _asyncResourcePool;

        public _ImageProvider(IImageInfoBuilder imageInfoBuilder = null, IAsyncResourcePool asyncResiurcePool = null)
        {
            this._imageInfoBuilder = imageInfoBuilder != null ? imageInfoBuilder : _ImageInfoBuilder._imageInfoBuilder;
            // This may stay null; the builder receives it unchanged.
            this._asyncResourcePool = asyncResiurcePool;
        }

        public IImageInfo getImageInfo(string src)
        {
            return this._imageInfoBuilder.buildImageInfo(src, this._asyncResourcePool);
        }
    }
}
