/*
 * Builds a padding option from up to four optional side values, turning each supplied number into
 * a pixel value option and leaving any omitted side unset.
 */
using System.Text.Json;


namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// _paddingUtility
    /// </summary>
    public class _PaddingUtility
    {
        /// <summary>
        /// build padding option
        /// </summary>
        public static Options._PaddingOption _buildPadding(double? left = default, double? top = default, double? right = default, double? bottom = default) {

            var padding = new Options._PaddingOption();
            // Each side is checked on its own, so _buildPadding(top: 8) sets only top and leaves
            // the other three sides as the new option holds them.
            if (left.HasValue) {
                padding.left = _ValueOptionExtension._pixelValueOption(left.Value);
            }
            if (top.HasValue) {
                padding.top = _ValueOptionExtension._pixelValueOption(top.Value);
            }
            if (right.HasValue) {
                padding.right = _ValueOptionExtension._pixelValueOption(right.Value);
            }
            if (bottom.HasValue) {
                padding.bottom = _ValueOptionExtension._pixelValueOption(bottom.Value);
            }
            return padding;
        }
    }
}
