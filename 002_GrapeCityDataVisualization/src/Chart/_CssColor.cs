/*
 * Holds a color given as CSS text, and hands out shared default instances for no color, the
 * default style color and the default bar line stroke.
 */
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart
{
    public class _CssColor : ICssColor, IColor, IEquatable<IColor>
    {
        private static IColor? _none_;
        private static IColor? _defaultStyleColor_;
        private static IColor? _defaultBarLineStroke_;
        /// <summary>
        /// Synchronized on a static method locks on the type, so concurrent first calls create one
        /// shared instance.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public static IColor _none()
        {
            if (!(_none_ != null))
            {
                _none_ = new _CssColor("Transparent");
            }
            return _none_!;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public static IColor _defaultStyleColor()
        {
            if (!(_defaultStyleColor_ != null))
            {
                _defaultStyleColor_ = new _CssColor("#5b9bd5");
            }
            return _defaultStyleColor_!;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public static IColor _defaultBarLineStroke()
        {
            if (!(_defaultBarLineStroke_ != null))
            {
                _defaultBarLineStroke_ = new _CssColor("#333");
            }
            return _defaultBarLineStroke_!;
        }
        /// <summary>
        /// A null string is stored as "Transparent", so color is never null.
        /// </summary>
        public _CssColor(string color)
        {
            type = ColorType.CssColor;
            if (color != null)
            {
                this.color = color;
            }
            else
            {
                this.color = "Transparent";
            }
        }
        public string color { get; private set; }
        public ColorType type { get; private set; }
        /// <summary>
        /// The match is by reference or by the exact color string of another _CssColor, so "#FFF"
        /// and "#fff" differ. Other ICssColor implementations are never equal.
        /// </summary>
        public bool equalsWith(IColor? other)
        {
            if (!(other != null))
            {
                return false;
            }
            if (this == other)
            {
                return true;
            }
            if (typeof(_CssColor).IsAssignableFrom(other.GetType()))
            {
                return this.color == ((_CssColor)other).color;
            }
            return false;
        }
    }
}
