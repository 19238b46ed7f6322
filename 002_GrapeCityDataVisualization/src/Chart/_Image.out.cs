// Copies kept out of the build, moved unchanged from _Image.cs: the built copies stand in other files.

namespace GrapeCity.DataVisualization.Chart
{
public class _ImageInfoBuilder:IImageInfoBuilder{public static readonly IImageInfoBuilder _imageInfoBuilder=new _ImageInfoBuilder();public IImageInfo buildImageInfo(string src,IAsyncResourcePool asyncResiurcePool){if(_Utility._isNullOrEmptyString(src)){return null;}var imageInfo=new _ImageInfo(src);if(asyncResiurcePool!=null){asyncResiurcePool.load(imageInfo);}return imageInfo;}}
}
