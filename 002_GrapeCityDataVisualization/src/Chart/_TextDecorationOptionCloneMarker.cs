/*
 * Copies a text decoration option; the text style clone maker uses it for nested decorations. A
 * source that clones itself does so. Otherwise a fresh _TextDecorationOption takes the source's
 * strict mode when exposed, or null, then the raw option and the overline, line-through and
 * underline flags.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.Options;

    public class _TextDecorationOptionCloneMarker : ICloneMaker<ITextDecorationOption>
    {
        /// <summary>
        /// Single shared instance, since the maker holds no state of its own.
        /// </summary>
        public readonly static _TextDecorationOptionCloneMarker _textDecorationOptionCloneMarker = new _TextDecorationOptionCloneMarker();

        public ITextDecorationOption _cloneOf(ITextDecorationOption other)
        {
            if ((other as object) is ICloneable<ITextDecorationOption>)
            {
                return ((ICloneable<ITextDecorationOption>)((object)other)).clone();
            }

            bool? __strictMode = ((other as object) is IOptionStrictMode ? ((IOptionStrictMode)((object)other))._strictMode : null);

            _TextDecorationOption clone = new _TextDecorationOption(option: null, strictMode: __strictMode);
            clone._setOption(other.option());
            clone.overline = other.overline;
            clone.lineThrough = other.lineThrough;
            clone.underline = other.underline;

            return clone;
        }
    }
}
