/*
 * Clones text plot symbol options through one shared static instance. An option that can clone
 * itself is asked to do so. Any other option is copied field by field into a new
 * _TextPlotTextSymbolOption that keeps the source's strict mode when the source has one, and null
 * otherwise.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.Options;
    using GrapeCity.DataVisualization.TypeScript;

    public class _TextPlotTextSymbolOptionCloneMarker : ICloneMaker<ITextPlotTextSymbolOption>
    {
        public static readonly _TextPlotTextSymbolOptionCloneMarker _textPlotTextSymbolOptionCloneMarker = new _TextPlotTextSymbolOptionCloneMarker();
        public ITextPlotTextSymbolOption _cloneOf(ITextPlotTextSymbolOption other)
        {
            if (other is ICloneable<ITextPlotTextSymbolOption>)
            {
                return (other as ICloneable<ITextPlotTextSymbolOption>).clone();
            }

            _TextPlotTextSymbolOption opt = new _TextPlotTextSymbolOption(null, other is IOptionStrictMode ? (other as IOptionStrictMode)._strictMode : (bool?)null);
            // The raw option object is copied first; shape, height, width and style are then set
            // explicitly on top of it.
            opt._setOption(other.option());
            opt.shape = other.shape;
            opt.height = other.height;
            opt.width = other.width;
            // The style gets its own clone, so the copy and the source do not share a style
            // object; a null style stays null.
            opt.style = other.style == null ? null : _StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(other.style);
            return opt;
        }
    }
}
