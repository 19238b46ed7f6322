// Copies kept out of the build, moved unchanged from _ImageInfo.cs: the built copies stand in other files.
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
}
