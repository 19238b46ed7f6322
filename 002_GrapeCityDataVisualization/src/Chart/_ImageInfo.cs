/*
 * Turns an image source string into image info and, when a resource pool is supplied, starts
 * loading it through that pool before returning.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{

	public class _ImageInfoBuilder : IImageInfoBuilder
	{
		public IImageInfo buildImageInfo(string src, IAsyncResourcePool asyncResiurcePool)
		{
			// A null or empty source yields null rather than image info.
			if (_Utility._isNullOrEmptyString(src))
			{
				return null;
			}

			var imageInfo = new _ImageInfo(src);

			if (asyncResiurcePool != null)
			{
				asyncResiurcePool.load(imageInfo);
			}

			return imageInfo;
		}

		public static readonly IImageInfoBuilder _imageInfoBuilder = new _ImageInfoBuilder();
	}
}
