using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
	public class _ImageInfo : IAsyncResource, IImageInfo
	{
		public _ImageInfo(string src)
		{
			this.src = src;
		}

		public string src { get; private set; }

		public double? width
		{
			get
			{
				return null;
			}
		}

		public double? height
		{
			get
			{
				return null;
			}
		}

		public bool _isCompleted()
		{
			return true;
		}

		public void _load(AsyncResourceCompleteCallBack callback)
		{
			callback(this);
		}
	}

	public class _ImageInfoBuilder : IImageInfoBuilder
	{
		public IImageInfo buildImageInfo(string src, IAsyncResourcePool asyncResiurcePool)
		{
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
