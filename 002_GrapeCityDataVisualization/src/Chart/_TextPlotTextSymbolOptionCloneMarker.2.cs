/*
 * A singleton that copies text symbol options. Options that can clone themselves do so. Otherwise
 * a new option is built with the source's strict mode and raw option values, then its shape,
 * height, width and a copy of its style.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _TextPlotTextSymbolOptionCloneMarker : ICloneMaker<ITextPlotTextSymbolOption>
    {
        public static readonly _TextPlotTextSymbolOptionCloneMarker _textPlotTextSymbolOptionCloneMarker = new _TextPlotTextSymbolOptionCloneMarker();

        public ITextPlotTextSymbolOption _cloneOf(ITextPlotTextSymbolOption other)
        {
            if (other is ICloneable<ITextPlotTextSymbolOption>)
            {
                return (other as ICloneable<ITextPlotTextSymbolOption>).clone();
            }
            bool? strictMode;
            if ((other is IOptionStrictMode) != true)
            {
                strictMode = default(bool?);
            }
            else
            {
                strictMode = (other as IOptionStrictMode)._strictMode;
            }
            var option = new _TextPlotTextSymbolOption(null, strictMode);
            // Raw values are applied first, so the explicit property copies below take precedence.
            option._setOption(other.option());

            option.shape = other.shape;
            option.height = other.height;
            option.width = other.width;
            // A null style stays null here; TextAnnotationSymbol then supplies a default.
            option.style = (other.style != null
                            ? _StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(other.style)
                            : null);

            return option;
        }
    }
}
