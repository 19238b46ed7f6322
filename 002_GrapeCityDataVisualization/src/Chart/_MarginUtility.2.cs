/*
 * Builds a margin option, copying only the sides given as non-null arguments; any side left null
 * keeps the value a new _MarginOption starts with.
 */
using GrapeCity.DataVisualization.Options;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Chart
{
    public class _MarginUtility
    {
        public static _MarginOption _buildMargin(double? left = null, double? top = null, double? right = null, double? bottom = null)
        {
            _MarginOption marginOption = new _MarginOption();

            // Each side is checked on its own, so _buildMargin(top: 5) assigns only top and leaves
            // left, right and bottom untouched.
            if (left != null)
            {
                marginOption.left = (double)left;
            }

            if (top != null)
            {
                marginOption.top = (double)top;
            }

            if (right != null)
            {
                marginOption.right = (double)right;
            }

            if (bottom != null)
            {
                marginOption.bottom = (double)bottom;
            }

            return marginOption;
        }
    }
}
